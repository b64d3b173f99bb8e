/*
 * Starts an endless back-and-forth slide on the arrow. It first shifts by half of distance away
 * from its placed x (left if isPrev, else right), then ping-pongs a further distance that way
 * every 0.5 s. For example, distance 20 from x 0 slides between 10 and 30.
 */
using UnityEngine;
using UnityEngine.UI;
public class ArrowEffectMarioRun : MonoBehaviour
{
    public bool isPrev;
    public float distance = 20;
    private void Start()
    {
        Vector3 pos = transform.localPosition;
        if(isPrev)
        {
            pos.x -= distance / 2;
        }
        else
        {
            pos.x += distance / 2;
        }
        transform.localPosition = pos;
        float valueMoveX = 0;
        if(isPrev)
        {
            valueMoveX = -distance;
        }
        else
        {
            valueMoveX = distance;
        }
        LeanTween.moveLocalX(gameObject, pos.x + valueMoveX, 0.5f).setLoopPingPong();
    }
}
