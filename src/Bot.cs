/*
 * Plays one side automatically by sending OnMoveHandToButton and OnButtonClick messages to its own
 * GameObject at planned times. At each question start it does one of two things. In log mode, set
 * by OnSetBotData, it replays the responses recorded for that index in LogQuestions. In AI mode it
 * starts from an empty response list. Each planned response runs as its own coroutine, kept in
 * ListResponseCoroutine so that the question end can stop them. A stun or a changed question index
 * also blocks pending clicks. OnStart separately schedules power uses over roughly the first 45
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Frontend;
public class Bot : MonoBehaviour
{
    protected float startQuestionTime;
    protected int currentQuestionIndex = 0;

    protected List<LogQuestion> LogQuestions;
    protected List<LogPower> LogPowers;
    PlayerPosition Player;
    bool IsStunning;
    /// <summary>
    /// Set at question end. Response coroutines check it before each message, so nothing is sent
    /// after the question ends.
    /// </summary>
    protected bool questionEnded;
    /// <summary>
    /// True until OnSetBotData supplies logs. It chooses between AILoveWork and AIBeLazy at each
    /// question start.
    /// </summary>
    protected bool AIMode = true;

    protected List<UserResponse> UserResponses = new List<UserResponse>();

    protected List<IEnumerator> ListResponseCoroutine = new List<IEnumerator>();

    private void Start()
    {
        
    }

    public void OnStart(PlayerPosition player)
    {
        this.Player = player;
        StartPowerResponse();
    }

    private void Update()
    {

    }

    #region AIMode, LogMode
    /// <summary>
    /// Dùng 1 lần, khi mới đầu bắt đầu 
    /// </summary>
    protected virtual void OnSetDataPool( object data)
    {
        if (!this.enabled) return;
    }

    /// <summary>
    /// cho trường hợp AI dựa vào log
    /// </summary>
    /// <param name="logQuestions"></param>
    public virtual void OnSetBotData(List<LogQuestion> logQuestions, List<LogPower> logPowers)
    {
        if (!this.enabled) return;

        AIMode = false;
        LogQuestions = logQuestions;
        LogPowers = logPowers;
    }


    /// <summary>
    /// Tổng hợp các biến cần thiết cho 1 câu, dùng cho cả 2 trường hợp AI và Log
    /// </summary>
    protected virtual void OnStartAQuestion( int index)
    {
        if (!this.enabled) return;

        questionEnded = false;
        currentQuestionIndex = index;
        this.startQuestionTime = Time.realtimeSinceStartup;

        if (!AIMode)
        {
            AIBeLazy();
        }
        else
        {
            AILoveWork();
        }
    }

    protected virtual void OnEndAQuestion()
    {
        questionEnded = true;
        foreach (var coroutine in ListResponseCoroutine)
        {
            StopCoroutine(coroutine);
        }
    }

    public void Stunned(float duration)
    {

        // Cancelling the pending Debuff first makes a new stun restart the timer instead of ending
        // at the earlier stun's time. For example, a 2 s stun followed 1 s later by a 3 s stun
        // ends 4 s after the first one.
        CancelInvoke("Debuff");
        IsStunning = true;
        Invoke("Debuff", duration);
    }

    void Debuff()
    {
        IsStunning = false;
    }
    #endregion

    #region  AI - No Log
    protected void AIBeLazy()
    {
        UserResponses.Clear();
        // Takes the responses recorded for the first log entry whose QuestionIndex matches. If
        // none matches, the list stays empty and no responses are scheduled.
        foreach (var item in LogQuestions)
        {
            if (item.QuestionIndex == this.currentQuestionIndex)
            {
                this.UserResponses = item.UserResponses;
                break;
            }
        }
        StartResponse(currentQuestionIndex);
    }

    protected virtual void AILoveWork()
    {
        UserResponses.Clear();
    }

    #endregion


    protected void StartResponse(int questionIndex)
    {
        // Only the coroutines of the latest question are tracked, so OnEndAQuestion stops just
        // those.
        ListResponseCoroutine.Clear();
        foreach (var userResponse in UserResponses)
        {
            IEnumerator coroutine = SendResponse(userResponse, questionIndex);
            StartCoroutine(coroutine);
            ListResponseCoroutine.Add(coroutine);
        }
    }

    protected void StartPowerResponse()
    {
        Debug.Log("Start Power response");

        // Null when this side has no selected powers, and then no power coroutine starts.
        LogPowers = SimpleLogPower();
        if (LogPowers == null)
            return;

        foreach (var item in LogPowers)
        {
            Debug.Log("Starttttt");
            StartCoroutine(ActiveAPower(item));
        }
    }

    IEnumerator SendResponse(UserResponse userResponse, int questionIndex)
    {
        // Waits until 0.3 s before the recorded time, moves the hand, then clicks at the recorded
        // time. The checks are repeated after each wait because the question may have changed or
        // ended, or the bot may have been stunned, in the meantime.
        yield return new WaitForSeconds(userResponse.TimeFromStart - 0.3f);
        if (questionIndex == currentQuestionIndex && IsStunning == false && !questionEnded)
        {
            SendMessage("OnMoveHandToButton", userResponse.ButtonIndex);
            yield return new WaitForSeconds(0.3f);
            if (questionIndex == currentQuestionIndex && IsStunning == false && !questionEnded)
            {
                SendMessage("OnButtonClick", userResponse.ButtonIndex);
            }
        }
    }

    IEnumerator ActiveAPower(LogPower power)
    {
        Debug.Log("Active Power " + power.Id);
        // Power times are measured from OnStart, not from a question start. The hand moves 0.3 s
        // before the power is used.
        yield return new WaitForSeconds(power.TimeFromStart - 0.3f);

        SendMessage("OnMoveHandToPower", power.Id);
        
        yield return new WaitForSeconds(0.3f);
        GameBody.Instance.OnPowerClick(Player, power.Id);

    }

    private void OnDestroy()
    {
        StopAllCoroutines();
        CancelInvoke();
    }

    /// <summary>
    /// Builds the order of buttons the bot presses. Each draw of 0 to 99 below chanceFail adds a
    /// button picked by Ulti.RandomFromList and removes it from numberList. The first draw at or
    /// above chanceFail adds correctIndex and ends the loop. Example: 4 buttons at 10 gives
    /// chanceFail 30, so each draw has a 30% chance of adding another press before the correct one.
    /// </summary>
    protected List<int> ButtonSequence(int correctIndex, int numberButton, float percenFailPerButton)
    {
        List<int> arrayIndex = new List<int>();
        List<int> numberList = Ulti.NumberSeries(numberButton);
        int rd;
        bool exitLoop = false;

        float chanceFail = (numberButton - 1) * percenFailPerButton;

        // Capped at 80, so each draw has at least a 20% chance of ending the loop. The count check
        // also forces correctIndex once numberButton - 1 other presses have been added.
        chanceFail = chanceFail > 80 ? 80 : chanceFail;

        do
        {
            rd = Random.Range(0, 100);
            if (rd < chanceFail && arrayIndex.Count < numberButton - 1)
            {
                int randvalue = Ulti.RandomFromList(numberList, correctIndex);
                arrayIndex.Add(randvalue);
                numberList.Remove(randvalue);
            }
            else
            {
                arrayIndex.Add(correctIndex);
                exitLoop = true;
            }
        }
        while (exitLoop == false);
        return arrayIndex;
    }

    /// <summary>
    /// Trả lời cho 1 câu hỏi, có thể sai trước khi đúng, thời gian đến sau
    /// </summary>
    /// <param name="correctIndex">Đáp án đúng</param>
    /// <param name="numberButton">số lượng đáp án</param>
    /// <param name="percenFailPerButton">Khả năng sai, mỗi đáp án thì có 1 xác suất sai, </param>

    protected List<UserResponse> SimpleUserResponse(int correctIndex, int numberButton, float percenFailPerButton)
    {
        List<UserResponse> response = new List<UserResponse>();

        List<int> arrayIndex = ButtonSequence(correctIndex, numberButton, percenFailPerButton);

        float totalTime = 0;
        for (int i = 0; i < arrayIndex.Count; i++)
        {
            UserResponse resp = new UserResponse();
            resp.ButtonIndex = arrayIndex[i];
            // Times accumulate, with each press coming 1 to 4 s after the previous one. With three
            // presses, the last lands between 3 and 12 s.
            totalTime += GetSimpleTimeFromStart();
            resp.TimeFromStart = totalTime;
            response.Add(resp);
        }
        return response;
    }

    protected List<UserResponse> SimpleUserResponse(int correctIndex, int numberButton)
    {
        return SimpleUserResponse(correctIndex, numberButton, 10);
    }

    protected List<LogPower> SimpleLogPower()
    {
        if (Player == PlayerPosition.TOP && GameData.SelectedPowerTop.Count <= 0)
            return null;
        if (Player == PlayerPosition.BOTTOM && GameData.SelectedPowerBottom.Count <= 0)
            return null;

        List<LogPower> logs = new List<LogPower>();
        float totalTime = 0;

        // Each pass advances 10 to 15 s even when no power is available, because continue jumps to
        // the while check. The entry that first reaches 45 s is still added, so at most 3 to 5
        // entries result: for example, times 15, 30, 45 or 10, 20, 30, 40, 50.
        do
        {
            LogPower log = new LogPower();
            totalTime += Random.Range(10f, 15f);
            log.TimeFromStart = totalTime;
            Power.PowerID powerId;
            if (Player == PlayerPosition.TOP)
            {
                int rd = Random.Range(0, GameData.SelectedPowerTop.Count);
                // The power used is the one PowerManager reports as current for this side.
                // NOT_A_POWER leaves this time slot empty.
                powerId = PowerManager.Instance.GetCurrentPowerId(Player);
                if (powerId == Power.PowerID.NOT_A_POWER)
                    continue;
            }
            else
            {
                int rd = Random.Range(0, GameData.SelectedPowerBottom.Count);
                powerId = PowerManager.Instance.GetCurrentPowerId(Player);
                if (powerId == Power.PowerID.NOT_A_POWER)
                    continue;
            }
            log.Id = powerId;
            logs.Add(log);
        } while (totalTime < 45);
        return logs;
    }

    protected float GetSimpleTimeFromStart()
    {
        return Random.Range(1f, 4f);
    }
}
