/*
 * Draws a colour/shape value on its button image and, when clicked, calls back with that value and
 * its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class DTBColorShapeButton : MonoBehaviour
{
    public delegate void OnClickDelegate(ColorShapeVariable data, GameObject go);
    public OnClickDelegate OnClickCallback;
    public ColorShapeVariable Data;

    public void Initialize(ColorShapeVariable data, OnClickDelegate callback)
    {
        GetComponent<ChangeImageComponent>().SetImage(data.Shape);
        GetComponent<ChangeImageComponent>().SetColor(data.Color);
        // AddListener adds rather than replaces, so calling Initialize twice on one button makes
        // each click fire the callback twice.
        GetComponent<Button>().onClick.AddListener(() =>
        {
            callback(data, gameObject);
        });
    }


}
