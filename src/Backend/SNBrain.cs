/*
 * Uses MathBrain's behaviour unchanged under its own type.
 */
using UnityEngine;

namespace Backend
{
	public class SNBrain : MathBrain
	{
	}
}
