/*
 * Animates a decorative shape that falls and then removes itself. On Start it picks a random
 * sprite and one of eight colours and sets a random scale. It then moves down 2200 local units
 * over 1.5 to 4 seconds and is destroyed when the move ends. Meanwhile a coin flip chooses between
 * a looping spin and a looping vertical flip.
 */
using UnityEngine;

public class OMShapeFly : MonoBehaviour
{
	public Sprite[] AllShapes;
	private UnityEngine.UI.Image myImage;

	string[] colorArr = new string[8] { "F76860", "7CC7D7", "74B784", "FFE162", "AC8CF9", "FFA268", "C09487", "F498AD"};

	// Use this for initialization
	void Start ()
	{
		myImage = GetComponent<UnityEngine.UI.Image>();
		myImage.sprite = AllShapes[ Random.Range(0 , AllShapes.Length)];

		// color
		myImage.color = Ulti.HexToColor32(colorArr[Random.Range(0, colorArr.Length)]);
		myImage.SetNativeSize();

		// scale
		float key = Random.Range(0.1f, 0.25f);
		// Y scale stays within 0.1 of X: with key between 0.1 and 0.25, key1 ranges from 0 to
		// 0.35.
		float key1 = Random.Range(key - 0.1f, key + 0.1f);
		transform.localScale = new Vector3(key, key1, key);

		// bool check
		bool isRotate = Random.Range(0, 100) < 50 ? true : false;

		// ver
		Vector3 pos = transform.localPosition;
		pos.y -= 2200;
		LeanTween.moveLocalY(gameObject, pos.y, Random.Range(1.5f, 4f)).setOnComplete(()=>{
			Destroy(gameObject);
		});


		// rotate
		pos = transform.eulerAngles;
		pos.z = Random.Range(0, 360);
		transform.eulerAngles = pos;

		if (isRotate)
		{
			rotateEffect();
		}
		else
		{
			scaleEffect();
		}

	}

	void rotateEffect()
	{
		Vector3 rot = transform.eulerAngles;

		LeanTween.rotate(gameObject, new Vector3(rot.x, rot.y,rot.z + 360), Random.Range(1f, 3f)).setLoopPingPong();
	}

	void scaleEffect()
	{
		Vector3 sca = transform.localScale;

		// Ping-pongs Y scale between its value and its negative, mirroring the shape vertically.
		LeanTween.scaleY(gameObject, -sca.y , Random.Range(1f, 2f)).setLoopPingPong();
	}
}
