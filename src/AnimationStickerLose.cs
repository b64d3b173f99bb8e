using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class AnimationStickerLose : MonoBehaviour
{
    public GameObject LoseNormalObj;
    public Image BoomObj;
    public List<Image> PositionArr;
    public List<Sprite> AssetBoom;
    public Image StickerBoom;
    private List<int> listIndexRandom = new List<int>();
    private List<int> listIndexSpriteRandom = new List<int>();
    public bool IsSpecial;
    public GameObject SpecialObj;
    public GameObject BruceLee;
    public GameObject PowObj;
    public GameObject TearObj;
    [System.NonSerialized]
    public PlayerPosition Player;

    public CallBackEndAnimation CallBackEnd;

    public void StartEffect()
    {
        // For the top player BruceLee is mirrored with its pivot on the right edge; PowObj and
        // StickerBoom are mirrored only offline.
        if (Player == PlayerPosition.TOP)
        {
            BruceLee.GetComponent<RectTransform>().pivot = new Vector2(1, 0.2f);
            OMCommon.SetScaleRevertX(BruceLee);
            if (GameData.IsOfflineMode)
            {
                OMCommon.SetScaleRevertX(PowObj);
                OMCommon.SetScaleRevertX(StickerBoom.gameObject);
            }
        }
        if (IsSpecial)
        {
            SpecialObj.SetActive(true);
            LoseNormalObj.SetActive(false);
            Vector3 pos = BruceLee.transform.localPosition;
            // BruceLee runs to PowObj, the pow shows, and 0.4 s later BruceLee leaves while the
            // pow hides and the tear appears.
            LeanTween.moveLocal(BruceLee, PowObj.transform.localPosition, 0.5f).setOnComplete(() =>
            {
                PowObj.SetActive(true);
                // The exit x is mirrored and pushed 1000 further: x 200 becomes -1200.
                pos.x = -pos.x-1000;
                LeanTween.moveLocal(BruceLee, pos, 0.5f).setDelay(0.4f).setOnStart(()=> {
                    PowObj.SetActive(false);
                    TearObj.SetActive(true);
                });
            });
        }
        else
        {
            SpecialObj.SetActive(false);
            LoseNormalObj.SetActive(true);
            Vector3 angleOrigin = BoomObj.transform.localEulerAngles;
            // After the boom shakes it is swapped for the sticker, and the random booms follow.
            OMCommon.VibrateItem(BoomObj.gameObject, angleOrigin, () =>
            {
                BoomObj.gameObject.SetActive(false);
                StickerBoom.gameObject.SetActive(true);
                StickerBoom.gameObject.AlphaCanvasGroup(0, 0.5f).setDelay(0.2f);

                StartCoroutine("waitToShow");
            }, 10, 0.05f, 6, Player == PlayerPosition.TOP);
        }
    }

    IEnumerator waitToShow()
    {
        // Three positions and three sprites are drawn, but only the first of each is shown.
        listIndexRandom = getListIndex(3, PositionArr.Count);
        listIndexSpriteRandom = getListIndex(3, AssetBoom.Count);

        yield return new WaitForSeconds(0.4f);
        showBoom(0);
        yield return new WaitForSeconds(1f);
        TearObj.SetActive(true);
    }

    void showBoom(int index)
    {
        var image = PositionArr[listIndexRandom[index]];
        image.sprite = AssetBoom[listIndexSpriteRandom[index]];
        image.SetNativeSize();
        image.gameObject.SetActive(true);
        if (GameData.IsOfflineMode && Player == PlayerPosition.TOP)
            OMCommon.SetScaleRevertX(image.gameObject);
        image.gameObject.AlphaCanvasGroup(0, 0.5f).setDelay(0.2f);
        // Only the non-special path reaches this callback; it fires before the tear appears 1 s
        // later.
        if (CallBackEnd != null)
        {
            CallBackEnd();
        }
    }

    /// <summary>
    /// Returns number indices in [0, maxLength) with no two neighbours equal; a maxLength of 1 with
    /// number above 1 retries forever.
    /// </summary>
    List<int> getListIndex(int number, int maxLength)
    {
        List<int> listResult = new List<int>();
        for (int i = 0; i < number; i++)
        {
            var random = UnityEngine.Random.Range(0, maxLength);
            if (listResult.Count > 0)
            {
                if (random == listResult[listResult.Count - 1])
                {
                    i--;
                }
                else
                    listResult.Add(random);
            }
            else
                listResult.Add(random);
        }
        return listResult;
    }
}
