/*
 * Sets up a scene that picks a challenge and a level. The challenge dropdown lists every GameId
 * name, and a selection sets GameData.GameId. The click handler clamps the typed level and loads
 * the BrainVsBrain scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ConfigSceneBehaviours : MonoBehaviour {
    public MadChampConfig Config;
    public Dropdown LevelSelect, ChallgengeSelect, CategorySelect;
    public InputField Level;
    // Use this for initialization
    void Start ()
    {
        Debug.Log(UnityEngine.Random.Range(2,2));
        foreach (GameId c in Enum.GetValues(typeof(GameId)))
        {
            Debug.Log(ChallgengeSelect.value.ToString());
            ChallgengeSelect.options.Add(new Dropdown.OptionData(c.ToString()));
            ChallgengeSelect.captionText.text = "Select Challenge";
        }
        
        // Casts the dropdown index to GameId, which works only while options are in enum order and
        // the list started empty.
        ChallgengeSelect.onValueChanged.AddListener(a => { GameData.GameId = (GameId) ChallgengeSelect.value; });
        Test();
    }

    public void OnClick()
    {
        // int.Parse throws a FormatException on empty or non-numeric text, so the level is not set
        // and the scene does not load.
        int indexLevel = int.Parse(Level.text);
        // The clamp keeps Level in 0..24, which the config lists in MathDataFactory use as an
        // index.
        if (indexLevel > 24) indexLevel = 24;
        if (indexLevel < 0) indexLevel = 0;
            
        GameData.Instance.Level = indexLevel;
        UnityEngine.SceneManagement.SceneManager.LoadScene("BrainVsBrain");

    }

    private void Test()
    {
        foreach (var generalField in typeof(GeneralVariable).GetFields())
        {
            Debug.Log(generalField.FieldType);
        }
    }
	
}
