/*
 * Base for components that take their colour from ColorManager's palette, chosen by PlayerColor
 * and by which side of y = 0 the object is on. Subclasses override the two ChangeColor methods to
 * apply GetColor instantly or over a duration. Start and OnEnable both apply it instantly.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class ColorChangeable : MonoBehaviour {

    [FormerlySerializedAs("PlayerColor")]
    public PlayerColor PlayerColor;


    int IdColor = 0;

    public virtual Color GetColor()
    {
       
            // Above zero the DIF values take the B colours and the SAME values the A colours.
            // Below or at zero the two swap, so crossing the middle flips the palette.
            if (gameObject.transform.position.y > 0)
            {
                if (PlayerColor == PlayerColor.DIF_BG)
                    return ColorManager.Instance.ColorB1;
                else if (PlayerColor == PlayerColor.DIF_LIGHTER)
                    return ColorManager.Instance.ColorB2;
                else if (PlayerColor == PlayerColor.SAME_BG)
                    return ColorManager.Instance.ColorA1;
                else if (PlayerColor == PlayerColor.SAME_LIGHTER)
                    return ColorManager.Instance.ColorA2;
            }
            else
            {
                if (PlayerColor == PlayerColor.DIF_BG)
                    return ColorManager.Instance.ColorA1;
                else if (PlayerColor == PlayerColor.DIF_LIGHTER)
                    return ColorManager.Instance.ColorA2;
                else if (PlayerColor == PlayerColor.SAME_BG)
                    return ColorManager.Instance.ColorB1;
                else if (PlayerColor == PlayerColor.SAME_LIGHTER)
                    return ColorManager.Instance.ColorB2;
            }
            // Any other PlayerColor value yields black.
            return Color.black;
        
       
    }

    void Start()
    {
        ChangeColor();
    }

    void OnEnable()
    {
        ChangeColor();
    }
	

   internal virtual void ChangeColor(float duration)
   {

   }

   internal virtual void ChangeColor()
   {

   }
}
