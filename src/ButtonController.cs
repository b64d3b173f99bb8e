/*
 * Forwards colour, text and sprite changes by method name through SendMessage to other components
 * on the same GameObject.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour 
{
	void Start () 
	{
		
	}
	void Update () 
	{
		
	}

	public void ChangeColor(Color color)
	{
		SendMessage ("ChangeColorMessage", color);		
	}

	public void SetText(string text)
	{
		SendMessage ("SetTextMessage", text);
	}

	public void SetImage(Sprite sprite)
	{
		SendMessage ("SetImageMessage", sprite);
	}
}
