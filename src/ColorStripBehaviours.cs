/*
 * Every five seconds, tweens all strips over one second to a new colour from Colors. The starting
 * colour is read from the first strip's Image.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ColorStripBehaviours : MonoBehaviour {

    public List<Color> Colors;
    public GameObject[] ColorStrips;

    Color currentColor = Color.black;

	// Use this for initialization
	void Start () {
        currentColor = ColorStrips[0].GetComponent<UnityEngine.UI.Image>().color;
        StartCoroutine("ChangeColor");

	
	}

    IEnumerator ChangeColor()
    {
        yield return new WaitForSeconds(5);
         Color newColor = Ulti.RandomFromList(Colors, currentColor);
        foreach (var colorStrip in ColorStrips)
        {
            LeanTween.color(colorStrip.GetComponent<RectTransform>(), newColor, 1);
        }

        currentColor = newColor;
        // The coroutine restarts itself by name, so StopCoroutine("ChangeColor") can end the loop.
        StartCoroutine("ChangeColor");
    }
}
