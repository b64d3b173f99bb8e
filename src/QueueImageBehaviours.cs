using System;
using System.Collections.Generic;
using UnityEngine;

public class QueueImageBehaviours : QueueBehaviours
{
    List<Sprite> Value;
    public override void Setup(object ob)
    {
        // Must run first: it resets dataIndex before the three items take the first three sprites,
        // so the list needs at least three.
        base.Setup(ob);
        Value = (List<Sprite>)ob;
        for (int i = 0; i < ItemOnScreen.Count; ++i)
        {
            ItemOnScreen[i].GetComponent<ChangeImageComponent>().SetImage(GetData());
        }
    }

    protected override void OnEnqueue()
    {
        base.OnEnqueue();
        //modify last one
        ItemOnScreen[ItemOnScreen.Count - 1].GetComponent<ChangeImageComponent>().SetImage(GetData());
    }

    protected override bool CanEnqueue()
    {
        //fix overhead
        if (dataIndex >= Value.Count)
            return false;
        return true;
    }

    Sprite GetData()
    {
        Sprite retValue = Value[dataIndex];
        dataIndex++;
        return retValue;
    }

}
