using UnityEngine;
using UnityEngine.UI;

public class SmallChalkboard : MonoBehaviour {

    public GameObject Texts;
    public Image IconImage;
    public Sprite[] Sprites;

    public enum State { Wrong, Sad, Happy, None }

    public void ChangeState(State state)
    {
        if (state == State.None)
        {
            Texts.SetActive(true);
            IconImage.gameObject.SetActive(false);
        }
        else
        {
            Texts.SetActive(false);
            IconImage.gameObject.SetActive(true);
            // Sprites must follow the enum order: Wrong, Sad, Happy. None shows the texts instead.
            IconImage.sprite = Sprites[(int)state];
        }
    }
}
