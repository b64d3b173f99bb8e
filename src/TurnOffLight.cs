/*
 * Keeps Circle drifting without end. On start it resets this object's local position and scale,
 * then uses Circle's current height to pick the upper or lower band. Move tweens Circle to a
 * random point in that band and calls itself again each time a tween completes.
 */
using UnityEngine;
using System;
public class TurnOffLight : MonoBehaviour
{
    public GameObject Circle;
    public float Speed = 3f;


    private int yy = 1;
    void Start()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = new Vector3(1f, 1f, 1f);
        // A height of exactly zero counts as the lower band.
        if (Circle.transform.position.y > 0)
        {
            yy = 1;
        }
        else
        {
            yy = -1;
        }

        Move();

    }

    void Move()
    {

        float ranx = UnityEngine.Random.Range(-2.5f, 2.5f);
        // yy picks the band: y falls between 2.5 and 4.8 above the centre, or between -4.8 and
        // -2.5 below it.
        float rany = UnityEngine.Random.Range(2.5f, 4.8f) * yy;
        Vector3 des = new Vector3(ranx, rany);
        float dis = (des - Circle.transform.position).magnitude;
        // Time is distance divided by Speed, so 6 units at the default Speed of 3 takes 2 seconds.
        float time = dis / Speed;
        LeanTween.move(Circle, des, time)
         .setOnComplete(() =>
        {
            Move();
        });
    }
}
