using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flashes the numbers of a math question one by one, each in its slot for flashTime seconds,
/// then reports OnFinishShowUp.
/// </summary>
public class NumberAppearArea : MonoBehaviour
{
    public delegate void OnFinishShowUpDelegate();

    public Text[] TextSlots;

    public OnFinishShowUpDelegate OnFinishShowUp;

    private Coroutine showUp;

    public void SetupAndRun(List<string> texts, float flashTime, List<int> slots)
    {
        // A restart stops the flash still running (by its handle: it was not started by name).
        if (showUp != null)
        {
            StopCoroutine(showUp);
        }
        for (int i = 0; i < TextSlots.Length; i++)
        {
            TextSlots[i].gameObject.SetActive(false);
        }
        showUp = StartCoroutine(ShowUp(texts, flashTime, slots));
    }

    IEnumerator ShowUp(List<string> texts, float flashTime, List<int> slots)
    {
        for (int i = 0; i < texts.Count; i++)
        {
            Text slot = TextSlots[slots[i]];
            slot.text = texts[i];
            slot.gameObject.SetActive(true);
            yield return new WaitForSeconds(flashTime);
            slot.gameObject.SetActive(false);
        }
        if (OnFinishShowUp != null)
        {
            OnFinishShowUp();
        }
    }
}
