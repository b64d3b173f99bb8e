/*
 * Asset listing Countries; GetCountryByName returns the first exact name match, or
 * default(Country).
 */
using UnityEngine;
using System.Collections.Generic;

public class CountryPackage : ScriptableObject {

    public string FileName;
    

    public List<Country> Countries;

    public Country GetCountryByName(string name)
    {
        foreach(Country c in Countries)
        {
            if (name == c.Name)
                return c;
        }
        return default(Country);

    }
}
