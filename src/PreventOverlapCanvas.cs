using UnityEngine;
using System.Collections.Generic;

public class PreventOverlapCanvas : MonoBehaviour {

    private const float Margin = 30f;

    public GameObject prefab;
    private List<GameObject> wallInstances = new List<GameObject>();

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Places up to numberInstance copies in distinct random cells of a grid fitted inside the
    /// margins; requests beyond the cell count are dropped.
    /// </summary>
    public void AddObject(GameObject prefab, int numberInstance)
    {
        // Container width
        RectTransform containerRect = gameObject.GetComponent<RectTransform>();
        float width = containerRect.rect.width;
        float height = containerRect.rect.height;


        // Prefab size
        RectTransform prefabRect = prefab.GetComponent<RectTransform>();
        Vector2 wallLocalScale = prefab.transform.localScale;
        float prefabWidth = wallLocalScale.x * prefabRect.rect.width;
        float prefabHeight = wallLocalScale.y * prefabRect.rect.height;
        Debug.Log(wallLocalScale.y);
        
        // Margin
        float allowWidth = width - 2 * Margin;
        float allowHeight = height - 2 * Margin;

        float blockWidth = prefabWidth;
        float blockHeight = prefabHeight;

        // Example: 600 usable width and a 140-wide block give 4 columns, 150-wide cells, and
        // jitter up to 5 either side.
        int maxColumn = (int)(allowWidth / blockWidth);
        int maxRow = (int)(allowHeight / blockHeight);

        float paddingWidth = (allowWidth) / maxColumn;
        float paddingHeight = (allowHeight) / maxRow;

        float deltaWidth = (paddingWidth - blockWidth) / 2;
        float deltaHeight = (paddingHeight - blockHeight) / 2;

        Debug.Log(maxColumn);
        Debug.Log(maxRow);
         //generate set number;

        List<int> list = Ulti.NumberSeries(maxRow * maxColumn);

        wallInstances.Clear();

        for(int i = 0,total = Mathf.Clamp(numberInstance, 0, list.Count) ; i < total ; i++)
        {
            // Spawn prefab
            GameObject wall = (GameObject)Instantiate(prefab);
            wall.transform.parent = transform;
            wall.transform.localScale = wallLocalScale;

            // Calculate positon
            int randomIndex = UnityEngine.Random.Range(0, list.Count);
            int randomItem = list[randomIndex];
            // Removing the drawn cell stops two objects from sharing it.
            list.RemoveAt(randomIndex);

            int y = randomItem / maxColumn;
            int x = randomItem % maxColumn;

            float posX = -allowWidth / 2 + paddingWidth / 2 + x * paddingWidth + UnityEngine.Random.Range(-deltaWidth, deltaWidth);
            // Row 0 is at the top; positions are relative to the container centre.
            float posY = allowHeight / 2 - paddingHeight / 2 - y * paddingHeight - UnityEngine.Random.Range(-deltaHeight, deltaHeight);

            // Assign position
            wall.transform.localPosition = new Vector2(posX, posY);
        }
    }
}
