/// <summary>
/// Handler signature taking an AdTypeCallBack result and a string tag name.
/// </summary>
public delegate void CallBackEndOneVideoAds(AdTypeCallBack stateResult, string TagName);
