/*
 * Base for pop-out panels. waitToDestroy waits timeToAlphaWhenOut seconds, destroys the panel,
 * then calls TopBarAvatar's MoveAndChangeColorMoney(false).
 */
using System.Collections;

using UnityEngine;



public class PopOutBasic : MonoBehaviour {
    [System.NonSerialized]
    public float timeToAlphaWhenStart = 0.8f;

    [System.NonSerialized]
    public float timeToAlphaWhenOut = 0.4f;



    private IEnumerator waitToDestroy() {
        yield return new WaitForSeconds(this.timeToAlphaWhenOut);
        UnityEngine.Object.Destroy(base.gameObject);
        TopBarAvatar.Instance.MoveAndChangeColorMoney(false);
    }
}
