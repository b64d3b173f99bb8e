/*
 * Tweens this object's colour to ColorA2, or to ColorB2 when IsColorA2 is false. The tween applies
 * to whichever Image or SpriteRenderer Start found, so ChangeColor does nothing if called before
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class OMColorOfBall : MonoBehaviour {

  [System.NonSerialized]
  public Image        MyImage;      

  [System.NonSerialized]
  public SpriteRenderer MySpriteRender;

  [System.NonSerialized]
  public bool IsColorA2 = true;
  // Use this for initialization
  void Start () {
    MyImage        =   GetComponent<Image>();
    MySpriteRender =   GetComponent<SpriteRenderer>();
  }
  public void ChangeColor(float duration){


    Color32 colorVal = ColorManager.Instance.ColorA2;
    if(!IsColorA2){
      colorVal = ColorManager.Instance.ColorB2;
    }
    if(MyImage != null){
      // The Image is tinted through its RectTransform and the sprite through the GameObject; if
      // both components exist, both tweens start.
      LeanTween.color(GetComponent<RectTransform>(),colorVal,duration);      
    }
    if(MySpriteRender != null){
      LeanTween.color(gameObject,colorVal,duration);
    } 
  }


}
