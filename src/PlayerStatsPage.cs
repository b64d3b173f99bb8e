/*
 * Fills the player stats page: random match numbers give a win percentage, the count of active
 * characters comes from the asset data, and a randomly generated trophy list is sorted and passed
 * to CreateScroll, which hands each created object and its order to callBackCreateOneItem. The
 * sorting puts year trophies first, then month trophies, then personal ones, each nested group
 * ordered by the helpers below.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PlayerStatsPage : MonoBehaviour
{
	public delegate void OnClickButton(PlayerStatsPopOutTypButton type);

	public Text LeftText1;

	public Text LeftText2;

	public Text RightText2;

	public GameObject Container;

	public GameObject PrefabGroupTrophy;

	public OnClickButton onClickButton;

	private List<OneDataTrophy> listDataTrophy = new List<OneDataTrophy>();

	public void StartPlayerStat()
	{
		// Integer Random.Range excludes its upper bound, so matches is 0 to 999 and wins 0 to
		// matches; the percentage is truncated, e.g. 37 of 120 gives 30.83 and shows 30%, and zero
		// matches shows 0% instead of dividing by zero.
		int matches = Random.Range(0, 1000);
		int wins = Random.Range(0, matches + 1);
		int winPercent = (matches > 0) ? (int)((float)wins / matches * 100f) : 0;
		LeftText1.text = winPercent + "%";
		LeftText2.text = wins + "/" + matches + "\nMatches";
		RightText2.text = string.Empty + getQuantityCharacter();
		getDataTrophyTest();
		CreateScroll.CreateScrollViewVertivalWithManyColOnOneRow(listDataTrophy.Count, 3, PrefabGroupTrophy, Container, callBackCreateOneItem);
	}

	/// <summary>
	/// order indexes listDataTrophy, so it must stay below the count passed to CreateScroll.
	/// </summary>
	private void callBackCreateOneItem(GameObject obj, int order)
	{
		OneDataTrophy saveData = listDataTrophy[order];
		OneGroupTrophy component = obj.GetComponent<OneGroupTrophy>();
		component.StartGroupTrophy(saveData);
	}

	private int getQuantityCharacter()
	{
		int result = 0;
		List<OneDataCharacter> listCharacters = OMManagerMain.Instance.assetData.ListCharacters;
		for (int i = 0; i < listCharacters.Count; i++)
		{
			if (listCharacters[i].IsActive)
			{
				result++;
			}
		}
		return result;
	}

	private void getDataTrophyTest()
	{
		// Makes 3 to 14 test trophies and appends them to whatever the list already holds, so a
		// repeated call re-sorts earlier entries with the new ones; entries of any other
		// TypeTrophy are dropped when the list is rebuilt.
		int trophyCount = Random.Range(3, 15);
		for (int i = 0; i < trophyCount; i++)
		{
			listDataTrophy.Add(new OneDataTrophy().GetDataTest());
		}
		List<OneDataTrophy> yearTrophies = (from p in listDataTrophy
			where p.TypeTrophy == TypeOfTrophy.YEAR
			select p).ToList();
		yearTrophies = (from p in yearTrophies
			orderby p.Year descending
			select p).ToList();
		List<OneDataTrophy> sortedYearTrophies = GetlistByYear(yearTrophies);
		List<OneDataTrophy> monthTrophies = (from p in listDataTrophy
			where p.TypeTrophy == TypeOfTrophy.MONTH
			select p).ToList();
		monthTrophies = (from p in monthTrophies
			orderby p.Year descending
			select p).ToList();
		List<OneDataTrophy> sortedMonthTrophies = GetlistByMonth(monthTrophies);
		List<OneDataTrophy> personalTrophies = (from p in listDataTrophy
			where p.TypeTrophy == TypeOfTrophy.PERSONAL
			select p).ToList();
		// OrderBy is stable, so personal trophies with equal QuantityWined keep their generated
		// order.
		personalTrophies = (from p in personalTrophies
			orderby p.QuantityWined descending
			select p).ToList();
		listDataTrophy.Clear();
		listDataTrophy = listDataTrophy.Concat(sortedYearTrophies).ToList();
		listDataTrophy = listDataTrophy.Concat(sortedMonthTrophies).ToList();
		listDataTrophy = listDataTrophy.Concat(personalTrophies).ToList();
	}

	/// <summary>
	/// GroupBy keeps first-appearance order, so with input sorted by year descending the years come
	/// out newest first; each year's trophies go by rank ascending, and GetlistByLeague orders
	/// equal ranks.
	/// </summary>
	private List<OneDataTrophy> GetlistByYear(List<OneDataTrophy> listByYear)
	{
		List<int> listYear = (from g in listByYear.GroupBy((OneDataTrophy p) => p.Year)
			select g.First().Year).ToList();
		List<OneDataTrophy> result = new List<OneDataTrophy>();
		for (int i = 0; i < listYear.Count; i++)
		{
			List<OneDataTrophy> yearTrophies = (from p in listByYear
				where p.Year == listYear[i]
				select p).ToList();
			yearTrophies = (from c in yearTrophies
				orderby c.Rank
				select c).ToList();
			yearTrophies = GetlistByLeague(yearTrophies);
			result = result.Concat(yearTrophies).ToList();
		}
		return result;
	}

	/// <summary>
	/// Groups month trophies by year, newest first, and each year's months latest first, e.g.
	/// 2023-03, 2024-01 and 2023-11 become 2024-01, 2023-11, 2023-03.
	/// </summary>
	private List<OneDataTrophy> GetlistByMonth(List<OneDataTrophy> listByYear)
	{
		List<int> listYear = (from g in listByYear.GroupBy((OneDataTrophy p) => p.Year)
			select g.First().Year).ToList();
		List<OneDataTrophy> result = new List<OneDataTrophy>();
		for (int i = 0; i < listYear.Count; i++)
		{
			List<OneDataTrophy> source = (from p in listByYear
				where p.Year == listYear[i]
				select p).ToList();
			source = (from p in source
				orderby p.Month descending
				select p).ToList();
			result = result.Concat(GetlistByMonthTemp(source.ToList())).ToList();
		}
		return result;
	}

	/// <summary>
	/// Input must already be ordered by month, since grouping keeps that order; each month's
	/// trophies then go by rank and league.
	/// </summary>
	private List<OneDataTrophy> GetlistByMonthTemp(List<OneDataTrophy> listByMonth)
	{
		List<int> listmonth = (from g in listByMonth.GroupBy((OneDataTrophy p) => p.Month)
			select g.First().Month).ToList();
		List<OneDataTrophy> result = new List<OneDataTrophy>();
		for (int i = 0; i < listmonth.Count; i++)
		{
			List<OneDataTrophy> monthTrophies = (from p in listByMonth
				where p.Month == listmonth[i]
				select p).ToList();
			monthTrophies = (from c in monthTrophies
				orderby c.Rank
				select c).ToList();
			monthTrophies = GetlistByLeague(monthTrophies);
			result = result.Concat(monthTrophies).ToList();
		}
		return result;
	}

	/// <summary>
	/// Groups by rank in order of first appearance, then sorts each rank by IndexLeague descending,
	/// e.g. (rank 1, league 2), (1, 5), (3, 0) becomes (1, 5), (1, 2), (3, 0).
	/// </summary>
	private List<OneDataTrophy> GetlistByLeague(List<OneDataTrophy> listtrophy)
	{
		List<int> listorder = (from g in listtrophy.GroupBy((OneDataTrophy p) => p.Rank)
			select g.First().Rank).ToList();
		List<OneDataTrophy> result = new List<OneDataTrophy>();
		for (int i = 0; i < listorder.Count; i++)
		{
			List<OneDataTrophy> rankTrophies = (from p in listtrophy
				where p.Rank == listorder[i]
				select p).ToList();
			rankTrophies = (from c in rankTrophies
				orderby c.IndexLeague descending
				select c).ToList();
			result = result.Concat(rankTrophies).ToList();
		}
		return result;
	}
}
