using UnityEngine;
using Frontend;
using Backend;

public class GTCTRoutine : CountryRouter
{
    private static GTCTRoutine _instance;

    public static GTCTRoutine Instance
    {
        get
        {
            // Unity treats a destroyed instance as null, so the scene is searched again.
            if (_instance == null)
            {
                _instance = FindObjectOfType<GTCTRoutine>();
            }

            return _instance;
        }
    }
}
