/*
 * Moves a UI ball along a curved path through the arrayPos2 markers, then hands it to 2D physics
 * with one of three preset forces and fades and destroys it. InitForce must supply the forces
 * before Start, because Start copies ForceUp into currentForce. SetForce then picks one force, and
 * StartMove runs the path, adds a Rigidbody2D, pushes it with the chosen force and starts
 * waitToHide. callBackEndEffect fires just before the fade.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class BallMoveArray : MonoBehaviour
{
    [System.NonSerialized]
    public Vector2 ForceDown;
    [System.NonSerialized]
    public Vector2 ForceNormal;
    [System.NonSerialized]
    public Vector2 ForceUp;
    [System.NonSerialized]
    public GameObject[] arrayPos2;
    public delegate void CallBackEndEffect();
    public CallBackEndEffect callBackEndEffect;
    public float Speed = 3;
    private int currentIndex = 1;
    [System.NonSerialized]
    public bool isDestroyWhenCollider = false;
    private Vector2 currentForce;
    public void Start()
    {
        // This runs once before the first frame, so a SetForce call made earlier is overwritten
        // with ForceUp.
        currentForce = ForceUp;
    }
    public void StartMove()
    {
        List<Vector3> listPath = new List<Vector3>();
        foreach (GameObject PosMove in arrayPos2)
        {
            listPath.Add(PosMove.GetComponent<RectTransform>().localPosition);
        }
        // The 2.2 s Catmull-Rom path uses a linear ease, and physics takes over only once the path
        // completes.
        transform.GetComponent<RectTransform>().DOLocalPath(listPath.ToArray(), 2.2f, PathType.CatmullRom,PathMode.Full3D,10).SetEase(Ease.Linear).OnComplete(()=>
        {   
            var rigi = gameObject.AddComponent<Rigidbody2D>();
            rigi.AddForce(currentForce);
            rigi.useAutoMass = true;
            // The coroutine is started by name, so renaming waitToHide breaks this call.
            StartCoroutine("waitToHide");
        });
    }
    private void moveByIndex(int index)
    {
        if (index >= arrayPos2.Length)
        {
            var rigi = gameObject.AddComponent<Rigidbody2D>();
            rigi.AddForce(currentForce);
            rigi.useAutoMass = true;
            StartCoroutine("waitToHide");
            return;
        }
        Vector3 targetPos = arrayPos2[index].transform.localPosition;
        float mag = (targetPos - gameObject.transform.localPosition).magnitude;
        // Duration scales with distance so the ball moves at Speed units per second; 300 units at
        // Speed 3 take 100 s.
        float timeMove = mag / Speed;
        LeanTween.moveLocal(gameObject, targetPos, timeMove).setOnComplete(() =>
        {
            // Each leg's completion advances to the next marker. Past the last marker the ball
            // switches to physics, as StartMove does.
            currentIndex++;
            moveByIndex(currentIndex);
        });
    }
    IEnumerator waitToHide()
    {
        // A zero wait still defers the callback and the fade until a later frame.
        yield return new WaitForSeconds(0f);
        if (callBackEndEffect != null)
        {
            callBackEndEffect.Invoke();
        }
        Ulti.AlphaCanvasGroup(gameObject, 0, 1).setOnComplete(() =>
        {
            Destroy(gameObject);
        });
    }
    public void InitForce(Vector2 forceDown, Vector2 forceNormal, Vector2 forceUp)
    {
        ForceDown = forceDown;
        ForceNormal = forceNormal;
        ForceUp = forceUp;
    }
    public void SetForce(TypeForce type)
    {
        if (type == TypeForce.UP)
        {
            currentForce = ForceUp;
        }
        else if (type == TypeForce.NORMAL)
        {
            currentForce = ForceNormal;
        }
        else if (type == TypeForce.DOWN)
        {
            currentForce = ForceDown;
        }
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        // With isDestroyWhenCollider set, touching anything on the TOP layer removes the ball at
        // once.
        if(isDestroyWhenCollider)
        {
            if(coll.gameObject.layer == LayerMask.NameToLayer("TOP"))
            {
                Destroy(gameObject);
            }
        }
    }
}
