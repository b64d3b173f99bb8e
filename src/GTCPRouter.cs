using UnityEngine;
using Frontend;
using Backend;

public class GTCPRouter : CountryRouter
{
    private static GTCPRouter _instance;

    public static GTCPRouter Instance
    {
        get
        {
            // Destroyed instances compare equal to null, so the scene is searched again.
            if (_instance == null)
            {
                _instance = FindObjectOfType<GTCPRouter>();
            }

            return _instance;
        }
    }
}
