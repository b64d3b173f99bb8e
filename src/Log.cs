/*
 * Records a player's play for later replay. Each question start opens a LogQuestion. Each button
 * click adds a UserResponse timed from that question's start. Each power use adds a LogPower timed
 * from the start of question 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class Log : MonoBehaviour
{
    private float startQuestionTime;
    private LogQuestion Question;
    protected string dataName;
    private float timeStart;
    protected bool IsStarted = false;
    protected bool IsSetData = false;
    protected List<LogQuestion> LogQuestions = new List<LogQuestion>();
    protected List<LogPower> LogPowers = new List<LogPower>();
    public virtual void Start()
    {
        // Needs a Frontend.Tentacle on the same GameObject; the name is its Id followed by "Log".
        dataName = this.GetComponent<Frontend.Tentacle>().Id.ToString() + "Log";
        IsStarted = true;
    }

    #region DefaulAction
    protected virtual void OnSetDataPool(object data)
    {
        if (!this.enabled) return;

        IsSetData = true;
    }
    protected virtual void OnStartAQuestion(int index)
    {
        if (!this.enabled) return;
        Question = new LogQuestion();
        Question.QuestionIndex = index;
        Question.UserResponses = new List<UserResponse>();
        LogQuestions.Add(Question);
        startQuestionTime = Time.realtimeSinceStartup;
        // Power times are measured from here. Before question 0 starts, timeStart is 0, so power
        // times are then counted from startup.
        if (index == 0)
            timeStart = Time.realtimeSinceStartup;
    }

    protected virtual void LogOnButtonClick(int index)
    {
        if (!this.enabled) return;
        UserResponse response = new UserResponse();
        float currentTime = Time.realtimeSinceStartup;
        float roundTime = currentTime - startQuestionTime;
        response.ButtonIndex = index;
        response.TimeFromStart = roundTime;
        // OnStartAQuestion must run first, because Question is only created there.
        Question.UserResponses.Add(response);
    }
    protected virtual void OnPowerActive(Power.PowerID id)
    {
        LogPower power = new LogPower();
        power.Id = id;
        power.TimeFromStart = Time.realtimeSinceStartup - timeStart;
        LogPowers.Add(power);
    }
    #endregion
    
}
