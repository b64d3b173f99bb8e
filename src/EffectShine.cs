using UnityEngine;

public class EffectShine : MonoBehaviour
{
    public GameObject PrefabShine;
    public GameObject positionV;

    void Start()
    {

    }
    /// <summary>
    /// Grows a shine at positionV's local spot from zero to 1.7 over 0.4 s after the delay, then
    /// destroys it.
    /// </summary>
    public void ShowShine(float delay)
    {
        GameObject cof = GameObject.Instantiate(PrefabShine, Vector3.zero, Quaternion.identity);
        cof.transform.parent = this.transform;
        cof.transform.localScale = Vector3.zero;
        cof.transform.localPosition = positionV.transform.localPosition;
        LeanTween.scale(cof, Vector3.one * 1.7f, 0.4f).setDelay(delay).setOnComplete(() =>
        {
            Destroy(cof);
        }).setEase(LeanTweenType.easeOutQuint);
    }
}
