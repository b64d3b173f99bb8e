/*
 * On Start, turns every direct child except one named LineThin to greyscale and recolours its
 * Stroke child image; each such child needs an Image and a Stroke child.
 */
using UnityEngine;
using UnityEngine.UI;

public class RowdyRumbleContentScroll : MonoBehaviour {
    
	void Start () {
		for ( int i = 0;  i < transform.childCount;i ++)
        {
            var go = transform.GetChild(i).gameObject;

            if ( go.name!="LineThin")
            {
                LoadImageUtil.ChangeImageToGreyscale(go.GetComponent<Image>());

                go.transform.Find("Stroke").gameObject.GetComponent<Image>().color = GameData.Instance.HexToColor32("777777", 255);
            }
            
        }
	}
}
