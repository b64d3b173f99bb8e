using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SideStroke : MonoBehaviour
{
    private static SideStroke _instance;
    public Image SideLeft;
    public Image SideRight;
    public Image BgLeft;
    public Image BgRight;

    private string saveStringColor = string.Empty;
    void Start()
    {
        // Only the first instance survives; later copies destroy themselves, so the strips persist
        // across scene loads.
        if (_instance != null)
        {
            Destroy(this.gameObject);
        }
        else if(_instance == null)
        {
            _instance = GameObject.FindObjectOfType<SideStroke>();

            SideLeft.color = ColorManager.Instance.ColorB1;
            SideRight.color = ColorManager.Instance.ColorB1;
            DontDestroyOnLoad(this.gameObject);
        }
    }

    private IEnumerator autoChangeColor()
    {
        yield return new WaitForSeconds(5.5f);
        changeColor();
        // Restarting by name makes the routine repeat every 5.5 seconds and lets StopCoroutine
        // stop it by that name.
        StartCoroutine("autoChangeColor");
    }

    private void changeColor()
    {
        string[] arrColors = new string[] {};
        string colorSelect = string.Empty;
        do
        {         
           colorSelect = arrColors[UnityEngine.Random.Range(0,arrColors.Length)];
        } while (colorSelect == saveStringColor);
 
        saveStringColor = colorSelect;
        setColor(Ulti.HexToColor32(saveStringColor, 255));
    }

    private void setColor(Color32 color)
    {
        LeanTween.color(SideLeft.GetComponent<RectTransform>(), color, 0.5f);
        LeanTween.color(SideRight.GetComponent<RectTransform>(), color, 0.5f);
    }
}
