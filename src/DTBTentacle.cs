/*
 * Runs one player's side of the bomb mini-game. It registers with the shared Brain on Start and
 * switches between the instruction and mini-game views. It starts each of four round types by
 * giving a topic callback to UserInteractiveArea and the same data to BombContainer. The callbacks
 * score the player, update the bomb slots and tell the Brain a round is done once BombIndex, reset
 * each round, reaches its target. The mini-game's GraphicRaycaster is enabled at round start and
 * disabled by FinishARound, which gates all clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using OlderScene;

public class DTBTentacle : Tentacle 
{
	public Sprite[] Sprites;

	public InstructionScene InstructionScene; 
	public GameObject MiniGame; 
	public DTBUserInteractiveArea UserInteractiveArea; 
	public DTBBombContainer BombContainer; 
	public GameObject EndingSetScene; 

	private int BombIndex;
	
	public override void Start ()
	{
		base.Start();
		Brain<DTBTentacle, DTBBrain>.Instance.OnPlayerReady(this);
	}
	
	void Update () 
	{}

	#region Rounds functions
	internal void ShowInstructionScene(string topicText, string instructionText)
	{
		MiniGame.SetActive(false);
		// Sprites is indexed by the topic enum cast to int, so it needs one sprite per topic in
		// enum order.
		InstructionScene.ShowInstructionScene(topicText, instructionText, Sprites[(int)(Brain<DTBTentacle, DTBBrain>.Instance.DataFactory.Topic)]);
	}
	
	internal void ShowMiniGameScence()
	{
		MiniGame.SetActive(true);
		InstructionScene.HideInstructionScene();
		
		// The true flag includes inactive children, so power buttons under hidden objects are
		// enabled too.
		Component[] components = GetComponentsInChildren(typeof(PowerButtonBehaviours), true);
		foreach (Component component in components) 
		{
			if (component.GetComponent<PowerButtonBehaviours>() != null){
				component.GetComponent<PowerButtonBehaviours>().Enable();
			}
		}
	}
	internal void StartAFuseRound(DTBDefuseData data)
	{
		StartARound();
		UserInteractiveArea.FuseInitialize(data, DefuseTypeCallback);
		BombContainer.FuseInitialize();
		SetLayerForButton();
	}
	
	internal void StartNumberRound(DTBNumberData data)
	{
		StartARound();
		UserInteractiveArea.NumberInitialize(data, NumberTypeCallback);
		BombContainer.NumberInitialize(data);
		SetLayerForButton();
	}
	
	internal void StartColorShapeRound(DTBColorShapeData data)
	{
		StartARound();
		UserInteractiveArea.ColorShapeInitialize(data, ColorShapCallback);
		BombContainer.ColorShapeInitialize(data);
		SetLayerForButton();
	}
	
	internal void StartCodeRound(DTBNumberData data)
	{
		StartARound();
		UserInteractiveArea.CodeInitialize(data, CodeTypeCallback);
		BombContainer.CodeInitialize(data);
		SetLayerForButton();
	}
	
	private void StartARound()
	{
		MiniGame.GetComponent<GraphicRaycaster>().enabled = true;
		BombIndex = 0;
	}
	#endregion
	
	#region Callback functions
	/// <summary>
	/// Each defused fuse gives 5 points, and the third one finishes the round. A wrong press shakes
	/// the slot of that fuse's index for 2 s.
	/// </summary>
	public void DefuseTypeCallback(GameObject go, bool defused, int index)
	{
		if (defused) {
			GameSceneBehaviours.Instance.UpdateScore(Player, 5, true, 0.5f);
			GameSceneBehaviours.Instance.OnCorrectResponse(Player, go.transform.position);
			BombContainer.CorrectDefuseBomb(index);
			BombIndex++;
			if (BombIndex >= 3) {
				Brain<DTBTentacle, DTBBrain>.Instance.FinishARound(Player);
			}
		}
		else {
			GameSceneBehaviours.Instance.OnWrongResponse(Player, go.transform.position);
			BombContainer.OnWrong(index, 2f);
		}
	}
	
	/// <summary>
	/// Slots are filled in order: BombIndex is the next slot. A wrong answer shakes that slot, and
	/// four correct answers finish the round.
	/// </summary>
	public void NumberTypeCallback(GameObject go, bool isCorrect)
	{
		if (isCorrect) {
			GameSceneBehaviours.Instance.UpdateScore(Player, 5, true, 0.5f);
			BombIndex++;
			go.GetComponent<ButtonResponseComponent>().CorrectResponseNoDestroy();
			GameSceneBehaviours.Instance.OnCorrectResponse(Player, go.transform.position);
			BombContainer.CorrectBomb();
			if (BombIndex >= 4) {
				Brain<DTBTentacle, DTBBrain>.Instance.FinishARound(Player);
			}
		}
		else {
			BombContainer.OnWrong(BombIndex, 1f);
			go.GetComponent<ButtonResponseComponent>().WrongResponseNoDestroy(null, 1f);
			GameSceneBehaviours.Instance.OnWrongResponse(Player, go.transform.position);
		}
	}
	
	public void ColorShapCallback(GameObject go, bool isCorrect)
	{
		if (isCorrect) {
			GameSceneBehaviours.Instance.UpdateScore(Player, 5, true, 0.5f);
			BombIndex++;
			go.GetComponent<ButtonResponseComponent>().CorrectResponseNoDestroy();
			GameSceneBehaviours.Instance.OnCorrectResponse(Player, go.transform.position);
			BombContainer.CorrectBomb();
			if (BombIndex >= 4) {
				Brain<DTBTentacle, DTBBrain>.Instance.FinishARound(Player);
			}
		}
		else {
			BombContainer.OnWrong(BombIndex, 1f);
			go.GetComponent<ButtonResponseComponent>().WrongResponseNoDestroy(null, 1f);
			GameSceneBehaviours.Instance.OnWrongResponse(Player, go.transform.position);
		}
	}
	
	/// <summary>
	/// Each press writes its digit into slot BombIndex whether it is right or not, and the code is
	/// checked only after the fourth digit. A wrong code restarts at slot 0, disables the buttons
	/// for 1 s and clears the slots after 1 s.
	/// </summary>
	public void CodeTypeCallback(GameObject go, int number)
	{
		BombContainer.SetCode(BombIndex, number);
		GameSceneBehaviours.Instance.OnButtonResponse(Player, go.transform.position);
		go.GetComponent<ButtonResponseComponent>().CorrectResponseNoDestroy();
		BombIndex++;
		if (BombIndex >= 4) {
			bool isCorrect = BombContainer.CheckCode();
			if (isCorrect) {
				Brain<DTBTentacle, DTBBrain>.Instance.FinishARound(Player);
			}
			else {
				BombIndex = 0;
				DisaableButton(1f);
				// Invoke finds ResetCode by name, so renaming that method stops it from running
				// without a compile error.
				Invoke("ResetCode", 1f);
			}
		}
	}

	void ResetCode()
	{
		BombContainer.ResetCode();
	}

	private void DisaableButton(float duration)
	{
		// Only active Buttons tagged BUTTON that carry a ButtonResponseComponent are disabled.
		Component[] components = GetComponentsInChildren(typeof(Button), false);
		foreach (Component component in components) {
			if (component.gameObject.tag == "BUTTON" && component.GetComponent<ButtonResponseComponent>() != null) {
				component.GetComponent<ButtonResponseComponent>().DisableInAWhile(duration);
			}
		}
	}
	
	private void RemoveAllButton()
	{
		// Topic value 0 skips removal, so buttons of that topic survive topic changes and the end
		// of a set.
		if ((int)Brain<DTBTentacle, DTBBrain>.Instance.DataFactory.Topic == 0) {
			return;
		}
		
		Component[] components = GetComponentsInChildren(typeof(Button), false);
		foreach (Component component in components) {
			if (component.gameObject.tag == "BUTTON") {
				Destroy(component.gameObject);
			}
		}
	}

	public void OtherTypeCallback(bool isCorrect)
	{

	}
	
	internal void ShowEndSet(bool isWin)
	{
		EndingSetScene.SetActive(true);
		EndingSetScene.GetComponent<EndSetBehaviours>().EndSet(Player, isWin);
		RemoveAllButton();
		MiniGame.SetActive(false);
	}
	
	internal void HideEndSet()
	{
		EndingSetScene.SetActive(false);
		MiniGame.SetActive(true);
	}
	
	internal void FinishARound()
	{
		MiniGame.GetComponent<GraphicRaycaster>().enabled = false;
	}

	internal void ChangeTopic()
	{
		MiniGame.SetActive(false);
		RemoveAllButton();
	}
	#endregion

	/// <summary>
	/// Stops coroutines and the pending ResetCode invoke so neither runs after the tentacle is
	/// destroyed.
	/// </summary>
	void OnDestroy() {
		StopAllCoroutines ();
		CancelInvoke ();
	}
}
