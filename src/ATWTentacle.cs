/*
 * Per-player view for the ATW mini-game. It registers itself with ATWBrain on Start, shows the
 * speed or memory layout for each question, and sends every answer click back to the brain along
 * with this player's position. It also switches between the instruction overlay and play, enabling
 * power buttons when play begins, and hides or disables the answer buttons tagged "BUTTON".
 * Sabotage handling sets inherited flags (currentPower, isGettingSabo, isAniamtionSabo) for fixed
 * intervals through coroutines started by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using OlderScene;

public class ATWTentacle : Tentacle
{
    /// <summary>
    /// Indexed by the integer value of ATWBrain's current topic, so there must be one sprite for
    /// each topic value.
    /// </summary>
    public Sprite[] Sprites;
    public ATWSpeedStyle SpeedStyle;
    public ATWMemoryStyle MemoryStyle;
    public InstructionScene InstructionScene;
    private List<ButtonGetSaboComponent> ListButtons;

    public override void Start()
    {
        base.Start();
        ATWBrain.Instance.OnPlayerReady(this);
    }

    public void StartAQuestion(ATWDataProduct data, List<int> sufferedIndex)
    {
        // SPEED_FIGHT and SPEED_RACE share the speed layout, the two memory styles share the memory
        // layout; any other style activates neither.
        if (data.Style == GameStyle.SPEED_FIGHT || data.Style == GameStyle.SPEED_RACE)
        {
            SpeedStyle.gameObject.SetActive(true);
            // OnClick is handed over as the answer callback, and sufferedIndex is passed through
            // unchanged.
            SpeedStyle.StartAQuestion(data, OnClick, sufferedIndex);
        }
        else if (data.Style == GameStyle.MEMORY_FIGHT || data.Style == GameStyle.MEMORY_RACE)
        {
            MemoryStyle.gameObject.SetActive(true);
            MemoryStyle.StartAQuestion(data, OnClick, sufferedIndex);
        }
        SetLayerForButton();
    }

    public void OnClick(GameObject go, Country country)
    {
        // Player is this tentacle's inherited position, so the brain learns who answered, which
        // button was pressed and which country it stood for.
        ATWBrain.Instance.OnAnswer(Player, go, country);
    }

    public void StopAQuestion()
    {
    }

    public void ShowInstructionScene(string topicText, string instructionText)
    {
        // The topic enum is cast to int to pick the sprite; a topic whose value is 2 uses
        // Sprites[2], and a value past the array's end throws.
        InstructionScene.ShowInstructionScene(topicText, instructionText, Sprites[(int)ATWBrain.Instance.DataFactory.Topic]);
    }

    public void ShowMiniGameScence()
    {
        InstructionScene.HideInstructionScene();
        // enable power buttons
        var components = GetComponentsInChildren(typeof(PowerButtonBehaviours), true);
        foreach (var comp in components)
        {
            if (comp.GetComponent<PowerButtonBehaviours>() != null)
            {
                comp.GetComponent<PowerButtonBehaviours>().Enable();
            }
        }

    }

    public void HideButtons(GameObject exceptedObject)
    {
        // The kept button stays visible but stops taking input, while every other "BUTTON"-tagged
        // button below is switched off through ATWButtonClick where present and then deactivated.
        exceptedObject.GetComponent<Button>().interactable = false;
        var components = GetComponentsInChildren(typeof(Button), true);
        foreach (var comp in components)
        {
            var go = comp.gameObject;
            // Only objects tagged "BUTTON" are touched; any other Button in the hierarchy is left
            // as it is.
            if (go.tag == "BUTTON" && go != exceptedObject)
            {
                if (go.GetComponent<ATWButtonClick>() != null) go.GetComponent<ATWButtonClick>().SetEnable(false);
                go.SetActive(false);
            }
        }
    }

    public void HideButtons()
    {
        var components = GetComponentsInChildren(typeof(Button), true);
        foreach (var comp in components)
        {
            var go = comp.gameObject;
            if (go.tag == "BUTTON")
            {
                if (go.GetComponent<ATWButtonClick>() != null) go.GetComponent<ATWButtonClick>().SetEnable(false);
                go.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Unlike HideButtons, the buttons stay active; only their ATWButtonClick is turned off, and
    /// buttons without that component keep working.
    /// </summary>
    public void DisableButtons()
    {
        var components = GetComponentsInChildren(typeof(Button), true);
        foreach (var comp in components)
        {
            var go = comp.gameObject;
            if (go.tag == "BUTTON")
            {
                if (go.GetComponent<ATWButtonClick>() != null) go.GetComponent<ATWButtonClick>().SetEnable(false);
            }
        }
    }

    public void ChangeTopic()
    {
        // Both layouts are deactivated so that the next StartAQuestion activates only the one for
        // the new style.
        MemoryStyle.gameObject.SetActive(false);
        SpeedStyle.gameObject.SetActive(false);
    }

    // power

    public void GetSabo(Power.PowerID power)
    {
        currentPower = power;
        // Stopping by name first restarts the 7-second window: a second sabotage 5 s after the
        // first keeps isGettingSabo true until 12 s instead of clearing it at 7 s.
        StopCoroutine("StopSaboDelay");
        StartCoroutine("StopSaboDelay");
    }

    IEnumerator StopSaboDelay()
    {
        isGettingSabo = true;
        yield return new WaitForSeconds(7);
        isGettingSabo = false;
    }

    private void OnGetDrill()
    {

        StartCoroutine("CreateAGrillAnimation");
    }

    IEnumerator CreateAGrillAnimation()
    {
        // The list is rebuilt on every call from "BUTTON"-tagged objects, inactive ones included,
        // that carry a ButtonGetSaboComponent.
        ListButtons = new List<ButtonGetSaboComponent>();
        var components = GetComponentsInChildren(typeof(Button), true);
        foreach (var comp in components)
        {
            var go = comp.gameObject;
            if (go.tag == "BUTTON")
            {
                var button = go.GetComponent<ButtonGetSaboComponent>();
                if (button != null)
                {
                    ListButtons.Add(button);
                }
            }
        }
        // Ulti.RandomUniqueListFromList is asked for 2 of the collected buttons.
        var randomlist = Ulti.RandomUniqueListFromList(ListButtons, 2);
        foreach (ButtonGetSaboComponent button in randomlist)
        {
            button.StartGrillAnimation();
        }
        // The animation flag is raised only if at least one button was picked, and it is cleared
        // after 2.5 seconds either way.
        if (randomlist.Count > 0)
        {
            isAniamtionSabo = true;
        }
        yield return new WaitForSeconds(2.5f);
        isAniamtionSabo = false;
    }

    private void Update()
    {

    }
}
