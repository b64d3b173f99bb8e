/*
 * Controls one letter cell of the answer row. Fill puts a letter on both the live and the static
 * text, Unfill blanks it, and a space cell is hidden through its CanvasGroup alpha. Correct and
 * incorrect responses switch to the static text in green or red. The incorrect one also tilts and
 * shakes the cell with LeanTween and restores it after 0.5 s.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class InputCellBehaviours : MonoBehaviour
{
    public Image Background;
    public Text Value;
    public Text StaticText;
    public CanvasGroup CanvasGroup;
    RectTransform rectTransform;

    #region PRIVATE_VARIABLE
    Color orTextColor;

    Color correctTextColor = new Color32(118, 182, 134, 255);
    Color incorrectTextColor = new Color32(245, 105, 100, 255);

    #endregion

    public void Awake()
    {
        // Cached in Awake so the rotation can be reset from the coroutine and from OnDisable.
        rectTransform = gameObject.GetComponent<RectTransform>();


    }

    void Start()
    {


    }

    public void Fill(string value)
    {
        Background.enabled = true;
        Value.text = value;
        StaticText.text = value;

    }

    public void Unfill()
    {
        Background.enabled = false;
        Value.gameObject.SetActive(true);
        Value.text = string.Empty;
        // Resetting alpha to 1 undoes SpaceInstance, so an unfilled cell is always visible again.
        CanvasGroup.alpha = 1f;
        StaticText.gameObject.SetActive(false);
    }

    public void SpaceInstance()
    {
        CanvasGroup.alpha = 0f;
    }

    public string GetValue()
    {
        return Value.text;
    }

    public void CorrectResponse()
    {
        StaticText.gameObject.SetActive(true);
        Value.gameObject.SetActive(false);
        StaticText.color = correctTextColor;
    }

    public void InCorrectResponse()
    {
        StaticText.gameObject.SetActive(true);
        Value.gameObject.SetActive(false);
        StaticText.color = incorrectTextColor;

        Vector3 tempAngle = rectTransform.localEulerAngles;
        // Tilting 15 degrees one way and then ping-ponging 30 degrees around the forward axis
        // every 0.05 s rocks the cell on both sides of upright.
        rectTransform.localEulerAngles = new Vector3(tempAngle.x, tempAngle.y, tempAngle.z - 15f);

        int idShake = LeanTween.rotateAroundLocal(this.gameObject, Vector3.forward, 30f, 0.05f)
            .setLoopPingPong()
            .id;
        StartCoroutine(StopAnimation(idShake, 0.5f));
    }

    IEnumerator StopAnimation(int id, float duration)
    {
        yield return new WaitForSeconds(duration);

        StaticText.gameObject.SetActive(false);
        Value.gameObject.SetActive(true);

        // Reset and cancel run only while the cell is active; OnDisable covers the inactive case.
        if (this.gameObject != null && this.gameObject.activeInHierarchy)
        {
            rectTransform.localEulerAngles = Vector3.zero;
            LeanTween.cancel(id);
        }
    }

    void OnDisable()
    {
        CancelInvoke();
        // Stopping coroutines drops any pending StopAnimation, so every tween on this object is
        // cancelled and the rotation zeroed here instead.
        StopAllCoroutines();

        LeanTween.cancel(this.gameObject);
        rectTransform.localEulerAngles = Vector3.zero;
    }
}
