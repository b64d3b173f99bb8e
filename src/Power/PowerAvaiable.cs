using System.Collections.Generic;

namespace Power
{
    /// <summary>
    /// A power a player can still use in this game: its id, the handlers that run for the current
    /// game and whether it attacks, defends or both.
    /// </summary>
    public class PowerAvaiable
    {
        public PowerID Id;
        public List<HandlerId> HandlerList;
        public PowerType Type;
    }
}
