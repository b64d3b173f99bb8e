/// <summary>
/// Declares callback signatures that return nothing; four of them take arguments: a player
/// position; an ad type and tag; a player, amount and money type; and a current index.
/// </summary>
public delegate void CallBackButtonClickOM();

public delegate void CallBackBuyOneIAP();

public delegate void CallBackCloseAPopOut();

public delegate void CallBackEndAnimation();

public delegate void CallBackEndEffectCB(PlayerPosition pos);

public delegate void CallBackEndOneVideoAds(AdTypeCallBack type, string tag);

public delegate void CallBackEndTimeVibrate();

public delegate void CallBackTapButtonBackAndroid();

public delegate void EffectFlyMoneyEndCallBack(PlayerPosition player, int moneyAdd, TypeMoney typeOfMoney);

public delegate void OnClickButtonBuyToPlay(int currentIndex);
