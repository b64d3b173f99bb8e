using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DataRouter : MonoBehaviour
{
	public delegate void RequestCallback (WWW www);

	private static DataRouter _instance;
	public User CurrentUser;
	/// <summary>
	/// MatchLog is static and shared by every instance, whereas CurrentUser belongs to each
	/// instance.
	/// </summary>
	public static MatchLog MatchLog;

	public static DataRouter Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<DataRouter> ();
			}
			
			return _instance;
		}
	}

	#region GameCenter stuff
	public void GetUserData ()
	{
		string url = "";
		WWW www = new WWW (url);
		StartCoroutine (WaitForRequest (www, OnGetUserData));
	}

	void OnGetUserData (WWW www)
	{
	
	}

	public void GetCompetitorData ()
	{
		string url = "";

		WWW www = new WWW (url);
		StartCoroutine (WaitForRequest (www, OnGetCompetitorData));
	}

	void OnGetCompetitorData (WWW www)
	{
		
	}

	public void GetMatchData (string matchId)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("MatchId", matchId);
		string url = "";
		// Sending a form makes this a POST request, with MatchId as a field.
		WWW www = new WWW (url, form);
		StartCoroutine (WaitForRequest (www, OnGetMatchData));
	}

	void OnGetMatchData (WWW www)
	{

	}

	public void EndNewMatch ()
	{

	}

	void OnEndNewMatch (WWW www)
	{
	}

	public void EndLoadedMatch ()
	{

	}

	void OnEndLoadedMatch (WWW www)
	{

	}

	/// <summary>
	/// After the request completes, the callback runs only when there is no error. Errors are
	/// logged and the callback is skipped.
	/// </summary>
	IEnumerator WaitForRequest (WWW www, RequestCallback callback)
	{
		yield return www;
		
		// check for errors
		if (www.error == null) {
			callback (www);
		} else {
			Debug.Log (www.error);
		}

	}

	#endregion
}
