/*
 * Assigns consecutive sorting orders, starting at index, to the root sprite and to each descendant
 * SpriteRenderer or Canvas.
 */
using UnityEngine;

public class ChangeOrderLayer : MonoBehaviour {
    public void ChangeOrder(int index)
    {
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = index;
        int curIndex = index;
        // The list includes the root first, so the root keeps index and the next renderer gets
        // index+1.
        var comps = gameObject.GetComponentsInChildren<Transform>();
        foreach (var c in comps)
        {
            if (c.GetComponent<SpriteRenderer>() != null)
                c.GetComponent<SpriteRenderer>().sortingOrder = curIndex++;
            else if (c.GetComponent<Canvas>() != null)
                c.GetComponent<Canvas>().sortingOrder = curIndex++;
        }
    }
}
