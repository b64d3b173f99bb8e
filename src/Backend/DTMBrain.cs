using UnityEngine;
using Backend;

namespace Backend
{
    /// <summary>
    /// Adds nothing to MathBrain; all of its behaviour is inherited.
    /// </summary>
    public class DTMBrain : MathBrain
    {

    }
}
