/*
 * A tappable prize bubble. SetUp stores the prize type and amount. StartBallA caches the
 * Rigidbody2D, turns off gravity, tints the ball and puts it on layer "Blue", so it must run
 * before any method that uses rigibody. TapOnBall freezes the ball, bursts colored pieces out of
 * it, grows it and sets IsTaped, and OpenPrize reveals the view for the prize type. After that,
 * MoveToTopAvar flies coffee or diamond prizes to the top bar, MoveToMiddleWhenWinCharacter
 * centers the ball, and StopMoveAndDown or Fallingdown drop the ball and fade it out.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
public class BallWinAPrize : MonoBehaviour {
	public EffectTextScore IconCoffee;
	public EffectTextScore IconDiamond;
	public Image HalfCharaterImage;
	public Image HalfCharaterImage2;
	[System.NonSerialized]
	public bool IsTaped = false;
	Rigidbody2D rigibody;
	[System.NonSerialized]
	public WinAPrizeTypeBubble saveType; 
	[System.NonSerialized]
	public int SaveMoney; 
	public Image Background;
	public Image Background2;

	public GameObject BrainObj;
	void Start () {
		} 
	/// <summary>
	/// Each case activates only the view that matches saveType; with isShowAndMoveDown set, that
	/// view is also enlarged through setScaleRe.
	/// </summary>
	public void OpenPrize(bool isShowAndMoveDown = false){
		switch(saveType)
		{
		case WinAPrizeTypeBubble.COFFEE:
			IconCoffee.SetScoreNormal(SaveMoney);
			IconCoffee.gameObject.SetActive(true);
			if(isShowAndMoveDown == true)
			{
				setScaleRe(IconCoffee.gameObject);
			}
			break;
		case WinAPrizeTypeBubble.DIAMOND:
			IconDiamond.SetScoreNormal(SaveMoney);
			IconDiamond.gameObject.SetActive(true);
			if(isShowAndMoveDown == true)
			{
				setScaleRe(IconDiamond.gameObject);
			}
			break;
		case WinAPrizeTypeBubble.HALD_CHARACTER_PART1:
			HalfCharaterImage.transform.parent.gameObject.SetActive(true);
			if(isShowAndMoveDown == true)
			{
				setScaleRe(HalfCharaterImage.transform.parent.gameObject);
			}
			break;
		case WinAPrizeTypeBubble.HALD_CHARACTER_PART2:
			HalfCharaterImage2.transform.parent.gameObject.SetActive(true);
			if(isShowAndMoveDown == true)
			{
				setScaleRe(HalfCharaterImage2.transform.parent.gameObject);
			}
			break;
		}
	}
	private void setScaleRe(GameObject obj){
		// Dividing by the ball's own scale gives the child a world size of twice its old scale:
		// with the ball at 2, a child at 1 stays 1, and with the ball at 1 it becomes 2, which is
		// world scale 2 in both cases.
		float k = obj.transform.localScale.x*(2/gameObject.transform.localScale.x);
		obj.transform.localScale = new Vector3(k,k,k);	
	}
	public void SetUp(WinAPrizeTypeBubble type,int money){
		saveType = type;
		SaveMoney = money;
	}
	public void StartBallA(Color32 c){
		rigibody = GetComponent<Rigidbody2D> ();
		rigibody.gravityScale = 0f;
		Background.color = c;
		// Syncs the body to the transform so that physics starts where the UI placed the ball.
		rigibody.position = this.transform.position;			
		gameObject.layer = LayerMask.NameToLayer ("Blue");
	}
	public void TapOnBall(GameObject PrafabBallImage){
		Background2.gameObject.SetActive (true);
		// Zero velocity plus kinematic keeps physics from moving the ball while it grows.
		rigibody.velocity = Vector2.zero;
		rigibody.isKinematic = true;
		IsTaped = true;
		createBallBurst (PrafabBallImage);
		// Removing MovingAroundComponent stops that component from acting on the tapped ball.
		Destroy (gameObject.GetComponent<MovingAroundComponent>());
		float scale = 2;
		LeanTween.scale (gameObject, new Vector3 (scale,scale,scale), 1f).setEase(LeanTweenType.easeOutQuint);
	}
	public void StopMoveAndDown(){
		if(IsTaped == false)
		{
			rigibody.velocity = Vector2.zero;
			rigibody.isKinematic = true;
			float scale = 2;
			// The scale ends up at 0.5, so the background shrinks to half before the ball falls.
			scale = 0.5f;
			LeanTween.scale (Background.gameObject, new Vector3 (scale,scale,scale), 1f).setEase(LeanTweenType.easeInQuint).setOnComplete(()=>{


				Fallingdown();
				Destroy(gameObject.GetComponent<MovingAroundComponent>());
			});
		}
		// The collider is removed whether or not the ball was tapped, so the ball can no longer be
		// hit.
		Destroy(gameObject.GetComponent<CircleCollider2D>());
	}
	private void createBallBurst(GameObject PrafabBallImage){
		// Integer Random.Range excludes its max, which gives 8 to 14 pieces.
		int length = UnityEngine.Random.Range (8,15);
		Vector3 pos = transform.position;
		pos.y += this.GetComponent<RectTransform> ().sizeDelta.y;
		for (int i = 0; i < length; i++) {
			GameObject go = GameObject.Instantiate<GameObject> (PrafabBallImage, transform.position, Quaternion.identity);
			go.transform.parent = transform.parent.gameObject.transform;
			float k = UnityEngine.Random.Range (0.2f,0.5f);
			go.transform.localScale = new Vector3(k,k,k);
			go.GetComponent<Image> ().color = Background.color;
			Rigidbody2D rig = go.GetComponent<Rigidbody2D> ();
			Vector2 force = Vector2.zero;
			// The horizontal force falls between -160 and 160 and the vertical force between 240
			// and 480, so the pieces burst upward and outward.
			force.x = UnityEngine.Random.Range (-4f, 4f)*40;
			force.y = UnityEngine.Random.Range (6f, 12f)*40;
			rig.AddForce (force);	
			moveObj (go);
		}
	}
	private void moveObj(GameObject cof)
	{
		Vector3 pos = transform.position;
		pos.x += UnityEngine.Random.Range(-2f,2f);
		pos.y += UnityEngine.Random.Range(-2f,2f);
		float time = UnityEngine.Random.Range(0.2f,0.6f);
		// Fades the piece's canvas group to alpha 1 over 0.5 s and back once through a single
		// ping-pong loop.
		Ulti.AlphaCanvasGroup (cof, 1f, 0.5f).setOnComplete (()=> {
		}).setLoopPingPong (1);
	}
	public void MoveToMiddleWhenWinCharacter(GameObject par)
	{
		if(IsTaped == false)
		{
			return;
		}
		// LeanTween.move works on the world position, so the ball travels to the world origin.
		Vector3 toPos = Vector3.zero;
		Ulti.AlphaCanvasGroup(Background.gameObject,0f,1f);
		Ulti.AlphaCanvasGroup(Background2.gameObject,0f,1f);
		LeanTween.move(gameObject,toPos,1f).setEase(LeanTweenType.easeOutQuint).setOnComplete(()=> {
			BrainObj.SetActive(true);
			// BrainObj and the half-character image are moved under par before this ball is
			// destroyed, so they survive the Destroy.
			BrainObj.transform.parent = par.transform;
			HalfCharaterImage.transform.parent = par.transform;
			float scale = 2;
			LeanTween.scale(BrainObj,new Vector3(scale,scale,scale),0.5f).setEase(LeanTweenType.easeOutBack);
			GameObject.Destroy(gameObject);
		});
	}
	public void MoveToTopAvar(GameObject posCoffee,GameObject posDiamond)
	{
		if(IsTaped == false)
		{
			return;
		}
		Vector3 toPos;
		if(saveType == WinAPrizeTypeBubble.DIAMOND)
		{
			toPos = posDiamond.transform.position;
			LeanTween.move(gameObject,toPos,1f).setEase(LeanTweenType.easeOutQuint);
			// The 1.2 s fade outlasts the 1 s move, so the top bar is updated and the ball
			// destroyed only after it arrives.
			Ulti.AlphaCanvasGroup(gameObject,0f,1.2f).setOnComplete(()=> {TopBarAvatar.Instance.UpdateDiamond(2000);GameObject.Destroy(gameObject);	});
		}
		else if(saveType == WinAPrizeTypeBubble.COFFEE)
		{
			toPos = posCoffee.transform.position;
			LeanTween.move(gameObject,toPos,1f).setEase(LeanTweenType.easeOutQuint);
			Ulti.AlphaCanvasGroup(gameObject,0f,1.2f).setOnComplete(()=> { TopBarAvatar.Instance.UpdateCoffee(2000); GameObject.Destroy(gameObject);});
		}
		else
		{
			// Character-part prizes do not fly to the top bar; they drop away.
			Fallingdown();
		}
	}
	public void Fallingdown(){
		rigibody.isKinematic = false;
		rigibody.gravityScale = 1f;
		// With kinematic off, gravity at 1 and a downward push, the ball falls;
		// AutoDestroyWhenOutScreen and the 1.2 s fade can each destroy it.
		rigibody.AddForce (new Vector2 (0f, -500f));
		this.gameObject.AddComponent<AutoDestroyWhenOutScreen>();
		Ulti.AlphaCanvasGroup (gameObject, 0f, 1.2f).setOnComplete (() => { GameObject.Destroy(gameObject);});
	}

}
