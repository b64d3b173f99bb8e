/*
 * GTCT2Brain adds no members and takes all its behaviour from CountryBrain.
 */
using UnityEngine;

namespace Backend
{
    public class GTCT2Brain : CountryBrain
    {
    }
}
