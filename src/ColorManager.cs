using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ColorManager : MonoBehaviour
{
	private static ColorManager _instance;
	public Color32 ColorA1;
	public Color32 ColorA2;
	public Color32 ColorB1;
	public Color32 ColorB2;

	public Color32 ColorTop;
	public Color32 ColorTop1;
	public Color32 ColorBottom;
	public Color32 ColorBottom1;

	float delayduration;

	/// <summary>
	/// Each row is one theme of four hex colors, in the order A1, A2, B1, B2.
	/// </summary>
	string[][] allColor = {
		new string[]{ "cfdfe2", "fcd0c5", "fcd0c5", "fedfa4" },
		new string[]{ "cfdfe2", "615380", "fee0ab", "ff988c" },
		new string[]{ "dce3ce", "4a5680", "fcd0c5", "ff988c" },
		new string[]{ "dce3ce", "4a5680", "fee0ab", "a0d4b7" },
		new string[]{ "fcd0c5", "615380", "cfdfe2", "a0d4b7" },
		new string[]{ "fcd0c5", "615380", "dce3ce", "fedfa4" },
		new string[]{ "fee0ab", "615380", "cfdfe2", "a0d4b7" },
		new string[]{ "fee0ab", "615380", "dce3ce", "fedfa4" },
	};

	/// <summary>
	/// Rows map to ColorTop, ColorTop1, ColorBottom and ColorBottom1. Row 0 also feeds both pop-out
	/// getters.
	/// </summary>
	string[][] allColorForMenu = {
		new string[]{ "3e3f60", "4a5680", "fecd6c", "fedfa4" },
		new string[]{ "473c5e", "615380", "f76860", "ff988c" },
		new string[]{ "3e3f60", "4a5680", "f76860", "ff988c" },
		new string[]{ "3e3f60", "4a5680", "88bd9f", "a0d4b7" },
		new string[]{ "473c5e", "615380", "88bd9f", "a0d4b7" },
		new string[]{ "473c5e", "615380", "fecd6c", "fedfa4" },
	};

	public static ColorManager Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<ColorManager> ();
			}
			
			return _instance;
		}
	}

	/// <summary>
	/// -1 means no theme has been chosen yet. It is passed to Ulti.RandomFromList together with the
	/// index range.
	/// </summary>
	int curentIndexColor = -1;

	// Use this for initialization
	void Awake ()
	{
		// Awake runs before any Start, so other components can read these colors in their Start.
		ChangeColorSet ();
	}

	bool isFirst = true;
	public void ChangeColorSet ()
	{
		curentIndexColor = Ulti.RandomFromList (Ulti.NumberSeries (allColor.Length), curentIndexColor);
		string[] set = allColor [curentIndexColor];

		ColorA1 = Ulti.HexToColor32 (set [0], 255);
		ColorA2 = Ulti.HexToColor32 (set [1], 255);
		ColorB1 = Ulti.HexToColor32 (set [2], 255);
		ColorB2 = Ulti.HexToColor32 (set [3], 255);

		int r = UnityEngine.Random.Range (0, allColorForMenu.Length);
		// The first call always uses menu row 0. Later calls pick any row, and repeats are
		// possible.
		if (isFirst) {
			r = 0;
		}
		isFirst = false;

		set = allColorForMenu [r];
		ColorTop = Ulti.HexToColor32 (set [0], 255);
		ColorTop1 = Ulti.HexToColor32 (set [1], 255);
		ColorBottom = Ulti.HexToColor32 (set [2], 255);
		ColorBottom1 = Ulti.HexToColor32 (set [3], 255);
	}

	public void ChangeColor ()
	{
		// The scene is searched on every call, so objects added later are still recolored.
		ColorChangeable[] arr = FindObjectsOfType<ColorChangeable> ();
		foreach (ColorChangeable o in arr) {
			o.ChangeColor (2f);
		}

		OMColorOfImage[] cp = FindObjectsOfType<OMColorOfImage> ();
		foreach (OMColorOfImage t in cp) {
			t.ChangeColor (2);
		}
	}

	public void StartChangeColorLoop (float delay)
	{
		StopCoroutine (ChameleonEffect (delayduration));
		// Stopping all coroutines ends any earlier loop, so only one chain runs at a time.
		StopAllCoroutines ();
		delayduration = delay;
		StartCoroutine (ChameleonEffect (delayduration));
	}

	IEnumerator ChameleonEffect (float delay)
	{
		yield return new WaitForSeconds (delay);
		ChangeColorSet ();
		ChangeColor ();
		// Each pass starts a new coroutine, so the theme changes every delay seconds until
		// stopped.
		StartCoroutine (ChameleonEffect (delay));
	}

	void OnDestroy ()
	{
		StopAllCoroutines ();
	}

	public Color32 GetColorBubblePopOut (bool isBlack)
	{
		// Pop-out colors always come from menu row 0, whatever theme is current.
		string[] set = allColorForMenu [0];
		if (isBlack) {
			return Ulti.HexToColor32 (set [1], 255);
		} else {
			return Ulti.HexToColor32 (set [3], 255);
		}
	}

	public Color32 GetColorBackgroundPopOut (bool isBlack)
	{
		string[] set = allColorForMenu [0];
		if (isBlack) {
			return Ulti.HexToColor32 (set [0], 255);
		} else {
			return Ulti.HexToColor32 (set [2], 255);
		}
	}
}
