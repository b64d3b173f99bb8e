/*
 * Shows one mini-game at a time from a list of button objects, copying each one's sprite and
 * ButtonMiniGame name into the popup. SetUpListGame supplies the list and start index and draws
 * the first entry. The previous and next buttons then step the shared currentIndex with wraparound
 * and redraw through SetData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopOutMiniGameOfCategory : MonoBehaviour
{
    public Text NameCatefory;
    public Text Description;
    public Image IconCategory;
    public Button ButtonClose;
    public Button ButtonShare;
    public Button ButtonPre;
    public Button ButtonNext;

    private int currentIndex = 0;
    // Use this for initialization
    void Start()
    {
        ButtonClose.GetComponent<Button>().onClick.AddListener(OnClickButtonClose);
        ButtonShare.GetComponent<Button>().onClick.AddListener(OnClickButtonShare);
        ButtonPre.GetComponent<Button>().onClick.AddListener(OnClickButtonPre);
        ButtonNext.GetComponent<Button>().onClick.AddListener(OnClickButtonNext);


    }

    private List<GameObject> arrListGame = new List<GameObject>();

    /// <summary>
    /// Needs a non-empty list and a valid currentIndex, and each entry must carry both an Image and
    /// a ButtonMiniGame component.
    /// </summary>
    void SetData()
    {
        var objGame = arrListGame[currentIndex];

        var row = objGame.GetComponent<ButtonMiniGame>();

        IconCategory.sprite = objGame.GetComponent<Image>().sprite;

        Description.text = "Notthing here " + Random.Range(0, 1000);

        NameCatefory.text = row.TextName.text;
    }

    public void SetUpListGame(List<GameObject> list, int curIndex)
    {
        arrListGame = list;
        currentIndex = curIndex;
        SetData();
        // With a single entry, stepping would only redraw the same item, so both arrows are
        // hidden.
        if (arrListGame.Count == 1)
        {
            ButtonPre.gameObject.SetActive(false);
            ButtonNext.gameObject.SetActive(false);
        }
    }
    void OnClickButtonClose()
    {
        Destroy(gameObject);
    }

    void OnClickButtonShare()
    {

    }

    void OnClickButtonPre()
    {
        currentIndex--;
        // Wraps to the last entry: with 3 items, stepping back from 0 gives -1 and lands on 2.
        if (currentIndex < 0)
        {
            currentIndex = arrListGame.Count - 1;
        }
        SetData();
    }

    void OnClickButtonNext()
    {
        currentIndex++;
        if (currentIndex >= arrListGame.Count)
        {
            currentIndex = 0;
        }

        SetData();
    }


}
