using UnityEngine;
using UnityEngine.UI;
public class CornerOnTop : MonoBehaviour
{
    void OnEnable()
    {
        // Reapplied on every enable, so the colour follows ColorManager's current ColorBottom.
        GetComponent<Image>().color = ColorManager.Instance.ColorBottom;
    }
}
