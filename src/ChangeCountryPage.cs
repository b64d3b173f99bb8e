/*
 * Builds, once, a three-column grid of country flags sorted by name and lets the player pick one.
 * A click stores the country's index in the unsorted asset order on the user data and raises
 * OnClickButtonFlag with SAVE. ShowChoicedObj and HideChoicedObj swap the grid for a view of the
 * last picked flag and name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class ChangeCountryPage : MonoBehaviour {
	public GameObject Container;
	ATWData asset;
	public GameObject PrefabOneFlagPlayerStat;

	public GameObject ChoicedObj;
	public Image Flag;
	public Text NameCountry;

	bool isFirst;
	List<Country> Listcountry = new List<Country>();
	List<Country> ListcountryNotOrder = new List<Country>();
	List<GameObject> listFlagObj = new List<GameObject>();
	public delegate void CallBackOnClickButtonFlag(PlayerStatsPopOutTypButton type);
	public CallBackOnClickButtonFlag OnClickButtonFlag;
	public void StartChangeCountry()
	{
		// isFirst turns later calls into no-ops, so the grid is built only once per instance.
		if(!isFirst){
			isFirst=true;
			asset = OMManagerMain.Instance.ATWdata;
			Listcountry.Clear();
			ListcountryNotOrder.Clear ();
			for(int i =0;i<asset.Country.Length;i++)
			{
				Country  c  = asset.Country[i];
				ListcountryNotOrder.Add(c);
			}

			// The sorted list drives the display, while ListcountryNotOrder keeps asset order,
			// which is the index saved to IndexFlag.
			Listcountry =ListcountryNotOrder.OrderBy(p => p.Name).ToList(); 

			CreateScroll.CreateScrollViewVertivalWithManyColOnOneRow(Listcountry.Count,3,PrefabOneFlagPlayerStat,Container,callBackCreateOneFlag,0.8f);
		}
	}

	void callBackCreateOneFlag(GameObject obj,int order)
	{
		Country c = Listcountry[order];
		// Maps display order back to asset order: with assets [B, A], order 0 is A and
		// correctIndex is 1.
		int correctIndex = ListcountryNotOrder.IndexOf (c);
		obj.GetComponentInChildren<Image>().sprite = c.FlagImage;
		obj.GetComponentInChildren<Text>().text = c.Name;
		obj.GetComponent<Button>().onClick.AddListener(()=> 
		{
			// Kept for ShowChoicedObj; before any click both are unset.
			saveTempSprite = c.FlagImage;
			saveName = c.Name;
			updateNameToData(correctIndex);
			if(OnClickButtonFlag != null)
			{
				OnClickButtonFlag(PlayerStatsPopOutTypButton.SAVE);
			}
		});
		listFlagObj.Add(obj);
	}

	void updateNameToData(int indexFlag)
	{
		// Reads the record, changes IndexFlag and assigns the whole record back to
		// UserPlayerBottom.
		OMOneUserData data = GameData.Instance.UserPlayerBottom;
		data.IndexFlag = indexFlag;
		GameData.Instance.UserPlayerBottom = data;
	}

	Sprite saveTempSprite;
	string saveName;
	public void ShowChoicedObj()
	{
		// Hides the parent of Container, the area holding the grid, rather than Container itself.
		Container.transform.parent.gameObject.SetActive(false);
		ChoicedObj.gameObject.SetActive(true);
		Flag.sprite = saveTempSprite;
		NameCountry.text = saveName;
	}
	public void HideChoicedObj()
	{
		Container.transform.parent.gameObject.SetActive(true);
		ChoicedObj.gameObject.SetActive(false);
	}
}
