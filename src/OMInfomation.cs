/*
 * Scales GroupObj up from zero while fading its canvas group in. A close click reverses both,
 * destroys the object when the fade completes, and invokes OnClickButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class OMInfomation : MonoBehaviour {

  public GameObject GroupObj;
  public Text Infomation;
  public Button ButtonClose;

  public delegate void OnClickButtonInfo();
  public OnClickButtonInfo OnClickButton;
  // Use this for initialization
  void Start () {
    GroupObj.transform.localScale = Vector3.zero;
    LeanTween.scale(GroupObj,Vector3.one,0.4f).setEase(LeanTweenType.easeOutQuint);

    Ulti.AlphaCanvasGroup(GroupObj,1,0.3f).setEase(LeanTweenType.easeOutQuint);


    ButtonClose.onClick.AddListener(()=>{
      LeanTween.scale(GroupObj,Vector3.zero,0.4f).setEase(LeanTweenType.easeOutQuint);
      Ulti.AlphaCanvasGroup(GroupObj,0,0.4f).setEase(LeanTweenType.easeOutQuint).setOnComplete(()=>{
          Destroy(gameObject);
        });
      if(OnClickButton != null){
        OnClickButton();
      }

      });



  }

  void OnDestroy(){
    // Fires on every destruction, including the one after the close fade, so a close click invokes
    // the callback a second time here.
    if(OnClickButton != null){
      OnClickButton();
    }
  }


  
}
