/*
 * Runs the right-or-wrong mini-game for every entry in Players. Start has ROWDataFactory choose a
 * topic and fill its pool. StartChallenge then shows the instructions, registers each player's
 * question index and starts a 30-second timer that flags a topic change. Each round fetches five
 * questions that all players share, and each player works through them with their own index. The
 * first player to answer five correctly wins the set, and after the end-set screen a new round or
 * a new topic begins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ROWBrain : Brain<ROWTentacle, ROWBrain> {

    public ROWDataFactory DataFactory;

    /// <summary>
    /// Per player, the index of the next question to serve from the round's list; it runs from 0 to
    /// 5 and StartARound resets it.
    /// </summary>
    private Dictionary<PlayerPosition, int> QuestionIndex = new Dictionary<PlayerPosition, int>();

    private List<ColorShapeVariable> ListColorShapeVariable;
    private List<CheckMathData> ListCheckMathData;
    private List<AnimalQuizData> ListAnimalQuizData;

    /// <summary>
    /// Per player, whether the statement now shown is true; OnAnswer compares the player's choice
    /// against it.
    /// </summary>
    private Dictionary<PlayerPosition, bool> PlayerCorrect = new Dictionary<PlayerPosition, bool>();

    // Set when a player wins the set; a wrong answer's lockout then leaves the buttons off.
    private bool setWon;

    void Start() {
        DataFactory.Setup();
    }

    public override void StartChallenge() {
        ShowInstructionScene();

        // Dictionary.Add throws ArgumentException on an existing key, so calling StartChallenge a
        // second time would throw here.
        foreach (PlayerPosition player in Players.Keys) {
            QuestionIndex.Add(player, 0);
            PlayerCorrect.Add(player, true);
        }

        StartCoroutine ("ChangeTopicInterval");
    }

    /// <summary>
    /// Sets the base class's topicChanging flag after 30 seconds; DelayStartARound reads it when a
    /// set ends, so the topic changes at the first set end after the timer fires.
    /// </summary>
    IEnumerator ChangeTopicInterval() {
        yield return new WaitForSeconds(30f);
        topicChanging = true;
    }

    private void ShowInstructionScene() {
        string instruction = string.Empty;
        string instruction2 = string.Empty;

        switch (DataFactory.Topic) {
            case ROWTopic.CHECK_MATH: {
                    instruction = "Check That Maths!";
                    instruction2 = "Choose Right or Wrong!";
                    break;
                }
            case ROWTopic.CHECK_SHAPE: {
                    instruction = "Check That Shape!";
                    instruction2 = "Choose Right or Wrong!";
                    break;
                }
            case ROWTopic.ANIMAL_QUIZ: {
                    instruction = "The Right Fact!";
                    instruction2 = "Choose Right or Wrong!";
                    break;
                }
        }

        foreach (ROWTentacle tentacle in Players.Values) {
            tentacle.ShowInstructionScene(instruction, instruction2);
        }

        GameSceneBehaviours.Instance.ShowInstructionScene();

        // The mini-game scene and first round start 2 seconds later; ChangeTopic also calls this
        // method, so a topic change gets the same pause.
        Invoke("ShowMiniGameScene", 2f);
    }

    private void ShowMiniGameScene() {

        topicChanging = false;

        foreach (ROWTentacle tentacle in Players.Values) {
            tentacle.ShowMiniGameScence();
        }

        StartARound();
    }

    private void StartARound() {
        setWon = false;
        // The keys are copied to a list so the dictionary is not written to while its key
        // collection is being enumerated.
        List<PlayerPosition> players = new List<PlayerPosition>(QuestionIndex.Keys);

        foreach (PlayerPosition playerPosition in players) {
            QuestionIndex[playerPosition] = 0;
        }

        // Only the list for the current topic is fetched; every player reads the same five items.
        switch (DataFactory.Topic) {
            case ROWTopic.CHECK_MATH: {
                    ListCheckMathData = DataFactory.GetMathData();
                    break;
                }

            case ROWTopic.CHECK_SHAPE: {
                    ListColorShapeVariable = DataFactory.GetColorShapeData();
                    break;
                }

            case ROWTopic.ANIMAL_QUIZ: {
                    ListAnimalQuizData = DataFactory.GetAnimalQuizData();
                    break;
                }
        }

        foreach (PlayerPosition player in Players.Keys) {
            Players[player].StartARound(DataFactory.Topic);
            StartAQuestion(player);
        }
    }

    public void StartAQuestion(PlayerPosition player) {

        Debug.Log("Start A question " + player);

        // This is computed before GetIndex advances the index, so the first question shows 5 left
        // and the fifth shows 1.
        int questionLeft = GetQuestionLeft(player);

        switch (DataFactory.Topic) {
            case ROWTopic.CHECK_MATH: {

                    CheckMathData data = GetMathData(player);
                    PlayerCorrect[player] = data.IsCorrect;
                    Players[player].StartAMathQuestion(data, questionLeft);
                    break;
                }

            case ROWTopic.CHECK_SHAPE: {

                    ColorShapeVariable data = GetColorShapeVariable(player);
                    PlayerCorrect[player] = data.IsCorrect;
                    Players[player].StartAColorShapeQuestion(data, questionLeft);
                    break;
                }

            case ROWTopic.ANIMAL_QUIZ: {
                    AnimalQuizData data = GetAnimalQuizData(player);
                    PlayerCorrect[player] = data.IsCorrect;
                    Players[player].StartAAnimalQuizQuestion(data, questionLeft);
                    break;
                }
        }
    }

    private CheckMathData GetMathData(PlayerPosition player) {
        int index = GetIndex(player);
        CheckMathData value = ListCheckMathData[index];
        return value;
    }

    private ColorShapeVariable GetColorShapeVariable(PlayerPosition player) {
        int index = GetIndex(player);

        Debug.Log(" inde dex " + index);
        ColorShapeVariable value = ListColorShapeVariable[index];
        return value;
    }

    private AnimalQuizData GetAnimalQuizData(PlayerPosition player) {
        int index = GetIndex(player);
        AnimalQuizData value = ListAnimalQuizData[index];
        return value;
    }

    public void OnAnswer(PlayerPosition player, bool IsCorrect, GameObject go) {


        // A wrong answer leaves QuestionIndex unchanged, so after the lockout the player is still
        // on the same question.
        if (PlayerCorrect[player] == IsCorrect) {
            GameSceneBehaviours.Instance.UpdateScore(player, 5, true, 0.5f);

            Players[player].HideButtons(go);
            // QuestionIndex was already advanced when this question was served, so subtracting one
            // gives the answered question's tracker slot; for example, the third question fills
            // slot 2.
            Players[player].FillTracker(QuestionIndex[player] - 1);

            go.GetComponent<ButtonResponseComponent>().CorrectResponseAndHide(delay => {
                StartCoroutine(OnCorrectResponse(delay, player, go.transform.position));
            });

            StartCoroutine(AfterCorrectAquestion(player));


        } else {
            GameSceneBehaviours.Instance.ChangeResultState(player, ResultState.INCORRECT);
            Players[player].DisableButtons(true);
            // After a wrong answer the buttons stay disabled for 1 second.
            StartCoroutine (DeplayEnableButton (player));
            go.GetComponent<ButtonResponseComponent>().WrongResponseNoDestroy(delay => {
                StartCoroutine(OnWrongResponse(delay, player, go.transform.position));
            }, .3f);
            
        }
    }


    IEnumerator AfterCorrectAquestion(PlayerPosition player) {

        bool startNewRound = false;


        // An index of 5 means this was the fifth correct answer of the set; the other players'
        // buttons are disabled at once, before the 0.8-second wait.
        if (QuestionIndex[player] >= 5) {
            startNewRound = true;
            setWon = true;


            foreach (PlayerPosition other in Players.Keys) {
                if (other != player) {
                    Players[other].DisableButtons(true);
                }
            }
        }


        yield return new WaitForSeconds(0.8f);

        if (startNewRound) {
            ShowEndSet(player);
        } else {

            StartAQuestion(player);
        }
    }


    /// <summary>
    /// The winner gets another 20 on top of the 5 from the last answer, and every other player gets
    /// the losing end-set screen.
    /// </summary>
    private void ShowEndSet(PlayerPosition player) {
        GameSceneBehaviours.Instance.UpdateScore(player, 20, true, 0.5f);
        Players[player].ShowEndSet(true);

        foreach (PlayerPosition other in Players.Keys) {
            if (other != player) {
                Players[other].ShowEndSet(false);

            }
        }

        StartCoroutine(DelayStartARound());
    }

    IEnumerator DelayStartARound() {
        yield return new WaitForSeconds(1f);

        foreach (ROWTentacle tentacle in Players.Values) {
            tentacle.HideEndSet();
        }

        // If the 30-second timer has fired, the factory switches topic and the instruction scene
        // leads into the next round; otherwise a new round starts on the same topic at once.
        if (topicChanging) {
            ChangeTopic();
        } else {
            StartARound();
        }
    }

    private void ChangeTopic() {
        this.DataFactory.ChangeTopic();

        ShowInstructionScene();

        foreach (ROWTentacle tentacle in Players.Values) {
            tentacle.ChangeTopic();
        }
        StartCoroutine("ChangeTopicInterval");
    }

    IEnumerator OnCorrectResponse(float delay, PlayerPosition player, Vector2 position) {
        yield return new WaitForSeconds(delay);
        GameSceneBehaviours.Instance.OnCorrectResponse(player, position);
    }

    IEnumerator OnWrongResponse (float delay, PlayerPosition player, Vector2 position) {
        yield return new WaitForSeconds (delay);

        GameSceneBehaviours.Instance.OnWrongResponse (player, position);
    }

    IEnumerator DeplayEnableButton (PlayerPosition player) {
        yield return new WaitForSeconds (1f);

        if (!setWon)
            Players[player].EnableButtons ();
    }



    /// <summary>
    /// Returns the current index and then advances it, so each call serves the next item; a sixth
    /// call in one round would read index 5 and throw ArgumentOutOfRangeException.
    /// </summary>
    private int GetIndex(PlayerPosition player) {
        int index = QuestionIndex[player];
        QuestionIndex[player]++;
        return index;
    }

    private int GetQuestionLeft(PlayerPosition player) {
        return 5 - QuestionIndex[player];
    }




    /// <summary>
    /// The chosen power is applied to, and shown for, every player except the one who clicked.
    /// </summary>
    internal void OnPowerClick(PlayerPosition player, Power.PowerID power) {

        foreach (PlayerPosition other in Players.Keys) {
            if (player != other) {
                PowerManager.Instance.ActivePower(other, power);
                GameSceneBehaviours.Instance.GetSabo(other, power);
            }
        }
    }

    public override void StopChallege() {
        base.StopChallege();
        foreach (ROWTentacle tentacle in Players.Values) {
            tentacle.StopChallenge();
        }
    }
}
