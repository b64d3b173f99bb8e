/*
 * Turns a UI button into an answer choice that passes either an integer or an equation to a
 * callback when clicked, then dims and disables itself. Setup stores the callback and value, then
 * sends the display text to a SetTextMessage receiver on the same object. Awake caches the Button
 * so SetEnable works before Start wires the click handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class MathButton : MonoBehaviour
{
    public delegate void OnClickDelegateInt(GameObject go, int result);

    public delegate void OnClickDelegateEquation(GameObject go, MathEquation equation);

    private OnClickDelegateInt onClickInt;

    private OnClickDelegateEquation onClickEquation;

    private int intValue;

    private MathEquation equationValue;

    private bool isEnable;

    private Button ButtonComponent;

    private void Awake()
    {
        ButtonComponent = GetComponent<Button>();
    }

    // Use this for initialization
    void Start()
    {
        ButtonComponent.onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        // Either callback alone or both can fire, int first; a button never given Setup only logs.
        if (onClickInt != null)
        {
            onClickInt(this.gameObject, intValue);
            SetEnable(false);
        }

        if (onClickEquation != null)
        {
            onClickEquation(this.gameObject, equationValue);
            SetEnable(false);
        }
        Debug.Log("HI hi");
    }

    public void Setup(OnClickDelegateInt onClickCallback, int answer)
    {
        onClickInt = onClickCallback;
        intValue = answer;
        SendMessage("SetTextMessage", intValue.ToString());
    }

    public void Setup(OnClickDelegateEquation onClickCallback, MathEquation answer)
    {
        onClickEquation = onClickCallback;
        equationValue = answer;
        SendMessage("SetTextMessage", answer.ToStringWithMissingResult());
    }

    public void SetEnable(bool enable)
    {
        ButtonComponent.interactable = enable;

        // Enabling again leaves alpha at 0.5, since only this disable path touches the
        // CanvasGroup.
        if (enable == false)
        {
            // set color to half alpha
            GetComponent<CanvasGroup>().alpha = 0.5f;
        }
    }
}
