using UnityEngine;
using UnityEngine.UI;

public class ChangeImageComponent : MonoBehaviour {

    public Image Image;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Does the same as SetImage.
    /// </summary>
    internal void SetImageMessage(Sprite  flagImage)
    {
        Image.sprite=flagImage;
    }

    internal void SetImage(Sprite flagImage)
    {
        Image.sprite = flagImage;
    }

    internal void SetColor(Color color)
    {
        Image.color=color;
    }
}
