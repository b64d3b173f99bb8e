/*
 * One tracker slot whose fill object starts hidden, is shown by Fill and is hidden again by
 * SetSetTracker.
 */
using UnityEngine;

public class QuestionTracker : MonoBehaviour {
    public GameObject FullFill;

    void Start() {
        FullFill.SetActive (false);
    }

    public void SetSetTracker() {
        FullFill.SetActive (false);
    }

    public void Fill() {
        FullFill.SetActive (true);
    }
}
