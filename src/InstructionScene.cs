using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class InstructionScene : MonoBehaviour {
    public GameObject GameBanner;
    public GameObject InstructionText;
    public GameObject TopicText;
    float bannerY;
    LTDescr pingpongTween = null;
	// Use this for initialization
	void Start () {
	
	}
    public void ShowInstructionScene(string topicText, string instructionText, Sprite sprite)
    {
        GameBanner.GetComponent<Image>().sprite = sprite;
        InstructionText.GetComponent<Text>().text = instructionText;
        TopicText.GetComponent<Text>().text = topicText;
        gameObject.SetActive(true);
    }
    public void HideInstructionScene()
    {
        gameObject.SetActive(false);
    }
    void StartAnimatinon()
    {

        // Cancels every tween on the banner, including the endless ping-pong, before restarting.
        if (pingpongTween != null)
            LeanTween.cancel(GameBanner);
        //move in x
        //vibrate in x
        //text appear
        float sign = Random.Range(0, 100) > 50 ? 1000: -1000;
        // The banner always enters from the right.
        sign = 1000;
        // The text starts transparent at y -95, then fades in while moving to -280.
        InstructionText.GetComponent<Text>().color = new Color(1, 1, 1, 0);
        InstructionText.GetComponent<RectTransform>().localPosition = new Vector2(0, -95);
        bannerY = GameBanner.GetComponent<RectTransform>().localPosition.y;

        GameBanner.GetComponent<RectTransform>().localPosition = new Vector2(sign, bannerY);
        LeanTween.moveLocalX(GameBanner, 0, 0.4f);
        // Both run when the 0.4 s slide ends; they are called by name, so renames break them.
        Invoke("VibrateLeftRight", 0.4f);
        Invoke("ShowInstructionText", 0.4f);
    }
    void VibrateLeftRight()
    {
        float sign = Random.Range(0, 100) > 50 ? 50 : -50;
        sign = -50;
        float otherSign = - sign;
        GameBanner.GetComponent<RectTransform>().localPosition = new Vector2(sign, bannerY);
        // Swings between -50 and 50 every 0.5 s until cancelled.
        pingpongTween = LeanTween.moveLocalX(GameBanner, otherSign, 0.5f).setLoopPingPong();
    }
    void ShowInstructionText()
    {
        LeanTween.alphaText(InstructionText.GetComponent<RectTransform>(), 1, 0.4f);
        LeanTween.moveLocalY(InstructionText, -280f, 0.3f);
    }
    // Update is called once per frame
    void Update () {
	
	}
}
