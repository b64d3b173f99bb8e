using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Fans one pointer press and release on this object out to every registered label, so all labels
/// share the same pressed state.
/// </summary>
public class ContainerTrigger : MonoBehaviour {
    [System.NonSerialized]
    public List<TextNameFlagPlayerStat> ListItemText = new List<TextNameFlagPlayerStat>();
    bool isMouseDown = false;

    void Start() {
        OMCommon.AddEventTriggerListener(GetComponent<EventTrigger>(), EventTriggerType.PointerDown, onPointerDown);
        OMCommon.AddEventTriggerListener(GetComponent<EventTrigger>(), EventTriggerType.PointerUp, onPointerUp);
    }

    public void onPointerDown(BaseEventData eventData) {       
        EnableDrag(true);
    }

    public void onPointerUp(BaseEventData eventData) {
        EnableDrag(false);
    }

    public void EnableDrag(bool isEnable) {       
        isMouseDown = isEnable;
        setTypeMouse();
    }

    public void setTypeMouse() {       
        // Only labels already in the list are updated; a label added while the pointer is down
        // keeps its own state until the next press or release.
        for (int i = 0; i < ListItemText.Count; i++) {
            ListItemText[i].IsMouseDown = isMouseDown;    
        }
    }

    public void resetAll() {       
        for (int i = 0; i < ListItemText.Count; i++) {
            ListItemText[i].reset();
        }
    }

    public void resetScaleText() {       
        for (int i = 0; i < ListItemText.Count; i++) {
            ListItemText[i].resetScaleText();
        }
    }

    /// <summary>
    /// Sets the back reference before adding; adding the same label twice puts it in the list
    /// twice.
    /// </summary>
    public void Add(TextNameFlagPlayerStat cs) {
        cs.container = this;
        ListItemText.Add(cs);
    }
 
}
