/*
 * Base for popups with optional close and required OK buttons. Enabling registers the close
 * handler with MainMenu's back-button handling. Close and OK each remove one back-button entry,
 * run the optional callback field, play a sound and destroy the popup. Subclasses override
 * clickButtonClose, clickButtonOK or WaitAction to add their own behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrainDudePopOutBase : MonoBehaviour {

	public Button Close;
	public Button Ok;

	public Text TextTittle;

	public CallBackCloseAPopOut ClickButtonClose;
	public CallBackCloseAPopOut ClickButtonOk;
	void OnEnable()
	{
		MainMenu.Instance.AddBackButton(new CallBackTapButtonBackAndroid(onClickButtonClose),isActiveAndEnabled,false);
	}

	public virtual void Start () {
		// Close may be absent, while Ok is used without a null check.
		if(Close != null){Close.onClick.AddListener(()=> { onClickButtonClose(); });}
		// The outside ClickButtonOk callback runs before the popup's own clickButtonOK, which
		// destroys it.
		Ok.onClick.AddListener(()=> { if(ClickButtonOk != null){ClickButtonOk();} clickButtonOK();});
	}
	public virtual void clickButtonClose()
	{
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close,false);
		Destroy(this.gameObject);
	}
	public virtual void clickButtonOK()
	{
		MainMenu.Instance.RemoveOneBackButton();
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok,false);
		Destroy(this.gameObject);
	}
	public virtual void WaitAction()
	{
		
	}
	public virtual void WaitAction(string text)
	{

	}

	public virtual void WaitAction(int number)
	{

	}
	private void onClickButtonClose()
	{
		// Both the back-button route and the close button come here, and nothing happens unless
		// Close exists and is active.
		if((Close!=null?Close.IsActive():false))
		{
			MainMenu.Instance.RemoveOneBackButton();
			if(ClickButtonClose != null){ClickButtonClose();}
			clickButtonClose();

		}
	}
}
