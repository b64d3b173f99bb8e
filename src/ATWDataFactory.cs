using System;
using System.Collections.Generic;
using UnityEngine;
using Backend;

/// <summary>
/// Questions of the older Around-the-World scene. Topic is the category: FLAG_FRENZY_A asks for
/// a country's flag by its name, CAPITAL_CHASE_A for a country by its capital, MIX either one.
/// </summary>
public class ATWDataFactory : DataFactory
{
	public ATWData ATWData;
	public GeneralConfig GeneralConfig;

	[NonSerialized]
	public Category Topic;
	[NonSerialized]
	public GameStyle Style;

	public override void Setup()
	{
		Topic = Ulti.RandomEnum<Category>();
		Style = Ulti.RandomEnum<GameStyle>();
	}

	public override void ChangeTopic()
	{
		Topic = Ulti.RandomEnum<Category>(Topic);
		Style = Ulti.RandomEnum<GameStyle>();
	}

	/// <summary>
	/// G_BtnCount1 of the level countries, one of them the answer (the first of Options).
	/// </summary>
	public ATWDataProduct GetData(int index)
	{
		ATWDataProduct data = new ATWDataProduct();
		data.Style = Style;
		data.Options = Ulti.RandomUniqueListFromList(ATWData.Country, GeneralConfig.GeneralVariables[GameData.Instance.Level].G_BtnCount1);
		data.Answer = data.Options[0];
		Category category = Topic;
		if (category == Category.MIX)
		{
			category = index % 2 == 0 ? Category.FLAG_FRENZY_A : Category.CAPITAL_CHASE_A;
		}
		if (category == Category.FLAG_FRENZY_A)
		{
			data.Question = data.Answer.Name;
			data.ButtonType = ButtonType.IMAGE;
		}
		else
		{
			data.Question = data.Answer.Capital;
			data.ButtonType = ButtonType.TEXT;
		}
		return data;
	}
}
