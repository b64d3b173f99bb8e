using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows up to three items in slots 0 to 2; slot 0 is the front, with full scale, full alpha and
/// the highest sort order.
/// </summary>
public class QueueBehaviours : MonoBehaviour
{
    public GameObject ItemPrefab;
    //index a queue to add next item
    protected int dataIndex = 0;
    protected List<GameObject> ItemOnScreen = new List<GameObject>();
    /// <summary>
    /// The styling lists hold three entries, so CreateAnItem must only run with fewer than three
    /// items on screen.
    /// </summary>
    List<Vector2> Positions = new List<Vector2>() { new Vector2(0f, -0.882f), new Vector2(0f, 0.82f), new Vector2(0f, 1.8f), new Vector2(0f, 0.9f) };
    protected List<string> Colors = new List<string>()
    {
        "e1c299",
        "e7cba7",
        "ebd3b2"
    };
    protected List<float> Scales = new List<float>()
    {
        1,0.8f,0.64f
    };
    protected List<int> OrderInLayer = new List<int>()
    {
        9,6,3
    };
    protected List<float> Alphas = new List<float>()
    {
        1f, 0.7f,0.5f
    };
    public virtual void Setup(object oj)
    {
        dataIndex = 0;
        RemoveAll();
        // Leaves dataIndex at 0; subclasses fill the three items after this returns.
        for (int i = 0; i < 3; ++i)
            CreateAnItem();
        UpdateAlphaValue();
    }
    
    public void RemoveAll()
    {
        for (int i = 0; i < ItemOnScreen.Count; ++i)
            Destroy(ItemOnScreen[i]);
        ItemOnScreen.Clear();
    }
    public void WrongResponse()
    {
        ItemOnScreen[0].GetComponent<CartonResponse>().Virbrate();
    }
    public virtual GameObject Dequeue()
    {
        if (ItemOnScreen.Count <= 0)
            return null;

        GameObject retValue = ItemOnScreen[0];
        ItemOnScreen.RemoveAt(0);
      
        if (ItemOnScreen.Count > 0)
        {


            // Each remaining item moves up one slot and takes that slot's look.
            for (int i = 0; i < ItemOnScreen.Count; ++i)
            {

                LeanTween.moveLocal(ItemOnScreen[i], GetPosition(i), 0.1f);

                LeanTween.color(ItemOnScreen[i], Ulti.HexToColor32(Colors[i], 255), 0.1f);

                ItemOnScreen[i].GetComponent<ChangeOrderLayer>().ChangeOrder(OrderInLayer[i]);
                ItemOnScreen[i].GetComponent<CanvasGroup>().alpha = Alphas[i];
                ItemOnScreen[i].transform.localScale = new Vector2(Scales[i], Scales[i]);
            }
        }
        // Called by name, so renaming Enqueue breaks this silently; the 0.2 s delay lets the 0.1 s
        // shift tweens finish first.
        Invoke("Enqueue", 0.2f);

        return retValue;
    }

    void Enqueue()
    {
        if (CanEnqueue())
        {
            //insert one
            CreateAnItem();
            OnEnqueue();
        }
    }

    void CreateAnItem()
    {
        int count = ItemOnScreen.Count;
        GameObject item = Instantiate(ItemPrefab);
        item.transform.parent = transform;
        item.transform.localPosition = GetPosition(count);

        item.transform.localScale = ItemPrefab.transform.localScale;
        item.transform.localEulerAngles = Vector3.zero;
        item.GetComponent<SpriteRenderer>().color = Ulti.HexToColor32(Colors[count], 255);
        item.GetComponent<ChangeOrderLayer>().ChangeOrder(OrderInLayer[count]);
        item.GetComponent<CanvasGroup>().alpha = Alphas[count];
        item.transform.localScale = new Vector2(Scales[count], Scales[count]);
        ItemOnScreen.Add(item);
    }

    protected virtual bool CanEnqueue()
    {
        return true;
    }

    protected virtual void OnEnqueue()
    {
    }

    void UpdateAlphaValue()
    {
      
        //scale
        for (int i = 0; i < ItemOnScreen.Count; ++i)
        {
            ItemOnScreen[i].GetComponent<SpriteRenderer>().color = Ulti.HexToColor32(Colors[i], 255);
            ItemOnScreen[i].GetComponent<ChangeOrderLayer>().ChangeOrder(OrderInLayer[i]);
            ItemOnScreen[i].GetComponent<CanvasGroup>().alpha = Alphas[i];
            ItemOnScreen[i].transform.localScale = new Vector2(Scales[i], Scales[i]);
        }
    }
    Vector2 GetPosition(int index)
    {
        
        Vector2 pos = Positions[index];
        return pos;
    }
}
