using System;
using UnityEngine;
using UnityEngine.UI;

public class DTBNumberButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    internal void Initialize(int v, Action<int, GameObject> onButtonClick)
    {
        GetComponent<ChangeTextComponent>().SetText(v.ToString());
        // Each call adds one more listener, so initializing the button again sends duplicate
        // clicks.
        GetComponent<Button>().onClick.AddListener(() =>
        {
            onButtonClick(v, gameObject);
        });

    }
}
