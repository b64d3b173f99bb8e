using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ChefQuestEffect : MonoBehaviour
{
    public GameObject PosStartMoney;
    public GameObject[] PrefabArrBgGold;
    public GameObject[] PrefabArrBgDiamond;
    [System.NonSerialized]
    public TypeMoney TypeOfMoney;
    int saveMoney;
    public List<RectTransform> listPos;

    public CallBackEndAnimation EndAnimationShow;
    public CallBackEndAnimation EndAnimation2;
    public CallBackEndAnimation EndAnimationFirst;
    List<GameObject> saveGoldFly = new List<GameObject>();

    /// <summary>
    /// Spawns coins or gems flying to random spots on the table and returns the total stagger; a
    /// numberBean of -1 uses the default count.
    /// </summary>
    public float ShowMoneyOntable(int money, TypeMoney typeM,int numberBean=-1)
    {
        saveGoldFly.Clear();
        saveMoney = money;
        TypeOfMoney = typeM;
        int numberC = OMManagerMain.Instance.assetData.NumberCoffeebeanGeneral;
        if (numberBean == -1)
        {
            if (TypeOfMoney == TypeMoney.DIAMOND)
                numberC = money <= 10 ? money : 10;
        }
        else
            numberC = numberBean;
        int moneyC = saveMoney / numberC;
        for (int i = 0; i < numberC; i++)
        {
            int order = i;
            GameObject prefab2;
            if (TypeOfMoney == TypeMoney.DIAMOND)
                prefab2 = PrefabArrBgDiamond[Random.Range(0, PrefabArrBgDiamond.Length)];
            else
                prefab2 = PrefabArrBgGold[Random.Range(0, PrefabArrBgGold.Length)];
            GameObject cof = GameObject.Instantiate(prefab2, PosStartMoney.transform.position, Quaternion.identity);
            cof.transform.parent = transform;
            var random = Random.Range(1f, 1.9f);
            cof.transform.localScale = (this.transform.localScale * 1.6f);
            // Each piece starts 0.02 s after the previous; EndAnimationShow fires when the last
            // one lands.
            moveObj(cof, LeanTweenType.easeOutQuint).setDelay(order * 0.02f).setOnComplete(()=> {
                if (order == numberC-1 && EndAnimationShow != null)
                    EndAnimationShow();
            });
            saveGoldFly.Add(cof);
        }
        StartCoroutine("waitToShowShine");
        // 10 pieces return 0.2 s.
        return numberC * 0.02f;
    }
    /// <summary>
    /// Loops until FlyToTopBar stops it: waits 2 s, shines 2 or 3 pieces 0.2 s apart, then waits
    /// out the shines and starts again.
    /// </summary>
    IEnumerator waitToShowShine()
    {
        yield return new WaitForSeconds(2f);
        var random = Random.Range(2, 4);
        int saveIndex = -1;
        for (int i = 0; i < random; i++)
        {
            var r = Random.Range(0, saveGoldFly.Count);
            // The same piece is not picked twice in a row unless there is only one, which would
            // otherwise retry forever.
            if (saveIndex != r || saveGoldFly.Count < 2) { saveIndex = r; }
            else { i--; continue; }
            saveGoldFly[r].GetComponent<EffectShine>().ShowShine(i * 0.2f);
        }
        yield return new WaitForSeconds(random * 0.2f);
        StartCoroutine("waitToShowShine");
    }
    LTDescr moveObj(GameObject cof, LeanTweenType ease)
    {
        // listPos is read in pairs, an even entry and the next, each pair bounding one area; an
        // odd count leaves the last entry unused.
        var pos2 = getPos(Random.Range(0, listPos.Count / 2) * 2);
        return LeanTween.moveLocal(cof, pos2, 0.6f).setEase(ease);
    }
    /// <summary>
    /// x runs from the first rect's left edge to the second's width past the first rect's x; with x
    /// 0 and widths 100 and 60 that is -50 to 30.
    /// </summary>
    Vector3 getPos(int i)
    {
        var x1 = listPos[i].transform.localPosition.x;
        var x1_1 = x1 - listPos[i].sizeDelta.x / 2;
        var x2_1 = x1 + listPos[i + 1].sizeDelta.x / 2;
        var y1 = listPos[i].transform.localPosition.y;
        var y2 = listPos[i + 1].transform.localPosition.y;
        return new Vector3(Random.Range(x1_1, x2_1), Random.Range(y1, y2), listPos[i].transform.localPosition.z
            );
    }
    public void FlyToTopBar()
    {
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.currency_coffee_diamond_fly_get, false);
        StopCoroutine("waitToShowShine");
        Vector3 targetPos = Vector3.zero;
        if (TypeOfMoney == TypeMoney.DIAMOND)
            targetPos = TopBarAvatar.Instance.DiamondObj.transform.position;
        else
        {
            targetPos = TopBarAvatar.Instance.CoffeeObj.transform.position;
        }

        for (int i=0;i< saveGoldFly.Count;i++)
        {
            int order = i;
            // The total is credited once, when the first piece arrives, and EndAnimation2 fires on
            // the last; every piece destroys itself on arrival.
            LeanTween.move(saveGoldFly[i], targetPos, 0.6f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
            {
                if (order == 0)
                    TopBarAvatar.Instance.UpdateGoldAndDiamond(saveMoney, TypeOfMoney);
                if (order == saveGoldFly.Count - 1 && EndAnimation2!=null)
                    EndAnimation2();
                if (order == 0 && EndAnimationFirst != null)
                    EndAnimationFirst();
                Destroy(saveGoldFly[order]);
            }).setDelay(i*0.02f);
        }
    }
}
