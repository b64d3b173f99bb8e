using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EffectTextScore : MonoBehaviour
{
    public Text TextScore;
    [NonSerialized]
    public int score;
    void Start()
    {
    }

    void scaleAddScore(GameObject obj, int scoreS, float sl = 0.5f)
    {
        // Scrambles numerals toward the new value over 0.3 s and realigns the icon when done; the
        // tween is kept after completion and started by DOPlay.
        TextScore.DOText(scoreS + string.Empty, 0.3f, true, ScrambleMode.Numerals).SetEase(Ease.Linear).SetAutoKill(false).OnComplete(()=> {
            AlignTextIcon align = TextScore.GetComponent<AlignTextIcon>();
            if (align != null)
                align.CheckAlign();
         }).Pause();
        TextScore.DOPlay();
    }

    public void AddScoreNormal(int sc)
    {
        if (sc == 0)
            return;
        // Clamped after adding, so a negative change never leaves the score below zero.
        score += sc;
        if (score <= 0)
            score = 0;
        TextScore.text = score + string.Empty;
        AlignTextIcon align = TextScore.GetComponent<AlignTextIcon>();
        if (align != null)
            align.CheckAlign();
    }

    public void AddScore(int sc)
    {
        if (sc == 0)
            return;
        // This clamp runs before adding, so score 5 plus -8 gives -3.
        if (score <= 0)
            score = 0;
        score += sc;
        scaleAddScore(TextScore.gameObject, score);
    }
    public void SetScore(int sc,float sl= 0.5f)
    {
        score = sc;
        scaleAddScore(TextScore.gameObject, score);
    }
    public void SetScoreNormal(int sc)
    {
        score = sc;
        TextScore.text = score + string.Empty;
        AlignTextIcon align = TextScore.GetComponent<AlignTextIcon>();
        if (align != null)
            align.CheckAlign();
    }
}
