/*
 * Drives a name-entry field: StartChangeName must run first to set the text, placeholder and save
 * button, then each edit shows or hides the save button and passes the text to the optional
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeNamePage : MonoBehaviour {
	public InputField InputName;
	Button ButtonSave;
	public delegate void CallBackChangeText(string newName);
	public CallBackChangeText callBackChangeText;
	// Use this for initialization
	void Start () 
	{
		InputName.onValueChanged.AddListener (delegate {
			changeText();
		});
	}

	public void StartChangeName(string nameM,Button save,bool isSetInputName =false)
	{
		if (isSetInputName) {
			InputName.text = nameM;
		} else {
			InputName.text = string.Empty;
		}
		ButtonSave = save;
		checkShowButtonSave();
		// Set after the check, so nameM stays as placeholder even when the check just cleared it
		// for empty text.
		InputName.placeholder.GetComponentInChildren<Text>().text = nameM;


	}

	void changeText()
	{
		Color32 cGreen = OMManagerMain.Instance.ColorBlueButtonPlay;  
		checkShowButtonSave();
		if(callBackChangeText != null)
		{
			callBackChangeText(InputName.text);
		}
	}

	void checkShowButtonSave()
	{
		// Empty text hides the save button, so an empty name cannot be saved.
		if(InputName.text == string.Empty)
		{
			InputName.placeholder.GetComponentInChildren<Text>().text = string.Empty;
			ButtonSave.gameObject.SetActive(false);
		}else
		{
			ButtonSave.gameObject.SetActive(true);
		}
	}



}
