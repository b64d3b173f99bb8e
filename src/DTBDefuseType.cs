/*
 * Sets up each fuse-and-button pair with the round's defuse data and relays their defuse results
 * to a single callback. A failed defuse first locks every active defuse button for 2 seconds.
 */
using UnityEngine;

public class DTBDefuseType : MonoBehaviour
{
    private FuseAndButtonBehaviours.OnDefuseClickDelegate DefuseTypeCallback;
    public FuseAndButtonBehaviours[] FuseAndButtons;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Initialize(DTBDefuseData data, FuseAndButtonBehaviours.OnDefuseClickDelegate callback)
    {
        DefuseTypeCallback = callback;
        foreach (FuseAndButtonBehaviours fab in FuseAndButtons)
        {
            // All pairs share the same data object and report back through OnDefuse.
            fab.Initialize(data, OnDefuse);
        }
    }

    private void OnDefuse(GameObject go, bool defused, int index)
    {
        if (!defused)
        {
            foreach (FuseAndButtonBehaviours fab in FuseAndButtons)
            {
                // Only pairs active in the hierarchy are locked; inactive ones are skipped.
                if (fab.gameObject.activeInHierarchy)
                {
                    fab.DefuseButton.GetComponent<ButtonResponseComponent>().DisableInAWhile(2f);
                }
            }
        }
        DefuseTypeCallback(go, defused, index);
    }
}
