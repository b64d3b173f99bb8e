public class SICBRouter : Router {

    private static SICBRouter _instance;

    private Backend.SICBBrain SICBBrain;

    public static SICBRouter Instance {
        get {
            if ((_instance == null)) {
                _instance = FindObjectOfType<SICBRouter>();
            }
            return _instance;
        }
    }

    public override void OnInitDone() {
        this.SICBBrain = this.BrainInstance.GetComponent<Backend.SICBBrain>();
        base.OnInitDone();
    }

    public override void SendData() {
        ChallengeConfig config = new ChallengeConfig();
        config.Competitor = GameData.PlayerType;
        // Throws InvalidCastException when the brain's data is not SICBChallengeData.
        this.ReceiveData(config, ((SICBChallengeData)(this.BrainInstance.GetComponent<Backend.Brain>().ChallengeData)));
    }

    private void ReceiveData(ChallengeConfig config, SICBChallengeData data) {
        this.SetPlayerType(config.Competitor);
        this.SetDataPool(data.DataPool);
        // Only a recorded opponent gets a log, and it always replays in the TOP area.
        if ((config.Competitor == PlayerType.RECORD_BOT)) {
            this.SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }

        this.DataReady();
    }

    private void SetDataPool(System.Collections.Generic.List<SICBSet> dataPool) {
        // Every area receives the same list object, not a copy.
        foreach (UnityEngine.GameObject tentacle in this.TentacleInstances.Values) {
            tentacle.GetComponent<Frontend.SICBTentacle>().SetDataPool(dataPool);
        }
    }
}
