/*
 * Declares a MathBrain subclass with no members; all behaviour is inherited.
 */
using UnityEngine;
using Backend;
using Frontend;
namespace Backend
{
    public class MNBrain : MathBrain
    {
    }
}
