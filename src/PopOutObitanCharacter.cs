/*
 * Picks a random character pack and shows its characters. It then turns the popup into a browser
 * with one large character and a strip of small ones. Start gathers the pack's characters into
 * listSetChar, records each one's index in the global character list, and splits them into groups
 * of five for the small strip. waitToShowEffect plays the intro in timed steps and wires the arrow
 * buttons only at its end, so browsing cannot begin before the layout is in place. Each arrow
 * press moves currentIndexCharacterBig with wraparound and rebuilds the big view, and it swaps the
 * small strip when the index crosses into another group of five.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class PopOutObitanCharacter : BrainDudePopOutBase
{
    public GameObject SetUnlockObj;
    public GameObject RotateLightObj;
    public List<PopOutObitanOneCharacter> ListCharacterObj;
    public Button ButtonRight;
    public Button ButtonLeft;
    public GameObject PrefabShap;
    public GameObject ContainerShape;
    public GameObject ContainerCharacterSmall;
    public GameObject PrefabAllCharacterSmall;
    public GameObject ContainerCharacterBig;
    public GameObject PrefabCharacterBig;
    private PopOutObitanAllCharacterSmall CurrentCharacterSmall;
    /// <summary>
    /// Index into listGroup5Char of the group the small strip shows; after each arrow press it
    /// equals currentIndexCharacterBig / 5.
    /// </summary>
    private int currentIndexCharacterSmall = 0;
    private ObitanCharacterBig CurrentCharacterBig;
    /// <summary>
    /// Index into listSetChar and savelistOrderCharacter of the character in the big view; starts
    /// at 0.
    /// </summary>
    private int currentIndexCharacterBig;

    private List<OneDataCharacter> listSetChar = new List<OneDataCharacter>();
    /// <summary>
    /// For each entry in listSetChar, holds at the same position that entry's index in the global
    /// character list; the big view receives it along with the data.
    /// </summary>
    private List<int> savelistOrderCharacter = new List<int>();
    private PackNameIdCharacter saveIdPackCharacter = PackNameIdCharacter.None;
    /// <summary>
    /// listSetChar split into consecutive chunks of five, with the remainder in the last chunk; for
    /// example, 12 characters give chunks of 5, 5 and 2.
    /// </summary>
    private List<List<OneDataCharacter>> listGroup5Char = new List<List<OneDataCharacter>>();
    public override void Start()
    {
        base.Start();
        TopBarAvatar.Instance.HideAll();

        // Random.Range with ints excludes the upper bound, so this yields 0 to 6 and the pack id
        // is 1 to 7.
        PackNameIdCharacter NamePack = (PackNameIdCharacter)Random.Range(0, 7) + 1;

        List<OneDataCharacter> listDataCharacter = OMManagerMain.Instance.assetData.ListCharacters;
        saveIdPackCharacter = NamePack;

        for (int i = 0; i < listDataCharacter.Count; i++)
        {
            if (listDataCharacter[i].PackNameId == NamePack)
            {
                // SaveCurrentCharacter is called for every match in turn, so the last matching
                // index is the one passed last.
                OMManagerMain.Instance.SaveCurrentCharacter(i);
                savelistOrderCharacter.Add(i);
                listSetChar.Add(listDataCharacter[i]);
            }
        }
        
        List<OneDataCharacter> temp = new List<OneDataCharacter>();
        int countGroup5 = 0;
        for (int i = 0; i < listSetChar.Count; i++)
        {
            // Expects ListCharacterObj to have at least as many entries as the pack has
            // characters; the cards are filled in the same order as listSetChar.
            ListCharacterObj[i].StartCharacter(listSetChar[i]);

            temp.Add(listSetChar[i]);
            countGroup5++;
            // Once five items are collected, the chunk is stored and a fresh list is started;
            // whatever is left after the loop is added below.
            if (countGroup5 == 5)
            {
                countGroup5 = 0;
                listGroup5Char.Add(temp);
                temp = new List<OneDataCharacter>();
            }
        }
        if (temp.Count > 0)
        {
            listGroup5Char.Add(temp);
        }
        OMCommon.SetScale(TextTittle.gameObject, 0);
        // Expects at least one character in the pack; the title comes from the first one and stays
        // at scale 0 until the intro scales it up.
        TextTittle.text = listSetChar[0].TypeName;
        // Both views are built at once with no slide, showing group 0 and character 0.
        createAllCharacterSmall(TypeClick.NONE);
        createCharacterBig(TypeClick.NONE);
        StartCoroutine("waitToShowEffect");
    }
    void OnClickButtonLeft()
    {
        // Wraps to the last character when stepping left from 0; with 12 characters, index 0
        // becomes 11.
        currentIndexCharacterBig--;
        if (currentIndexCharacterBig < 0)
        {
            currentIndexCharacterBig = listSetChar.Count - 1;
        }
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_arrow, false);
        createCharacterBig(TypeClick.LEFT);

    }
    void OnClickButtonRight()
    {
        // Wraps back to 0 after the last character.
        currentIndexCharacterBig++;
        if (currentIndexCharacterBig >= listSetChar.Count)
        {
            currentIndexCharacterBig = 0;
        }
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_arrow, false);
        createCharacterBig(TypeClick.RIGHT);
    }
    public override void clickButtonOK()
    {
        base.clickButtonOK();
        TopBarAvatar.Instance.ShowMeAlpha();
    }
    /// <summary>
    /// Runs the intro: the title pops in after one second, the cards appear 0.1 s apart, then the
    /// falling shapes and rotating light start. The title then shrinks and rises to SetUnlockObj
    /// while the cards shrink toward the small strip. The card row is then hidden and the strip and
    /// big view fade in. The arrows get their listeners and the current character is highlighted,
    /// and the OK button appears three seconds later.
    /// </summary>
    IEnumerator waitToShowEffect()
    {
        yield return new WaitForSeconds(1f);
        TextTittle.gameObject.SetActive(true);
        LeanTween.scale(TextTittle.gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);
        yield return new WaitForSeconds(0.2f);

        for (int j = 0; j < listSetChar.Count; j++)
        {
            ListCharacterObj[j].gameObject.SetActive(true);
            LeanTween.scale(ListCharacterObj[j].gameObject, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);
            yield return new WaitForSeconds(0.1f);
        }
        StartCoroutine("createShapeFly");
        yield return new WaitForSeconds(1f);

        RotateLightObj.gameObject.SetActive(true);
        // Rotates 180 degrees over four seconds and restarts from the beginning on each loop.
        LeanTween.rotateZ(RotateLightObj, 180f, 4f).setLoopClamp();

        yield return new WaitForSeconds(1f);
        OMCommon.AlphaCanvasGroup(SetUnlockObj, 0, 0.5f, 1);

        LeanTween.scale(TextTittle.gameObject, Vector3.one * 0.7f, 0.5f);
        OMCommon.MoveToYEnd(TextTittle.gameObject, SetUnlockObj.transform.localPosition.y, 0.5f, LeanTweenType.easeOutQuint);


        yield return new WaitForSeconds(0.1f);
        for (int j = 0; j < listSetChar.Count; j++)
        {
            LeanTween.scale(ListCharacterObj[j].gameObject, Vector3.zero, 0.5f);
            OMCommon.MoveToYEnd(ListCharacterObj[j].gameObject, ContainerCharacterSmall.transform.localPosition.y, 0.5f, LeanTweenType.easeOutQuint);
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.5f);
        // Hides the shared parent of the intro cards, reached through the first card.
        ListCharacterObj[0].transform.parent.gameObject.SetActive(false);
        ContainerCharacterSmall.SetActive(true);
        OMCommon.AlphaCanvasGroup(ContainerCharacterSmall, 1, 0.5f, 1);
        yield return new WaitForSeconds(0.5f);

        ContainerCharacterBig.SetActive(true);
        OMCommon.AlphaCanvasGroup(ContainerCharacterBig, 1, 0.5f, 1);

        ButtonRight.gameObject.SetActive(true);
        ButtonRight.onClick.AddListener(OnClickButtonRight);

        OMCommon.AlphaCanvasGroup(ButtonLeft.gameObject, 1, 0.5f, 1);
        ButtonLeft.gameObject.SetActive(true);
        ButtonLeft.onClick.AddListener(OnClickButtonLeft);

        OMCommon.AlphaCanvasGroup(ButtonRight.gameObject, 1, 0.5f, 1);
        yield return new WaitForSeconds(0.5f);
        // Highlights the big view's character in the strip; its slot within the group of five is
        // the index modulo 5.
        CurrentCharacterSmall.ActiveCharacter(currentIndexCharacterBig % 5);

        yield return new WaitForSeconds(3f);
        Ok.gameObject.SetActive(true); 
        OMCommon.AlphaCanvasGroup(Ok.gameObject, 1, 0.5f, 1);

    }

    /// <summary>
    /// Waits half a second, spawns ten shapes at local y 1100 with x from -550 to 549, then starts
    /// itself again. A new batch therefore follows every half second for as long as this object
    /// runs coroutines.
    /// </summary>
    IEnumerator createShapeFly()
    {
        yield return new WaitForSeconds(0.5f);
        int total = 10;
        for (int i = 0; i < total; i++)
        {
            Vector3 pos = Vector3.zero;
            GameObject temp = Instantiate(PrefabShap) as GameObject;
            temp.transform.parent = ContainerShape.transform;
            pos.y = 1100;
            pos.x += Random.Range(-550, 550);
            temp.transform.localPosition = pos;
        }

        StartCoroutine("createShapeFly");
    }

    /// <summary>
    /// Builds a new small strip for group currentIndexCharacterSmall, slides it to x 0 and fades it
    /// in. Any previous strip fades out, slides the opposite way and is destroyed when its move
    /// ends. With LEFT the new strip enters from -1700 and the old one leaves to +1700; RIGHT
    /// mirrors this, and NONE places the new strip at 0.
    /// </summary>
    void createAllCharacterSmall(TypeClick click)
    {
        GameObject temp = (GameObject)Instantiate(PrefabAllCharacterSmall);
        temp.transform.parent = ContainerCharacterSmall.transform;
        temp.transform.localScale = ContainerCharacterSmall.transform.localScale;
        float distance = 1700;
        float xNew = 0;
        float xOld = 0;

        switch (click)
        {
            case TypeClick.NONE:
                break;
            case TypeClick.LEFT:
                xNew = -distance;
                xOld = distance;
                break;
            case TypeClick.RIGHT:
                xNew = distance;
                xOld = -distance;
                break;
        }
        if (CurrentCharacterSmall != null)
        {
            GameObject tempp = CurrentCharacterSmall.gameObject;
            OMCommon.AlphaCanvasGroup(tempp, 0, 0.5f, 1);
            LeanTween.moveLocalX(tempp, xOld, 0.5f).setEase(LeanTweenType.easeOutQuint).setOnComplete(() => Destroy(tempp));
        }
        Vector3 temp1 = Vector3.zero;
        temp1.x = xNew;
        temp.transform.localPosition = temp1;
        CurrentCharacterSmall = temp.GetComponent<PopOutObitanAllCharacterSmall>();

        CurrentCharacterSmall.SetUpAllCharacter(listGroup5Char[currentIndexCharacterSmall]);
        LeanTween.moveLocalX(CurrentCharacterSmall.gameObject, 0, 0.5f).setEase(LeanTweenType.easeOutQuint);
        OMCommon.AlphaCanvasGroup(CurrentCharacterSmall.gameObject, 1, 0.5f, 1);



    }

    /// <summary>
    /// Builds the big view for listSetChar[currentIndexCharacterBig] the same way, with a 1000-unit
    /// slide, and passes the character's global index. On an arrow press it also finds the
    /// character's group. Index 7, for example, is group 1, slot 2: if the strip showed group 0, it
    /// is rebuilt for group 1, sliding in the same direction, and slot 2 is highlighted.
    /// </summary>
    void createCharacterBig(TypeClick click)
    {
        GameObject temp = (GameObject)Instantiate(PrefabCharacterBig);
        temp.transform.parent = ContainerCharacterBig.transform;
        temp.transform.localScale = ContainerCharacterBig.transform.localScale;
        float distance = 1000;
        float xNew = 0;
        float xOld = 0;

        switch (click)
        {
            case TypeClick.NONE:
                break;
            case TypeClick.LEFT:
                xNew = -distance;
                xOld = distance;
                break;
            case TypeClick.RIGHT:
                xNew = distance;
                xOld = -distance;
                break;
        }
        if (CurrentCharacterBig != null)
        {
            GameObject tempp = CurrentCharacterBig.gameObject;
            OMCommon.AlphaCanvasGroup(tempp, 0, 0.5f, 1);
            LeanTween.moveLocalX(tempp, xOld, 0.5f).setEase(LeanTweenType.easeOutQuint).setOnComplete(() => Destroy(tempp));
        }
        OneDataCharacter one = listSetChar[currentIndexCharacterBig];
        Vector3 temp1 = Vector3.zero;
        temp1.x = xNew;
        temp.transform.localPosition = temp1;
        CurrentCharacterBig = temp.GetComponent<ObitanCharacterBig>();
        CurrentCharacterBig.SetCharacterBig(one, savelistOrderCharacter[currentIndexCharacterBig]);
        LeanTween.moveLocalX(CurrentCharacterBig.gameObject, 0, 0.5f).setEase(LeanTweenType.easeOutQuint);
        OMCommon.AlphaCanvasGroup(CurrentCharacterBig.gameObject, 1, 0.5f, 1);

        if (click != TypeClick.NONE)
        {
            // Both operands are ints, so the division already truncates: indices 0 to 4 give group
            // 0 and 5 to 9 give group 1.
            int ggg = Mathf.FloorToInt(currentIndexCharacterBig / 5);
            if (ggg != currentIndexCharacterSmall)
            {
                currentIndexCharacterSmall = ggg;
                createAllCharacterSmall(click);
            }
            CurrentCharacterSmall.ActiveCharacter(currentIndexCharacterBig % 5);
        }
    }
}
