using UnityEngine;

/// <summary>
/// Called for each item a scroll view creates, with the item and its order in the list.
/// </summary>
public delegate void ActionScroll(GameObject item, int order);
