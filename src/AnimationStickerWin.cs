using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class AnimationStickerWin : MonoBehaviour
{

    public GameObject VictoriaObj;
    [System.NonSerialized]
    public PlayerPosition Player;

    /// <summary>
    /// Player is read once here, so it must be set before the first activation; VictoriaObj appears
    /// 0.4 s later.
    /// </summary>
    void Start()
    {
        if (GameData.IsOfflineMode && Player == PlayerPosition.TOP)
        {
            OMCommon.SetScaleRevertX(VictoriaObj);
        }
        StartCoroutine("waitToShow");
    }

    IEnumerator waitToShow()
    {
        yield return new WaitForSeconds(0.4f);
        VictoriaObj.SetActive(true);
    }
}
