using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// One reel column that scrolls at speed until braking starts, then slows to zero and fires
/// EndAnimation once.
/// </summary>
public class JackpotMoveCol : MonoBehaviour {
    public DirectionMoveCol DirectionMove;
    public GameObject ImageBounce;

    public OnEndAnimation EndAnimation;

    public float speed = 100;
    public float yStart = 100;
    public float timeToStop = 1.5f;
    bool isFirst = false;
    bool isStopAnimation = false;

    RectTransform rect;

    float v;

    public void StartAnimation () {
        rect = GetComponent<RectTransform>();
        isFirst = true;
        // The braking step is a tenth of the starting speed, so speed reaches zero ten frames
        // after braking starts; e.g. 100 drops by 10 per frame.
        v = speed / 10f;
        StartCoroutine("waitToStop");
	}

    IEnumerator waitToStop() {
        // Braking begins at four fifths of timeToStop; e.g. 1.5 s gives 1.2 s, followed by the ten
        // braking frames.
        yield return new WaitForSeconds(timeToStop - timeToStop / 5f);
        isStopAnimation = true;
    }

    void Update() {
        if (!isFirst) {
            return;
        }
        if (isStopAnimation) {
            speed -= v;
            if (speed <= 0) {
                // Cleared before the callback so the end is reported only once.
                isFirst = false;
                if (EndAnimation != null) {
                    EndAnimation();
                }
                return;
            }
        }
        Vector3 pos = rect.localPosition;
        if (DirectionMove == DirectionMoveCol.DOWN) {
            pos.y -= Time.deltaTime * speed;
            if (rect.localPosition.y <= -yStart) {
                pos.y = yStart;
            }
        }
        else {
            pos.y += Time.deltaTime * speed;
            if (rect.localPosition.y >= yStart) {
                pos.y = -yStart;
            }
        }
        rect.localPosition = pos;
    }
    public delegate void OnEndAnimation();
}
