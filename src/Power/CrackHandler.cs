/*
 * Adds no members; it is a BlockActionHandler type used as it stands.
 */
using UnityEngine;
namespace Power
{
    public class CrackHandler : BlockActionHandler
    {
    }
}
