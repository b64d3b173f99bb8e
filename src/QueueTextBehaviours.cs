using System;
using System.Collections.Generic;
using UnityEngine;

public class QueueTextBehaviours : QueueBehaviours
{
    List<string> Value;
    public override void Setup(object ob)
    {
        base.Setup(ob);
        Value = (List<string>)ob;
        for (int i = 0; i < ItemOnScreen.Count; ++i)
        {
            ItemOnScreen[i].GetComponent<ChangeTextComponent>().SetText(GetData());
        }
        // The front item is bold and black; the rest keep the prefab text style.
        ItemOnScreen[0].GetComponent<ChangeTextComponent>().Text.fontStyle = FontStyle.Bold;
        ItemOnScreen[0].GetComponent<ChangeTextComponent>().Text.color = Color.black;
    }

    public override GameObject Dequeue()
    {
        // Restyles the new front after the base shifts items; the item leaving keeps its bold
        // style.
        GameObject retValue = base.Dequeue();
        if (ItemOnScreen.Count > 0)
        {
            ItemOnScreen[0].GetComponent<ChangeTextComponent>().Text.fontStyle = FontStyle.Bold;
            ItemOnScreen[0].GetComponent<ChangeTextComponent>().Text.color = Color.black;
        }
        return retValue;
    }

    protected override void OnEnqueue()
    {
        base.OnEnqueue();
        //modify last one
        ItemOnScreen[ItemOnScreen.Count - 1].GetComponent<ChangeTextComponent>().SetText(GetData());
    }

    protected override bool CanEnqueue()
    {
        //fix overhead
        if (dataIndex >= Value.Count)
            return false;
        return true;
    }

    string GetData()
    {
        string retValue = Value[dataIndex];
        dataIndex++;
        return retValue;
    }

}
