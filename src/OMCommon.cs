using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Shared helpers of the menus: moves and fades of UI objects, name fitting, and look-ups of the
/// current topic, mini game, league and characters in the menu's asset data.
/// </summary>
public static class OMCommon
{
	/// <summary>
	/// Fades the object's CanvasGroup from the alpha from to alpha over time seconds (one is added
	/// when the object has none).
	/// </summary>
	public static LTDescr AlphaCanvasGroup(this GameObject obj, float alpha, float time, float from = 1f)
	{
		CanvasGroup canvasGroup = obj.GetComponent<CanvasGroup>();
		if (canvasGroup == null)
		{
			canvasGroup = obj.AddComponent<CanvasGroup>();
		}
		canvasGroup.alpha = from;
		return LeanTween.alphaCanvas(canvasGroup, alpha, time);
	}

	public static LTDescr AlphaCanvasGroup(this Component component, float alpha, float time, float from = 1f)
	{
		return AlphaCanvasGroup(component.gameObject, alpha, time, from);
	}

	public static void SetNewX(Component component, float x)
	{
		SetNewX(component.gameObject, x);
	}

	public static void SetNewY(Component component, float y)
	{
		SetNewY(component.gameObject, y);
	}

	public static void SetNewX(GameObject obj, float x)
	{
		Vector3 position = obj.transform.localPosition;
		position.x = x;
		obj.transform.localPosition = position;
	}

	public static void SetNewY(GameObject obj, float y)
	{
		Vector3 position = obj.transform.localPosition;
		position.y = y;
		obj.transform.localPosition = position;
	}

	public static void SetScale(GameObject obj, float scale)
	{
		obj.transform.localScale = new Vector3(scale, scale, scale);
	}

	/// <summary>
	/// Mirrors the object left to right.
	/// </summary>
	public static void SetScaleRevertX(GameObject obj)
	{
		Vector3 scale = obj.transform.localScale;
		scale.x = -scale.x;
		obj.transform.localScale = scale;
	}

	/// <summary>
	/// Puts the object at local x from, then moves it to x to.
	/// </summary>
	public static LTDescr MoveToX(GameObject obj, float from, float to, float time, LeanTweenType ease)
	{
		SetNewX(obj, from);
		return MoveToXEnd(obj, to, time, ease);
	}

	public static LTDescr MoveToY(GameObject obj, float from, float to, float time, LeanTweenType ease)
	{
		SetNewY(obj, from);
		return MoveToYEnd(obj, to, time, ease);
	}

	/// <summary>
	/// Moves the object from where it is to local x to.
	/// </summary>
	public static LTDescr MoveToXEnd(GameObject obj, float to, float time, LeanTweenType ease)
	{
		return LeanTween.moveLocalX(obj, to, time).setEase(ease);
	}

	public static LTDescr MoveToYEnd(GameObject obj, float to, float time, LeanTweenType ease)
	{
		return LeanTween.moveLocalY(obj, to, time).setEase(ease);
	}

	/// <summary>
	/// Grows the object to scale and back, once.
	/// </summary>
	public static LTDescr ScaleLoop(GameObject obj, float time, float scale)
	{
		return LeanTween.scale(obj, new Vector3(scale, scale, scale), time).setLoopPingPong(1);
	}

	/// <summary>
	/// Shakes the object's rotation count times around rotateStart (angle degrees each way, time
	/// seconds a swing), then calls onEnd. isTop turns the swing the other way, for the mirrored
	/// top player.
	/// </summary>
	public static void VibrateItem(GameObject obj, Vector3 rotateStart, Action onEnd, float angle, float time, int count, bool isTop)
	{
		obj.transform.localEulerAngles = rotateStart + new Vector3(0, 0, isTop ? angle : -angle);
		LeanTween.rotateAroundLocal(obj, Vector3.forward, isTop ? -2 * angle : 2 * angle, time).setLoopPingPong(count).setOnComplete(() =>
		{
			obj.transform.localEulerAngles = rotateStart;
			if (onEnd != null)
			{
				onEnd();
			}
		});
	}

	/// <summary>
	/// Number of rows for count items with col items a row (the last row may be short).
	/// </summary>
	public static int GetMathCeil(int count, int col)
	{
		return Mathf.CeilToInt((float)count / col);
	}

	public static void AddEventTriggerListener(EventTrigger trigger, EventTriggerType eventType, UnityAction<BaseEventData> callback)
	{
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = eventType;
		entry.callback.AddListener(callback);
		trigger.triggers.Add(entry);
	}

	public static bool CheckNetWork()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Shows the name, at maxSize when it is short and at minSize when it is longer than ten
	/// characters. A player with no profile yet (no name) shows an empty name.
	/// </summary>
	public static void CheckName(string name, Text text, int maxSize, int minSize)
	{
		text.text = name;
		text.fontSize = name != null && name.Length > 10 ? minSize : maxSize;
	}

	public static OneTopic GetCurrentTopic()
	{
		return OMManagerMain.Instance.assetData.ListTopicPack[GameData.IndexInListTopic];
	}

	/// <summary>
	/// The topic's mini game being played (GameData.GameId); an empty one when the topic has none.
	/// </summary>
	public static OneMiniGame GetCurrentDataMiniGame(OneTopic topic)
	{
		foreach (OneMiniGame miniGame in topic.ListDataMiniGame)
		{
			if (miniGame.GameId == GameData.GameId)
			{
				return miniGame;
			}
		}
		return new OneMiniGame();
	}

	public static OneLeague GetCurrentLeague()
	{
		return OMManagerMain.Instance.assetData.ListLeague[GameData.IndexInListLeague];
	}

	/// <summary>
	/// Draws a mini game of the league and saves it, with its topic, as the game to play. A replay
	/// draws another game than the one just played when the league has more than one.
	/// </summary>
	public static void RandomOneMiniGameAndSave(OneLeague league, TypeRandomMiniGame type)
	{
		GameId gameId;
		if (type == TypeRandomMiniGame.REPLAY_FROM_PAGE_RESULT && league.ListGameId.Count > 1)
			gameId = Ulti.RandomFromList(league.ListGameId, GameData.GameId);
		else
			gameId = Ulti.RandomFromList(league.ListGameId);

		List<OneTopic> topics = OMManagerMain.Instance.assetData.ListTopicPack;
		for (int i = 0; i < topics.Count; i++)
		{
			foreach (OneMiniGame miniGame in topics[i].ListDataMiniGame)
			{
				if (miniGame.GameId == gameId)
				{
					OMManagerMain.SaveGameId(gameId, i);
					GameData.Instance.MiniGameToPlay.MiniGame = miniGame;
					return;
				}
			}
		}
		GameData.GameId = gameId;
	}

	public static IDMetric ConvertIDMetric(string conditionData)
	{
		return (IDMetric)Enum.Parse(typeof(IDMetric), conditionData);
	}

	public static IDLeague ConvertIDLeague(string conditionData)
	{
		return (IDLeague)Enum.Parse(typeof(IDLeague), conditionData);
	}

	public static List<OneDataCharacter> GetListCharacterActive()
	{
		List<OneDataCharacter> result = new List<OneDataCharacter>();
		foreach (OneDataCharacter character in OMManagerMain.Instance.assetData.ListCharacters)
		{
			if (character.IsActive)
			{
				result.Add(character);
			}
		}
		return result;
	}

	/// <summary>
	/// The characters a draw paid in this money can still give: not owned yet, and unlocked at
	/// the player's level.
	/// </summary>
	public static List<OneDataCharacter> GetAllCharacterForGacha(TypeMoney typeMoney)
	{
		int level = GameData.Instance.UserPlayerBottom.Level;
		List<OneDataCharacter> result = new List<OneDataCharacter>();
		foreach (OneDataCharacter character in OMManagerMain.Instance.assetData.ListCharacters)
		{
			if (!character.IsActive && character.TypeToBuy == typeMoney && character.LevelUnlock <= level)
			{
				result.Add(character);
			}
		}
		return result;
	}

	/// <summary>
	/// The next level at which more characters unlock, or -1 when no character waits for a
	/// higher level.
	/// </summary>
	public static int GetLevelNeedUnlock()
	{
		int level = GameData.Instance.UserPlayerBottom.Level;
		int next = -1;
		foreach (OneDataCharacter character in OMManagerMain.Instance.assetData.ListCharacters)
		{
			if (!character.IsActive && character.LevelUnlock > level && (next == -1 || character.LevelUnlock < next))
			{
				next = character.LevelUnlock;
			}
		}
		return next;
	}
}
