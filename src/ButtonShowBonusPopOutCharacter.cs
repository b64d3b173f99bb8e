/*
 * Tab-style button that forwards clicks to onClickButtonCB and switches between a selected and an
 * unselected look.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonShowBonusPopOutCharacter : MonoBehaviour {
	public Image Icon;
	public Image Icon2;
	public Text TextName;
	public delegate void OnClickButtonCB();
	public OnClickButtonCB onClickButtonCB;
	// Use this for initialization
	void Start () 
	{
		GetComponent<Button>().onClick.AddListener(()=>
		{
			if(onClickButtonCB != null)
			{
				onClickButtonCB();
			}
		});
	}

	public void SetActive(bool isActve)
	{
		// Each state sets the background from a fixed hex color and tints the icons and text to
		// match; Icon2 is optional and skipped when unassigned.
		if(isActve)
		{
			GetComponent<Image>().color = Ulti.HexToColor32("efe4d0",255);
			Icon.color  = OMManagerMain.Instance.ColorBlueDarkDack;
			if(Icon2!=null)
			{
				Icon2.color = OMManagerMain.Instance.ColorBlueDarkDack;
			}
			TextName.color = OMManagerMain.Instance.ColorBlueDarkDack;
		}else
		{
			GetComponent<Image>().color = Ulti.HexToColor32("cec4b3",255);
			Icon.color= OMManagerMain.Instance.ColorOffWhite;
			if(Icon2!=null)
			{
				Icon2.color = OMManagerMain.Instance.ColorOffWhite;
			}
			TextName.color = OMManagerMain.Instance.ColorOffWhite;
		}
	}
}
