/*
 * Shows the trophy object that matches the record's type, hides the other two, and hands the data
 * to that object's OneItemTrophy. It uses either the new-trophy pop-up display or the normal one.
 */
using UnityEngine;

// Trophy
public class OneGroupTrophy : MonoBehaviour
{
	public GameObject TrophyYeahObj;
	public GameObject TrophyMonthObj;
	public GameObject TrophyPersonalObj;

	/// <summary>
	/// Null until the first StartGroupTrophy, so HideAllTextBelow does nothing before then.
	/// </summary>
	private OneItemTrophy CurrentTrophy;

	public void StartGroupTrophy(OneDataTrophy data, bool isPopOutNewTrophy = false)
	{
		switch (data.TypeTrophy)
		{
		case TypeOfTrophy.YEAH:
			TrophyYeahObj.SetActive(true);
			CurrentTrophy = TrophyYeahObj.GetComponent<OneItemTrophy>();

			TrophyMonthObj.SetActive(false);
			TrophyPersonalObj.SetActive(false);

			break;

		case TypeOfTrophy.MONTH:
			TrophyYeahObj.SetActive(false);
			TrophyMonthObj.SetActive(true);
			CurrentTrophy = TrophyMonthObj.GetComponent<OneItemTrophy>();

			TrophyPersonalObj.SetActive(false);
			break;

		case TypeOfTrophy.PERSONAL:
			TrophyYeahObj.SetActive(false);
			TrophyMonthObj.SetActive(false);
			TrophyPersonalObj.SetActive(true);
			CurrentTrophy = TrophyPersonalObj.GetComponent<OneItemTrophy>();

			break;
		}

		// special, dac biet hien thi trophy
		if (isPopOutNewTrophy)
		{
			CurrentTrophy.StartTrophyPopOut(data);
		}
		// normal
		else
		{
			CurrentTrophy.StartTrophy(data);
		}
	}

	// show button text only trophy
	public void HideAllTextBelow()
	{
		if (CurrentTrophy != null)
		{
			CurrentTrophy.HideAllTextBelow();
		}
	}
}
