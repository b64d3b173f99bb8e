using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Questions of the older math scene: the Backend factory's level variables (Variables) and
/// calculation, with a topic (MathTopic) that picks the kind of equation, and a pool of
/// MathEquation for the topic.
/// </summary>
public class MathDataFactory : Backend.MathDataFactory
{
	[NonSerialized]
	public MathTopic Topic;

	[NonSerialized]
	public List<MathEquation> Equations = new List<MathEquation>();

	/// <summary>
	/// Answer buttons of a question, G_BtnCount1 of the level.
	/// </summary>
	public int ButtonCount
	{
		get { return Variables.GeneralVariable.G_BtnCount1; }
	}

	public override void Setup()
	{
		Topic = Ulti.RandomEnum<MathTopic>();
		CreateDataPool();
	}

	public override void ChangeTopic()
	{
		Topic = Ulti.RandomEnum<MathTopic>(Topic);
		CreateDataPool();
	}

	public override void CreateDataPool()
	{
		base.CreateDataPool();
		Equations.Clear();
		for (int i = 0; i < MAX_NUMBER; i++)
		{
			Equations.Add(CreateAnEquation());
		}
	}

	public MathEquation GetData(int index)
	{
		return Equations[index % Equations.Count];
	}

	/// <summary>
	/// Add Em' Up II shows ButtonCount numbers, and two of them add up to Result; the other topics
	/// are one equation of C_SegCount numbers in C_NumRange.
	/// </summary>
	private MathEquation CreateAnEquation()
	{
		MathEquation equation = new MathEquation();
		RowColumn rowColumn = Ulti.CalculateRowColumn(ButtonCount);
		equation.Row = rowColumn.Row;
		equation.Column = rowColumn.Column;
		if (Topic == MathTopic.ADD_EMUP_2)
		{
			equation.Numbers = Ulti.ListIntInRange(Variables.MathCategoryVariable.C_NumRange, ButtonCount);
			List<int> picked = Ulti.RandomUniqueListFromList(equation.Numbers, 2);
			equation.Operators = new List<MathOperator>() { MathOperator.ADDITION };
			equation.Result = CalculateResult(picked, equation.Operators);
			return equation;
		}
		int segCount = UnityEngine.Random.Range(Variables.MathCategoryVariable.C_SegCount.Min, Variables.MathCategoryVariable.C_SegCount.Max + 1);
		equation.Numbers = Ulti.ListIntInRange(Variables.MathCategoryVariable.C_NumRange, segCount);
		equation.Operators = new List<MathOperator>();
		for (int i = 0; i < segCount - 1; i++)
		{
			equation.Operators.Add(GetOperator());
		}
		equation.Result = CalculateResult(equation.Numbers, equation.Operators);
		equation.EquationAce1ChosenOne = equation.Result;
		return equation;
	}

	private MathOperator GetOperator()
	{
		switch (Topic)
		{
		case MathTopic.ADD_AND_SUBTRACT:
			return UnityEngine.Random.Range(0, 2) == 0 ? MathOperator.ADDITION : MathOperator.SUBTRACTION;
		case MathTopic.SUBTRACT_EM:
			return MathOperator.SUBTRACTION;
		case MathTopic.MULTIPLY_EM:
			return MathOperator.MULTIPLICATION;
		case MathTopic.EQUATION_ACE_1:
		case MathTopic.EQUATION_ACE_2:
			return Ulti.RandomFromList(new List<MathOperator>() { MathOperator.ADDITION, MathOperator.SUBTRACTION, MathOperator.MULTIPLICATION });
		default:
			return MathOperator.ADDITION;
		}
	}

	/// <summary>
	/// Equation Ace II: the equation first, then up to count - 1 equations that differ from it in
	/// the last number and solve to other results.
	/// </summary>
	public List<MathEquation> GetEquationOptions(MathEquation equation, int count)
	{
		List<MathEquation> options = new List<MathEquation>() { equation };
		List<int> results = new List<int>() { equation.Result };
		int last = equation.Numbers.Count - 1;
		// A last number multiplied by 0 changes nothing: then fewer options come back.
		for (int offset = 1; options.Count < count && offset <= MAX_NUMBER; offset++)
		{
			foreach (int sign in new int[] { 1, -1 })
			{
				if (options.Count >= count)
				{
					break;
				}
				MathEquation other = new MathEquation();
				other.Numbers = new List<int>(equation.Numbers);
				other.Numbers[last] += sign * offset;
				other.Operators = equation.Operators;
				other.Result = CalculateResult(other.Numbers, other.Operators);
				if (!results.Contains(other.Result))
				{
					results.Add(other.Result);
					options.Add(other);
				}
			}
		}
		return options;
	}
}
