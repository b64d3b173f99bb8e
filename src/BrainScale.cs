/*
 * Grows Brain by a uniform step with an eased tween, restarting from 0.9 once its x scale reaches
 * 1.
 */
using UnityEngine;

public class BrainScale : MonoBehaviour {

	public GameObject Brain ;
	public bool IsWin = false ;
	public void ScaleBrain(float add){
		Vector3 Scale = Brain.transform.localScale ;
		if(Scale.x >= 1){
			Scale = new Vector3(0.9f,0.9f,0.9f);
		}
		Scale =  Scale + new Vector3(add, add, add);
		LeanTween.scale(Brain, Scale, 0.1f).setEase(LeanTweenType.easeOutBack);
	}
}
