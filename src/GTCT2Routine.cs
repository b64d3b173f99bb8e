using UnityEngine;
using Frontend;
using Backend;

public class GTCT2Routine : CountryRouter
{
    private static GTCT2Routine _instance;

    public static GTCT2Routine Instance
    {
        get
        {
            // Returns null while no GTCT2Routine exists; a destroyed one triggers a new search.
            if (_instance == null)
            {
                _instance = FindObjectOfType<GTCT2Routine>();
            }

            return _instance;
        }
    }
}
