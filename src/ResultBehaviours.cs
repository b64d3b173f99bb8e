/*
 * Shows one result label at a time from TextObjects, indexed by the ResultState value. GreatText
 * and NopeText are shown separately at the positions passed in. Once GAMEOVER is reached, every
 * later ChangeState call is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultBehaviours : MonoBehaviour 
{
	public GameObject[] TextObjects;
	public GameObject GreatText;
	public GameObject NopeText;

	private ResultState currentState;
	void Start () 
	{
		currentState = ResultState.NONE;
		for (int i = 0; i < TextObjects.Length; i++) 
		{
			TextObjects[i].SetActive(false);
		}
		GreatText.SetActive(false);
		NopeText.SetActive(false);
	}

	public void ChangeState(ResultState state)
	{	
		if (currentState == ResultState.GAMEOVER)
			return;

		if (state == ResultState.NONE) {
			for (int i = 0; i < TextObjects.Length; i++) 
			{
				TextObjects[i].SetActive(false);
			}
		}

		// same State
		if (state != ResultState.NONE && currentState != ResultState.NONE && state != ResultState.GAMEOVER && currentState != ResultState.INCORRECT)
			return;
		// Only reached when the new state is NONE or GAMEOVER, or the current state is NONE or
		// INCORRECT. For example, from SLOW any state other than NONE or GAMEOVER is dropped.
		for (int i = 0; i < TextObjects.Length; i++) 
		{
			TextObjects[i].SetActive(false);
		}
		if (state != ResultState.NONE) {
			// Assumes each enum value's integer matches its label's index in TextObjects.
			TextObjects[(int)state].SetActive(true);
		}
	
		currentState = state;

		if (currentState == ResultState.SLOW) {
			// In the SLOW state, the label text is replaced with a fixed message.
			var text = "Halo";

			TextObjects[(int)state].GetComponent<Text>().text = text + "\nBeat you to it!";
		}
	}

	public void ShowGreatText(Vector2 position)
	{
		GreatText.transform.position = position;
		GreatText.SetActive(true);
	}

	public void ShowNopeText(Vector2 position)
	{
		NopeText.transform.position = position;
		NopeText.SetActive(true);
	}
}
