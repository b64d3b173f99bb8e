/*
 * Animates a pointing hand that taps a power. It dips to local y -11, then jumps to the target's x
 * at world y 11 and slides onto the target in 0.2 s. On arrival it runs the callback and plays the
 * Click trigger. After 0.3 s AfterClickPower sends it back down to local y -11.
 */
using UnityEngine.UI;
using UnityEngine;

public class PowerHandBehaviours : MonoBehaviour {

    public void MoveToClickPower(Vector2 position, System.Action onClick)
    {
        
        LeanTween.moveLocalY(gameObject, -11, 0.1f).setOnComplete(() => {
            gameObject.transform.position = new Vector2(position.x, 11);
        LeanTween.move(gameObject, position, 0.2f).setOnComplete(() => {
            // A null callback is allowed; the click animation still plays.
            if (onClick != null) {
                onClick();
            }
                GetComponent<Animator>().SetTrigger("Click");                
                Invoke("AfterClickPower", 0.3f);
            
        });
    });

        SpriteRenderer[] sprites = gameObject.GetComponentsInChildren<SpriteRenderer>();
    }   

    void AfterClickPower()
    {

        LeanTween.moveLocalY(gameObject, -11, 0.1f).setOnComplete(() => { });

    }

}
