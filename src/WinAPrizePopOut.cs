/*
 * Runs a bubble-popping prize screen: Start hooks the buttons and, after 0.1 s,
 * CreateALighterBallImage spawns nine bubbles with fixed prize types at random places.
 * clickOneBubble lets the player open up to maxPop bubbles. After the last one, every bubble
 * stops, some opened ones fall in waitToCheck, and OK appears. buttonOKClick totals opened gold
 * and diamond into listSaveMoney, then checkShowAnimation and endAnimation2 show one jackpot
 * animation per nonzero currency, gold first. waitToEnd credits MoneyOnTop, restores the top bar,
 * fades the canvas out and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WinAPrizePopOut : MonoBehaviour {

    public GameObject PrafabBallWinAPrize;

    public GameObject PrafabBallImage;

    public Canvas CurrentCanvas;

    public GameObject AddBall;

    public GameObject Title;

    public Text Text3Buttble;

    public Button ButtonClose;

    public Button ButtonOk;

    public Button ButtonYAY;

    public GameObject BottomObj;

    public GameObject PosDiamond;
    public GameObject PosCoffee;

    public GameObject AnimationObj;
    public JackpotAnimation AnimationGold;
    public JackpotAnimation AnimationDiamond;
    /// <summary>
    /// Points at the jackpot now on screen, and is set only when that jackpot's slide-in tween
    /// completes.
    /// </summary>
    JackpotAnimation SaveCurrentJackpot;

    /// <summary>
    /// Counts opened bubbles; compared against maxPop to block further taps and end the round.
    /// </summary>
    int countPop;

    /// <summary>
    /// NonSerialized, so it must be assigned in code before waitToEnd runs.
    /// </summary>
    [System.NonSerialized]
    public AlignTextIcon MoneyOnTop;

    public CallBackEndAnimation EndEffectCB;
    int maxPop = 3;
    enum ColorT
    {
        BLUE,
        GREEN,
        YELLOW,
        RED
    }
    List<WinAPrizeTypeBubble> listPrize = new List<WinAPrizeTypeBubble>();

    List<BallWinAPrize> listWinBall = new List<BallWinAPrize>();
    /// <summary>
    /// Opened bubbles in tap order; only these are totalled for prizes and may fall.
    /// </summary>
    List<BallWinAPrize> listTaped = new List<BallWinAPrize>();

   /// <summary>
   /// Cycled both for bubble tint, by bubble index, and for per-letter title colour.
   /// </summary>
   string[] colorStr = new string[]
    {
        "80abc9",
        "74b784",
        "fecd6c",
        "ff706b"
    };

    /// <summary>
    /// Gold and Diamond hold amounts still to animate, while SaveGold and SaveDiamond keep the last
    /// amount shown for each, which waitToEnd reads.
    /// </summary>
    Dictionary<string, int> listSaveMoney =  new Dictionary<string, int>();

    private void OnEnable()
    {
    }

    public void CreateStart()
    {
    }

    private void Start()
    {
        countPop = 0;

        ButtonOk.gameObject.SetActive(false);

        CurrentCanvas.worldCamera = Camera.main;
        StartCoroutine("createBall");

        ButtonOk.onClick.AddListener(() =>
        {
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok);
            buttonOKClick();
        });

        ButtonYAY.onClick.AddListener(() =>
        {
            SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_ok);
            buttonYayOnCLick();
        });

        ButtonClose.onClick.AddListener(() =>
        {
            onClickButtonClose();
        });
    }
   
    IEnumerator createBall()
    {
        yield return new WaitForSeconds(0.1f);

        CreateALighterBallImage(AddBall);
    }


    /// <summary>
    /// Wraps each non-space character in a rich-text color tag, cycling through colorStr; spaces
    /// are copied and skip the cycle, so in "AB C" the letters take colours 0, 1 and 2.
    /// </summary>
    string fillColorTitle(string str)
    {
        string re = string.Empty;
        int cIndex = 0;
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] == ' ')
            {
                re += str[i];
            }
            else
            {
                re += styleColor(str[i], cIndex);
                cIndex++;
                cIndex %= colorStr.Length;
            }
        }

        return re;
    }

    string styleColor(char s, int i)
    {
        string re = "<color=#" + colorStr[i] + ">" + s + "</color>";

        return re;
    }

    public void CreateALighterBallImage(GameObject parentObj)
    {
        // Nine fixed prize slots: three COFFEE, two DIAMOND and four EMPTY, and the loop below
        // reads exactly the first nine.
        listPrize.Add(WinAPrizeTypeBubble.COFFEE);
        listPrize.Add(WinAPrizeTypeBubble.DIAMOND);
        listPrize.Add(WinAPrizeTypeBubble.COFFEE);
        listPrize.Add(WinAPrizeTypeBubble.DIAMOND);
        listPrize.Add(WinAPrizeTypeBubble.EMPTY);
        listPrize.Add(WinAPrizeTypeBubble.COFFEE);
        listPrize.Add(WinAPrizeTypeBubble.EMPTY);
        listPrize.Add(WinAPrizeTypeBubble.EMPTY);
        listPrize.Add(WinAPrizeTypeBubble.EMPTY);

        for (int i = 0; i < 9; i++)
        {
            // Positions are random world coordinates, x in ±4.3 and y in ±4.53, so bubbles can
            // overlap.
            float y = UnityEngine.Random.Range(-4.53f, 4.53f);
            float x = UnityEngine.Random.Range(-4.3f, 4.3f);

            GameObject ballAShini = Instantiate(PrafabBallWinAPrize, new Vector3(x, y, 0), Quaternion.identity);

            ballAShini.transform.parent = parentObj.transform;

            float scale = UnityEngine.Random.Range(1f, 2f);

            ballAShini.transform.localScale = new Vector3(scale, scale, scale);

            // The tint cycles through the four colours, so bubble 5 takes colour 1.
            Color32 co = Ulti.HexToColor32(colorStr[i % colorStr.Length], 255);

            var cs = ballAShini.GetComponent<BallWinAPrize>();

            cs.StartBallA(co);

            int money = 0;
            if (listPrize[i] == WinAPrizeTypeBubble.COFFEE)
            {
                // Integer Random.Range excludes its maximum, so coffee gives 100, 200 or 300;
                // every other type, EMPTY included, gets 5 to 9, which checkTypeWin ignores for
                // EMPTY.
                money = UnityEngine.Random.Range(1, 4) * 100;
            }
            else
            {
                money = UnityEngine.Random.Range(5, 10);
            }

            cs.SetUp(listPrize[i],money);

            ballAShini.GetComponent<Button>().onClick.AddListener(() => { clickOneBubble(cs); });

            listWinBall.Add(cs);

        }
    }
    
    void clickOneBubble(BallWinAPrize cs)
    {
        // Taps after the last pop are ignored.
        if (countPop >= maxPop)
        {
            return;
        }
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.bubble_pop);
        // Disabling the button stops the same bubble from being counted twice.
        cs.GetComponent<Button>().enabled = false;

        cs.TapOnBall(PrafabBallImage);

        cs.OpenPrize(false);

        countPop++;
        // Close is hidden once a bubble is opened, so the round must be finished;
        // onClickButtonClose also checks this.
        ButtonClose.gameObject.SetActive(false);
        listTaped.Add(cs);
        // Shows the bubbles left, for example 2 after the first pop.
        Text3Buttble.text = (maxPop - countPop) + "";

        if (countPop >= maxPop)
        {
            BottomObj.SetActive(false);

            int countNotTapedThePrizeTotal = 0;

            // Every bubble, opened or not, stops; opened ones of either character-part type are
            // counted, and that total decides what falls in waitToCheck.
            for ( int i = 0; i< listWinBall.Count; i++)
            {
                BallWinAPrize ball = listWinBall[i];

                ball.StopMoveAndDown();


                if ( ball.IsTaped)
                {
               
                    if (ball.saveType == WinAPrizeTypeBubble.HALD_CHARACTER_PART1 || ball.saveType == WinAPrizeTypeBubble.HALD_CHARACTER_PART2)
                    {
                        countNotTapedThePrizeTotal++;
                    }
                }
            }

            StartCoroutine("waitToCheck", countNotTapedThePrizeTotal);

            Text3Buttble.gameObject.SetActive(false);

           
        }
    }



    IEnumerator waitToCheck(int count)
    {
        yield return new WaitForSeconds(1f);

        for (int i = 0; i < listTaped.Count; i++)
        {
            BallWinAPrize ball = listTaped[i];
            // Unless exactly two character-part bubbles were opened, opened EMPTY and
            // character-part bubbles fall; with exactly two, only EMPTY ones fall.
            if (count !=2)
            {
                if ( ball.saveType == WinAPrizeTypeBubble.EMPTY ||  ball.saveType == WinAPrizeTypeBubble.HALD_CHARACTER_PART1 || ball.saveType == WinAPrizeTypeBubble.HALD_CHARACTER_PART2)
                {
                    ball.Fallingdown();
                }
            }else
            {
                if (ball.saveType == WinAPrizeTypeBubble.EMPTY)
                {
                    ball.Fallingdown();
                }
            }
        }

        yield return new WaitForSeconds(1f);

        ButtonOk.gameObject.SetActive(true);
    }

    /// <summary>
    /// Dictionary.Add throws on an existing key, so this can run once per instance; buttonOKClick
    /// hides ButtonOk before calling it.
    /// </summary>
    void checkTypeWin()
    {
        listSaveMoney.Add("Gold", 0);
        listSaveMoney.Add("Diamond", 0);
        listSaveMoney.Add("SaveGold", 0);
        listSaveMoney.Add("SaveDiamond", 0);


        for (int i = 0; i<listTaped.Count;i++)
        {
            BallWinAPrize ball = listTaped[i];
            if (ball.saveType == WinAPrizeTypeBubble.COFFEE)
            {
                listSaveMoney["Gold"] += ball.SaveMoney;
            }else
            {
                if (ball.saveType == WinAPrizeTypeBubble.DIAMOND)
                {
                    listSaveMoney["Diamond"] += ball.SaveMoney;
                }
            }
        }
    }

    /// <summary>
    /// Shows at most one jackpot per call, gold first: it moves the pending amount into its Save
    /// key and zeroes it, so the next call falls through to diamond. With 300 gold and 7 diamonds,
    /// the first call shows gold, the call from endAnimation2 shows diamond, and a third call
    /// returns false.
    /// </summary>
    bool checkShowAnimation()
    {
        int gold = listSaveMoney["Gold"];
        int diamond = listSaveMoney["Diamond"];

        if (gold > 0)
        {
            AnimationGold.gameObject.SetActive(true);
            AnimationGold.CreateAnimation(gold);

            // The jackpot slides to local y 0 over 0.5 s before its counter starts, and the end
            // callbacks are hooked only then.
            LeanTween.moveLocalY(AnimationGold.gameObject, 0, 0.5f)
            .setEase(LeanTweenType.easeOutQuint)
            .setOnComplete(() =>
            {
                AnimationGold.StartAnimation(1.5f);
                AnimationGold.EndAnimation = endAnimationShowWon;
                AnimationGold.EndAnimation2 = endAnimation2;
                SaveCurrentJackpot = AnimationGold;
            });
            listSaveMoney["SaveGold"] = gold;
            listSaveMoney["Gold"] = 0;
            return true;
        }
        else
        {
            if (diamond > 0)
            {
                AnimationDiamond.gameObject.SetActive(true);
                AnimationDiamond.CreateAnimation(diamond);

                LeanTween.moveLocalY(AnimationDiamond.gameObject, 0, 0.5f)
                .setEase(LeanTweenType.easeOutQuint)
                .setOnComplete(() =>
                {
                    AnimationDiamond.StartAnimation(1.5f);
                    AnimationDiamond.EndAnimation = endAnimationShowWon;
                    AnimationDiamond.EndAnimation2 = endAnimation2;
                    SaveCurrentJackpot = AnimationDiamond;
                });
                listSaveMoney["SaveDiamond"] = diamond;
                listSaveMoney["Diamond"] = 0;
                return true;
            }else
            {
                return false;
            }
        }
    }

    void endAnimationShowWon()
    {
        ButtonYAY.gameObject.SetActive(true);
    }

    void endAnimation2()
    {
        if (! checkShowAnimation())
        {
            StartCoroutine("waitToEnd");
        }
        else
        {
            // SaveCurrentJackpot changes only when the next jackpot's slide-in completes, so here
            // it still points at the finished one, which slides up out of view.
            LeanTween.moveLocalY(SaveCurrentJackpot.gameObject, 1710, 0.5f)
               .setEase(LeanTweenType.easeOutQuint);
        }
    }




    void buttonYayOnCLick()
    {
        ButtonYAY.gameObject.SetActive(false);

        if (SaveCurrentJackpot !=null)
        {
            SaveCurrentJackpot.FlyToTopBar();
        }
        
    }

    void buttonOKClick()
    {
        ButtonOk.gameObject.SetActive(false);

        checkTypeWin();

        // With no gold or diamond opened, the animations are skipped and the screen closes
        // straight away.
        if (listSaveMoney["Gold"] == 0 && listSaveMoney["Diamond"] == 0)
        {
            StartCoroutine("waitToEnd");
        }
        else
        {
            TopBarAvatar.Instance.ShowMeAlpha();
            TopBarAvatar.Instance.MoveMoney(true);
            TopBarAvatar.Instance.ShowHideSignAndEnableButton(false);
            AnimationObj.SetActive(true);
           Ulti.AlphaCanvasGroup(AnimationObj, 1, 0.5f).setOnComplete(() =>
            {
                checkShowAnimation();
            });
        }
    }

    void onClickButtonClose()
    {
        // Ignores the listener once the button has been hidden after the first pop.
        if (!ButtonClose.IsActive())
        {
            return;
        }
        SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close);
        Destroy(gameObject);
    }

    IEnumerator waitToEnd()
    {
        // Only one of the two saved amounts is added, chosen by IsBetByGold; it is 0 if that
        // currency was not won.
        if (GameData.Instance.IsBetByGold)
        {
            MoneyOnTop.AddScore(listSaveMoney["SaveGold"]);
        }else
        {
            MoneyOnTop.AddScore(listSaveMoney["SaveDiamond"]);
        }

        yield return new WaitForSeconds(1f);

        TopBarAvatar.Instance.ShowHideSignAndEnableButton(true);
        TopBarAvatar.Instance.MoveMoney(false);
        TopBarAvatar.Instance.HideAll();
        Ulti.AlphaCanvasGroup(CurrentCanvas.gameObject, 0, 0.5f).setOnComplete(() => { Destroy(this.gameObject); });
         
        // EndEffectCB fires right away, before the 0.5 s fade and Destroy complete.
        if (EndEffectCB!=null)
        {
            EndEffectCB();
        }
    }


}
