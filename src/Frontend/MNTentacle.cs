/*
 * Declares a MathTentacle subclass with no members; all behaviour is inherited.
 */
using UnityEngine;
using Frontend;
namespace Frontend
{
    public class MNTentacle : MathTentacle
    {

    }
}
