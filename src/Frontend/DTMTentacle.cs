using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


namespace Frontend
{
    /// <summary>
    /// Inherits all of its behaviour from MathTentacle, unchanged.
    /// </summary>
    public class DTMTentacle : MathTentacle
    {
    }

}
