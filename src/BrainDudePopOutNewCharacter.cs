/*
 * Popup that picks 5 to 9 random characters from the asset data, with repeats allowed, and lays
 * them out as a grid of shop buttons three columns wide, each filled with its pick through
 * callBackCreateOneItem.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BrainDudePopOutNewCharacter : BrainDudePopOutBase {

	public GameObject PrefabOMPopOutShop;
	public GameObject Container;

	/// <summary>
	/// Refers to the shared asset character list; the random picks go into listTemp.
	/// </summary>
	List<OneDataCharacter> list;

	List<OneDataCharacter> listTemp = new List<OneDataCharacter>();

	public override void Start()
	{
		base.Start();
		// Integer Random.Range excludes its max, which gives 5 to 9 items.
		int length = UnityEngine.Random.Range(5,10);
		list = OMManagerMain.Instance.assetData.ListCharacters;
		for(int i = 0 ; i < length ; i++)
		{
			int r = UnityEngine.Random.Range(0,list.Count);
			listTemp.Add(list[r]);
		}
		createScrollLocalMode(listTemp.Count,3,PrefabOMPopOutShop,Container,new ActionScroll(callBackCreateOneItem),0.1f);
	}
	private int getRow(int col)
	{
		int n = OMCommon.GetMathCeil(listTemp.Count,col);
		return n;
	}
	private void createScrollLocalMode(int length,int col,GameObject prefab,GameObject container,ActionScroll action,float percentAddY = 0.09f)
	{
		int row = getRow(col);
		// Each row uses 84% of the prefab height plus a gap of percentAddY times that, and the
		// container height is set to rows times that sum.
		float sizePrefabY  =  prefab.GetComponent<RectTransform>().sizeDelta.y*0.84f;
		float addY = 	sizePrefabY*percentAddY;
		int n = length;
		container.GetComponent<RectTransform>().sizeDelta = new Vector2(container.GetComponent<RectTransform>().sizeDelta.x,(sizePrefabY+addY)*row);
		// Columns are spaced at 85% of the container width divided by col, and startXPos centers
		// them: with width 900 and 3 columns, offsetX is 255 and the columns sit at -255, 0 and
		// 255.
		float offsetX  = container.GetComponent<RectTransform>().sizeDelta.x/(col)*0.85f;
		float startXPos = -(col*offsetX/2)+offsetX/2;
		int CountCol = 0;
		// Only x and z come from the container; y starts at 0 for the first row and drops by one
		// row step at each wrap.
		Vector3 offsetPos = container.transform.localPosition;
		offsetPos.y = 0;
		float startY = 0;
		for(int i = 0 ; i < n ; i++)
		{
			OneDataCharacter ODC = listTemp[i];
			int IndexCharater = i;
			if( CountCol == col )
			{
				startY -= sizePrefabY+addY;
				offsetPos.y = startY;
				CountCol = 0;
			}

			GameObject obj = GameObject.Instantiate<GameObject>(prefab);
			obj.transform.SetParent(container.transform);
			// Items take 85% of the container's own scale.
			obj.transform.localScale = container.transform.localScale*0.85f;
			offsetPos.x = startXPos+CountCol*offsetX;
			obj.transform.localPosition = offsetPos;

			Debug.Log("n = "+n+" i = "+i+" Countcol = "+CountCol);
			CountCol ++;
			// The index passed to the callback is the position in listTemp, which is how the
			// callback finds the matching character.
			if(action != null) action(obj,IndexCharater);
		}
	}
	private void callBackCreateOneItem(GameObject obj,int order)
	{
		OneDataCharacter ODC = listTemp[order];
		OneButtonCharacterShop comp = obj.GetComponent<OneButtonCharacterShop>();
		comp.SaveDataOnNewCharacterPopOut(ODC);
	}
	public override void clickButtonClose()
	{
		base.clickButtonClose();
	}
	public override void clickButtonOK()
	{
		base.clickButtonOK();
	}
}
