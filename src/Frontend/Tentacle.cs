/*
 * Serves as the base player view for a mini-game round. It takes the player from its parent's
 * PlayerController, removes the Log or Bot component depending on player type, and relays events
 * by SendMessage to sibling components (OnSetDataPool, OnStartAQuestion, LogOnButtonClick,
 * OnEndAQuestion). StartAQuestion records the start time and resets the click count, and OnCorrect
 * turns elapsed time and clicks into score, metrics and fever. EndAQuestion packs the player, time
 * taken and question index for Router. Correct and wrong answers each schedule a follow-up hook
 * 0.5 s later for subclasses to override, and ShowResult closes the question.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace Frontend
{
    public class Tentacle : MonoBehaviour
    {
        #region PUBLIC_VARIABLE

        public GameId Id;
        public GameObject Instruction;
        public GameObject Stadium;
        public GameObject PlayArea;
        public GameObject ResultBoard;
        public GameObject NopeText;
        public GameObject GreatText;

        public PlayerPosition Player;
        /// <summary>
        /// Set by StartAQuestion and cleared by ShowResult; the click handlers ignore taps while it
        /// is false.
        /// </summary>
        public bool QuestionIsActive = false;

        #endregion

        #region PROTECTED_VARIABLE

        /// <summary>
        /// Copied into EndQuestionData so Router knows which question ended.
        /// </summary>
        int currentQuestionIndex;
        protected float startQuestionTime;
        protected float endQuestionTime;
        /// <summary>
        /// Counts every accepted tap since the question started and is reported as the accuracy
        /// number.
        /// </summary>
        protected int clickCounter = 0;
        #endregion


        #region INTERFACE
        public virtual void Start()
        {
            // The parent must carry a PlayerController. Its Player tags every GameBody, score and
            // Router call made by this view.
            Player = transform.parent.GetComponent<PlayerController>().Player;
            if (GetComponent<Bot>() != null)
            {
                GetComponent<Bot>().OnStart(Player);
            }
        }

        public void SetPlayerType(PlayerType type)
        {
            // Only the offline player keeps a Log, and both bot types keep their Bot; the online
            // player keeps neither.
            switch (type)
            {
                case PlayerType.AI_BOT:
                    Destroy(GetComponent<Log>());
                    break;
                case PlayerType.RECORD_BOT:
                    Destroy(GetComponent<Log>());
                    break;
                case PlayerType.ONLINE_PLAYER:
                    Destroy(GetComponent<Log>());
                    Destroy(GetComponent<Bot>());
                    break;
                case PlayerType.OFFLINE_PLAYER:
                    Destroy(GetComponent<Bot>());
                    break;
            }
        }

        public virtual void SetDataPool(object data)
        {
            Debug.Log("send message");
            // SendMessage calls OnSetDataPool on every component of this object that defines it.
            // DontRequireReceiver means no error when none does.
            SendMessage("OnSetDataPool", data, SendMessageOptions.DontRequireReceiver);
        }

        public void SetBotData(List<LogQuestion> logQuestions, List<LogPower> logPowers)
        {
            GetComponent<Bot>().OnSetBotData(logQuestions, logPowers);
        }

        public void ShowInstruction()
        {
            Instruction.SetActive(true);
            Stadium.SetActive(false);
        }

        public void ShowStadium()
        {
            Instruction.SetActive(false);
            Stadium.SetActive(true);
        }


        public void ShowNopeText(Vector2 position)
        {
            NopeText.transform.position = position;
            NopeText.SetActive(true);
        }

        public void ShowGreatText(Vector2 position)
        {
            GreatText.transform.position = position;
            GreatText.SetActive(true);
        }

        public virtual void StartAQuestion(int index)
        {

            // Opens the question: it accepts taps, tells siblings the index and resets the ghost
            // hand. The start time comes from realtimeSinceStartup, which ignores Time.timeScale.
            QuestionIsActive = true;
            GameBody.Instance.SetEnableClickButton(Player, true);
            this.SendMessage("OnStartAQuestion", index, SendMessageOptions.DontRequireReceiver);
            GameBody.Instance.ChangeGhostHandState(Player, GhostHandBehaviours.State.Default);
            clickCounter = 0;
            currentQuestionIndex = index;
            startQuestionTime = Time.realtimeSinceStartup;
            ResultBoard.SetActive(false);
            PlayArea.SetActive(true);
            // Only the first question swaps the instruction for the stadium.
            if (index == 0)
            {
                ShowStadium();
            }


        }

        public virtual void OnButtonClick(int index)
        {
            if (!QuestionIsActive)
            {
                return;
            }
            // Wrong and right taps both count. A first-try correct answer gives 1, and two wrong
            // taps before it give 3.
            clickCounter++;

            this.SendMessage("LogOnButtonClick", index, SendMessageOptions.DontRequireReceiver);
        }

        public virtual void EndAQuestion()
        {
            // Click buttons turn off before the result is built. TimeTake is end minus start, so a
            // question started at 10.0 s and ended at 13.5 s reports 3.5.
            GameBody.Instance.SetEnableClickButton(Player, false);
            this.SendMessage("OnEndAQuestion", SendMessageOptions.DontRequireReceiver);
            endQuestionTime = Time.realtimeSinceStartup;
            {
                EndQuestionData data = new EndQuestionData();
                data.PlayerPosition = Player;
                data.TimeTake = endQuestionTime - startQuestionTime;
                data.QuestionIndex = currentQuestionIndex;

                DisableButtons();

                Router.Instance.EndAQuestion(data);
            }
        }

        public virtual void OnCorrect()
        {

            // scoreTime is seconds from question start to this correct tap; the same value feeds
            // both AddScore and AddMetric.
            float scoreTime = CalculateScoreTime();
            ScoreManager.Instance.AddScore(Player, GameBody.Instance.GetGameId(), scoreTime);

            int accuracyNumber = CalculateAccuracyNumber();
            ScoreManager.Instance.AddMetric(Player, GameBody.Instance.GetGameId(), scoreTime, accuracyNumber);

            FeverManager.Instance.AddFever(Player, GameBody.Instance.GetGameId());


            GameBody.Instance.OnCorrectResponse(Player);

            StartCoroutine(AfterCorrectAquestion());
        }

        /// <summary>
        /// The button variant also plays the button's correct response, places GreatText on it and
        /// passes its position to GameBody. The button needs a ButtonResponseComponent.
        /// </summary>
        public virtual void OnCorrect(GameObject button)
        {
            button.GetComponent<ButtonResponseComponent>().SimpleCorrectResponse();
            GreatText.transform.position = button.transform.position;
            GreatText.SetActive(true);
            float scoreTime = CalculateScoreTime();
            ScoreManager.Instance.AddScore(Player, GameBody.Instance.GetGameId(), scoreTime);

            int accuracyNumber = CalculateAccuracyNumber();
            ScoreManager.Instance.AddMetric(Player, GameBody.Instance.GetGameId(), scoreTime, accuracyNumber);

            FeverManager.Instance.AddFever(Player, GameBody.Instance.GetGameId());

            GameBody.Instance.OnCorrectResponse(Player, button.transform.position);

            StartCoroutine(AfterCorrectAquestion(button));
        }

        public virtual void OnWrong()
        {

            // The follow-up waits 0.5 s, so during that pause the player sees the dimmed buttons
            // set just after.
            StartCoroutine(AfterWrongAquestion());
            DisableButtons();
        }

        public virtual void OnWrong(GameObject button)
        {
            NopeText.transform.position = button.transform.position;
            NopeText.SetActive(true);
            button.GetComponent<ButtonResponseComponent>().SimpleWrongResponse();
            StartCoroutine(AfterWrongAquestion(button));
            DisableButtons();
        }
        IEnumerator AfterCorrectAquestion(GameObject button)
        {
            yield return new WaitForSeconds(0.5f);
            // The button may be destroyed during the wait, in which case Unity's null comparison
            // is true and the hook is skipped.
            if (button != null)
            {
                OnAfterCorrectAquestion(button);
            }
        }

        public virtual void OnAfterCorrectAquestion(GameObject button)
        {

        }

        IEnumerator AfterWrongAquestion(GameObject button)
        {
            yield return new WaitForSeconds(0.5f);
            OnAfterWrongAquestion(button);
        }

        public virtual void OnAfterWrongAquestion(GameObject button)
        {
            // Buttons come back only if the question is still open. If ShowResult ran during the
            // wait, they stay dimmed.
            if (QuestionIsActive)
            {
                EnableButtons();
            }
        }

        IEnumerator AfterCorrectAquestion()
        {
            yield return new WaitForSeconds(0.5f);
            OnAfterCorrectAquestion();
        }

        public virtual void OnAfterCorrectAquestion()
        {

        }

        IEnumerator AfterWrongAquestion()
        {
            yield return new WaitForSeconds(0.5f);
            OnAfterWrongAquestion();
        }

        public virtual void OnAfterWrongAquestion()
        {

        }

        public virtual void ShowResult(EndQuestionData data)
        {
            QuestionIsActive = false;
            // Only the player who did not finish gets the clenched ghost hand.
            if (data.PlayerPosition != Player)
            {
                GameBody.Instance.ChangeGhostHandState(Player, GhostHandBehaviours.State.Clench);
            }

            OnShowResult();
        }

        protected virtual void OnShowResult()
        {
            ResultBoard.SetActive(true);
        }


        #endregion

        #region IMPLEMENT
        public void OnMoveHandToButton(int ButtonIndex)
        {
            MoveHandToClickButton(GetButtonTransform(ButtonIndex));
        }

        protected virtual Vector2 GetButtonTransform(int index)
        {
            return Vector2.zero;
        }

        void MoveHandToClickButton(Vector2 buttonPosition)
        {
            GameBody.Instance.ChangeGhostHandState(Player, GhostHandBehaviours.State.MoveToButton, buttonPosition);
        }

        public void OnMoveHandToPower(Power.PowerID id)
        {
            GameBody.Instance.MoveHandToClickPower(Player, id);
        }


        public void HideButtons()
        {
            // The true argument includes inactive children. Only objects tagged BUTTON are hidden,
            // so other Buttons under this view stay as they are.
            Component[] Buttons = GetComponentsInChildren(typeof(Button), true);
            foreach (Component t in Buttons)
            {
                if (t.gameObject.tag == "BUTTON")
                {
                    t.gameObject.SetActive(false);
                }
            }
        }

        public void HideButtons(GameObject exceptedObject)
        {
            // The kept button stays visible but stops taking clicks.
            exceptedObject.GetComponent<Button>().interactable = false;
            Component[] Buttons = GetComponentsInChildren(typeof(Button), true);
            foreach (Component t in Buttons)
            {
                if (t.gameObject.tag == "BUTTON" && t.gameObject != exceptedObject)
                {
                    t.gameObject.SetActive(false);
                }
            }
        }

        public void DisableButtons()
        {
            Component[] Buttons = GetComponentsInChildren(typeof(Button), true);
            foreach (Component t in Buttons)
            {
                // Buttons without a CanvasGroup are skipped, since both the dimming and the click
                // block go through it.
                if (t.gameObject.tag == "BUTTON" && t.GetComponent<CanvasGroup>() != null)
                {
                    t.GetComponent<CanvasGroup>().interactable = false;
                    t.GetComponent<CanvasGroup>().alpha = 0.5f;
                }
            }
        }

        public void EnableButtons()
        {
            if (this.gameObject == null) return;
            Component[] Buttons = GetComponentsInChildren(typeof(Button), true);
            foreach (Component t in Buttons)
            {
                if (t.gameObject.tag == "BUTTON" && t.GetComponent<CanvasGroup>() != null)
                {
                    // Unlike DisableButtons, this also reactivates BUTTON objects that were
                    // hidden.
                    t.gameObject.SetActive(true);
                    t.GetComponent<CanvasGroup>().interactable = true;
                    t.GetComponent<CanvasGroup>().alpha = 1f;
                }
            }
        }

        #endregion

        /// <summary>
        /// Measured in real seconds from StartAQuestion; a correct tap 2.25 s after the start
        /// returns 2.25.
        /// </summary>
        protected virtual float CalculateScoreTime()
        {
            var currentTime = Time.realtimeSinceStartup;
            return (currentTime - startQuestionTime);
        }

        protected virtual int CalculateAccuracyNumber()
        {
            // Accuracy here is the raw tap count, so lower means fewer tries.
            return clickCounter;
        }
    }

    /// <summary>
    /// Asset that holds a set of Tentacle references.
    /// </summary>
    [System.Serializable]
    public class TentaclePackage : ScriptableObject
    {
        public Tentacle[] Tentacles;
    }

}
