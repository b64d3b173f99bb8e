using Backend;
using DG.Tweening;
using Frontend;
using UnityEngine;
using UnityEngine.UI;

public class MNRouter : MathRouter
{
    private static MNRouter _instance;
    public MNRouter() { }

    public static MNRouter Instance
    {
        get
        {
            // Also true for a destroyed router, so a reloaded scene is searched again.
            if (_instance == null)
            {
                _instance = FindObjectOfType<MNRouter>();
            }

            return _instance;
        }
    }
}
