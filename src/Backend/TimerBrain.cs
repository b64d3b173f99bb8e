/*
 * A Brain that puts a time limit on each question. Starting a question starts a coroutine that
 * waits CalculateDelayTime seconds and then ends the question as a failure, while a successful end
 * stops that coroutine first. A timeout moves questionIndex on, starts the WaitResult coroutine by
 * name, and asks TimerRouter to show the time-up state on every tentacle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Backend
{
    public class TimerBrain : Brain
    {
        protected Coroutine Timer;


        public override void Start()
        {
            base.Start();
        }

        public override void StartAQuestion()
        {
            base.StartAQuestion();

            StartCountdown();
        }

        // Overridable
        public override void SuccessEndAQuestion(EndQuestionData data)
        {
            base.SuccessEndAQuestion(data);

            StopCoroutine(Timer);
        }

        protected virtual void StartCountdown()
        {
            float time = CalculateDelayTime();

            // Any running countdown is stopped first, so only one timer at a time can end the
            // question.
            if (Timer != null)
            {
                StopCoroutine(Timer);
            }

            Timer = StartCoroutine(Countdown(time));
        }

        IEnumerator Countdown(float time)
        {
            yield return new WaitForSeconds(time);

            FailEndAQuestion();
        }
        
        protected virtual void FailEndAQuestion()
        {
            questionIndex++;
            // Started by its name as a string, so a coroutine method called WaitResult must exist
            // on this object.
            StartCoroutine("WaitResult");

            TimerRouter.Instance.ShowTimeUp();
        }

        /// <summary>
        /// Subclasses give the real limit; with this base value of 0 the question times out almost
        /// at once.
        /// </summary>
        protected virtual float CalculateDelayTime()
        {
            return 0;
        }
    }
}
