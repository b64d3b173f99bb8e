using UnityEngine;
using Frontend;
using Backend;

public class GTFRouter : CountryRouter
{
    private static GTFRouter _instance;

    public static GTFRouter Instance
    {
        get
        {
            // Destroyed instances compare equal to null, prompting a fresh scene search.
            if (_instance == null)
            {
                _instance = FindObjectOfType<GTFRouter>();
            }

            return _instance;
        }
    }
}
