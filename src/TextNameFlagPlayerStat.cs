/*
 * Highlights a text label while the pointer is held down and dragged over it, and coordinates with
 * a shared container. Pressing a label enables dragging on the container, resets the other labels
 * and highlights this one. Entering or leaving a label changes its highlight only while
 * IsMouseDown is true, and code outside this class sets that flag. On release the container is
 * told to resolve the highlight, and resetScaleText fires onPointUP for a label that is still
 * enlarged.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextNameFlagPlayerStat : MonoBehaviour
{
    public Text MyText;
    public GameObject ScaleText;
    public delegate void OnPointUP();
    public OnPointUP onPointUP;
    [System.NonSerialized]
    public bool IsMouseDown;
    [System.NonSerialized]
    public ContainerTrigger container;

    /// <summary>
    /// The container field has to be assigned before any pointer event fires, because every handler
    /// except exit uses it.
    /// </summary>
    void Start()
    {
        ScaleText.GetComponentInChildren<Text>().text = MyText.text;
        OMCommon.AddEventTriggerListener(GetComponent<UnityEngine.EventSystems.EventTrigger>(), UnityEngine.EventSystems.EventTriggerType.PointerEnter, onPointerEnter);
        OMCommon.AddEventTriggerListener(GetComponent<UnityEngine.EventSystems.EventTrigger>(), UnityEngine.EventSystems.EventTriggerType.PointerExit, onPointerExit);
        OMCommon.AddEventTriggerListener(GetComponent<UnityEngine.EventSystems.EventTrigger>(), UnityEngine.EventSystems.EventTriggerType.PointerDown, onPointerDown);
        OMCommon.AddEventTriggerListener(GetComponent<UnityEngine.EventSystems.EventTrigger>(), UnityEngine.EventSystems.EventTriggerType.PointerUp, onPointerUp);

    }

    /// <summary>
    /// Resetting the whole container first means only the label under the pointer stays
    /// highlighted.
    /// </summary>
    private void onPointerEnter(UnityEngine.EventSystems.BaseEventData eventData)
    {
        if (!IsMouseDown)
        {
            return;
        }
        container.resetAll();
        ActiveText(true);
    }

    public void ActiveText(bool isActive)
    {
        if (isActive)
        {
            MyText.transform.localScale = Vector3.one * 1.5f;
            MyText.color = Color.red;
            ScaleText.SetActive(true);
        }
        else
        {
            MyText.transform.localScale = Vector3.one;
            MyText.color = Color.white;
            ScaleText.SetActive(false);
        }
    }

    private void onPointerExit(UnityEngine.EventSystems.BaseEventData eventData)
    {
        if (!IsMouseDown)
        {
            return;
        }
        ActiveText(false);
    }

    public void reset()
    {
        ActiveText(false);
    }

    public void onPointerDown(UnityEngine.EventSystems.BaseEventData eventData)
    {
        container.EnableDrag(true);
        container.resetAll();
        ActiveText(true);
    }

    public void onPointerUp(UnityEngine.EventSystems.BaseEventData eventData)
    {
        container.EnableDrag(false);
        container.resetScaleText();
    }

    /// <summary>
    /// A highlighted label is scaled 1.5 and a normal one 1.0, so the 1.3 threshold fires onPointUP
    /// only for a label that is still highlighted.
    /// </summary>
    public void resetScaleText()
    {
        ScaleText.SetActive(false);
        if (MyText.transform.localScale.x >= 1.3f)
        {
            if (onPointUP != null)
            {
                onPointUP();
            }
        }
    }
}
