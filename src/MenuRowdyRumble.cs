using UnityEngine;
using UnityEngine.UI;


public class MenuRowdyRumble : MonoBehaviour
{

	public Button ButtonPlay;
	public Button ButtonBack;
	public Button ButtonBuyAllTopic;
	public Button ButtonBuyAllCharacter;

	public ButtonTab ButtonTabObj;
	public ContainerTab ContainerTabObj;

	public GameObject PrefabConnectingView;
	public GameObject PrefabFinish;
	public GameObject Canvas1;
	public GameObject Canvas2;
	/// <summary>
	/// isFirst is false until the first StartMenuRowdyRumble call; it gates the one-time setup and
	/// the price refresh in OnEnable.
	/// </summary>
	bool isFirst = false;
	/// <summary>
	/// Starts true so back presses are ignored until the 0.5 s delayed call clears it.
	/// </summary>
	bool isClick = true;
	static MenuRowdyRumble _instance;
	public static MenuRowdyRumble Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<MenuRowdyRumble>();
			}
			return _instance;
		}
	}


	void OnEnable()
	{
		// Only on later enables, because the first call's refresh runs from StartMenuRowdyRumble.
		// This catches unlocks, store or network changes made while the menu was hidden.
		if(isFirst){
			checkShowButtonBuy();
		}
		LeanTween.delayedCall(.5f,()=>{
			isClick = false;
		});

		MainMenu.Instance.AddBackButton(clickButtonBackToHome, true,true);

	}
	public void EffectShowHideMe(bool isShow){
		float current = 0;
		if(isShow){
			current = 1;

		}			

		OMCommon.AlphaCanvasGroup(Canvas1,current,0.5f,1);
		OMCommon.AlphaCanvasGroup(Canvas2,current,0.5f,1);

	}
	public void StartMenuRowdyRumble()
	{
		// Runs before the guard so every entry resets to the home tab.
		ShowMenuByTypeButtonMenu(TypeButtonMenu.HOME);

		// Listeners below are added once only; a repeat call would stack duplicate handlers.
		if (isFirst)
		{
			return;
		}
		isFirst = true;
		ButtonTabObj.OnClickButton = onClickButtonTab;
		OMManagerMain.Instance.GetListTopicLocalMode();
		OMManagerMain.Instance.GetListCharacterLocal();
		checkShowButtonBuy();
		ContainerTabObj.CreateAllContentLocalMode();
		ButtonBack.onClick.AddListener(()=>{
			clickButtonBackToHome();
		});

		// Must be read before StateGame is overwritten on the next line, or the finish view is
		// never shown.
		if (GameData.Instance.StateGame == EnumStateGame.FINISH_GAME)
		{
			//show game finish view
			Instantiate(PrefabFinish);
			EffectMoveAllTabView(true);
		}
		GameData.Instance.StateGame = EnumStateGame.MENU_OFFLINE_MODE;
		LeanTween.delayedCall(.5f,()=>{
			isClick = false;
		});

		if(GameData.IsOfflineMode){
			ButtonBuyAllTopic.onClick.AddListener(buyAllTopic);
		}

	}
	void buyAllTopic(){
		IAPManager.Instance.BuyProductID(EnumIAP.UNLOCK_FULL,buySuccesIAPUnlockFull);
	}
	void buySuccesIAPUnlockFull(){
		Debug.Log("Click Buy Full");
		ButtonBuyAllTopic.gameObject.SetActive(false);
		OMManagerMain.Instance.UnlockFullTopicAndCharacterLocal();                                                                                         
		OnlineMenuPower powerMenu = ContainerTabObj.GetContainer(1).GetComponent<OnlineMenuPower>();
		if(powerMenu.gameObject.activeSelf){
			powerMenu.actionWhenBuyFullUnlock();
		}

	}
	void clickButtonBackToHome(){
		// Blocks repeat presses while the exit transition plays.
		if(isClick)
			return;
		isClick = true;
		MainMenu.Instance.RemoveBackButton();
		ButtonPlay.GetComponent<VibrateItem>().StopForceCorotine();
		EffectShowHideMe(false);
		SoundManager.Instance.PlaySoundWithId(SoundMenuId.general_btn_close,false);
		// Switches menus 0.3 s into the 0.5 s fade-out.
		LeanTween.delayedCall(.3f,()=>{
			GameObject menu = MainMenu.Instance.ShowMenuByIndex(EnumStateGame.MENU_START, false);
			MenuStartLogin script = menu.GetComponent<MenuStartLogin>();
			script.ReturnMe();	
		});
	}
	void OnClickButtonBack()
	{
		MainMenu.Instance.ShowMenuByIndex(EnumStateGame.MENU_START, true);
	}
	void onClickButtonTab(TypeButtonMenu type)
	{
		ShowMenuByTypeButtonMenu(type,true);
	}

	public void checkShowButtonBuy(){
		GameObject priceGO = ButtonBuyAllTopic.transform.Find("Price").gameObject;
		priceGO.GetComponent<Text>().text = IAPManager.GetPriceIAP(EnumIAP.UNLOCK_FULL);
		bool allTopicUnlocked = OMManagerMain.Instance.CheckAllTopicUnlockedLocalMode();
		bool allCharacterUnlocked = OMManagerMain.Instance.CheckAllCharacterUnlockedLocalMode();
		if(allTopicUnlocked && allCharacterUnlocked){
			ButtonBuyAllTopic.gameObject.SetActive(false);
		}
		else{
			// Shown only when something is still locked, the store is initialised and the network
			// is reachable.
			ButtonBuyAllTopic.gameObject.SetActive(IAPManager.IsInitSuccess && OMCommon.CheckNetWork());
		}
	}
	void checkShowButtonBuyOld(TypeButtonMenu type){
		if (type == TypeButtonMenu.HOME)
		{
			bool allTopicUnlocked = OMManagerMain.Instance.CheckAllTopicUnlockedLocalMode();
			if(allTopicUnlocked){
				ButtonBuyAllTopic.gameObject.SetActive(false);
			}
			else
			{
				ButtonBuyAllTopic.gameObject.SetActive(true);	
			}
			ButtonBuyAllCharacter.gameObject.SetActive(false);

		}
		else if(type == TypeButtonMenu.TOPIC){
			bool allCharacterUnlocked = OMManagerMain.Instance.CheckAllCharacterUnlockedLocalMode();
			if(allCharacterUnlocked){
				ButtonBuyAllCharacter.gameObject.SetActive(false);
			}
			else
			{
				ButtonBuyAllCharacter.gameObject.SetActive(true);
			}
			ButtonBuyAllTopic.gameObject.SetActive(false);
		}
	}
	public void EffectMoveAllTabView(bool moveToLeft){
		float x = 0;
		// Clicks stay blocked during the slide; only moving back right clears this, on tween
		// completion.
		isClick = true;

		Canvas1.gameObject.SetActive(true);
		if(moveToLeft){
			x = -17;
			Ulti.AlphaCanvasGroup(ButtonPlay.transform.parent.gameObject,0,.5f);
		}
		else{
			ShowMenuByTypeButtonMenu(TypeButtonMenu.HOME);			
			Ulti.AlphaCanvasGroup(ButtonPlay.transform.parent.gameObject,1,.5f);
		}
		LeanTween.moveLocalX(Canvas1,x,.5f).setEase(LeanTweenType.easeOutQuint).setOnComplete(()=>{
			if(moveToLeft){
				isClick = true;
				Canvas1.gameObject.SetActive(false);
			}
			else{
				isClick = false;

			}
		});

	}  
	public void ShowMenuByTypeButtonMenu(TypeButtonMenu type,bool isffect = false){
		ButtonTabObj.ActiveButtonLocal(type);
		ContainerTabObj.ActiveButton(type,isffect);
	}
	public void showConnectingView(int indexLeage){
		GameObject go = Instantiate(PrefabConnectingView);
	}

}
