/*
 * Animates one power icon placed on a character portrait. CreatePowerIcon sets the sprite and
 * picks one of four behaviors. Three share an entrance from local (0, 130) at triple size down to
 * the centre at 0.6 scale. After that the icon either wanders endlessly, stays still, or pulses as
 * a shield. MoveInAndOut goes in and comes back out, then destroys itself. Tween ids are stored so
 * DefenseAnimation can interrupt the shield pulse, and MoveOut cancels everything before fading
 * and destroying the icon.
 */
using UnityEngine;

public class PowerIconOnCharacter : MonoBehaviour
{

    public enum Behavior
    {
        MoveInThenMove,
        MoveInThenOut,
        MoveInThenStay,
        StayAndProtect
    }
    public CanvasGroup CanvasGroup;

    /// <summary>
    /// Wander speed in local units per second; each leg lasts distance / MoveAroundSpeed.
    /// </summary>
    public int MoveAroundSpeed;

    private Rect parentRect;

    /// <summary>
    /// These ids let one specific looping tween be cancelled without stopping the others on the
    /// object.
    /// </summary>
    protected int moveAroundTweenId;
    protected int protectTweenId;

    public virtual void Start()
    {

    }

    public void CreatePowerIcon(Sprite sprite, Behavior behavior)
    {
        GetComponent<UnityEngine.UI.Image>().sprite = sprite;
        switch (behavior)
        {
        case Behavior.MoveInThenMove:
            MoveIn();
            break;
        case Behavior.MoveInThenOut:
            MoveInAndOut();
            break;
        case Behavior.MoveInThenStay:
            MoveIn(false);
            break;
        case Behavior.StayAndProtect:
            StayAndProtect();
            break;
        }
    }

    protected void MoveIn()
    {
        MoveIn(true);
    }

    protected void StayAndProtect()
    {
        gameObject.SetActive(true);
        transform.localScale = new Vector2(3, 3);
        transform.localPosition = new Vector2(0, 130);
        CanvasGroup.alpha = 0.4f;
        LeanTween.alphaCanvas(CanvasGroup, 1, 0.2f);
        LeanTween.moveLocal(gameObject, Vector2.zero, 0.2f).setEase(LeanTweenType.easeInQuint);
        LeanTween.scale(gameObject, new Vector2(0.6f, 0.6f), 0.2f).setEase(LeanTweenType.easeInQuint).setOnComplete(
            () =>
            {

                // The shield pulses between 0.6 and 1.5 scale with no end; its id is kept so
                // DefenseAnimation can stop it.
                protectTweenId = LeanTween.scale(gameObject, new Vector2(1.5f, 1.5f), 0.5f).setEase(LeanTweenType.easeInQuint).setLoopPingPong().id;
            });
    }
    protected void MoveIn(bool likeMoving)
    {

        gameObject.SetActive(true);
        transform.localScale = new Vector2(3, 3);
        transform.localPosition = new Vector2(0, 130);
        CanvasGroup.alpha = 0.4f;
        LeanTween.alphaCanvas(CanvasGroup, 1, 0.2f);
        LeanTween.moveLocal(gameObject, Vector2.zero, 0.2f).setEase(LeanTweenType.easeInQuint);
        LeanTween.scale(gameObject, new Vector2(0.6f, 0.6f), 0.2f).setEase(LeanTweenType.easeInQuint).setOnComplete(
            () =>
            {
                if (likeMoving)
                {
                    // The integer Random.Range gives 1 to 9, and its parity only picks which edge
                    // the first wander leg heads for.
                    MoveAround(Random.Range(1, 10));
                }
            });
    }

    public void MoveInAndOut()
    {
        gameObject.SetActive(true);
        transform.localScale = new Vector2(3, 3);
        transform.localPosition = new Vector2(0, 130);
        CanvasGroup.alpha = 0.2f;
        // A ping-pong loop of 1 plays the 0.3 s entrance and then reverses it, so the icon comes
        // in and goes back out. It is destroyed after the round trip.
        LeanTween.alphaCanvas(CanvasGroup, 1, 0.3f).setLoopPingPong(1);
        LeanTween.moveLocal(gameObject, Vector2.zero, 0.3f).setEase(LeanTweenType.easeInQuint).setLoopPingPong(1);
        LeanTween.scale(gameObject, new Vector2(0.6f, 0.6f), 0.3f).setEase(LeanTweenType.easeInQuint).setLoopPingPong(1).setOnComplete(
            () =>
            {
                Destroy(gameObject);
            });
    }
    public void DefenseAnimation()
    {
        // The pulse is cancelled without running its completion. The icon then drops to (0, -20)
        // and grows to 1.2, and one second later EndDefenseAnimation restores the pulse with a new
        // id.
        LeanTween.cancel(protectTweenId, false);
        transform.localPosition = new Vector2(0, -20);
        LeanTween.scale(gameObject, new Vector2(1.2f, 1.2f), 0.2f).setEase(LeanTweenType.easeInQuint);
        Invoke("EndDefenseAnimation", 1);
    }

    void EndDefenseAnimation()
    {

        LeanTween.scale(gameObject, new Vector2(0.6f, 0.6f), 0.2f).setEase(LeanTweenType.easeInQuint).setOnComplete(
            () =>
            {

                protectTweenId = LeanTween.scale(gameObject, new Vector2(1.5f, 1.5f), 0.5f).setEase(LeanTweenType.easeInQuint).setLoopPingPong().id;
            });
    }

    /// <summary>
    /// Each leg targets a point near one side edge, and the parity of index alternates the side.
    /// For example, with a parent 400 wide, x is 101 to 180 on even steps and -180 to -101 on odd
    /// ones, and y runs from -70 to 69. Each completion increments index and starts the next leg,
    /// so wandering continues until its tween is cancelled.
    /// </summary>
    protected void MoveAround(int index)
    {
        parentRect = ((RectTransform)transform.parent).rect;

        float x = 0;
        float y = 0;

        if (index % 2 == 0)
        {
            x = parentRect.width / 2 - 20 - Random.Range(0, 80);
        }
        else
        {
            x = -(parentRect.width / 2 - 20 - Random.Range(0, 80));
        }

        y = Random.Range(-70, 70);
        Vector2 moveToVector = new Vector2(x, y);

        float distance = Vector2.Distance(transform.localPosition, moveToVector);

        moveAroundTweenId = LeanTween.moveLocal(gameObject, moveToVector, distance / MoveAroundSpeed).setOnComplete(() =>
        {
            index++;
            MoveAround(index);
        }).id;
    }

    public void MoveOut()
    {
        StopAllCoroutines();
        CancelInvoke();
        // Cancelling every tween on the object stops both the wander chain and the shield pulse.
        // CancelInvoke drops any pending EndDefenseAnimation, which would otherwise restart the
        // pulse.
        LeanTween.cancel(gameObject);
        transform.localScale = new Vector2(0.6f, 0.6f);
        CanvasGroup.alpha = 1f;
        LeanTween.alphaCanvas(CanvasGroup, 0, 0.5f);
        Destroy(gameObject, 0.5f);
    }

}
