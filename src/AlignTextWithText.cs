/*
 * Lays two UI texts side by side on one line. CheckAlign sizes each text to its preferred width,
 * places TextB first and TextA after it with a gap of distance, and shifts the pair so it starts
 * at, centres on or ends at x = 0 according to typeAlign. SetText changes TextA and lays the pair
 * out again. Start does the layout once when CheckWhenStart is set.
 */
using UnityEngine;
using UnityEngine.UI;
public class AlignTextWithText : MonoBehaviour
{
    public Text TextA;
    public Text TextB;
    public AlignTextIconEnum typeAlign;
    public float distance = 17;
    string oldText = string.Empty;
    public bool CheckWhenStart = true;
    void Start()
    {
        if(CheckWhenStart)
        {
            CheckAlign();
        }
        
    }
    public void CheckAlign()
    {
        oldText = TextA.text;
        // Pivot (0, 0.5) makes each text's x position mark its left edge, which the offsets below
        // rely on.
        TextA.rectTransform.pivot = new Vector2(0, 0.5f);
        TextB.rectTransform.pivot = new Vector2(0, 0.5f);

        float difX = TextA.GetComponent<Text>().preferredWidth * TextA.transform.localScale.x;
        TextA.rectTransform.sizeDelta = new Vector2(difX, TextA.rectTransform.sizeDelta.y);

        float difX1 = TextB.GetComponent<Text>().preferredWidth * TextB.transform.localScale.x;

        TextB.rectTransform.sizeDelta = new Vector2(difX1, TextB.rectTransform.sizeDelta.y);
        // This uses sizeDelta as is, since sizeDelta already holds the scaled
        // width.
        float difX2 = TextB.rectTransform.sizeDelta.x; // chieu dai cua Text

        // Example: widths 100 and 50 with distance 17 give totalW 167. CENTER then puts TextB at
        // -83.5 and TextA at -16.5, so the pair ends at 83.5.
        float totalW = difX + difX2 + distance;
        float position = 0;
        TextA.alignment = TextAnchor.MiddleLeft;
        TextB.alignment = TextAnchor.MiddleLeft;

        // A typeAlign that matches none of these branches leaves position at 0, the same as LEFT.
        if (typeAlign == AlignTextIconEnum.CENTER)
        {
            position = -totalW / 2;
        }
        else if (typeAlign == AlignTextIconEnum.LEFT)
        {
            position = 0;
        }
        else if (typeAlign == AlignTextIconEnum.RIGHT)
        {
            position = -totalW;
        }
        OMCommon.SetNewX(TextB, position);
        OMCommon.SetNewX(TextA, position + difX2 + distance);
    }
    public void SetText(string textForA)
    {
        TextA.text = textForA;
        CheckAlign();
    }
}
