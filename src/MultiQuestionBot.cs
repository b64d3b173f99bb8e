/*
 * Bot variant that also stores the sub-question index passed to OnStartASubQuestion; its Start and
 * Update do nothing.
 */
using UnityEngine;

public class MultiQuestionBot : Bot
{
    private int currentSubQuestionIndex = 0;
    private void Start()
    {

    }

    protected virtual void OnStartASubQuestion(int subQuestionIndex)
    {
        this.currentSubQuestionIndex = subQuestionIndex;
    }

    private void Update()
    {

    }
}
