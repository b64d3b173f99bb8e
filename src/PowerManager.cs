using System.Linq;
using Power;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowerManager : MonoBehaviour {

    private static PowerManager _instance;

    public static PowerManager Instance
    {
        get {
            // The first lookup searches the scene and caches the result. It returns null when no
            // PowerManager exists.
            if (_instance == null)
            {
                _instance = FindObjectOfType<PowerManager>();
            }
            return _instance;
        }
    }

    public Color TopAttackPowerColor;
    public Color TopDefensePowerColor;
    public Color TopMixedPowerColor;

    public Color BottomAttackPowerColor;
    public Color BottomDefensePowerColor;
    public Color BottomMixedPowerColor;

    [System.NonSerialized]
    public Scenario Scenario;
    public PowerEffectGhostConfig PowerEffectGhostConfig;

    [System.NonSerialized]
    public GameObject TopBlockCanvas;
    [System.NonSerialized]
    public GameObject BottomBlockCanvas;

    private Dictionary<PlayerPosition, List<PowerID>> ActivedPowers =
        new Dictionary<PlayerPosition, List<PowerID>>();
    private Dictionary<PlayerPosition, List<PowerAvaiable>> AvaiablePowers =
        new Dictionary<PlayerPosition, List<PowerAvaiable>>();

    [System.NonSerialized]
    public List<GameObject> TopButtons = new List<GameObject>();
    [System.NonSerialized]
    public List<GameObject> BottomButtons = new List<GameObject>();
    private Dictionary<PlayerPosition, PowerPlayerBar> PowerPlayerBars =
        new Dictionary<PlayerPosition, PowerPlayerBar>();

    private Dictionary<PowerInstanceInfo, PowerInstance> executingPower =
        new Dictionary<PowerInstanceInfo, PowerInstance>();

    private Dictionary<PlayerPosition, PowerEffectArea> PowerEffectAreas =
        new Dictionary<PlayerPosition, PowerEffectArea>();

    private List<GameObject> blockGameObjects;

    private Dictionary<PlayerPosition, DefenseType> PlayerDefenseTypes =
        new Dictionary<PlayerPosition, DefenseType>();

    private Dictionary<PlayerPosition, bool> ButtonShowing =
        new Dictionary<PlayerPosition, bool>();

    [System.NonSerialized]
    public bool IsPreviewPower;

    private bool isActivedGuardTop;
    private bool isActivedGuardBottom;

    private int powerIndexTop;
    private int powerIndexBottom;

    private GameId currentGameId;

    #region Initialize
    private void Awake()
    {
        List<PowerInstance> PowerInstances = AssetContainer.Instance.PowerPackage.PowerInstances;
        // Both positions are seeded so indexing by TOP or BOTTOM never throws. Player bars stay
        // null until AddPowerPlayerBar registers them. PowerEffectAreas is not seeded, so its
        // lookups throw until AddPowerEffectArea runs.
        ActivedPowers.Add(PlayerPosition.TOP, new List<PowerID>());
        ActivedPowers.Add(PlayerPosition.BOTTOM, new List<PowerID>());

        AvaiablePowers.Add(PlayerPosition.TOP, new List<PowerAvaiable>());
        AvaiablePowers.Add(PlayerPosition.BOTTOM, new List<PowerAvaiable>());

        PowerPlayerBars.Add(PlayerPosition.TOP, null);
        PowerPlayerBars.Add(PlayerPosition.BOTTOM, null);

        ButtonShowing.Add(PlayerPosition.TOP, false);
        ButtonShowing.Add(PlayerPosition.BOTTOM, false);

        PlayerDefenseTypes.Add(PlayerPosition.TOP, DefenseType.NONE);
        PlayerDefenseTypes.Add(PlayerPosition.BOTTOM, DefenseType.NONE);
    }

    public void InitializePowers(GameId gameId, List<PowerID> topPower, List<PowerID> bottomPower)
    {
        // Clearing executingPower drops the tracking of instances from an earlier game without
        // calling Stop on them.
        executingPower.Clear();
        PlayerDefenseTypes[PlayerPosition.TOP] = DefenseType.NONE;
        PlayerDefenseTypes[PlayerPosition.BOTTOM] = DefenseType.NONE;
        ButtonShowing[PlayerPosition.TOP] = false;
        ButtonShowing[PlayerPosition.BOTTOM] = false;

        isActivedGuardTop = false;
        isActivedGuardBottom = false;
        powerIndexTop = 0;
        powerIndexBottom = 0;
        currentGameId = gameId;

        var topAvaiables = new List<PowerAvaiable>();
        foreach (PowerID id in topPower)
        {
            List<HandlerId> handlers = GetHandlerList(id, gameId);
            // Powers with no handlers for this game are dropped, so the power indices count only
            // the kept powers.
            if (handlers.Count > 0)
            {
                PowerAvaiable power = new PowerAvaiable();
                power.Id = id;
                power.HandlerList = handlers;
                power.Type = GetPowerType(id, handlers);
                topAvaiables.Add(power);
            }
        }
        AvaiablePowers[PlayerPosition.TOP] = topAvaiables;

        var bottomAvaiables = new List<PowerAvaiable>();
        foreach (PowerID id in bottomPower)
        {
           List<HandlerId> handlers =  GetHandlerList(id, gameId);
            if (handlers.Count > 0)
            {
                PowerAvaiable power = new PowerAvaiable();
                power.Id = id;
                power.HandlerList = handlers;
                power.Type = GetPowerType(id, handlers);
                bottomAvaiables.Add(power);
            }
        }
        AvaiablePowers[PlayerPosition.BOTTOM] = bottomAvaiables;

        // Buttons appear 1 s after setup rather than at once.
        StartCoroutine(DelayShowUpPowerButton(PlayerPosition.TOP));
        StartCoroutine(DelayShowUpPowerButton(PlayerPosition.BOTTOM));
    }
    #endregion

    #region Actions
    public void ShowUpPowerButton(PlayerPosition player)
    { 
        int powerIndex = GetPowerIndex(player);

        // -1 means every available power has been used, so the button is hidden except in preview.
        if (powerIndex != -1)
        {
            PowerAvaiable power = AvaiablePowers[player][powerIndex];

            var info = AssetContainer.Instance.PowerPackage.GetPowerInfo(power.Id);

            // This needs the player's bar registered through AddPowerPlayerBar, or it is still the
            // null from Awake.
            PowerPlayerBars[player].ShowNewPowerButton(info.Id, info.Icon);
            ButtonShowing[player] = true;
        }
        else
        {
            if (!IsPreviewPower)
                PowerPlayerBars[player].HidePowerButton();
        }
    }

    public PowerID GetCurrentPowerId(PlayerPosition player)
    {
        int powerIndex = GetPowerIndex(player);
        if (powerIndex != -1)
        {
            return AvaiablePowers[player][powerIndex].Id;
        }
        return PowerID.NULL;
    }

    private IEnumerator DelayShowUpPowerButton(PlayerPosition player)
    {
        yield return new WaitForSeconds(1.0f);
        ShowUpPowerButton(player);
    }

    public void PrepareToActivePower(PlayerPosition fromPlayer, PlayerPosition toPlayer, PowerID powerId)
    {
        string powerName = AssetContainer.Instance.PowerPackage.GetPowerInfo(powerId).Name;
        PowerAvaiable power = GetPowerAvaiable(fromPlayer, powerId);            

        Scenario scenario;
        // Any value other than Default in the public Scenario field overrides the computed
        // scenario.
        if (Scenario != Scenario.Default)
        {
            scenario = Scenario;
        }
        else
        {
            // The scenario must be worked out before UserActivePower, because it reads the
            // defences and attacks executing now.
            scenario = GetScenario(fromPlayer, toPlayer, power);
        }
        Debug.Log("scenario "+scenario);

        PowerMessage message = GetPowerMessage(scenario, fromPlayer, toPlayer, powerName);        

        if (message.MessageForFromPlayer != null)
        {
            PowerPlayerBars[fromPlayer].ShowPowerNotification(fromPlayer, power.Type, message.MessageForFromPlayer, message.FromPlayerColor);
        }
        if (message.MessageForToPlayer != null)
        {
            PowerPlayerBars[toPlayer].ShowPowerNotification(toPlayer, power.Type, message.MessageForToPlayer, message.ToPlayerColor);
        }
        EntranceAnimation(powerId, fromPlayer, toPlayer, scenario);
        UserActivePower(fromPlayer, toPlayer, power);
    }

    private void EntranceAnimation(PowerID powerId, PlayerPosition fromPlayer, PlayerPosition toPlayer, Scenario scenario)
    {
        PowerInfoData info = AssetContainer.Instance.PowerPackage.GetPowerInfo(powerId);
        Sprite icon = info.Icon;
        // Classification maps COOL, COOLER and COOLEST to 4, 6 and 8. Any other value leaves 0.
        int espectedActiveTime = 0;
        switch(info.PowerClassiﬁcation)
        {
            case PowerClassiﬁcation.COOL:
                espectedActiveTime = 4;
                break;
            case PowerClassiﬁcation.COOLER:
                espectedActiveTime = 6;
                break;
            case PowerClassiﬁcation.COOLEST:
                espectedActiveTime = 8;
                break;
        }

        // The last argument is true for the attacked side in Scenario1 and for the attacker in
        // Scenario5 and Scenario7.
        switch (scenario)
        {
            case Scenario.Scenario1:
                PowerEffectAreas[toPlayer].PowerEntrance.DoPowerEntranceAnimation(scenario, espectedActiveTime, icon, true);
                break;
            case Scenario.Scenario2:
                PowerEffectAreas[fromPlayer].PowerEntrance.DoPowerEntranceAnimation(scenario, espectedActiveTime, icon, false);
                break;
            case Scenario.Scenario3:
                PowerEffectAreas[fromPlayer].PowerEntrance.DoPowerEntranceAnimation(scenario, espectedActiveTime, icon, false);
                break;
            case Scenario.Scenario4:
                PowerEffectAreas[toPlayer].PowerEntrance.DoPowerEntranceAnimation(scenario, espectedActiveTime, icon, false);
                break;
            case Scenario.Scenario5:
                PowerEffectAreas[toPlayer].PowerEntrance.DoPowerEntranceAnimation(scenario, espectedActiveTime, icon, false);
                PowerEffectAreas[fromPlayer].PowerEntrance.DoPowerEntranceAnimation(scenario, espectedActiveTime, icon, true);
                break;
            case Scenario.Scenario6:
                PowerEffectAreas[fromPlayer].PowerEntrance.DoPowerEntranceAnimation(scenario, espectedActiveTime, icon, false);
                break;
            case Scenario.Scenario7:
                PowerEffectAreas[toPlayer].PowerEntrance.DoPowerEntranceAnimation(scenario, espectedActiveTime, icon, false);
                PowerEffectAreas[fromPlayer].PowerEntrance.DoPowerEntranceAnimation(scenario, espectedActiveTime, icon, true);
                break;
        }
    }


    public void UserActivePower(PlayerPosition fromPlayer, PlayerPosition toPlayer, PowerAvaiable power)
    {
        ButtonShowing[fromPlayer] = false;
        if (fromPlayer == PlayerPosition.TOP)
        {
            // The index moves past the used power, so the next ShowUpPowerButton offers the
            // following power in list order.
            powerIndexTop++;
        }
        if (fromPlayer == PlayerPosition.BOTTOM)
        {
            powerIndexBottom++;
        }
        switch (power.Type)
        {
            case PowerType.ATTACK:
                List<HandlerId> list = GetHandlerList(power, PowerType.ATTACK);
                PlayerActivePower(fromPlayer, toPlayer, power.Id, list, PowerType.ATTACK);
                break;
            case PowerType.DEFEND:
                list = GetHandlerList(power, PowerType.DEFEND);
                // Defence handlers always target the user themselves (from == to). That is how
                // GetDefensingPowerIsExecuting tells defences from attacks.
                PlayerActivePower(fromPlayer, fromPlayer, power.Id, list, PowerType.DEFEND);
                break;
            case PowerType.BOTH:
                // A BOTH power runs as two instances: the attack handlers go to the opponent and
                // the defend handlers to the user. Each has its own key and its own timed stop.
                List<HandlerId> attackList = GetHandlerList(power, PowerType.ATTACK);
                List<HandlerId> defenseList = GetHandlerList(power, PowerType.DEFEND);
                PlayerActivePower(fromPlayer, toPlayer, power.Id, attackList, PowerType.ATTACK);
                PlayerActivePower(fromPlayer, fromPlayer, power.Id, defenseList, PowerType.DEFEND);
                break;
        }
    }

    public void PlayerActivePower(PlayerPosition fromPlayer, PlayerPosition toPlayer, PowerID powerId, List<HandlerId> list, PowerType powerType, bool isIllusion = false)
    {
        PowerInstanceInfo info = new PowerInstanceInfo(powerId, fromPlayer, toPlayer, list);
        StartCoroutine(MachineActivePower(info, isIllusion));
    }


    public IEnumerator MachineActivePower(PowerInstanceInfo instanceInfo, bool isIllusion)
    {
        // The effect lands 1 s after the press. Defence state is read at that moment, so a defence
        // raised in the meantime still counts.
        yield return new WaitForSeconds(1.0f);
        ActivePower(instanceInfo, isIllusion);
        // This runs after ActivePower and reads the same PlayerDefenseTypes, so the bar matches
        // what was applied. CLEAR shows nothing on the target's bar.
        PlayerBarOnActivePower(instanceInfo);
    }

    private void PlayerBarOnActivePower(PowerInstanceInfo instanceInfo)
    {
        if (instanceInfo.FromPlayer != instanceInfo.ToPlayer)
        {
            switch (PlayerDefenseTypes[instanceInfo.ToPlayer])
            {
                case DefenseType.GUARD:
                    PowerPlayerBars[instanceInfo.ToPlayer].ActiveInAndOutPower(instanceInfo);
                    break;
                case DefenseType.MIRROR:
                    PowerPlayerBars[instanceInfo.ToPlayer].ActiveInAndOutPower(instanceInfo);
                    break;
                case DefenseType.CLEAR:
                    break;
                case DefenseType.NONE:
                    PowerPlayerBars[instanceInfo.ToPlayer].ActivePower(instanceInfo);
                    break;
            }
        }
        else
        {
            PowerPlayerBars[instanceInfo.ToPlayer].ActivePower(instanceInfo);
        }
    }

    public void ActivePower(PlayerPosition player, PowerID Id)
    {
        List<HandlerId> handlers = GetHandlerList(Id);
        PowerInstanceInfo info = new PowerInstanceInfo(Id, player, player, handlers);
        ActivePower(info, false);
    }

    public void ActivePower(PowerInstanceInfo instanceInfo, bool isIllusion)
    {
        if (instanceInfo.FromPlayer != instanceInfo.ToPlayer)
        {
            switch (PlayerDefenseTypes[instanceInfo.ToPlayer])
            {
                // A guard swallows the attack: no instance is created and no stun is rolled. CLEAR
                // ignores the attack the same way.
                case DefenseType.GUARD:
                    break;
                case DefenseType.MIRROR:
                    // A reflected attack is sent back marked as an illusion, and illusions are not
                    // reflected again. When both players hold a mirror, this stops the attack from
                    // bouncing back and forth.
                    if (!isIllusion)
                        PlayerActivePower(instanceInfo.ToPlayer, instanceInfo.FromPlayer, instanceInfo.Id, instanceInfo.HandlerList, PowerType.ATTACK, true);
                    break;
                case DefenseType.CLEAR:
                    break;
                case DefenseType.NONE:
                    PowerInstance instance = CreatePowerInstance(instanceInfo.FromPlayer, instanceInfo.Id);
                    if (instance != null)
                    {
                        instance.Execute(instanceInfo.FromPlayer, instanceInfo.ToPlayer, instanceInfo.HandlerList);
                        // When an equal key is already tracked, the earlier instance stays in the
                        // map and this one is not added.
                        if (!executingPower.ContainsKey(instanceInfo))
                        {
                            executingPower.Add(instanceInfo, instance);
                        }
                        StartCoroutine(StopPowerInstance(instanceInfo, instance.InfoData.Duration));
                        // A stun roll is made only for attacks that land on an undefended player.
                        // Self-targeted powers never roll one.
                        EffectToGhostHand(instanceInfo.ToPlayer, instance.InfoData.PowerClassiﬁcation, instance.InfoData.Duration);
                    }
                    break;
            }
        }
        else
	    {
            PowerInstance instance = CreatePowerInstance(instanceInfo.FromPlayer, instanceInfo.Id);
            if (instance != null)
            {
                instance.Execute(instanceInfo.FromPlayer, instanceInfo.ToPlayer, instanceInfo.HandlerList);
                if (!executingPower.ContainsKey(instanceInfo))
                {
                    executingPower.Add(instanceInfo, instance);
                }
                StartCoroutine(StopPowerInstance(instanceInfo, instance.InfoData.Duration));
            }
	    }
    }

    public void ActiveDefenseEffect(PlayerPosition player, DefenseType defense)
    {
        // The value set here decides how incoming attacks are treated when they land in
        // ActivePower.
        PlayerDefenseTypes[player] = defense;
    }

    public void DisableDefenseEffect(PlayerPosition player)
    {
        PlayerDefenseTypes[player] = DefenseType.NONE;
        // This requires the player's effect area to be registered.
        PowerEffectAreas[player].PowerEntrance.HideBorder();
    }

    private IEnumerator StopPowerInstance(PowerInstanceInfo instanceInfo, float duration)
    {
        // If the power was already destroyed earlier, DestroyInstance finds no key and does
        // nothing.
        yield return new WaitForSeconds(duration);
        DestroyInstance(instanceInfo);
        Debug.Log("StopPowerInstance");
    }

    public void RemoveAttackPowerOnPlayer(PlayerPosition player)
    {
        // The keys are copied to an array first because DestroyInstance removes entries, and
        // removing during enumeration of Keys throws.
        PowerInstanceInfo[] array = executingPower.Keys.Where(f => f.ToPlayer == player && f.ToPlayer != f.FromPlayer).ToArray();
        foreach (var info in array)
        {
            DestroyInstance(info);
        }
    }

    public void RemovePowerEffectAreas()
    {
        PowerEffectAreas.Clear();
    }

    public void CancelPowerEffect()
    {
        // Stopping coroutines first cancels pending button delays, delayed activations and timed
        // stops, so none of them fires on a power destroyed below. The delayed button coroutines
        // that DestroyInstance starts afterwards still run.
        StopAllCoroutines();
        for (int i = 0; i < executingPower.Keys.Count; i++)
        {
            // The key list is copied again on each pass because DestroyInstance removes from the
            // dictionary. After a removal, i is stepped back so the same index is read from the
            // shorter list.
            PowerInstanceInfo key = executingPower.Keys.ToList()[i];
            if (DestroyInstance(key))
            {
                i--;
            }
        }
    }
    #endregion

    #region Component pass
    public void AddButton(GameObject go)
    {
        // Layer 8 or a position above y = 0 counts as top, and layer 9 or a position below counts
        // as bottom. Layer 8 is tested first. An object on another layer sitting exactly at y = 0
        // is not added.
        if (go.layer == 8 || go.transform.position.y > 0)
        {
            if (!TopButtons.Contains(go))
            {
                TopButtons.Add(go);
            }
        }
        else if (go.layer == 9 || go.transform.position.y < 0)
        {
            if (!BottomButtons.Contains(go))
            {
                BottomButtons.Add(go);
            }
        }
    }

    public void RemoveButton(GameObject go)
    {
        // This uses the same test as AddButton, so the object is looked for in the list it was
        // added to while its layer and position are unchanged.
        if (go.layer == 8 || go.transform.position.y > 0)
        {
            TopButtons.Remove(go);
        }
        else if (go.layer == 9 || go.transform.position.y < 0)
        {
            BottomButtons.Remove(go);
        }
    }

    public void AddPowerEffectArea(PowerEffectArea effectArea)
    {
        // Anything at y = 0 or below counts as BOTTOM. A later registration replaces the earlier
        // one for that side.
        if (effectArea.transform.position.y > 0)
        {
            if (PowerEffectAreas.ContainsKey(PlayerPosition.TOP))
            {
                PowerEffectAreas[PlayerPosition.TOP] = effectArea;
            }
            else
            {
                PowerEffectAreas.Add(PlayerPosition.TOP, effectArea);
            }
        }
        else
        {
            if (PowerEffectAreas.ContainsKey(PlayerPosition.BOTTOM))
            {
                PowerEffectAreas[PlayerPosition.BOTTOM] = effectArea;
            }
            else
            {
                PowerEffectAreas.Add(PlayerPosition.BOTTOM, effectArea);
            }
        }
    }

    public void AddPowerPlayerBar(PowerPlayerBar powerPlayerBar)
    {
        // Anything at y = 0 or below counts as BOTTOM, and a new bar replaces the old one for that
        // side.
        if (powerPlayerBar.transform.position.y > 0)
        {
            if (PowerPlayerBars.ContainsKey(PlayerPosition.TOP))
            {
                PowerPlayerBars[PlayerPosition.TOP] = powerPlayerBar;
            }
            else
            {
                PowerPlayerBars.Add(PlayerPosition.TOP, powerPlayerBar);
            }
        }
        else
        {
            if (PowerPlayerBars.ContainsKey(PlayerPosition.BOTTOM))
            {
                PowerPlayerBars[PlayerPosition.BOTTOM] = powerPlayerBar;
            }
            else
            {
                PowerPlayerBars.Add(PlayerPosition.BOTTOM, powerPlayerBar);
            }
        }
    }

    public GameObject CreateGameObject(PlayerPosition player, GameObject go)
    {
        GameObject resultGo;
        resultGo = Instantiate(go);

        switch (player)
        {
            case PlayerPosition.TOP:
                // Setting transform.parent keeps the copy's world position. The block canvases
                // must be assigned before this is called.
                resultGo.transform.parent = TopBlockCanvas.transform;
                break;
            case PlayerPosition.BOTTOM:
                resultGo.transform.parent = BottomBlockCanvas.transform;
                break;
        }
        return resultGo;
    }

    public void CreateUnbreakableObjects(PlayerPosition player, BlockActionConfig config)
    {
        PowerEffectAreas[player].RequestUnbreakableObjects(config);
    }

    public void CreateBreakableObjects(PlayerPosition player, BlockActionConfig config, int toughness)
    {
        PowerEffectAreas[player].RequestBreakableObjects(config, toughness);
    }

    public void CreateBackgroundImage(PlayerPosition player, Sprite sprite, float blockTime)
    {
        PowerEffectAreas[player].CreateBackgroundImage(sprite, blockTime);
    }

    public void CreateVisibilityImage(PlayerPosition player, VisibilityActionConfig config)
    {
        PowerEffectAreas[player].CreateVisibilityImage(config);
    }

    public void FadeoutAllBlock(PlayerPosition player)
    {
        PowerEffectAreas[player].FadeoutAllBlock();
    }


    public void FadeoutBackgroundImage(PlayerPosition player)
    {
        PowerEffectAreas[player].FadeoutBackgroundImage();
    }

    public void RemoveGameObject(GameObject go)
    {
        Destroy(go);
    }

    #endregion

    #region Sub function
    public List<HandlerId> GetHandlerList(PowerID id)
    {
        return AssetContainer.Instance.PowerPackage.GetAvaiableHandlers(id);
    }

    public List<HandlerId> GetHandlerList(PowerID powerId, GameId gameId)
    {
        var result = GetHandlerList(powerId);
        return result;
    }

    public List<HandlerId> GetHandlerList(PowerID powerId, GameId gameId, PowerType type)
    {
        var result = AssetContainer.Instance.PowerPackage.GetAvaiableHandlers(powerId, type);
        return result;
    }

    public List<HandlerId> GetHandlerList(PowerAvaiable power, PowerType type)
    {
        var result = AssetContainer.Instance.PowerPackage.GetAvaiableHandlers(power, type);
        return result;
    }

    private int GetPowerIndex(PlayerPosition player)
    {
        if (player == PlayerPosition.TOP)
        {
            // The index only grows within a game, so once it reaches Count it stays -1 until
            // InitializePowers resets it.
            if (powerIndexTop >= AvaiablePowers[player].Count)
            {
                return -1;
            }
            return powerIndexTop;
        }
        else if (player == PlayerPosition.BOTTOM)
        {
            if (powerIndexBottom >= AvaiablePowers[player].Count)
            {
                return -1;
            }
            return powerIndexBottom;
        }
        // Positions other than TOP and BOTTOM have no power queue.
        return -1;
    }

    private PowerType GetPowerType(PowerID powerId, List<HandlerId> handlers)
    {
        return AssetContainer.Instance.PowerPackage.GetPowerType(powerId, handlers);
    }

    private PowerInstance CreatePowerInstance(PlayerPosition player, PowerID powerId)
    {
        PowerInstance asset = GetPowerInstanceFromAsset(powerId);
        PowerInstance instance = Instantiate(asset);
        instance.Initialize(player);
        return instance;
    }

    private PowerInstance GetPowerInstanceFromAsset(PowerID powerId)
    {
        return AssetContainer.Instance.PowerPackage.GetPowerInstance(powerId);
    }

    private bool DestroyInstance(PowerInstanceInfo instanceInfo)
    {
        if (executingPower.ContainsKey(instanceInfo))
        {
            executingPower[instanceInfo].Stop(instanceInfo.HandlerList);
            // Preview mode skips the bar updates.
            if (!IsPreviewPower)
                PowerPlayerBars[instanceInfo.ToPlayer].FadeOutPowerIcon(instanceInfo);
            var instance = executingPower[instanceInfo];
            executingPower.Remove(instanceInfo);
            bool disabledCurrentPowerIconTop = true;
            bool disabledCurrentPowerIconBottom = true;
            // The button only comes back once the player has no power of their own still running.
            // This counts attacks they sent to the opponent as well as their own defences.
            foreach (var info in executingPower.Keys)
            {
                if (info.FromPlayer == PlayerPosition.TOP)
                {
                    disabledCurrentPowerIconTop = false;
                }
                if (info.FromPlayer == PlayerPosition.BOTTOM)
                {
                    disabledCurrentPowerIconBottom = false;
                }
            }
            if (disabledCurrentPowerIconTop)
            {
                // ButtonShowing stops a second delayed show from being queued while the next
                // power's button is already up.
                if (!ButtonShowing[PlayerPosition.TOP])
                {
                    StartCoroutine(DelayShowUpPowerButton(PlayerPosition.TOP));
                }
            }
            if (disabledCurrentPowerIconBottom)
            {
                if (!ButtonShowing[PlayerPosition.BOTTOM])
                {
                    StartCoroutine(DelayShowUpPowerButton(PlayerPosition.BOTTOM));
                }
            }

            // Callers such as CancelPowerEffect rely on true meaning an entry was removed.
            return true;
        }
        return false;
    }

    private PowerAvaiable GetPowerAvaiable(PlayerPosition player, PowerID gameId)
    {
        // When the id is not in the list, a blank PowerAvaiable comes back. With duplicates, the
        // last match wins.
        PowerAvaiable powerAvaiable = new PowerAvaiable();
        var list = AvaiablePowers[player];
        foreach (var power in list)
        {
            if (power.Id == gameId)
            {
                powerAvaiable = power;
            }
        }
        return powerAvaiable;
    }

    private Scenario GetScenario(PlayerPosition fromPlayer, PlayerPosition toPlayer, PowerAvaiable power)
    {
        DefenseType defenseType = GetDefenseType(toPlayer);
        // BOTH always gives Scenario7, whatever the target's defence. An ATTACK against a CLEAR
        // target falls through to Scenario1.
        switch (power.Type)
        {
            case PowerType.BOTH:
                return Scenario.Scenario7;
            case PowerType.ATTACK:
                switch (defenseType)
                {
                    case DefenseType.NONE:
                        return Scenario.Scenario1;
                    case DefenseType.GUARD:
                        return Scenario.Scenario4;
                    case DefenseType.MIRROR:
                        return Scenario.Scenario5;
                }
                break;
            case PowerType.DEFEND:
                switch(AssetContainer.Instance.PowerPackage.GetDefense(power.Id, power.HandlerList))
                {
                    case DefenseType.GUARD:
                    case DefenseType.MIRROR: 
                        return Scenario.Scenario2;
                    
                    case DefenseType.CLEAR:
                        // A clear used while an attack is hitting the user gives Scenario6, and
                        // one used with nothing to clear gives Scenario3.
                        bool isBeingAttacked = EffectedByAnAttackPower(fromPlayer);
                        if (!isBeingAttacked)
                        {
                            return Scenario.Scenario3;
                        }
                        return Scenario.Scenario6;
                }
                break;
        }
        return Scenario.Scenario1;
    }

    private DefenseType GetDefenseType(PlayerPosition player)
    {
        PowerID powerId = GetDefensingPowerIsExecuting(player);
        if (powerId == PowerID.NULL)
        {
            return DefenseType.NONE;
        }
        PowerAvaiable powerAvaiable = GetPowerAvaiable(player, powerId);
        DefenseType defense = AssetContainer.Instance.PowerPackage.GetDefense(powerId, powerAvaiable.HandlerList);

        return defense;
    }

    private PowerMessage GetPowerMessage(Scenario scenario, PlayerPosition fromPlayer, PlayerPosition toPlayer, string powerName)
    {
        string useVerb = AssetContainer.Instance.WordListPackage.GetAttackVerb();
        string defenseVerb = AssetContainer.Instance.WordListPackage.GetDefenseVerb();
        string fromPlayerName = GameData.Instance.PlayerNames[fromPlayer];
        string toPlayerName = GameData.Instance.PlayerNames[toPlayer];

        PowerID powerId = GetDefensingPowerIsExecuting(toPlayer);
        // This stays empty when the target has no defence running, which is shown in the Scenario4
        // and Scenario5 texts.
        string defensingPowerName = string.Empty;
        if (powerId != PowerID.NULL)
        {
            defensingPowerName = AssetContainer.Instance.PowerPackage.GetPowerInfo(powerId).Name;
        }

        Color fromPlayerColor;
        Color fromPlayerColorDefense;
        Color fromPlayerColorBoth;
        Color toPlayerColor;
        Color toPlayerColorDefense;
        Color toPlayerColorBoth;
        // Colours for the sender come from their own side and colours for the target from the
        // other side.
        if (fromPlayer == PlayerPosition.TOP)
        {
            fromPlayerColor = TopAttackPowerColor;
            fromPlayerColorDefense = TopDefensePowerColor;
            fromPlayerColorBoth = TopMixedPowerColor;
            toPlayerColor = BottomAttackPowerColor;
            toPlayerColorDefense = BottomDefensePowerColor;
            toPlayerColorBoth = BottomMixedPowerColor;
        }
        else
        {
            fromPlayerColor = BottomAttackPowerColor;
            fromPlayerColorDefense = BottomDefensePowerColor;
            fromPlayerColorBoth = BottomMixedPowerColor;
            toPlayerColor = TopAttackPowerColor;
            toPlayerColorDefense = TopDefensePowerColor;
            toPlayerColorBoth = TopDefensePowerColor;
        }

        PowerMessage message = new PowerMessage();
        switch (scenario)
        {
            case Scenario.Scenario1:
                message.MessageForFromPlayer = "You " + useVerb + " " + toPlayerName + " with\n" + powerName;
                message.MessageForToPlayer = fromPlayerName + " " + useVerb + " you with\n" + powerName;
                message.FromPlayerColor = fromPlayerColor;
                message.ToPlayerColor = toPlayerColor;
                break;
            // Scenario2 and Scenario3 set no message for the target, and the caller skips
            // notifications that are null.
            case Scenario.Scenario2:
                message.MessageForFromPlayer = "You " + defenseVerb + " yourself with\n" + powerName;
                message.FromPlayerColor = fromPlayerColorDefense;
                break;
            case Scenario.Scenario3:
                message.MessageForFromPlayer = "You used\n" + powerName;
                message.FromPlayerColor = fromPlayerColorDefense;
                break;
            case Scenario.Scenario4:
                message.MessageForFromPlayer = toPlayerName + " stopped your attack with\n" + defensingPowerName;
                message.MessageForToPlayer = "You stopped " + fromPlayerName + "'s\n" + powerName;
                message.FromPlayerColor = fromPlayerColorDefense;
                message.ToPlayerColor = toPlayerColor;
                break;
            case Scenario.Scenario5:
                message.MessageForFromPlayer = toPlayerName + " reflected your attack with\n" + defensingPowerName;
                message.MessageForToPlayer = "You reflected " + fromPlayerName + "'s\n" + powerName;
                message.FromPlayerColor = fromPlayerColorDefense;
                message.ToPlayerColor = toPlayerColor;
                break;
            case Scenario.Scenario6:
                message.MessageForFromPlayer = "You cleared " + toPlayerName + "'s attack with\n" + powerName;
                message.MessageForToPlayer = fromPlayerName + " cleared your attack with\n" + powerName;
                message.FromPlayerColor = fromPlayerColorDefense;
                message.ToPlayerColor = toPlayerColorDefense;
                break;
            case Scenario.Scenario7:
                message.MessageForFromPlayer = "You used\n" + powerName;
                message.MessageForToPlayer = fromPlayerName + " " + useVerb + " you with\n" + powerName;
                message.FromPlayerColor = fromPlayerColor;
                message.ToPlayerColor = toPlayerColor;
                break;
        }
        return message;
    }

    private PowerID GetDefensingPowerIsExecuting(PlayerPosition player)
    {
        var keys = executingPower.Keys;
        foreach (var key in keys)
        {
            // Only self-targeted entries count, so the defend half of a BOTH power also counts.
            // The first match in dictionary order wins.
            if (key.FromPlayer == key.ToPlayer && key.FromPlayer == player)
            {
                return key.Id;
            }
        }
        return PowerID.NULL;
    }

    private bool EffectedByAnAttackPower(PlayerPosition player)
    {
        var keys = executingPower.Keys;
        foreach (var key in keys)
        {
            // Only entries sent by the other player count here.
            if (key.FromPlayer != key.ToPlayer && key.ToPlayer == player)
            {
                return true;
            }
        }
        return false;
    }

    private void EffectToGhostHand(PlayerPosition player, Power.PowerClassiﬁcation rate, float FullDuration)
    {
        PowerRating rating = GetPowerRating(rate);
        int playerLevel = GameData.Instance.GetPlayerLevel(player);
        int effectProbability = Random.Range(rating.MinEffectProbability, rating.MaxEffectProbability);
        // Random.Range with ints excludes the maximum, so effectProbability runs from
        // MinEffectProbability to MaxEffectProbability - 1. A higher player level lowers the
        // chance, and the floor keeps it at 10 or more.
        int Probability = effectProbability - playerLevel;
        Probability = Probability < 10 ? 10 : Probability;
        // rand is 0..99 and a hit needs rand <= Probability, so the chance is (Probability + 1)%.
        // For example, effectProbability 40 at level 5 gives 35, a 36% chance, and the floor of 10
        // still leaves 11%.
        int rand = Random.Range(0, 100);
        int stunTime = Random.Range(rating.MinStunTime, rating.MaxStunTime);
        // FullDuration is a float, so this does not truncate. For example, Duration 8 with
        // stunTime 25 stuns for 2 seconds.
        float time = FullDuration * stunTime / 100;
        Debug.Log("Affect Probability :" + Probability + "; Stun time " + time);
        Debug.Log("Hit player " + (rand <= Probability));
       
            if (rand <= Probability)
            {
                Frontend.GameBody.Instance.StunPlayer(player, time);
            }
        
    }

    private PowerRating GetPowerRating(PowerClassiﬁcation rating)
    {
        foreach (PowerRating pRating in PowerEffectGhostConfig.Ratings)
        {
            if (pRating.Rating == rating)
            {
                return pRating;
            }
        }
        // When no rating matches, the first entry is used, so Ratings must not be empty or the
        // indexer throws.
        return PowerEffectGhostConfig.Ratings[0];
    }

    #endregion
}
