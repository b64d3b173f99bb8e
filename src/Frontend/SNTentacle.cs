/*
 * Uses MathTentacle's behaviour unchanged under its own type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Frontend
{
	public class SNTentacle : MathTentacle
	{}
}
