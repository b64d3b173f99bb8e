/*
 * Shrinks the object to 0.8 scale while it is pressed and springs it back to full scale when
 * released.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonEffectMenuStart : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public void OnPointerDown(PointerEventData data)
    {
        LeanTween.scale(this.gameObject, Vector3.one * 0.8f, 0.2f).setEase(LeanTweenType.easeOutBack);
    }

    public void OnPointerUp(PointerEventData data)
    {
        LeanTween.scale(this.gameObject, Vector3.one, 0.2f).setEase(LeanTweenType.easeOutBack);
    }
}
