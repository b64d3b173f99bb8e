/*
 * Launches a burst of tinted balls that fly along a Bezier curve between four marker objects. Each
 * arrival is reported through callBackEndEffect before that ball is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallMovePipe : MonoBehaviour {

    public GameObject PrefabBall;
    public GameObject StartPoint, StartControl, EndPoint, EndControl;
    public Color32 ColorBall;
    public delegate void CallBackEndEffect();
    public CallBackEndEffect callBackEndEffect;
    RectTransform rectContent;
    Vector2 sizeDelta;

    void Start() {
        rectContent = GetComponent<RectTransform>();
        sizeDelta = rectContent.sizeDelta;
    }
    public void CreateBall() {

        // Balls start 0.2 s apart and each flight lasts 1.4 s, so with 15 balls the last one
        // leaves at 2.8 s and lands about 4.2 s after the call.
        int numberBall = 15;

        for (int i = 0; i < numberBall; i++) {
            GameObject ball = oneBall();
            LTBezierPath ltPath = new LTBezierPath(new Vector3[] { StartPoint.transform.position, StartControl.transform.position, EndControl.transform.position, EndPoint.transform.position });
            Vector3 scaler = ltPath.point(0.6f);

            LeanTween.move(ball, ltPath, 1.4f).setDelay(i * 0.2f).setEase(LeanTweenType.easeOutQuart).setOnComplete(() => {
                if (callBackEndEffect!= null) {
                    callBackEndEffect();
                }
                Destroy(ball);
            });

        }

    }

    private GameObject oneBall() {
        GameObject ball = Instantiate(PrefabBall, StartPoint.transform.position, Quaternion.identity);
        // Assigning parent keeps the world position, so the ball still starts on StartPoint.
        ball.transform.parent = gameObject.transform;
        float scaleRandom = Random.Range(0.3f, 0.5f);
        ball.transform.localScale = new Vector3(scaleRandom, scaleRandom, scaleRandom);
        // The prefab must carry an Image for the tint to apply.
        ball.GetComponent<Image>().color = ColorBall;
        return ball;
    }


}
