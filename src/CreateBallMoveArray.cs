using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CreateBallMoveArray : MonoBehaviour
{

    public float Speed=900;

    public delegate void CallBackEndEffect();
    public CallBackEndEffect callBackEndEffect;
    public CallBackEndEffect callBackEndAllEffect;


    public string NameLayer;

    public GameObject PrefabBallMove;



    List<BallMoveArray> listBall = new List<BallMoveArray>();

    public GameObject[] ArrayPos;

    public Vector2 ForceDown;
    public Vector2 ForceNormal;
    public Vector2 ForceUp;

    public float scale;
    public Color32 colorB;
    int saveNumberMetrics = 10;
    /// <summary>
    /// Each start clears the earlier balls first, so only one batch exists; numberMetric balls are
    /// spawned 0.1 s apart.
    /// </summary>
    public void StartCreateBall(int numberMetric = 1)
    {
        saveNumberMetrics = numberMetric;
        removeAllBall();
        // Started by name so StopCreateBall can stop it with the same string.
        StartCoroutine("CreateBall");
    }
    private void removeAllBall()
    {
        for (int i = 0; i < listBall.Count;i++)
        {
            Destroy(listBall[i].gameObject);
        }
        listBall.Clear();
    }
    public void StopCreateBall()
    {
        StopCoroutine("CreateBall");
        removeAllBall();
    }
    IEnumerator CreateBall()
    {
        for (int i = 0; i < saveNumberMetrics;i++)
        {
            createBall();
            yield return new WaitForSeconds(0.1f);
        }
        // The all-done callback fires a fixed 2.2 s after the last spawn, not when the balls
        // arrive; 10 balls give about 3.2 s in total.
        yield return new WaitForSeconds(2.2f);
        if (callBackEndAllEffect != null)
            callBackEndAllEffect();
    }
    void createBall()
    {
        GameObject cof = Instantiate(PrefabBallMove);
        // Spawned under the first waypoint's parent at its local position, so ArrayPos needs at
        // least one element.
        cof.transform.parent = ArrayPos[0].transform.parent.transform;
        cof.transform.localPosition = ArrayPos[0].transform.localPosition;
        cof.layer = LayerMask.NameToLayer(NameLayer);
        cof.GetComponent<Image>().color = colorB;
        cof.transform.localScale = new Vector2(scale,scale);
        BallMoveArray ballTemp = cof.GetComponent<BallMoveArray>();
        // Forces are multiplied by five before being handed to each ball.
        ballTemp.InitForce(ForceDown * 5, ForceNormal * 5, ForceUp * 5);
        ballTemp.Speed = Speed;
        ballTemp.arrayPos2 = ArrayPos;
        ballTemp.StartMove();
        ballTemp.callBackEndEffect = () =>
        {
            if (callBackEndEffect != null)
                callBackEndEffect();
        };
        listBall.Add(ballTemp);
    }
}
