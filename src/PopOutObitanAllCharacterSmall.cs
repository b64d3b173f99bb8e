/*
 * Shows up to ListCharacter.Count characters in pre-placed slots and highlights one of them by
 * dimming the others.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopOutObitanAllCharacterSmall : MonoBehaviour
{
	public List<PopOutObitanOneCharacter> ListCharacter;

    private List<OneDataCharacter> saveList = new List<OneDataCharacter>();

	public void SetUpAllCharacter(List<OneDataCharacter> list)
	{
		saveList = list;
		for(int i = 0; i < ListCharacter.Count; i++)
		{
			if(i < list.Count)
			{
				ListCharacter[i].gameObject.SetActive(true);
				ListCharacter[i].StartCharacter(list[i]);
			}
			else
			{
				// Destroyed slots remain in ListCharacter, so ActiveCharacter only touches indices
				// below saveList.Count.
				Destroy(ListCharacter[i].gameObject);
			}
				
		}
	}

	/// <summary>
	/// The slot at index gets full alpha and every other filled slot gets 0.5; an index out of
	/// range dims all of them.
	/// </summary>
	public void ActiveCharacter(int index)
	{
		for(int i = 0; i < ListCharacter.Count; i++)
		{
			if(i < saveList.Count)
			{
                if (i == index)
                {
                    ListCharacter[i].GetComponent<CanvasGroup>().alpha = 1;
                }
                else
                {
                    ListCharacter[i].GetComponent<CanvasGroup>().alpha = 0.5f;
				}
			}

		}
	}
}
