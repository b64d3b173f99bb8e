/*
 * UI wall that has to be clicked a set number of times before it shrinks, fades and destroys
 * itself. Setup enables the button, stores the click quantity and the removal callback, and starts
 * a repeating jiggle around the position captured in Start. Each click below the quantity gives
 * the scale a small bump. The final click calls FadeOut. OnDestroy then passes the GameObject to
 * the callback.
 */
using UnityEngine;
using UnityEngine.UI;
public class BreakableWall : MonoBehaviour {

	public delegate void OnRemovedDelegate(GameObject go);

	OnRemovedDelegate OnRemoved;

	CanvasGroup _canvasGroup;
	Vector2 _originalPosition;
	Vector2 _originalScale;

	private int _unlockQuantity;
	private int _clickCounter;

	void Start () {
		_originalPosition = this.transform.localPosition;
		_originalScale = this.transform.localScale;
		_canvasGroup = GetComponent<CanvasGroup> ();

		RectTransform rectTrans = GetComponent<RectTransform> ();

	}

	public void Setup(int number, OnRemovedDelegate removedCallback)
	{
		GetComponent<CanvasGroup> ().interactable = true;
		GetComponent<Button> ().interactable = true;
		this.OnRemoved = removedCallback;
		_unlockQuantity = number;
		// The first jiggle comes after a random delay of 0 to 2 seconds, which staggers walls set
		// up together; it then repeats every 2 seconds.
		InvokeRepeating ("Jiggle", Random.Range (0f, 2f), 2f);
		_clickCounter = 0;
		GetComponent<Button>().onClick.AddListener (() => 
			{	
				Debug.Log("Clickkkkkkkkk");
				_clickCounter ++;
				if (_clickCounter < _unlockQuantity)
				{
					// The scale first grows by 0.02 at once, then tweens to 0.05 below the scale
					// before the click, so each click shrinks the wall. For example, 1.0 jumps to
					// 1.02 and eases down to 0.95.
					Vector2 scale = this.transform.localScale;
					this.transform.localScale = scale + new Vector2(0.02f, 0.02f);
					scale -= new Vector2 (0.05f, 0.05f);
					LeanTween.scale (gameObject, scale, 0.05f).setEase (LeanTweenType.easeInOutBack);


				} else
				{				
					FadeOut();
				}
			}
		);
	}

	public void FadeOut()
	{
		LeanTween.scale (gameObject, new Vector2 (0, 0), 0.2f);
		LeanTween.alphaCanvas (_canvasGroup, 0, 0.2f);
		// The delay matches the 0.2-second tweens, and OnDestroy then fires the callback.
		Destroy (this.gameObject, 0.2f);
	}

	void Jiggle()
	{
		Vector2 pos1 = _originalPosition;
		Vector2 pos2 = _originalPosition;

		pos1.x += 10;
		pos2.x -= 10;

		this.transform.localPosition = pos1;
		// Ping-pongs between 10 units right and 10 units left of the original x, then snaps back
		// to the original position.
		LeanTween.moveLocalX (gameObject, pos2.x, 0.1f).setLoopPingPong(3).setOnComplete (()=>{
			this.transform.localPosition = _originalPosition;		
		});
	}


	void OnDestroy()
	{
		if (OnRemoved != null)
			OnRemoved (gameObject);
		
	}

}
