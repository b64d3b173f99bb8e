/*
 * Answer counts and data for one match; Clear zeroes the counts and nulls the references.
 */
using UnityEngine;

public class MatchLog {
    public int TotalAnswer;

    public int CorrectAnswer;

    public object DataPool;

    public ChallengeData UserActions;

    public void Clear(){
        TotalAnswer=0;
        CorrectAnswer=0;
        DataPool=null;
        UserActions=null;
    }

}
