using UnityEngine;

public class CreateScroll : MonoBehaviour
{

   

    /// <summary>
    /// Stacks length copies of prefab top to bottom, with a gap of percentAdd times the prefab
    /// height, and grows the container to fit.
    /// </summary>
    public static void CreateScrollViewVertival(int length, GameObject prefab, GameObject container, ActionScroll action, float startx = 0, float percentAdd = 0.09f)
    {
       float prefabHeight = prefab.GetComponent<RectTransform>().sizeDelta.y;
        float offSet = prefabHeight * percentAdd;
        int length1=length;
        // Height 100 with percentAdd 0.09 gives a gap of 9 and a row of 109, so 5 items need a
        // container 545 high.
        container.GetComponent<RectTransform>().sizeDelta = new Vector2(container.GetComponent<RectTransform>().sizeDelta.x, (prefabHeight + offSet) * length1);
        Vector3 pos2=container.transform.position;
        pos2.x = startx;
        for (int i=0;i< length1;i++)
        {
            int valuei = i;
            GameObject cof = GameObject.Instantiate(prefab);
            cof.transform.SetParent(container.transform);
            cof.transform.localScale = container.transform.localScale;
            pos2.y = -i * (prefabHeight + offSet);
            cof.transform.localPosition = pos2;
            if (action != null)
                action(cof,valuei);
        }
    }
    public static void CreateScrollViewHorizon(int length, GameObject prefab, GameObject container, ActionScroll action,float starty=0, float percentAdd = 0.09f)
    {
        float prefabWidth = prefab.GetComponent<RectTransform>().sizeDelta.x;
        float offSet = prefabWidth*percentAdd;
        int length1 = length;
        // The width reserves four extra slots beyond the items, and items start after two of them.
        container.GetComponent<RectTransform>().sizeDelta = new Vector2((prefabWidth + offSet) * (length1+4), container.GetComponent<RectTransform>().sizeDelta.y);
        Vector3 pos2 = Vector3.zero;
        // A starty of zero keeps the items level with the container's own origin.
        pos2.y = starty==0? pos2.y:starty;
        for (int i = 0; i < length1; i++)
        {
            int valuei = i;
            GameObject cof = GameObject.Instantiate(prefab);
            cof.transform.SetParent(container.transform);
            cof.transform.localScale = container.transform.localScale;
            // Width 100 with a gap of 9: the first item sits at 2 * 109 + 4.5 = 222.5, the next at
            // 331.5.
            pos2.x = 2 * (prefabWidth + offSet) + offSet / 2 + i * (prefabWidth + offSet);
            cof.transform.localPosition = pos2;
            if (action != null)
                action(cof, valuei);
        }
    }
    public static void CreateScrollViewHorizonOneByOne(int length, GameObject prefab, GameObject container, ActionScroll action, float starty = 0, float percentAdd = 0.09f)
    {
        float prefabWidth = prefab.GetComponent<RectTransform>().sizeDelta.x;
        float offSet = prefabWidth * percentAdd;
        int length1 = length;
        // No spare slots here: the container is exactly as wide as the items.
        container.GetComponent<RectTransform>().sizeDelta = new Vector2((prefabWidth + offSet) * (length1), container.GetComponent<RectTransform>().sizeDelta.y);
        Vector3 pos2 = Vector3.zero;
        pos2.y = starty == 0 ? pos2.y : starty;
        for (int i = 0; i < length1; i++)
        {
            int valuei = i;
            GameObject cof = GameObject.Instantiate(prefab);
            cof.transform.SetParent(container.transform);
            cof.transform.localScale = container.transform.localScale;
            // Width 200 with a gap of 18: items sit at x 9, 227, 445.
            pos2.x = offSet/2  + i * (prefabWidth + offSet);
            cof.transform.localPosition = pos2;
            if (action != null)
                action(cof, valuei);
        }
    }
    /// <summary>
    /// Places item i at anchored x i * (width + gap), y 0, starting with no leading gap; the
    /// container's size is not changed here.
    /// </summary>
    public static void CreateScrollViewHorizonSnap(int length, GameObject prefab, GameObject container, ActionScroll action,float starty=0, float percentAdd = 0.09f)
    {
        float prefabWidth = prefab.GetComponent<RectTransform>().sizeDelta.x;
        float offSet = prefabWidth * percentAdd;
        int length1 = length;
       var startPosX = container.GetComponent<RectTransform>().anchoredPosition.x;
       Vector3 pos2 = container.transform.localPosition;
        pos2.y = starty == 0 ? pos2.y : starty;
        for (int i = 0; i < length1; i++)
        {
            int valuei = i;
            GameObject cof = GameObject.Instantiate(prefab);
            cof.transform.SetParent(container.transform);
            cof.transform.localScale = container.transform.localScale;
            var posX = 0f;
            cof.GetComponent<RectTransform>().anchoredPosition = new Vector2(posX + i * (prefabWidth + offSet), 0);
            if (action != null)
                action(cof, valuei);
        }
    }
    public static void CreateScrollViewVertivalWithManyColOnOneRow(int length, int col,GameObject prefab, GameObject container, ActionScroll action, float percentAddY = 0.09f)
    {
        float prefabHeight = prefab.GetComponent<RectTransform>().sizeDelta.y;
        float offSetY = prefabHeight * percentAddY;
        int length1 = length;
        // Rows are length over col rounded up: 7 items in 3 columns give 3 rows. A col of zero
        // throws here.
        int RowScroll = length1 / col + (length1 % col != 0 ? 1 : 0);
        container.GetComponent<RectTransform>().sizeDelta = new Vector2(container.GetComponent<RectTransform>().sizeDelta.x, (prefabHeight+offSetY )* RowScroll);
        // Columns split the container's current width evenly, starting one column left of the
        // origin; width 600 with 3 columns gives x -200, 0, 200.
        float xoysetx = container.GetComponent<RectTransform>().sizeDelta.x / col;
        float xstart = -container.GetComponent<RectTransform>().sizeDelta.x / col;
        int currentcol = 0;
        int currentrow = 0;
        Vector3 pos2=container.transform.localPosition;
        pos2.y = 0;
        for (int i = 0; i < length1; i++)
        {
            int valuei = i;
            // Wraps to the next row before creating the item once col items fill the current row.
            if (currentcol == col)
            { currentrow += 1;
              pos2.y= -currentrow * (prefabHeight + offSetY);
                currentcol = 0;
            }
            GameObject cof = GameObject.Instantiate(prefab);
            cof.transform.SetParent(container.transform);
            cof.transform.localScale = container.transform.localScale;
            pos2.x = xstart + currentcol * xoysetx;
            cof.transform.localPosition = pos2;
            currentcol += 1;
            if (action != null)
                action(cof, valuei);
        }
    }
}
