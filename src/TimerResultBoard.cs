/*
 * A result board with a time-up label, which is hidden each time the board is enabled and shown by
 * ShowTimeUp.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerResultBoard : ResultBoard
{
    public Text TimeUpText;
    
    public override void OnEnable()
    {
        base.OnEnable();

        TimeUpText.gameObject.SetActive(false);
    }

    public void ShowTimeUp()
    {
        TimeUpText.gameObject.SetActive(true);
    }
}
