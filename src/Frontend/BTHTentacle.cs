/*
 * Player-side screen for one rock-paper-scissors question. It builds a grid of hand buttons from
 * the current set, then walks through the set's question hands one at a time. Each hand is shown
 * on HandImage and announced by sending OnStartASubQuestion to components on the same GameObject.
 * A tap is checked with RPS.IsBeat: a correct tap fills that hand's tracker and moves to the next
 * hand, and a correct answer to the last hand ends the question.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Frontend;
using Backend;

namespace Frontend
{
public class BTHTentacle : Tentacle {
    public RPSPackage RPSPackage;
    public QuestionTracker[] Trackers;
    List<RPSSet> DataPool;
    public NewButtonContainer ButtonContainer;

    public Image HandImage;

    RPSSet currentSet;

    int subquestionIndex;
	public override void Start ()
	{
		base.Start ();
		BTHRouter.Instance.TentacleReady();		
	}

    public override void SetDataPool(object data)
    {
        base.SetDataPool(data);
        DataPool = (List<RPSSet>)data;

    }

    override public void StartAQuestion(int questionIndex)
    {
        base.StartAQuestion(questionIndex);
        // The question index selects a set directly from the pool, so the pool must hold a set at
        // that index.
        currentSet = DataPool[questionIndex];

        ButtonContainer.CreateButtons(currentSet.RowColumn.Row, currentSet.RowColumn.Column, currentSet.Buttons.Count, currentSet.ShuffledList);
		// Button i shows the sprite of Buttons[i], so the container must create its buttons in the
		// same order as the set lists them.
		for (int i = 0; i < ButtonContainer.Buttons.Count; i++)
		{
		    ButtonContainer.Buttons[i].GetComponent<ChangeImageComponent>().SetImage(GetRPS(currentSet.Buttons[i]).Sprite);
		    
		    // The lambda captures this per-iteration copy, so each button reports its own index
		    // rather than the loop's final value.
		    int index = i;
            ButtonContainer.Buttons[i].GetComponent<Button>().onClick.AddListener(()=>
            {
                OnButtonClick(index);
            });

		}

        foreach (QuestionTracker tracker in Trackers)
        {
            tracker.SetSetTracker();
        }

        // Each question restarts at its first hand.
        subquestionIndex = 0;
        StartSubquestion();
    }

    void StartSubquestion()
    {
        HandImage.sprite = GetRPS(currentSet.QuestionSet[subquestionIndex]).Sprite;
        // DontRequireReceiver keeps the message from logging an error when no component handles
        // it.
        SendMessage("OnStartASubQuestion",subquestionIndex,SendMessageOptions.DontRequireReceiver);
    }

	public override void OnButtonClick (int buttonIndex)
	{
		// Taps that arrive after the question is no longer active are ignored before any base
		// handling runs.
		if(!QuestionIsActive)
		{
			return;
		}
		base.OnButtonClick (buttonIndex);
	    GameObject answerButton = ButtonContainer.Buttons[buttonIndex];
        RPSId id = currentSet.Buttons[buttonIndex];
        if(RPS.IsBeat(id,currentSet.QuestionSet[subquestionIndex]))
        {
            OnCorrect(answerButton);
        }
        else
        {
            OnWrong(answerButton);
        }
	}

	public override void OnCorrect (GameObject button)
	{
		base.OnCorrect (button);
		GameBody.Instance.CreateABall(Player, .5f);
        // Trackers are indexed by hand, so there must be at least as many trackers as question
        // hands.
        Trackers[subquestionIndex].Fill();
		subquestionIndex += 1;
		// With three question hands, the third correct tap raises the index to 3 and ends the
		// question.
		if(subquestionIndex >= currentSet.QuestionSet.Count)
		{
		    EndAQuestion();
		}
		else{
		    StartSubquestion();
		}
	}

	public override void OnAfterCorrectAquestion (GameObject button)
	{
		base.OnAfterCorrectAquestion (button);
		button.GetComponent<ButtonResponseComponent> ().ResetButton();
	}

    public override void ShowResult(EndQuestionData data)
    {
        base.ShowResult(data);
        // The result board is told whether this tentacle's player won the question.
        if(data.PlayerPosition == Player)
        {
            ResultBoard.GetComponent<ResultBoard>().EndSet(Player, true);
        }
        else
        {
            ResultBoard.GetComponent<ResultBoard>().EndSet(Player, false);
        }

    }

	protected override Vector2 GetButtonTransform (int index)
	{
		return ButtonContainer.Buttons [index].transform.position;
	}

    private RPS GetRPS(RPSId id)
        {
            foreach(RPS rps in RPSPackage.Values)
            {
                if(rps.ID == id)
                {
                    return rps;
                }
            }
            return null;
        }
}
}
