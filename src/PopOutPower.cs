/*
 * Lets the player page through a list of powers, see each one's icon, name and description, and
 * preview its effect. SetUpListPower must be called to fill arrListGame and the category details
 * before anything is shown. SetData then renders the entry at currentIndex, and the arrow buttons
 * move that index with wraparound. The preview runs the power through PowerManager on fake answer
 * buttons and ends either by its own timer or by the off button, both through
 * OnClickButtonOffClose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using Power;
public class PopOutPower : MonoBehaviour
{
    public AssetData assetPower;
    public Text NameCatefory;
    public Text NamePower;
    public Text Description;
    public Image IconCategory;
    public Button ButtonBuyToPlay;
    public Button ButtonClose;
    public Button ButtonPre;
    public Button ButtonNext;
    public Button ButtonPreview;
    public GameObject ObjButtonFake;
    public Canvas CanvasButtonOffDemo;
    public Button ButtonOffDemo;
    public GameObject PrefabButtonDemoPower;
    public Image BgOfPower;
    public Canvas canVas;
    public Canvas canVasBg;
    public GameObject canVasTopForFlash;
    public PopOutBall Ball;

    /// <summary>
    /// Called with the current list index when the buy button is pressed, just before the popup
    /// destroys itself.
    /// </summary>
    public OnClickButtonBuyToPlay ClickButtonBuyToPlay;

    private int currentIndex = 0;
    private bool isActive = false;
    private CanvasGroup canvasG;
    private CanvasGroup canvasG2;
    private OnePower currentPower;
    private List<OnePower> arrListGame = new List<OnePower>();

    void Start()
    {
        ButtonClose.onClick.AddListener(OnClickButtonClose);
        ButtonPre.onClick.AddListener(OnClickButtonPre);
        ButtonNext.onClick.AddListener(OnClickButtonNext);
        ButtonPreview.onClick.AddListener(OnClickButtonPreView);
        ButtonOffDemo.onClick.AddListener(OnClickButtonOffClose);
        // Gives canVasTopForFlash to PowerManager; OnClickButtonOffClose empties this canvas after
        // each preview.
        PowerManager.Instance.BottomBlockCanvas = canVasTopForFlash;
        // Both canvases fade from transparent to opaque over 0.2 seconds; closing mirrors this
        // with a 0.2-second fade and a delayed destroy.
        canvasG = this.canVas.GetComponent<CanvasGroup>();
        canvasG.alpha = 0;
        LeanTween.alphaCanvas(canvasG, 1, 0.2f);
        canvasG2 = this.canVasBg.GetComponent<CanvasGroup>();
        canvasG2.alpha = 0;
        LeanTween.alphaCanvas(canvasG2, 1, 0.2f);
        Ball.CreateLighterBalls(new Color32(255, 255, 255, 100), new Color32(255, 255, 255, 100), true);
    }

    void OnClickButtonPreView()
    {
        CanvasButtonOffDemo.gameObject.SetActive(true);
        ButtonOffDemo.gameObject.SetActive(true);
        canVasTopForFlash.SetActive(true);
        ObjButtonFake.SetActive(true);
        ButtonPreview.gameObject.SetActive(false);
        Description.gameObject.SetActive(false);

        createButtonDemo();

        StartCoroutine("startPowerAndWaitToReturn");

    }
    /// <summary>
    /// Spawns three sample buttons at world x -2.8, 0 and 2.8, at the height of ObjButtonFake. They
    /// are labelled Answer 1 to Answer 3, parented under it and scaled 0.35 smaller than it on each
    /// axis.
    /// </summary>
    void createButtonDemo()
    {
        float[] arrX = { -2.8f, 0, 2.8f };
        Vector3 temPos = ObjButtonFake.transform.position;
        for (int i = 0; i < arrX.Length; i++)
        {
            temPos.x = arrX[i];
            GameObject temp = (GameObject)Instantiate(PrefabButtonDemoPower, temPos, Quaternion.identity);
            temp.GetComponentInChildren<Text>().text = "Answer " + (i + 1);
            temp.transform.parent = ObjButtonFake.transform;
            temp.transform.localScale = ObjButtonFake.transform.localScale - new Vector3(0.35f, 0.35f, 0.35f);
        }
    }
    /// <summary>
    /// Ends a preview and restores the normal view: shows the preview button and description, hides
    /// the demo canvas and stops the timer coroutine. It also destroys the children of both the
    /// fake button holder and the flash canvas, and cancels the effect both before and after this
    /// cleanup.
    /// </summary>
    void OnClickButtonOffClose()
    {
        PowerManager.Instance.CancelPowerEffect();
        CanvasButtonOffDemo.gameObject.SetActive(false);
        ButtonOffDemo.gameObject.SetActive(false);
        canVasTopForFlash.SetActive(false);
        ObjButtonFake.SetActive(false);
        ButtonPreview.gameObject.SetActive(true);
        Description.gameObject.SetActive(true);
        StopCoroutine("startPowerAndWaitToReturn");
        for (int i = 0; i < ObjButtonFake.transform.childCount; i++)
        {
            Destroy(ObjButtonFake.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < canVasTopForFlash.transform.childCount; i++)
        {
            Destroy(canVasTopForFlash.transform.GetChild(i).gameObject);
        }
        PowerManager.Instance.CancelPowerEffect();

    }
    /// <summary>
    /// Marks the activation as a preview, activates the power for the bottom player, and closes the
    /// preview after the power's Duration in seconds.
    /// </summary>
    IEnumerator startPowerAndWaitToReturn()
    {
        PowerManager.Instance.IsPreviewPower = true;
        PowerManager.Instance.ActivePower(PlayerPosition.BOTTOM, currentPower.Id_Correct);
        yield return new WaitForSeconds(currentPower.Duration);
        OnClickButtonOffClose();
    }

    /// <summary>
    /// Shows arrListGame[currentIndex]. A locked category turns the icon greyscale, while an
    /// unlocked one colors the background by power level. The preview button appears only for
    /// powers with a positive Duration.
    /// </summary>
    private void SetData()
    {
        OnePower one = arrListGame[currentIndex];
        IconCategory.sprite = one.SpriteIcon;
        IconCategory.color = Color.white;
        NamePower.text = one.Name;
        if (!isActive)
        {
            LoadImageUtil.ChangeImageToGreyscale(IconCategory);
        }
        else
        {
            BgOfPower.color = GameData.Instance.GetColorBgIcon(one.PowerLevel);
        }
        if (one.Duration > 0)
        {
            ButtonPreview.gameObject.SetActive(true);
        }
        else
        {
            ButtonPreview.gameObject.SetActive(false);
        }
        Description.text = one.Description;
        currentPower = one;
    }

    /// <summary>
    /// Order 0 builds the list from every power instance in the power package, converting each
    /// one's info data into a OnePower. Any other order uses the list stored for that pack in
    /// assetPower as is. The list must not be empty, since SetData reads index 0.
    /// </summary>
    public void SetUpListPower(int order, string nameC, bool isUnLocked, Color32 color)
    {
        if (order == 0)
        {            
            foreach (Power.PowerInstance p in AssetContainer.Instance.PowerPackage.PowerInstances)
            {
                OnePower one;
                one = new OnePower();
                one.Name = p.InfoData.Name;
                one.SpriteIcon = p.InfoData.Icon;
                one.PowerLevel = (int)p.InfoData.Level;
                // Stores the numeric id as text; an id with value 3 becomes "3".
                one.Id = "" + (int)p.InfoData.Id;
                one.Id_Correct = p.InfoData.Id;
                one.Description = p.InfoData.Description;
                one.Duration = p.InfoData.Duration;
                arrListGame.Add(one);
            }
        }
        else
        {
            arrListGame = assetPower.ListPowerPack[order].ListDataPower;
        }


        currentIndex = 0;
        NameCatefory.text = nameC;
        isActive = isUnLocked;
        // With a single power the arrows are hidden, since paging would only return to the same
        // entry.
        if (arrListGame.Count == 1)
        {
            ButtonPre.gameObject.SetActive(false);
            ButtonNext.gameObject.SetActive(false);

        }
        // A locked category gets a grey background and the buy button; an unlocked one hides the
        // button.
        if (!isUnLocked)
        {
            BgOfPower.color = GameData.Instance.HexToColor32("777777", 255);
            ButtonBuyToPlay.gameObject.SetActive(true);

            NameCatefory.color = Color.black;
        }
        else
        {
            ButtonBuyToPlay.gameObject.SetActive(false);
            ButtonBuyToPlay.onClick.AddListener(this.OnClickButtonBuyToPlay);
        }
        SetData();
    }
    /// <summary>
    /// Fades both canvases out over 0.2 seconds and destroys the popup once that time has passed.
    /// </summary>
    void OnClickButtonClose()
    {
        canvasG.alpha = 1;
        LeanTween.alphaCanvas(canvasG, 0, 0.2f);
        canvasG2.alpha = 1;
        LeanTween.alphaCanvas(canvasG2, 0, 0.2f);
        Ball.QuitMe();
        StartCoroutine("waitToDestroy");
    }
    IEnumerator waitToDestroy()
    {
        yield return new WaitForSeconds(0.2f);
        Destroy(this.gameObject);
    }
    void OnClickButtonShare()
    {

    }
    /// <summary>
    /// Steps back with wraparound, from index 0 to the last entry.
    /// </summary>
    void OnClickButtonPre()
    {
        currentIndex--;
        if (currentIndex < 0)
        {
            currentIndex = arrListGame.Count - 1;
        }
        SetData();
    }
    /// <summary>
    /// Steps forward, returning to 0 after the last entry.
    /// </summary>
    void OnClickButtonNext()
    {
        currentIndex++;
        if (currentIndex >= arrListGame.Count)
        {
            currentIndex = 0;
        }
        SetData();
    }
    void OnClickButtonBuyToPlay()
    {
        if (ClickButtonBuyToPlay != null)
        {
            ClickButtonBuyToPlay(currentIndex);
        }
        Destroy(gameObject);
    }

}
