/*
 * Spawns decorative "lighter ball" copies of the LighterBall prefab at random positions, with zero
 * gravity and a chosen tint, and records each one's MovingAroundComponent in listRigidbody so
 * QuitMe can destroy them together. One family uses SpriteRenderer, is parented to this object and
 * is sized 0.3 to 0.5. The other uses UI Image, is parented to a given object, is sized relative
 * to that parent, and gets wall names and a physics layer. The variants that change color add
 * OMColorOfImage, tagging a ball as a top bubble when its color equals ColorManager's ColorA2 and
 * as a bottom bubble otherwise.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;



public class PopOutBall : MonoBehaviour {
    public GameObject LighterBall;

    /// <summary>
    /// These four bounds are used only by CreateBallsOnlineMode, as the spawn rectangle.
    /// </summary>
    public float minX = -1f;

    public float maxX = 1f;

    public float minY = -1f;

    public float maxY = 1f;

    /// <summary>
    /// Every creation method appends to this list. It is not serialized, so each instance starts
    /// with it empty.
    /// </summary>
    [System.NonSerialized]
    public List<MovingAroundComponent> listRigidbody = new List<MovingAroundComponent>();

    private Color32 cDef = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, 100);



    private void Start() {}



    public void QuitMe() {
        for (int i = 0; i < this.listRigidbody.Count; i++) {
            // Entries whose objects were already destroyed compare equal to null in Unity and are
            // skipped.
            if (this.listRigidbody[i] != null) {
                UnityEngine.Object.Destroy(this.listRigidbody[i].gameObject);
            }
        }
    }



    public void CreateLighterBalls(Color top, Color bottom, bool isChangeColor = true) {
        // Makes 16 balls in total: 8 in the upper band and 8 in the lower band.
        for (int i = 0; i < 8; i++) {
            this.CreateALighterBall(true, top, isChangeColor);
        }
        for (int j = 0; j < 8; j++) {
            this.CreateALighterBall(false, bottom, isChangeColor);
        }
    }



    private void CreateALighterBall(bool isTop, Color color, bool isChangeColor = true) {
        // Random.Range(-1, -7) yields a value between -7 and -1. Top balls flip the sign, giving 1
        // to 7, while bottom balls keep -7 to -1; for example, -3 becomes 3 for a top ball.
        float posY = UnityEngine.Random.Range(-1f, -7f) * ((!isTop) ? 1 : (-1));
        float posX = UnityEngine.Random.Range(-5f, 5f);
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.LighterBall, new Vector3(posX, posY, 10f), Quaternion.identity);
        // Parenting after Instantiate keeps the world position just chosen.
        gameObject.transform.parent = base.gameObject.transform;
        float scale = UnityEngine.Random.Range(0.3f, 0.5f);
        gameObject.transform.localScale = new Vector3(scale, scale, 1f);
        float gravityScale = 0f;
        gameObject.GetComponent<SpriteRenderer>().color = color;
        gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "TopCanvas";
        gameObject.GetComponent<Rigidbody2D>().gravityScale = gravityScale;
        if (isChangeColor) {
            OMColorOfImage omcolorOfImage = gameObject.AddComponent<OMColorOfImage>();
            // Only an exact match with ColorA2 marks a top bubble; any other color is tagged
            // bottom.
            omcolorOfImage.TypeColor = ((!ColorManager.Instance.ColorA2.Equals(color)) ? OMColorOfImage.TypeOfColor.COLOR_BOTTOM_BUBBLE : OMColorOfImage.TypeOfColor.COLOR_TOP_BUBBLE);
        }
        this.listRigidbody.Add(gameObject.GetComponent<MovingAroundComponent>());
    }



    public void CreateALighterBallImageWithColor(GameObject parentObj) {
        string[] nameWall = new string[] {"TopWall","MiddleWall","LeftWall","RightWall"};
        // Top balls fill y 1 to 7 between TopWall and MiddleWall, and bottom balls fill y -7 to -1
        // between MiddleWall and BottomWall. Each group has 8 balls.
        this.CreateBallImage(parentObj, ColorManager.Instance.GetColorBubblePopOut(true), nameWall, 8, -5f, 5f, 1f, 7f, string.Empty);
        nameWall = new string[] {"MiddleWall","BottomWall","LeftWall","RightWall"};
        this.CreateBallImage(parentObj, ColorManager.Instance.GetColorBubblePopOut(false), nameWall, 8, -5f, 5f, -7f, -1f, string.Empty);
    }



    public void CreateALighterBallImageWithColorPopOutShop(GameObject parentObj, string layerName) {
        string[] nameWall = new string[] {"TopWall","MiddleWall","LeftWall","RightWall"};
        // Shop layout: 5 top balls in y 5 to 6.8 and 12 bottom balls in y -6.7 to 4, all put on
        // the given layer.
        this.CreateBallImage(parentObj, ColorManager.Instance.GetColorBubblePopOut(true), nameWall, 5, -5f, 5f, 5f, 6.8f, layerName);
        nameWall = new string[] {"MiddleWall","BottomWall","LeftWall","RightWall"};
        this.CreateBallImage(parentObj, ColorManager.Instance.GetColorBubblePopOut(false), nameWall, 12, -5f, 5f, -6.7f, 4f, layerName);
    }



    /// <summary>
    /// nameWall is read as top, bottom, left, right. An empty array keeps the prefab's wall names,
    /// but a non-empty one needs at least four entries. Each ball is both returned and added to
    /// listRigidbody.
    /// </summary>
    public List<GameObject> CreateBallImage(GameObject parentObj, Color32 c, string[] nameWall, int quantity = 16, float xMin = -5f, float xMax = 5f, float yMin = -7f, float yMax = 7f, string strLayer = "") {
        List<GameObject> balls = new List<GameObject>();
        for (int i = 0; i < quantity; i++) {
            float y = UnityEngine.Random.Range(yMin, yMax);
            float x = UnityEngine.Random.Range(xMin, xMax);
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.LighterBall, new Vector3(x, y, 10f), Quaternion.identity);
            gameObject.transform.parent = parentObj.transform;
            float shrink = UnityEngine.Random.Range(0.4f, 0.7f);
            // Scale is the parent's scale minus 0.4 to 0.7 on every axis; for example, a parent
            // scale of 1 and shrink 0.5 gives 0.5.
            gameObject.transform.localScale = parentObj.transform.localScale - new Vector3(shrink, shrink, shrink);
            float gravityScale = 0f;
            gameObject.GetComponent<Image>().color = c;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = gravityScale;
            MovingAroundComponent component = gameObject.GetComponent<MovingAroundComponent>();
            if (nameWall.Length > 0) {
                component.TopWallName = nameWall[0];
                component.BottomWallName = nameWall[1];
                component.LeftWallName = nameWall[2];
                component.RightWallName = nameWall[3];
            }
            // An empty layer name falls back to "Blue".
            strLayer = ((!(strLayer == string.Empty)) ? strLayer : "Blue");
            gameObject.layer = LayerMask.NameToLayer(strLayer);
            this.listRigidbody.Add(component);
            balls.Add(gameObject);
        }
        return balls;
    }



    /// <summary>
    /// Makes a fixed white tint with no wall names. The layer is changed only when layerName is not
    /// empty, unlike CreateBallImage's "Blue" default.
    /// </summary>
    public void CreateALighterBallImage(GameObject parentObj, string layerName = "", int quantity = 16, float xMin = -5f, float xMax = 5f, float yMin = -7f, float yMax = 7f) {
        for (int i = 0; i < quantity; i++) {
            float y = UnityEngine.Random.Range(yMin, yMax);
            float x = UnityEngine.Random.Range(xMin, xMax);
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.LighterBall, new Vector3(x, y, 10f), Quaternion.identity);
            gameObject.transform.parent = parentObj.transform;
            float shrink = UnityEngine.Random.Range(0.4f, 0.7f);
            gameObject.transform.localScale = parentObj.transform.localScale - new Vector3(shrink, shrink, shrink);
            float gravityScale = 0f;
            Color32 color = Ulti.HexToColor32("ffffff", 60);
            gameObject.GetComponent<Image>().color = color;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = gravityScale;
            if (layerName != string.Empty) {
                gameObject.layer = LayerMask.NameToLayer(layerName);
            }
            this.listRigidbody.Add(gameObject.GetComponent<MovingAroundComponent>());
        }
    }



    public void CreateBallsOnlineMode() {
        // Always spawns 30 sprite balls inside the inspector bounds. Each is tinted ColorA2 and
        // tagged as a top bubble.
        for (int i = 0; i < 30; i++) {
            float y = UnityEngine.Random.Range(this.minY, this.maxY);
            float x = UnityEngine.Random.Range(this.minX, this.maxX);
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.LighterBall, new Vector3(x, y, 10f), Quaternion.identity);
            gameObject.transform.parent = base.gameObject.transform;
            float scale = UnityEngine.Random.Range(0.3f, 0.5f);
            gameObject.transform.localScale = new Vector3(scale, scale, 1f);
            float gravityScale = 0f;
            gameObject.GetComponent<SpriteRenderer>().color = ColorManager.Instance.ColorA2;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = gravityScale;
            OMColorOfImage omcolorOfImage = gameObject.AddComponent<OMColorOfImage>();
            omcolorOfImage.TypeColor = OMColorOfImage.TypeOfColor.COLOR_TOP_BUBBLE;
            this.listRigidbody.Add(gameObject.GetComponent<MovingAroundComponent>());
        }
    }



    public void CreateALighterBallImageWithChangeColor(GameObject parentObj) {
        string[] nameWall = new string[] {"TopWall","MiddleWall","LeftWall","RightWall"};
        // Same bands and walls as CreateALighterBallImageWithColor, but colored with ColorA2 and
        // ColorB2. Because the top group matches ColorA2, it is tagged top and the lower group is
        // tagged bottom.
        this.CreateBallImageChangeColor(parentObj, ColorManager.Instance.ColorA2, nameWall, 8, -5f, 5f, 1f, 7f, string.Empty);
        nameWall = new string[] {"MiddleWall","BottomWall","LeftWall","RightWall"};
        this.CreateBallImageChangeColor(parentObj, ColorManager.Instance.ColorB2, nameWall, 8, -5f, 5f, -7f, -1f, string.Empty);
    }



    /// <summary>
    /// Works like CreateBallImage, with an extra OMColorOfImage tag on each ball based on whether c
    /// equals ColorA2.
    /// </summary>
    public List<GameObject> CreateBallImageChangeColor(GameObject parentObj, Color32 c, string[] nameWall, int quantity = 16, float xMin = -5f, float xMax = 5f, float yMin = -7f, float yMax = 7f, string strLayer = "") {
        List<GameObject> balls = new List<GameObject>();
        for (int i = 0; i < quantity; i++) {
            float y = UnityEngine.Random.Range(yMin, yMax);
            float x = UnityEngine.Random.Range(xMin, xMax);
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.LighterBall, new Vector3(x, y, 10f), Quaternion.identity);
            gameObject.transform.parent = parentObj.transform;
            float shrink = UnityEngine.Random.Range(0.4f, 0.7f);
            gameObject.transform.localScale = parentObj.transform.localScale - new Vector3(shrink, shrink, shrink);
            float gravityScale = 0f;
            gameObject.GetComponent<Image>().color = c;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = gravityScale;
            OMColorOfImage omcolorOfImage = gameObject.AddComponent<OMColorOfImage>();
            omcolorOfImage.TypeColor = ((!ColorManager.Instance.ColorA2.Equals(c)) ? OMColorOfImage.TypeOfColor.COLOR_BOTTOM_BUBBLE : OMColorOfImage.TypeOfColor.COLOR_TOP_BUBBLE);
            MovingAroundComponent component = gameObject.GetComponent<MovingAroundComponent>();
            if (nameWall.Length > 0) {
                component.TopWallName = nameWall[0];
                component.BottomWallName = nameWall[1];
                component.LeftWallName = nameWall[2];
                component.RightWallName = nameWall[3];
            }
            strLayer = ((!(strLayer == string.Empty)) ? strLayer : "Blue");
            gameObject.layer = LayerMask.NameToLayer(strLayer);
            this.listRigidbody.Add(component);
            balls.Add(gameObject);
        }
        return balls;
    }
}
