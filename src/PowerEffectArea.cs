using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Power;

/// <summary>
/// One player's half of the board, where the powers aimed at that player show: blocks, walls to
/// break by tapping, a background, a visibility image or a crack. Registers itself with PowerManager,
/// which tells the halves apart by their height, and as that player's block canvas.
/// </summary>
public class PowerEffectArea : MonoBehaviour {

    public PowerEntrance PowerEntrance;

    private List<GameObject> blocks = new List<GameObject>();
    private List<GameObject> backgroundImages = new List<GameObject>();

    // Same fade time as BreakableWall.FadeOut.
    private const float FadeOutTime = 0.2f;

    void Start()
    {
        PowerManager.Instance.AddPowerEffectArea(this);
        // Its own object is also its player's block canvas, where a block action (a crack) lands.
        if (transform.position.y > 0)
        {
            PowerManager.Instance.TopBlockCanvas = gameObject;
        }
        else
        {
            PowerManager.Instance.BottomBlockCanvas = gameObject;
        }
    }

    public void RequestUnbreakableObjects(BlockActionConfig config)
    {
        CreateBlocks(config);
    }

    /// <summary>
    /// Each wall breaks after toughness taps and then leaves the list by itself.
    /// </summary>
    public void RequestBreakableObjects(BlockActionConfig config, int toughness)
    {
        foreach (GameObject block in CreateBlocks(config))
        {
            block.AddComponent<Button>();
            block.AddComponent<BreakableWall>().Setup(toughness, OnBlockRemoved);
        }
    }

    /// <summary>
    /// Without overlap the area is cut into one vertical strip per block and each block lands at
    /// a random spot of its own strip; with overlap anywhere in the area.
    /// </summary>
    List<GameObject> CreateBlocks(BlockActionConfig config)
    {
        List<GameObject> created = new List<GameObject>();
        Rect area = GetComponent<RectTransform>().rect;
        for (int i = 0; i < config.NumberInstance; i++)
        {
            float stripWidth = area.width / config.NumberInstance;
            float minX = area.xMin + config.Size.x / 2;
            float maxX = area.xMax - config.Size.x / 2;
            if (!config.IsOverlap)
            {
                minX = area.xMin + stripWidth * i + config.Size.x / 2;
                maxX = area.xMin + stripWidth * (i + 1) - config.Size.x / 2;
            }
            float x = Random.Range(minX, maxX);
            float y = Random.Range(area.yMin + config.Size.y / 2, area.yMax - config.Size.y / 2);

            GameObject block = CreateImage("Block", config.Sprite, Color.white, config.Size);
            block.transform.localPosition = new Vector2(x, y);
            blocks.Add(block);
            created.Add(block);
        }
        return created;
    }

    void OnBlockRemoved(GameObject block)
    {
        blocks.Remove(block);
    }

    public void FadeoutAllBlock()
    {
        foreach (GameObject block in blocks)
        {
            BreakableWall wall = block.GetComponent<BreakableWall>();
            if (wall != null)
            {
                wall.FadeOut();
            }
            else
            {
                LeanTween.alphaCanvas(block.GetComponent<CanvasGroup>(), 0, FadeOutTime);
                Destroy(block, FadeOutTime);
            }
        }
        blocks.Clear();
    }

    /// <summary>
    /// The image covers the whole area and fades out by itself after blockTime seconds.
    /// </summary>
    public void CreateBackgroundImage(Sprite sprite, float blockTime)
    {
        GameObject image = CreateImage("BackgroundImage", sprite, Color.white, AreaSize());
        backgroundImages.Add(image);
        FadeOutLater(image, blockTime, FadeOutTime);
    }

    /// <summary>
    /// Drawn with the config's colour at its alpha; it stays DelayBeforeFadeOut seconds, then fades
    /// out over FadeOutDuration.
    /// </summary>
    public void CreateVisibilityImage(VisibilityActionConfig config)
    {
        Color color = config.Color;
        color.a = config.Alpha;
        GameObject image = CreateImage("VisibilityImage", config.Sprite, color, AreaSize());
        backgroundImages.Add(image);
        FadeOutLater(image, config.DelayBeforeFadeOut, config.FadeOutDuration);
    }

    /// <summary>
    /// Cuts short the wait of every background and visibility image.
    /// </summary>
    public void FadeoutBackgroundImage()
    {
        foreach (GameObject image in backgroundImages)
        {
            LeanTween.cancel(image);
            LeanTween.alphaCanvas(image.GetComponent<CanvasGroup>(), 0, FadeOutTime);
            Destroy(image, FadeOutTime);
        }
        backgroundImages.Clear();
    }

    Vector2 AreaSize()
    {
        Rect area = GetComponent<RectTransform>().rect;
        return new Vector2(area.width, area.height);
    }

    GameObject CreateImage(string name, Sprite sprite, Color color, Vector2 size)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(transform, false);
        go.GetComponent<RectTransform>().sizeDelta = size;
        Image image = go.AddComponent<Image>();
        image.sprite = sprite;
        image.color = color;
        go.AddComponent<CanvasGroup>();
        return go;
    }

    /// <summary>
    /// FadeoutBackgroundImage cancels this tween when it comes first.
    /// </summary>
    void FadeOutLater(GameObject image, float delay, float duration)
    {
        LeanTween.alphaCanvas(image.GetComponent<CanvasGroup>(), 0, duration).setDelay(delay).setOnComplete(() =>
        {
            backgroundImages.Remove(image);
            Destroy(image);
        });
    }
}
