/*
 * Drives one player's row of bomb slots during a DTB round. Each topic initializer configures
 * every slot and sets the focus, and later calls move the focus forward as answers arrive. Fuse
 * rounds leave slot 2 inactive and skip over it. Code rounds record one pass/fail entry per
 * entered digit in ListCodeStatus, which CheckCode reads back. A topic's initializer has to run
 * before that topic's other calls, because NumberData and ColorShapeData are only assigned there.
 */
using System.Collections.Generic;
using UnityEngine;

public class DTBBombContainer : MonoBehaviour
{
    public DTBSlotBehaviours[] BombSlots;
    private List<bool> ListCodeStatus = new List<bool>();
    private int focusIndex;
    private DTBNumberData NumberData;
    private DTBColorShapeData ColorShapeData;
    private DTBTopic Topic;

    public void FuseInitialize()
    {
        Topic = DTBTopic.Fuse;
        for (var i = 0; i < BombSlots.Length; i++)
        {
            if (i != 2)
            {
                BombSlots[i].FuseInitialize();
                // Every slot except 2 is put into the Focus state here, not just the first one.
                FocusOn(i);
            }
            else
            {
                BombSlots[i].ChangeState(SlotState.Inactive);
            }
        }
    }

    public void NumberInitialize(DTBNumberData data)
    {
        Topic = DTBTopic.Number;
        NumberData = data;
        for (var i = 0; i < BombSlots.Length; i++)
        {
            // data.Codes needs an entry for each slot; the generators give 4 codes, so a row with
            // more than 4 slots would throw.
            BombSlots[i].NumberInitialize(data.Codes[i]);
        }
        Initialize();
    }

    public void ColorShapeInitialize(DTBColorShapeData data)
    {
        Topic = DTBTopic.ColorShape;
        ColorShapeData = data;
        for (var i = 0; i < BombSlots.Length; i++)
        {
            BombSlots[i].ColorShapeInitialize(data.ColorShapeCodes[i]);
        }
        Initialize();
    }

    public void CodeInitialize(DTBNumberData data)
    {
        Topic = DTBTopic.Code;
        NumberData = data;
        Debug.Log("INittttt");
        ListCodeStatus.Clear();
        for (var i = 0; i < BombSlots.Length; i++)
        {
            BombSlots[i].CodeInitialize(data.Codes[i]);
        }
        // ResetCode clears the recorded statuses and resets each slot after the codes are
        // assigned, and Initialize then focuses slot 0.
        ResetCode();
        Initialize();
    }

    private void Initialize()
    {
        focusIndex = 0;
        FocusOn(0);
    }

    private void FocusOn(int index)
    {
        BombSlots[index].ChangeState(SlotState.Focus);
    }

    public void CorrectBomb()
    {
        BombSlots[focusIndex].ChangeState(SlotState.Correct);
        focusIndex++;
        // In fuse rounds, index 2 is jumped over: once slot 1 is correct, the focus moves straight
        // to slot 3.
        if (Topic == DTBTopic.Fuse && focusIndex == 2) focusIndex++;
        // After the last slot, no slot is focused and focusIndex stays equal to the slot count.
        if (focusIndex < BombSlots.Length)
        {
            BombSlots[focusIndex].ChangeState(SlotState.Focus);
        }
    }

    public void SetCode(int index, int value)
    {
        BombSlots[index].SetCode(value);
        BombSlots[index].RemoveFocus();
        // The focus moves to the next slot visually, but focusIndex does not change; the caller
        // supplies index.
        if (index + 1 < BombSlots.Length)
        {
            BombSlots[index + 1].ChangeState(SlotState.Focus);
        }
        // Each call appends one entry, so entries line up with slots only if SetCode is called
        // once per slot, from 0 upward, after ResetCode.
        if (value == NumberData.Codes[index])
        {
            ListCodeStatus.Add(true);
        }
        else
        {
            ListCodeStatus.Add(false);
        }
    }

    public void ResetCode()
    {
        BombSlots[0].ChangeState(SlotState.Focus);
        ListCodeStatus.Clear();
        for (int i = 0; i < BombSlots.Length; i++)
        {
            BombSlots[i].ResetCode();
        }
    }

    public bool CheckCode()
    {
        bool isSuccess = true;
        for (var i = 0; i < BombSlots.Length; i++)
        {
            // Throws if fewer statuses than slots have been recorded.
            BombSlots[i].CheckCode(ListCodeStatus[i]);
            if (!ListCodeStatus[i]) isSuccess = false;
        }
        return isSuccess;
    }

    public ColorShapeVariable GetCurrentColorShapeCode()
    {
        // Valid only in ColorShape rounds and while focusIndex is below the slot count.
        return ColorShapeData.ColorShapeCodes[focusIndex];
    }

    public void CorrectDefuseBomb(int index)
    {
        BombSlots[index].ChangeState(SlotState.Correct);
    }

    public void OnWrong(int index, float duration)
    {
        BombSlots[index].OnWrong(duration);
    }

    void InactiveAllBomb()
    {
        foreach (DTBSlotBehaviours slot in BombSlots)
        {
            slot.ChangeState(SlotState.Inactive);
        }
    }

}
