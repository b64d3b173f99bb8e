/*
 * Component holding one Color value set in the Inspector.
 */
using UnityEngine;

namespace Power
{
    public class BackgroundActionConfig : MonoBehaviour
    {
        public Color Color;
    }
}
