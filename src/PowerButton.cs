/*
 * Animates the single new-power button on one side of the board. Start fixes the side from world
 * height and wires the click to hide the button and report the power to GameBody. NewPowerMoveIn
 * records the power, shows the button and tweens it in. It also starts a periodic jiggle that
 * keeps running until Disable cancels it.
 */
using UnityEngine.UI;
using UnityEngine;
using Frontend;

public class PowerButton : MonoBehaviour
{

    public CanvasGroup CanvasGroup;
    public Image Image;

    private PlayerPosition player;

    private Power.PowerID powerId;

    void Start()
    {

        if (transform.position.y > 0)
            player = PlayerPosition.TOP;
        else
            player = PlayerPosition.BOTTOM;

        // The button hides itself before notifying the game, so it cannot be clicked again for the
        // same power.
        GetComponent<Button>().onClick.AddListener(() =>
        {
            Disable();
            GameBody.Instance.OnPowerClick(player, powerId);
        });
    }

    public void NewPowerMoveIn(Power.PowerID id, Sprite sprite = null)
    {
        gameObject.SetActive(true);
        if (sprite != null)
            GetComponent<Image>().sprite = sprite;

        powerId = id;
        // The button starts at half size and 40% alpha at the centre, then grows and fades in over
        // 0.2 s while bouncing 400 units left over 1 s.
        CanvasGroup.alpha = 0.4f;
        transform.localPosition = Vector2.zero;
        transform.localScale = new Vector2(0.5f, 0.5f);
        LeanTween.alphaCanvas(CanvasGroup, 1, 0.2f);
        LeanTween.scale(gameObject, new Vector2(1f,1f), 0.2f);
        LeanTween.moveLocalX(gameObject, -400, 1f).setEase(LeanTweenType.easeOutBounce);
        CanvasGroup.interactable = true;

    
        // The first jiggle comes 2 s after move-in, then one every 3 s.
        InvokeRepeating("Jiggle", 2, 3);
    }


    void Jiggle()
    {
        // Each jiggle starts tilted at -10°, rocks 20° back and forth in 0.05 s steps, and snaps
        // back to upright when done.
        gameObject.transform.localEulerAngles = new Vector3(0, 0, -10);
        LeanTween.rotateAroundLocal(gameObject, Vector3.forward, 20, 0.05f).setLoopPingPong(3).setOnComplete(()=> {
            gameObject.transform.localEulerAngles = Vector3.zero;
        });

    }

    public void Disable()
    {
        gameObject.SetActive(false);
        CancelInvoke("Jiggle");
        CanvasGroup.alpha = 0.4f;
        CanvasGroup.interactable = false;

    }
    public void Enable()
    {
        gameObject.SetActive(true);
        CanvasGroup.alpha = 1f;
        CanvasGroup.interactable = true;

    }



}
