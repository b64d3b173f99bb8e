using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadImageUtil : MonoBehaviour
{
    public delegate void LoadPictureCallback(Texture2D texture, Image image);

    private static IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback,Image image)
    {
        Debug.Log(url);
        // WWW request
        WWW www = new WWW(url);

        // wait for busy work to finish
        yield return www;
        if (callback != null)
        {
            // The callback gets the texture before the image's sprite is replaced.
            callback(www.texture, image);
        }
        // Runs whether or not a callback was given; addImage skips a null image but still builds
        // the sprite.
        addImage(www.texture, image);
    }

    public static bool isErrorImage(Texture tex)
    {
        // A missing texture is never treated as an error image.
        if (!tex) return false;
        if (tex.name == string.Empty && tex.height == 8 && tex.width == 8 && tex.filterMode == FilterMode.Bilinear && tex.anisoLevel == 1 && tex.wrapMode == TextureWrapMode.Repeat && tex.mipMapBias == 0)
            return true;
        return false;
    }

    public static void ChangeImageToGreyscale(Image image)
    {
        Texture2D greyscaleTexture = ConvertToGrayscale(image.sprite.texture);
        // The new sprite reuses the original's rect, with a centred pivot and 100 pixels per unit.
        Sprite greyscaleSprite = Sprite.Create(greyscaleTexture,image.sprite.rect, new Vector2(0.5f, 0.5f),100);
        // Using overrideSprite leaves image.sprite untouched, so clearing the override restores
        // the colour version.
        image.overrideSprite = greyscaleSprite;
    }

    private static void addImage(Texture2D texture,Image image)
    {
        Sprite sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        if (image != null)
        {
            image.overrideSprite = sprite;
        }
    }

    public static Texture2D ConvertToGrayscale(Texture2D graph)
    {
        var tempTxt = new Texture2D(graph.width, graph.height, TextureFormat.RGBA32, false);
        // The source texture must be readable for GetPixels32.
        var originalColors = graph.GetPixels32();
        for (var x = 0; x < tempTxt.width; x++)
        {
            for (var y = 0; y < tempTxt.height; y++)
            {
                // Pixels are stored row by row from the bottom, so index = x + y * width.
                var curPixel = originalColors[x + y * tempTxt.width];
                var value = ((65536 + curPixel.r) * 256 + curPixel.g) * 256 + curPixel.b; ;
                var b = value % 256;
                value = Mathf.FloorToInt(value / 256);
                var g = value % 256;
                value = Mathf.FloorToInt(value / 256);
                var r = value % 256;
                var bw = 0.2126f * r / 255.0f + 0.7152f * (g / 255.0f) + 0.0722f * (b / 255.0f);
                // Brightens the grey value by 10%.
                bw *= (1 + .1f);
                var newColor = new Color(bw, bw, bw, curPixel.a / 255.0f);
                tempTxt.SetPixel(x,y,newColor);
            }
        }
        // Uploads the pixels without mipmaps and keeps the texture readable.
        tempTxt.Apply(false, false);
        return tempTxt;
    }

    /// <summary>
    /// Load Pictures from url
    /// </summary>
    /// <param name="url">Path to load</param>
    /// <param name="callback">callback when done</param>
    public static void LoadImageAndOverwriteImage(string url, LoadPictureCallback callback,Image image)
    {
        Coroutiner.StartCoroutine(LoadPictureEnumerator(url, callback,image));
    }
}
