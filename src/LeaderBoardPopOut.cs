/*
 * Shows a league leaderboard pop-out that pages through a list of leagues. SetUp stores the list
 * and the start index, then SetData fills the header for the chosen league and restarts the
 * waitingForLoad coroutine. After a random wait of 2 to 4 seconds, loadSuccess builds up to 88
 * rows through callBackCreateOneItem, scrolls to the local player's rank and turns on the per-row
 * CheckUpdate calls in Update. The arrow buttons wrap currentIndex around the list and call
 * SetData again, which throws away the old rows first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class LeaderBoardPopOut : PopOutBasic
{
	public ATWData asset;
	public AssetData assetData;
	public GameObject PrefabOneItemLeaderBoard;
	public Text TextLeague;
	public Image IconLeague;
	public Text TextNameLeague;
	public Image BgLeague;
	public GameObject CurrentTab;
	public StopWatch StopWatchObj;
	public Text Top100;
	public Text TextRecive;
	public AlignTextIcon TextDiamondCurrentTab;
	public GameObject PreviousTab;
	public AlignTextIcon TextDiamondPreviousTab;
	public Text Des2YouAreNotReceive;
	public Text TextRecive2;
	public GameObject PlayerAndWin;
	public GameObject ScrollObj;
	public GameObject Container;
	public GameObject MyOwnPlayerPosition;
	public Button ButtonClose;
	public Button ButtonNext;
	public Button ButtonPre;
	public GameObject LoadingObj;

	/// <summary>
	/// Rank of the local player in the shown league, read in loadSuccess and compared against each
	/// row's order.
	/// </summary>
	private int posOfMe;
	private OneLeague saveCurrentLeage;
	private bool isShowPrevious;
	private int currentIndex;
	private bool isFirst = false;
	private int saveCurrentLength;
	private bool cancheckScroll = false;
	private int testN;

	/// <summary>
	/// Rows built for the current league; waitingForLoad destroys and clears them at the start of
	/// each run.
	/// </summary>
	[System.NonSerialized]
	public List<OneItemLeaderPopOut> SaveListLeague = new List<OneItemLeaderPopOut>();
	private List<OneLeague> listLeague = new List<OneLeague>();
	private bool IsClick = true;
	/// <summary>
	/// Scroll view heights: the first is used when the player's rank is inside the list, the second
	/// when the separate MyOwnPlayerPosition row is also shown.
	/// </summary>
	private float heightScroll = 1097f;
	private float heightScroll2 = 911f;
	/// <summary>
	/// Registers the close handler as a back-button action each time the pop-out is enabled;
	/// OnClickButtonClose removes one entry again before destroying the object.
	/// </summary>
	void OnEnable()
	{
		MainMenu.Instance.AddBackButton(OnClickButtonClose, true);
	}
	void Start()
	{
		ButtonNext.onClick.AddListener(OnClickButtonRight);
		ButtonPre.onClick.AddListener(OnClickButtonLeft);
		ButtonClose.onClick.AddListener(OnClickButtonClose);
	}
	private void OnClickButtonClose()
	{
		MainMenu.Instance.RemoveOneBackButton();
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close);
		UnityEngine.Object.Destroy(this.gameObject);
	}
	/// <summary>
	/// Keeps the list and index for the arrow buttons; the countdown is only set for the current
	/// league view, because the previous view hides CurrentTab.
	/// </summary>
	public void SetUp(List<OneLeague> list, int indexCurr, bool isShowPre, int timeS)
	{
		ScrollObj.SetActive(false);
		MyOwnPlayerPosition.SetActive(false);
		isShowPrevious = isShowPre;
		listLeague = list;
		currentIndex = indexCurr;
		if (!isShowPrevious)
		{
			StopWatchObj.CurrentTime = timeS;
		}
		SetData(currentIndex);
	}
	void SetData(int index)
	{
		// Goes false first so Update stops ticking rows that waitingForLoad is about to destroy.
		cancheckScroll = false;
		OneLeague one = listLeague[index];
		saveCurrentLeage = one;
		if (isShowPrevious)
		{
			CurrentTab.SetActive(false);
			PreviousTab.SetActive(true);
			if (one.DiamondWin > 0)
			{
				TextDiamondPreviousTab.gameObject.SetActive(true);
				TextDiamondPreviousTab.SetText(one.DiamondWin);
				Des2YouAreNotReceive.gameObject.SetActive(false);
			}
			else
			{
				TextDiamondPreviousTab.gameObject.SetActive(false);
				Des2YouAreNotReceive.gameObject.SetActive(true);
			}
		}
		else
		{
			CurrentTab.SetActive(true);
			PreviousTab.SetActive(false);
			TextDiamondCurrentTab.SetText(one.DiamondWin + string.Empty);
		}
		BgLeague.sprite = one.SpriteBackgroundForPopOut;
		// Only COUNTRY and GLOBAL leagues tint the background; every other league stays white.
		if (one.ID == IDLeague.COUNTRY || one.ID == IDLeague.GLOBAL)
		{
			if (one.ID == IDLeague.COUNTRY)
			{
				BgLeague.color = Ulti.HexToColor32("CFDFE2", 255);
			}
			else
			{
				BgLeague.color = Ulti.HexToColor32("DCE3CE", 255);
			}
		}
		else
		{
			BgLeague.color = Color.white;
		}
		// From the second call on, the name fades out over 0.2 s, the icon and name are swapped
		// while invisible, then it fades back in; the first call sets the name at once and sets
		// isFirst.
		if (isFirst)
		{
			Ulti.AlphaCanvasGroup(TextNameLeague.gameObject, 0.0f, 0.2f).setOnComplete(() => {
				IconLeague.sprite = one.SpriteIcon;
				TextNameLeague.text = one.Name.ToUpper() + string.Empty.ToUpper();
				Ulti.AlphaCanvasGroup(TextNameLeague.gameObject, 1.0f, 0.2f);
			});
		}
		else
		{
			TextNameLeague.text = one.Name.ToUpper() + string.Empty.ToUpper();
			isFirst = true;
		}
		// The coroutine is started by name so that StopCoroutine with the same name can cancel a
		// pending load when the player pages again before it finishes.
		StopCoroutine("waitingForLoad");
		StartCoroutine("waitingForLoad");
	}
	IEnumerator waitingForLoad()
	{
		MyOwnPlayerPosition.SetActive(false);
		LoadingObj.SetActive(true);
		for (int i = 0; i < SaveListLeague.Count; i++)
		{
			Destroy(SaveListLeague[i].gameObject);
		}
		SaveListLeague.Clear();
		SetAlphaObj(Top100.gameObject, 0);
		SetAlphaObj(TextDiamondCurrentTab.gameObject, 0);
		SetAlphaObj(TextRecive.gameObject, 0);
		SetAlphaObj(TextRecive2.gameObject, 0);
		SetAlphaObj(TextDiamondPreviousTab.gameObject, 0);
		SetAlphaObj(Des2YouAreNotReceive.gameObject, 0);
		SetAlphaObj(PlayerAndWin.gameObject, 0);
		// The header texts stay at alpha 0 with LoadingObj shown through a random 2 to 4 second
		// wait; SetAlphaObj needs a CanvasGroup on each of these objects.
		yield return new WaitForSeconds(Random.Range(2f, 4f));
		loadSuccess();
		LoadingObj.SetActive(false);
		ScrollObj.SetActive(true);
		SetAlphaObj(Top100.gameObject, 1);
		SetAlphaObj(TextDiamondCurrentTab.gameObject, 1);
		SetAlphaObj(TextRecive.gameObject, 1);
		SetAlphaObj(TextRecive2.gameObject, 1);
		SetAlphaObj(TextDiamondPreviousTab.gameObject, 1);
		SetAlphaObj(Des2YouAreNotReceive.gameObject, 1);
		SetAlphaObj(PlayerAndWin.gameObject, 1);
	}
	void SetAlphaObj(GameObject obj, float al)
	{
		obj.GetComponent<CanvasGroup>().alpha = al;
	}
	void loadSuccess()
	{
		float SpaceY = 0f;
		testN = saveCurrentLeage.ToTalNumberRank;
		posOfMe = saveCurrentLeage.Rank;

		// Row count is capped at 88: for example, 250 ranked players give 88 rows and 40 give 40.
		saveCurrentLength = testN > 88 ? 88 : testN;
		// callBackCreateOneItem runs for each created row and appends it to SaveListLeague, so the
		// list is filled before its first entry is read for the row height.
		CreateScroll.CreateScrollViewVertival(saveCurrentLength, PrefabOneItemLeaderBoard, Container, callBackCreateOneItem, SpaceY); 
		float heightOne = SaveListLeague[0].GetComponent<RectTransform>().sizeDelta.y;
		Vector2 a = ScrollObj.GetComponent<RectTransform>().sizeDelta;
		float heightScrollGet = 0f;
		Vector3 pos = Container.transform.localPosition;
		// When the rank is inside the list, the container scrolls by rank times row height; for
		// example, rank 10 with 120-unit rows and SpaceY 0 gives y = 1200. Past 88, the container
		// stays at the top, the scroll view shrinks and the separate MyOwnPlayerPosition item
		// shows the player.
		if (posOfMe <= 88)
		{
			pos.y = posOfMe * (heightOne + (heightOne * SpaceY));
			Container.transform.localPosition = pos;
			heightScrollGet = heightScroll;
			MyOwnPlayerPosition.SetActive(false);
		}
		else
		{
			heightScrollGet = heightScroll2;
			MyOwnPlayerPosition.SetActive(true);
			showPosOfMe(MyOwnPlayerPosition.transform.Find("Item").gameObject);
			pos.y = 0f;
			Container.transform.localPosition = pos;
		}
		ScrollObj.GetComponent<RectTransform>().sizeDelta = new Vector2(a.x, heightScrollGet);
		cancheckScroll = true;
	}
	void fillData(int length)
	{
		for (int i = 0; i < SaveListLeague.Count; i++)
		{
			if (i < length)
			{
				SaveListLeague[i].gameObject.SetActive(true);
			}
			else
			{
				SaveListLeague[i].gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Fills an item with the local player's data and rank; the flag comes from asset.Country
	/// indexed by the user's IndexFlag.
	/// </summary>
	void showPosOfMe(GameObject obj)
	{
		OMOneUserData user = GameData.Instance.UserPlayerBottom;
		OneItemLeaderPopOut cs = obj.GetComponent<OneItemLeaderPopOut>();
		cs.SetUp(user, posOfMe, posOfMe + 990, saveCurrentLeage.ID, true);
		Country coun = asset.Country[user.IndexFlag];
		Sprite sp = user.Avatar;
		cs.SetUpSprite(coun.FlagImage, sp);
	}
	/// <summary>
	/// The row whose order equals posOfMe shows the local player; every other row gets a user from
	/// GameData.Instance.CreaterFakeData.
	/// </summary>
	void callBackCreateOneItem(GameObject obj, int order)
	{
		OneItemLeaderPopOut cs = obj.GetComponent<OneItemLeaderPopOut>();
		if (order == posOfMe)
		{
			showPosOfMe(obj);
		}
		else
		{
			OMOneUserData user = GameData.Instance.CreaterFakeData(false, true);
			cs.SetUp(user, order, order + 990, saveCurrentLeage.ID, false);
			Country coun = asset.Country[user.IndexFlag];
			Sprite sp = user.Avatar;
			cs.SetUpSprite(coun.FlagImage, sp);
		}
		SaveListLeague.Add(cs);
	}
	/// <summary>
	/// The arrow sound plays before the IsClick check; the index wraps, so with 3 leagues index 2
	/// goes to 0.
	/// </summary>
	void OnClickButtonRight()
	{
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_arrow);
		if (!IsClick)
		{
			return;
		}
		currentIndex++;
		if (currentIndex >= listLeague.Count)
		{
			currentIndex = 0;
		}
		SetData(currentIndex);
	}
	/// <summary>
	/// Wraps the other way: index 0 goes to the last league.
	/// </summary>
	void OnClickButtonLeft()
	{
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_arrow);
		if (!IsClick)
		{
			return;
		}
		currentIndex--;
		if (currentIndex < 0)
		{
			currentIndex = listLeague.Count - 1;
		}
		SetData(currentIndex);
	}
	/// <summary>
	/// Rows are only ticked between loadSuccess finishing and the next SetData.
	/// </summary>
	void Update()
	{
		if (!cancheckScroll)
			return;
		for (int i = 0; i < SaveListLeague.Count; i++)
		{
			SaveListLeague[i].CheckUpdate();
		}
	}
}
