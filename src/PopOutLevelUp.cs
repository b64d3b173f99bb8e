/*
 * Runs the level-up celebration. StartEffectBrain picks a random reward and starts the brain
 * effect. When the brain reports it has arrived (isOut false), it is moved under the mask and the
 * UI fades in and reveals in stages: applause, falling shapes, rewards flying to the top bar, then
 * Share and Next. Next slides the character in and reveals Yay, and Yay or back starts the brain's
 * exit. When the brain reports isOut true, it returns to the home container and the popup is
 * destroyed before onClickButton is invoked.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PopOutLevelUp : MonoBehaviour
{
    public Button ButtonShare;

    public Button ButtonNext;

    public Button ButtonYay;

    public GameObject MaskBrainObj;
    public CanvasGroup ButtonBgCover;
    public CanvasGroup BottomObj;

    public GameObject RotateLightObj;

    public Text Level2;

    public GameObject LevelObj;

    public AlignTextIcon GoldObj;
    public AlignTextIcon DiamondObj;

    public GameObject PrefabShap;
    public GameObject TittleObj;
    public GameObject ContainerShape;

    public GameObject CharacterObj;

    private BrainAtHomeEffect saveBrain;
    private OnlineMenuHome saveHome;
    private int savecurrentProgress;

    public OnClickButton onClickButton;
    private int moneyGold, moneyDiamond;

    public delegate void OnClickButton();

    void OnEnable()
    {
        // Back is routed to the same close path as the Yay button.
        MainMenu.Instance.AddBackButton(OnClickButtonClose, false);
    }
    void Start()
    {
        ButtonNext.onClick.AddListener(() =>
        {
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok);

            ButtonNext.enabled = false;
            ButtonNext.gameObject.SetActive(false);
            LeanTween.moveLocalX(CharacterObj, 0, 0.5f).setOnComplete(() =>
            {
                ButtonYay.gameObject.SetActive(true);
            }).setEase(LeanTweenType.easeOutQuad);
            

        });
        ButtonYay.onClick.AddListener(() => { OnClickButtonClose(); });
    }

    public void StartEffectBrain(BrainAtHomeEffect BrainObj, OnlineMenuHome home, int currentProgress)
    {
        // Random.Range with ints excludes the maximum, so gold is 100 to 900 in steps of 100 and
        // diamonds are 10 to 90 in steps of 10.
        moneyGold = Random.Range(1, 10)*100;
        moneyDiamond = Random.Range(1, 10)*10;
        GoldObj.SetText("" + moneyGold);
        GoldObj.TextA.color = OMManagerMain.Instance.ColorTextGold;
        
        DiamondObj.SetText("" + moneyDiamond);
        DiamondObj.TextA.color = OMManagerMain.Instance.ColorTextDiamond;

        saveHome = home;
        saveBrain = BrainObj;
        saveBrain.onEndEffect = onEndEffectBrain;
        saveBrain.StartEffectMoveBrainLevelUp();
        savecurrentProgress = currentProgress;
    }

    void showAll(float alpha)
    {
        Ulti.AlphaCanvasGroup(ButtonBgCover.gameObject, alpha, 0.4f);
        Ulti.AlphaCanvasGroup(BottomObj.gameObject, alpha, 0.4f);
        
        // Only a full fade-in starts the reveal sequence; fading to 0 just hides the parts.
        if (alpha == 1f)
        {
            Level2.text = GameData.Instance.UserPlayerBottom.Level + "";
            Vector3 pos = RotateLightObj.transform.eulerAngles;
            // Spins the light 180 degrees every 4s, restarting the loop from the start each time.
            LeanTween.rotateZ(RotateLightObj, 180, 4f).setLoopClamp();

            StartCoroutine("StepByStepShowAll");    
        }
    }

    IEnumerator StepByStepShowAll()
    {
        yield return new WaitForSeconds(0.4f);
        //sound applause
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.applause);

        //create shape
        StartCoroutine("createShapeFly");

        yield return new WaitForSeconds(3f);
        Ulti.AlphaCanvasGroup(GoldObj.gameObject, 0, 0.5f);
        Ulti.AlphaCanvasGroup(DiamondObj.gameObject, 0, 0.5f);

        // The top bar totals change 0.5s later, when the reward labels have finished fading out.
        LeanTween.delayedCall(0.5f, (() =>
        {
            TopBarAvatar.Instance.UpdateCoffee(moneyGold);
            TopBarAvatar.Instance.UpdateDiamond(moneyDiamond);
        }));
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.currency_coffee_diamond_fly_get);
        //fly gold
        int number = OMManagerMain.Instance.assetData.NumberCoffeebeanGeneral;
        OMManagerMain.Instance.EffectFlyMoney(ButtonBgCover.gameObject, GoldObj.transform.position, moneyGold, TypeMoney.GOLD, null, null, number, PlayerPosition.TOP);

        //fly diamond
        OMManagerMain.Instance.EffectFlyMoney(ButtonBgCover.gameObject, DiamondObj.transform.position, moneyDiamond, TypeMoney.DIAMOND, null, null, moneyDiamond <= 10 ? moneyDiamond : 10, PlayerPosition.TOP);


        yield return new WaitForSeconds(0.5f);
        ButtonShare.gameObject.SetActive(true);
        ButtonNext.gameObject.SetActive(true);
        Ulti.AlphaCanvasGroup(ButtonShare.gameObject, 1, 0.5f);
        Ulti.AlphaCanvasGroup(ButtonNext.gameObject, 1, 0.5f);
    }

    void OnClickButtonClose()
    {
        MainMenu.Instance.RemoveOneBackButton();
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok);
        // Disabling Yay stops a second click from starting the exit again.
        ButtonYay.enabled = false;
        saveBrain.EffectScaleFakeBrain();
        Ulti.AlphaCanvasGroup(CharacterObj, 0, 0.5f);
        Ulti.AlphaCanvasGroup(ButtonShare.gameObject, 0, 0.5f);
        // The brain's exit effect starts only after the Yay button has faded out.
        Ulti.AlphaCanvasGroup(ButtonYay.gameObject, 0, 0.5f).setOnComplete(() => { saveBrain.QuitEffectMoveBrainLevelUp(); });
    }

    void onEndEffectBrain(bool isOut)
    {
        // true means the brain has left: it is put back under the home container, the UI fades out
        // and the popup is destroyed 0.5s later. false means it has arrived, so the reveal begins.
        if (isOut)
        {
            saveBrain.transform.parent = saveHome.ContainerBrain.transform;
            showAll(0);
            StartCoroutine("waitToDestroy");
        }
        else
        {
            saveBrain.transform.parent = MaskBrainObj.transform;
            showAll(1);
        }
    }

    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, so the callback after it still runs.
    /// </summary>
    IEnumerator waitToDestroy()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
        if (onClickButton != null)
        {
            onClickButton();
        }
    }

    /// <summary>
    /// Every 0.5s spawns 10 shapes at local y = 1100, spread from -550 to 549 in x around the
    /// title. It then restarts itself, so the shapes keep falling until the popup is destroyed.
    /// </summary>
    IEnumerator createShapeFly()
    {
        yield return new WaitForSeconds(0.5f);
        int n = 10;
        for (int i = 0; i < n; i++)
        {
            Vector3 pos = TittleObj.transform.localPosition;
            GameObject g = Instantiate(PrefabShap);
            g.transform.parent = ContainerShape.transform;
            pos.y = 1100;
            pos.x = pos.x + Random.Range(-550, 550);
            g.transform.localPosition = pos;
        }
        StartCoroutine("createShapeFly");
    }
}
