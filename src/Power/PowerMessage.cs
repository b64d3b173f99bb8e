using UnityEngine;

namespace Power
{
    /// <summary>
    /// The notification texts for both players when a power is used; a null text shows no
    /// notification on that side.
    /// </summary>
    public class PowerMessage
    {
        public string MessageForFromPlayer;
        public string MessageForToPlayer;
        public Color FromPlayerColor;
        public Color ToPlayerColor;
    }
}
