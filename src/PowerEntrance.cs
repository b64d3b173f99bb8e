/*
 * Plays the full-screen entrance effect when a power is used, with one variant per Power.Scenario.
 * Start records the world position of each pooled icon and hides every effect object.
 * DoPowerEntranceAnimation stores the sprite and icon count, then starts an Animator state, a
 * glass trigger or a delayed attack depending on the scenario. The Scenario coroutines build each
 * sequence from the tween helpers below. Several of these use the stored sprite and count to
 * scatter copies of the icon over the screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowerEntrance : MonoBehaviour {

    public Animator GlassEffect;
    public Animator PowerIconEntrance;
    public GameObject SemiCircle;
    public GameObject FlyPowerIcon;
    public PowerEntranceBorder Border;

    public GameObject Smoke;
    public GameObject Circle;

    public SpriteRenderer GlassIconFly;
    public SpriteRenderer GlassIconFlex;

    /// <summary>
    /// These slots are where scattered copies of the power icon appear.
    /// </summary>
    public List<GameObject> PowerIconPool;

    private int numberPowerIcon;
    private Sprite powerSprite;
    /// <summary>
    /// Holds base world positions, index-matched to PowerIconPool. Each scatter offsets from these
    /// rather than from the current positions, so repeated scatters do not drift.
    /// </summary>
    private List<Vector2> OriginalPosition = new List<Vector2>();

    void Start()
    {
        GlassEffect.gameObject.SetActive(false);
        PowerIconEntrance.gameObject.SetActive(false);
        OriginalPosition.Clear();
        foreach(GameObject g in PowerIconPool) {
            OriginalPosition.Add(g.transform.position);
        }
        HideGameObjects();
        Border.gameObject.SetActive(false);
    }

    public void DoPowerEntranceAnimation(Power.Scenario scenario, int number, Sprite sprite, bool isAttackSide)
    {
        PowerIconEntrance.GetComponent<ChangeImageComponent>().SetImage(sprite);
        GlassIconFly.sprite = sprite;
        GlassIconFlex.sprite = sprite;
        // The count and sprite are kept because Scenario1 and Scenario5Attack read them later for
        // the scatter.
        numberPowerIcon = number;
        powerSprite = sprite;
        switch (scenario) {
            case Power.Scenario.Scenario1: {
                    PowerIconEntrance.gameObject.SetActive(true);
                    // Scenario1 and Scenario3 both activate the entrance animator, then play the
                    // "Attack" and "ClearNothing" states respectively.
                    PowerIconEntrance.Play("Attack");
                } break;

            case Power.Scenario.Scenario2: {
                    // Scenario2 only activates the glass effect. Scenario4 and the defending side
                    // of Scenario5 set triggers on it without activating it.
                    GlassEffect.gameObject.SetActive(true);
                } break;

            case Power.Scenario.Scenario3: {
                    PowerIconEntrance.gameObject.SetActive(true);
                    PowerIconEntrance.Play("ClearNothing");
                } break;

            case Power.Scenario.Scenario4: {
                    GlassEffect.SetTrigger("Guard");
                } break;

            case Power.Scenario.Scenario5: {
                if (isAttackSide) {
                    // The attacker waits 0.5 s before its attack animation. The coroutine is
                    // started by name, so it can be stopped by that name.
                    StartCoroutine("DelayAttack");
                }
                else {
                    GlassEffect.SetTrigger("Mirror");
                }
            } break;

            case Power.Scenario.Scenario6: {
                    PowerIconEntrance.gameObject.SetActive(true);
                    PowerIconEntrance.Play("Clear");
            } break;

            case Power.Scenario.Scenario7: {
                    // In Scenario7 the attacker sees the attack animation and the other side sees
                    // the "Clear" state.
                    if(isAttackSide)
                    {
                    PowerIconEntrance.gameObject.SetActive(true);
                    PowerIconEntrance.Play("Attack");
                }
                    else
                    {
                    PowerIconEntrance.gameObject.SetActive(true);
                    PowerIconEntrance.Play("Clear");
                }
            } break;
        }
    }

    void HideGameObjects()
    {
        GlassEffect.gameObject.SetActive(false);
        PowerIconEntrance.gameObject.SetActive(false);
        SemiCircle.SetActive(false);
        FlyPowerIcon.SetActive(false);
        Smoke.SetActive(false);
        Circle.SetActive(false);

        // Every pool icon is switched off here; ShowPowerIcon turns a chosen subset back on.
        foreach(GameObject pi in PowerIconPool) {
            pi.SetActive(false);
        }

    }

    /// <summary>
    /// Hides the whole pool, then picks numberIcon distinct pool indices through Ulti and shows the
    /// sprite there with random variation.
    /// </summary>
    public void ShowPowerIcon(int numberIcon, Sprite sprite)
    {
        foreach (GameObject pi in PowerIconPool) {
            pi.SetActive(false);
        }

        List<int> indexList = Ulti.RandomUniqueListFromList<int>(Ulti.NumberSeries(PowerIconPool.Count), numberIcon);
        for (int i = 0; i < indexList.Count; i++) {
            int index = indexList[i];
            GameObject icon = PowerIconPool[index];
            icon.SetActive(true);
            icon.GetComponent<SpriteRenderer>().sprite = sprite;
            // Scale is uniform in 0.7–1. The integer Random.Range excludes its maximum, so the
            // tilt is a whole number of degrees from -20 to 19.
            float scale = Random.Range(0.7f, 1);
            icon.transform.localScale = new Vector2(scale, scale);
            int angle = Random.Range(-20, 20);
            Vector3 iconAngles = icon.transform.eulerAngles;
            iconAngles.z = angle;
            icon.transform.eulerAngles = iconAngles;
            // Each icon lands within ±0.5 world units of its recorded slot. For example, a slot at
            // (2, 3) with offsets (0.3, -0.4) lands at (2.3, 2.6).
            float extraX = Random.Range(-0.5f, 0.5f);
            float extraY = Random.Range(-0.5f, 0.5f);
            Vector2 originalIconPosition = OriginalPosition[index];
            originalIconPosition.x += extraX;
            originalIconPosition.y += extraY;
            icon.transform.position = originalIconPosition;
        }
    
    }

    /// <summary>
    /// Earlier tweens on the semicircle are cancelled first so a restart does not fight them. It
    /// then grows from scale 0.1 at 20% alpha to 1.8 at 90% alpha in 0.2 s.
    /// </summary>
    void ExpandSemiCircle()
    {
        LeanTween.cancel(SemiCircle);
        SemiCircle.SetActive(true);
        SemiCircle.transform.localScale = new Vector2(0.1f, 0.1f);
        Color color = SemiCircle.GetComponent<SpriteRenderer>().color;
        color.a = 0.2f;
        SemiCircle.GetComponent<SpriteRenderer>().color = color;

        LeanTween.scale(SemiCircle, new Vector2(1.8f, 1.8f), 0.2f);
        LeanTween.alpha(SemiCircle, 0.9f, 0.2f);
    }

    /// <summary>
    /// The icon drops from local y 7 to 1 in 0.2 s, which is exactly the wait Scenario1 spends
    /// before hiding it.
    /// </summary>
    void FlyIconAttack()
    {
        FlyPowerIcon.GetComponent<SpriteRenderer>().sprite = powerSprite;
        LeanTween.cancel(FlyPowerIcon);
        FlyPowerIcon.SetActive(true);
        FlyPowerIcon.transform.localPosition = new Vector2(0, 7);
        LeanTween.moveLocalY(FlyPowerIcon, 1f, 0.2f);
    }

    /// <summary>
    /// The icon comes in from the upper right to (0, 5.8) in 0.1 s, then leaves to the upper left
    /// in the next 0.1 s, so it looks deflected.
    /// </summary>
    void FlyIconGetGuard()
    {
        FlyPowerIcon.GetComponent<SpriteRenderer>().sprite = powerSprite;
        LeanTween.cancel(FlyPowerIcon);
        FlyPowerIcon.SetActive(true);
        FlyPowerIcon.transform.localPosition = new Vector2(7, 10);
         LeanTween.moveLocal(FlyPowerIcon, new Vector2(0, 5.8f) , 0.1f);
        LeanTween.moveLocal(FlyPowerIcon, new Vector2(-7f, 10f) , 0.1f).setDelay(0.1f);
    }

    /// <summary>
    /// The icon rises from local y 2 to 4.5 and ping-pongs back once, in 0.1 s per direction.
    /// </summary>
    void FlyIconGetMirror()
    {
        FlyPowerIcon.GetComponent<SpriteRenderer>().sprite = powerSprite;
        LeanTween.cancel(FlyPowerIcon);
        FlyPowerIcon.SetActive(true);
        FlyPowerIcon.transform.localPosition = new Vector2(0, 2);
        LeanTween.moveLocalY(FlyPowerIcon,4.5f, 0.1f).setLoopPingPong(1);
    }

    /// <summary>
    /// The smoke is reset to full size and opacity, then over 0.5 s it fades out and shrinks to 0.3
    /// scale. It is deactivated when the shrink completes.
    /// </summary>
    void SmokeClearNothing()
    {
        Smoke.SetActive(true);
        Smoke.transform.localScale = Vector3.one;
        SpriteRenderer sr = Smoke.GetComponent<SpriteRenderer>();
        Color color = sr.color;
        color.a = 1;
        sr.color = color;

        LeanTween.alpha(Smoke, 0, 0.5f);
        LeanTween.scale(Smoke, new Vector2(0.3f, 0.3f) , 0.5f).setOnComplete( () => {
            Smoke.SetActive(false);
        });
    }

    /// <summary>
    /// This plays the same smoke as the empty clear, plus a 70%-alpha circle that fades and shrinks
    /// from 0.6 to 0.1 over 0.5 s.
    /// </summary>
    void SmokeClearSomething()
    {
        SmokeClearNothing();
        Circle.transform.localScale = new Vector2(0.6f, 0.6f);
        Circle.SetActive(true);

        SpriteRenderer sr = Circle.GetComponent<SpriteRenderer>();
        Color color = sr.color;
        color.a = 0.7f;
        sr.color = color;

        LeanTween.alpha(Circle, 0, 0.5f);
        LeanTween.scale(Circle, new Vector2(0.1f, 0.1f), 0.5f).setOnComplete(() => {
            Circle.SetActive(false);
        });

    }

    /// <summary>
    /// Only the glass effect is hidden; the PowerEntranceBorder keeps blinking.
    /// </summary>
    public void HideBorder()
    {
        GlassEffect.gameObject.SetActive(false);
    }

    IEnumerator Scenario1()
    {
        FlyIconAttack();
        ExpandSemiCircle();
        // The wait matches FlyIconAttack's 0.2 s drop, so the flying icon vanishes as it lands and
        // the scatter replaces it.
        yield return new WaitForSeconds(0.2f);
        FlyPowerIcon.SetActive(false);
        ShowPowerIcon(numberPowerIcon, powerSprite);
    }

    IEnumerator Scenario2()
    {

        Border.Show();
        yield return null;
    }

    IEnumerator Scenario3()
    {
        SmokeClearNothing();
        yield return null;
    }

    IEnumerator Scenario4() {

        // After the 0.1 s inbound leg of the guard flight, the border reacts just as the icon
        // turns away.
        FlyIconGetGuard();
        yield return new WaitForSeconds(0.1f);
        Border.GuardEffect();


    }

    /// <summary>
    /// The mirror bounce takes about 0.2 s. The semicircle expands when the icon returns, and 0.1 s
    /// later the scatter replaces the flying icon.
    /// </summary>
    IEnumerator Scenario5Attack()
    {
        FlyIconGetMirror();
        yield return new WaitForSeconds(0.2f);
        ExpandSemiCircle();
        yield return new WaitForSeconds(0.1f);
        FlyPowerIcon.SetActive(false);
        ShowPowerIcon(numberPowerIcon, powerSprite);
    }

    IEnumerator Scenario5Defense()
    {
        yield return new WaitForSeconds(0.1f);
        Border.MirrorEffect();
    }

    IEnumerator Scenario6()
    {
        SmokeClearSomething();
        yield return null;
    }

    IEnumerator Scenario7()
    {
        yield return null;
    }

    IEnumerator DelayAttack()
    {
        yield return new WaitForSeconds(0.5f);
        PowerIconEntrance.gameObject.SetActive(true);
        PowerIconEntrance.Play("Attack");
    }

}
