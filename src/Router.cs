using Backend;
using Frontend;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The master client creates the Brain, and every client adds tentacles. Init completes once both
/// are ready.
/// </summary>
public class Router : MonoBehaviour {
	#region Variables

	private static Router _instance;

	public GameId Id;

	public GameObject Brain;

	public GameObject Tentacle;

	protected GameObject BrainInstance;

	protected PhotonView photonView;

	private bool brainReady = false;

	private bool tentacleReady = false;

	private bool initDone = false;

	private int numberTentacleReady = 0;

	public const int NUMBER_PLAYER = 2;

	#endregion Variables

	#region Properties

	public static Router Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<Router> ();
			}
			return _instance;
		}
	}

	#endregion Properties

	#region Private Methods

	protected Dictionary<PlayerPosition, GameObject> TentacleInstances = new Dictionary<PlayerPosition, GameObject> ();

	// Use this for initialization
	private void Start () {
		Init ();
	}

	protected void SetQuestionLog(PlayerPosition player, List<LogQuestion> logQuestions, List<LogPower> logPowers)
    {
		// This throws until TentacleReady has mapped this player's position.
		TentacleInstances[player].GetComponent<Tentacle>().SetBotData(logQuestions, logPowers);
	} 

	// Update is called once per frame
	private void Update () {
		// Only the master client continues, and initDone makes InitDone run once.
		if (initDone || !GameData.IsMasterClient)
			return;
		if (IsReady ()) {
			initDone = true;
			InitDone ();
		}
	}

	private bool IsReady() {
		if (brainReady && tentacleReady) {
			return true;
		}
		return false;
	}

	protected void SetPlayerType(PlayerType competitor)
    {
		GameBody.Instance.SetPlayerType(PlayerPosition.BOTTOM, PlayerType.OFFLINE_PLAYER);
		GameBody.Instance.SetPlayerType(PlayerPosition.TOP, competitor);
    }

    private void Init() {
		if (GameData.IsMasterClient) {
			AddBrain ();
		}
		AddTentacle ();
	}

	private void AddBrain() {
		BrainInstance = Instantiate(Brain);
		Debug.Log("Adding Brain");
	}

	public void BrainReady() {
		brainReady = true;
		Debug.Log("Brain added");
	}

	private void AddTentacle() {
		// The prefab itself goes to the overload that hands the same object to each controller
		// without instantiating it.
		GameBody.Instance.AddTentacles (Tentacle);
		Debug.Log("Adding Tentacle");
	}

	public void TentacleReady() {
		numberTentacleReady++;
		// From the second call on, the map is rebuilt from the scene. Two tentacles with the same
		// Player position make Add throw.
		if (numberTentacleReady >= NUMBER_PLAYER) {
			tentacleReady = true;
			Tentacle[] tentacles = FindObjectsOfType<Tentacle>();
			Debug.Log(tentacles.Length);
			TentacleInstances.Clear();
			for (int i = 0; i < tentacles.Length; i++) {
				Debug.Log(tentacles[i].Player);
				TentacleInstances.Add(tentacles[i].Player, tentacles[i].gameObject);
			}
			Debug.Log("Tentacle added " + TentacleInstances.Count);
		}
	}

	public void InitDone() {
		OnInitDone ();
	}

	public virtual void OnInitDone() {
		if (GameData.IsMasterClient)
			SendData ();
	}

	public virtual void SendData() {
		
	}

	public virtual void DataReady() {
		Debug.Log("Shit");
		OnDataReady ();
	}

	/// <summary>
	/// This needs BrainInstance, which only the master client creates.
	/// </summary>
	protected void OnDataReady() {
		BrainVsBrain.Instance.StartGame();
		BrainInstance.GetComponent<Brain> ().StartChallenge ();
	}

	public void StartAQuestion(int questionIndex) {
		OnStartQuestion (questionIndex);
	}

	public virtual void OnStartQuestion(int questionIndex) {
		foreach (GameObject tentacle in TentacleInstances.Values) {
			if (tentacle != null) {
				tentacle.GetComponent<Tentacle> ().StartAQuestion (questionIndex);
			}
		}


	}

	public void EndAQuestion(EndQuestionData data) {
		OnEndAQuestion (data);
	}

	public virtual void OnEndAQuestion(EndQuestionData data) {
		BrainInstance.GetComponent<Brain> ().EndAQuestion (data);
	}

	public void ShowResult(EndQuestionData data) {
		OnShowResult (data);
	}

	public void OnShowResult(EndQuestionData data) {
		// Unlike OnStartQuestion, there is no null check, so every entry must still exist.
		foreach (GameObject tentacle in TentacleInstances.Values) {
			tentacle.GetComponent<Tentacle> ().ShowResult (data);
		}
	}

	public void OnRemove() {
		Destroy (BrainInstance);
		foreach (GameObject tentacle in TentacleInstances.Values) {
			Destroy (tentacle);
		}
		Destroy (gameObject);
	}

    public void OnDestroy()
    {
		// Clearing this makes the next Instance lookup search the scene again.
		_instance = null;
		StopAllCoroutines();
		CancelInvoke();
	}

    #endregion Private Methods
}
