/*
 * Math brain variant that adds nothing; all its behaviour comes from MathBrain.
 */
using UnityEngine;
using Backend;

namespace Backend{
	public class ANBrain : MathBrain
	{
		
	}
}
