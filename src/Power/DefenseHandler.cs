/*
 * Base for defence actions, adding the DefenseType that the guard and mirror handlers pass to
 * PowerManager.
 */
using UnityEngine;

namespace Power
{
    public class DefenseHandler : ActionHandler
    {
        public DefenseType DefenseType;
    }
}
