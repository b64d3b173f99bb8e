/*
 * Drives the question loop of one game. On Start it loads data when the player is a record bot,
 * and otherwise it builds a fresh pool through DataFactory. Each question is started through
 * Router using questionIndex. A question end is accepted only for the current index, which then
 * advances, and the result is shown. Half a second later either the next question starts or, if
 * BrainVsBrain reports a game change, a new game is picked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Frontend;
namespace Backend
{
    public class Brain : MonoBehaviour
    {
        public GameId Id;
        public DataFactory DataFactory;

        [System.NonSerialized]
        public ChallengeData ChallengeData;
        [System.NonSerialized]
        public List<LogQuestion> LogQuestions;

        /// <summary>
        /// Index of the question in play. It is compared with EndQuestionData.QuestionIndex, so
        /// late or repeated end reports for an earlier question are dropped.
        /// </summary>
        protected int questionIndex = 0;

        #region MyLove Mon An
        public virtual void Start()
        {
            if (GameData.PlayerType == PlayerType.RECORD_BOT)
            {
                Debug.Log("Loaddddddddddddđ");
                LoadData();
            }
            else
            {
                CreateData();
            }
        }

        #region Question, Element

        protected virtual void CreateData()
        {
            DataFactory.CreateDataPool();
        }

        protected virtual void LoadData()
        {
            
        }

        public void StartChallenge()
        {
            StartAQuestion();
        }

        private IEnumerator WaitInstruction()
        {
            yield return new WaitForSeconds(1.5f);
            StartAQuestion();
        }

        public virtual void StartAQuestion()
        {
            Router.Instance.StartAQuestion(questionIndex);
        }
        #endregion

        public virtual void EndAQuestion(EndQuestionData data)
        {
            if (questionIndex != data.QuestionIndex)
                return;

            SuccessEndAQuestion(data);
        }

        public virtual void SuccessEndAQuestion(EndQuestionData data)
        {
            questionIndex++;
            Router.Instance.ShowResult(data);
            //Hiển thị phần chi tiết câu trả lời
            //Tự động nháy sau t giây
            StartCoroutine("WaitResult");
        }

        private IEnumerator WaitResult()
        {
            yield return new WaitForSeconds(0.5f);
            if (BrainVsBrain.Instance.IsChangingGame())
            {
                BrainVsBrain.Instance.PickGame();
            }
            else
            {
                StartAQuestion();
            }
        }
        #endregion

        public virtual void OnDestroy()
        {
            this.StopAllCoroutines();
            this.CancelInvoke();
        }
    }
}
