/*
 * Drives a robot Animator through result states while it holds boxes in alternating arms. AddBox
 * parents each box to the right or left arm depending on whether correctIndex is even. Each
 * Correct state plays the matching arm trigger and removes the oldest box 0.3 seconds later
 * through DeleteBox. It then advances correctIndex, so the next box goes to the other arm.
 */
using System.Collections.Generic;
using UnityEngine;

public class SIRobotBehaviours : MonoBehaviour 
{
	public enum State 
	{
		Default,
		Correct,
		Wrong,
		Win,
		Lose
	}

	public Transform RightArm;
	public Transform LeftArm;
	private int correctIndex;
	private List<GameObject> boxes = new List<GameObject>();

	public void ChangeState(State state)
	{
		Animator animator = GetComponent<Animator>();

		switch (state) 
		{
		case State.Default:
			animator.SetTrigger("Default");
			break;
		case State.Correct:
			if (correctIndex % 2 == 0) {
				animator.SetTrigger("RightCorrect");
			} else {
				animator.SetTrigger("LeftCorrect");	
			}
			Invoke("DeleteBox", 0.3f);
			correctIndex++;
			break;
		case State.Wrong:
			animator.SetTrigger("Wrong");
			break;
		case State.Win:
			// Clears any answer trigger not yet consumed, so it cannot play after Win.
			animator.ResetTrigger("RightCorrect");
			animator.ResetTrigger("LeftCorrect");
			animator.ResetTrigger("Wrong");
			animator.SetTrigger("Win");
			break;

		case State.Lose:
			// Clears any answer trigger not yet consumed, so it cannot play after Lose.
			animator.ResetTrigger("RightCorrect");
			animator.ResetTrigger("LeftCorrect");
			animator.ResetTrigger("Wrong");
			animator.SetTrigger("Lose");
			break;

		default:
			break;
		}
	}

	public void AddBox(GameObject go)
	{
		boxes.Add(go);
		if (correctIndex % 2 == 0) {
			go.transform.parent = RightArm;
		} else 
		{
			go.transform.parent = LeftArm;
		}
	}

	public void DeleteBox()
	{
		if (boxes.Count <= 0)
			return;
		GameObject go = boxes[0];
		if (go != null) 
		{
			go.SetActive(false);
			Destroy(go);
		}
		boxes.Remove(go);
	}
}
