using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FinishLocal : MonoBehaviour {
    public Text TextWin;
    public Text TextDes;
    public Text TextPerformance;

    /// <summary>
    /// Hides the performance text each time a result is shown; the description is set separately
    /// through SetTextDes.
    /// </summary>
    public void StartFinishLocal(string textWin) {
        TextWin.text = textWin;
        TextPerformance.gameObject.SetActive(false);
    }

    public void SetTextDes(string textDes) {
        TextDes.text = textDes;
    }

    public void ShowTextPerformance() {
    }
}
