/*
 * AI opponent for the SICA game. AILoveWork sets currentSet from the pool by question index. At
 * each subquestion, when enabled and in AI mode, OnStartASubQuestion looks up the current
 * country's continent through CountryPackage. It turns that continent into a button index and
 * builds simulated responses from it. currentSet must be assigned before subquestions start.
 */
using Backend;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class SICABot : MultiQuestionBot
{

    public CountryPackage CountryPackage;
    private SICASet currentSet;
    [System.NonSerialized]
    public List<SICASet> DataPool = new List<SICASet>();

    protected override void OnSetDataPool(object data)
    {
        Debug.Log("Set DataPool");
        // The pool passed in replaces the default empty list.
        DataPool = (List<SICASet>)data;
    }

    protected override void OnStartAQuestion(int index)
    {
        if (!enabled)
        {
            return;
        }
        base.OnStartAQuestion(index);

    }

    protected override void OnStartASubQuestion(int subQuestionIndex)
    {

        // Only acts when enabled and in AI mode.
        if (!enabled || !AIMode)
        {
            return;
        }
        base.OnStartASubQuestion(subQuestionIndex);
        UserResponses.Clear();
        // The set stores country names, so the continent comes from looking up the country by name
        // in CountryPackage.
        string correctContinent = CountryPackage.GetCountryByName(currentSet.Countries[subQuestionIndex]).Continent;
        // The button index is the continent's position in the set's Continents list. For example,
        // if Continents is [Asia, Europe] and the country is in Europe, the index is 1.
        int correctAnswer = currentSet.Continents.IndexOf(correctContinent);

        UserResponses = SimpleUserResponse(correctAnswer, currentSet.Continents.Count, 30);
        StartResponse(currentQuestionIndex);
    }

    protected override void AILoveWork()
    {
        base.AILoveWork();
        // Selects the set for the current question.
        currentSet = DataPool[currentQuestionIndex];
    }

}
