public class SICARouter : Router {

    private static SICARouter _instance;

    private Backend.SICABrain SICABrain;

    public static SICARouter Instance {
        get {
            // Unity's null check also treats a destroyed router as null, so the scene is searched
            // again.
            if ((_instance == null)) {
                _instance = FindObjectOfType<SICARouter>();
            }
            return _instance;
        }
    }

    public override void OnInitDone() {
        this.SICABrain = this.BrainInstance.GetComponent<Backend.SICABrain>();
        base.OnInitDone();
    }

    public override void SendData() {
        ChallengeConfig config = new ChallengeConfig();
        config.Competitor = GameData.PlayerType;
        // Throws InvalidCastException if the brain holds other challenge data.
        this.ReceiveData(config, ((SICAChallengeData)(this.BrainInstance.GetComponent<Backend.Brain>().ChallengeData)));
    }

    private void ReceiveData(ChallengeConfig config, SICAChallengeData data) {
        this.SetPlayerType(config.Competitor);
        this.SetDataPool(data.DataPool);
        if ((config.Competitor == PlayerType.RECORD_BOT)) {
            this.SetQuestionLog(PlayerPosition.TOP, data.LogQuestions, data.LogPowers);
        }

        // Signalled only after the player type, pools and any log are set.
        this.DataReady();
    }

    private void SetDataPool(System.Collections.Generic.List<SICASet> dataPool) {
        foreach (UnityEngine.GameObject tentacle in this.TentacleInstances.Values) {
            tentacle.GetComponent<Frontend.SICATentacle>().SetDataPool(dataPool);
        }
    }
}
