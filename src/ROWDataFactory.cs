/*
 * Chooses the topic for the right-or-wrong game and keeps a pool of 200 generated items for it,
 * built at the current GameData level. Setup and ChangeTopic pick a topic through Ulti.RandomEnum
 * and refill only that topic's pool. The Get methods then return five items per call by stepping a
 * shared cursor through the pool.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Backend;

public class ROWDataFactory : DataFactory {

    public CheckMath CheckMath;
    public ColorShape ColorShape;
    public AnimalQuiz AnimalQuiz;

    public ROWTopic Topic;

    private const int MAX_ITEMS_POOL = 200;

    /// <summary>
    /// The three Get methods share this cursor, and rebuilding a pool does not reset it.
    /// </summary>
    private int dataIndex = 0;

    private List<CheckMathData> ListCheckMathData = new List<CheckMathData>();
    private List<ColorShapeVariable> ListColorShapeVariable = new List<ColorShapeVariable>();
    private List<AnimalQuizData> ListAnimalQuizData = new List<AnimalQuizData>();

    /// <summary>
    /// ROWBrain reads items 0 to 4 of each returned list, so this must stay at least 5.
    /// </summary>
    private int numberEachSet = 5;


    public override void ChangeTopic() {
        Topic = SelectTopic();
        CreateDataPool();
    }

    public override void CreateDataPool() {
        switch (Topic) {
            case ROWTopic.CHECK_MATH: {
                    CreateCheckMathDataPool();
                    break;
                }
            case ROWTopic.CHECK_SHAPE: {
                    CreateColorShapeDataPool();
                    break;
                }
            case ROWTopic.ANIMAL_QUIZ: {
                    CreateAnimalQuizDataPool();
                    break;
                }
        }
    }

    public override void Setup() {
        Topic = SelectTopic();
        CreateDataPool();
    }

    private void CreateCheckMathDataPool() {
        ListCheckMathData.Clear();
        for (int i = 0; i < MAX_ITEMS_POOL; i++) {
            ListCheckMathData.Add(CheckMath.GetMathEquation(GameData.Instance.Level));
        }
    }

    public List<CheckMathData> GetMathData() {

        List<CheckMathData> output = new List<CheckMathData>();

        for (int i = 0; i < numberEachSet; i++) {
            // The cursor moves by 5 for each item, modulo the pool size. Starting from 0, the
            // first call reads 5, 10, 15, 20 and 25, and the next call starts at 30. With 200
            // items the cursor stays a multiple of 5 and wraps from 195 to 0. An unfilled pool has
            // Count 0, and the modulo throws DivideByZeroException.
            dataIndex = (dataIndex + numberEachSet) % ListCheckMathData.Count;
            CheckMathData cur_value = ListCheckMathData[dataIndex];
            output.Add(cur_value);
        }

        return output;
    }

    private void CreateColorShapeDataPool() {
        ListColorShapeVariable.Clear();
        for (int i = 0; i < MAX_ITEMS_POOL; i++) {
            if (i > 0) {
                // Each item after the first passes the previous item's ColorId and ShapeId to
                // ColorShape, which forwards them to Ulti.RandomFromList.
                var value = ColorShape.GetAColorShape(GameData.Instance.Level, ListColorShapeVariable[i - 1].ColorId, ListColorShapeVariable[i - 1].ShapeId);
                ListColorShapeVariable.Add(value);
            } else {
                var value = ColorShape.GetAColorShape(GameData.Instance.Level);
                ListColorShapeVariable.Add(value);
            }
        }
    }

    public List<ColorShapeVariable> GetColorShapeData() {
        List<ColorShapeVariable> output = new List<ColorShapeVariable>();

        for (int i = 0; i < numberEachSet; i++) {
            dataIndex = (dataIndex + numberEachSet) % ListColorShapeVariable.Count;
            ColorShapeVariable cur_value = ListColorShapeVariable[dataIndex];
            output.Add(cur_value);
        }
        Debug.Log ("nhuw cut " + output.Count);
        return output;
    }

    private void CreateAnimalQuizDataPool() {
        ListAnimalQuizData.Clear();
        for (int i = 0; i < MAX_ITEMS_POOL; i++) {
            if (i > 0) {
                // As with shapes, the previous quiz's Name and Nature are passed in when the next
                // quiz is built.
                var value = AnimalQuiz.CreateAAnimalQuiz(GameData.Instance.Level, ListAnimalQuizData[i - 1].Name, ListAnimalQuizData[i - 1].Nature);
                ListAnimalQuizData.Add(value);
            } else {
                var value = AnimalQuiz.CreateAAnimalQuiz(GameData.Instance.Level);
                ListAnimalQuizData.Add(value);
            }
        }
    }

    public List<AnimalQuizData> GetAnimalQuizData() {
        List<AnimalQuizData> output = new List<AnimalQuizData>();

        for (int i = 0; i < numberEachSet; i++) {
            dataIndex = (dataIndex + numberEachSet) % ListAnimalQuizData.Count;
            AnimalQuizData cur_value = ListAnimalQuizData[dataIndex];
            output.Add(cur_value);
        }

        return output;
    }

    private ROWTopic SelectTopic() {
        // The current topic is passed to Ulti.RandomEnum along with the enum type.
        return Ulti.RandomEnum<ROWTopic>(this.Topic);
    }


}
