/*
 * Points every canvas in MyCanvas at the main camera held by OMManagerMain when the object starts.
 */
using UnityEngine;

public class SetCameraCanvas : MonoBehaviour {

    public Canvas[] MyCanvas;


	// Use this for initialization
	void Start () {

        foreach(Canvas canvas in MyCanvas)
        {
            canvas.worldCamera = OMManagerMain.Instance.MainCameraObj;
        }
	}

}
