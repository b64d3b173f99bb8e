/*
 * Toggles an information pop-out from ButtonInfo. The first click spawns PrefabOMInformation
 * through OMManagerMain, parents it here and shows its close sprite on the button. The next click
 * destroys it and restores the saved sprite, and OnDisable does both too.
 */
using UnityEngine;
using UnityEngine.UI;

public class OMGeneralMenu : MonoBehaviour {

  public Button ButtonInfo;



  public GameObject PrefabOMInformation;

  public delegate void OnClickButtonInfo(TypeButtonMenu type);
  public OnClickButtonInfo OnClickButton;
  // Use this for initialization
  Sprite saveSp;
  void Start () {
    saveSp = ButtonInfo.GetComponent<Image>().sprite;
    ButtonInfo.onClick.AddListener(()=>{
        showInformation();
      });

  }

  void OnDisable(){
    endShowInformation();
    Destroy(saveObj);
  }

  void showInformation(){
    if(saveObj != null){
      endShowInformation();
      Destroy(saveObj);
      saveObj = null;
      return;
    }
    var obj = OMManagerMain.Instance.ShowAPopOut(PrefabOMInformation, true);
    obj.transform.SetParent(gameObject.transform);
    obj.transform.localScale = gameObject.transform.localScale;
    OMInfomation asc = obj.GetComponent<OMInfomation>();
    // When the pop-out destroys itself, Unity's null comparison makes saveObj test as null, so the
    // next click opens a fresh one.
    asc.OnClickButton = endShowInformation;
    ButtonInfo.GetComponent<Image>().sprite = asc.ButtonClose.GetComponent<Image>().sprite;
    saveObj = obj;
  }

  void endShowInformation(){
    ButtonInfo.GetComponent<Image>().sprite = saveSp;
  }
  GameObject saveObj;
  
}
