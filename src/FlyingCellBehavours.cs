using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A cell of the flying-cell pool: it carries a value from a button to the input row, or back,
/// then hides and reports its index so the pool can reuse it.
/// </summary>
public class FlyingCellBehavours : MonoBehaviour
{
    public Text ValueText;
    public float FlyTime = 0.3f;

    private Action<int> onEndFly;
    private int index;

    public void SetUp(Action<int> onEndFly, int index)
    {
        this.onEndFly = onEndFly;
        this.index = index;
        gameObject.SetActive(false);
    }

    public void MoveToInput(string value, Vector2 from, Vector2 to)
    {
        Fly(value, from, to);
    }

    public void MoveToButton(string value, Vector2 from, Vector2 to)
    {
        Fly(value, from, to);
    }

    void Fly(string value, Vector2 from, Vector2 to)
    {
        ValueText.text = value;
        transform.position = from;
        gameObject.SetActive(true);
        LeanTween.move(gameObject, to, FlyTime).setOnComplete(() =>
        {
            gameObject.SetActive(false);
            onEndFly(index);
        });
    }
}
