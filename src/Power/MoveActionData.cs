/*
 * Button power settings extended with a speed and a movement type.
 */
using System;

namespace Power
{
    public class MoveActionData : ButtonActionConfig
    {
	    public float Speed;
	    public MoveType Type;
    }
}
