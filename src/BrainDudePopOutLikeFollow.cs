/*
 * A popup whose OK closes it and starts OpenFacebookPage. That coroutine first tries to open the
 * page in the Facebook app and waits one second. It then opens the web page only if no application
 * pause came in between, since a pause is taken to mean the app switch worked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BrainDudePopOutLikeFollow : BrainDudePopOutBase
{

    /// <summary>
    /// Set by OnApplicationPause and cleared again once OpenFacebookPage has checked it.
    /// </summary>
    private bool leftApp;

    public override void WaitAction()
    {

    }

    public override void clickButtonClose()
    {
        base.clickButtonClose();
    }

    public override void clickButtonOK()
    {
        base.clickButtonOK();
        StartCoroutine("OpenFacebookPage");
    }

    IEnumerator OpenFacebookPage()
    {
        string linkFanpage = "https://www.facebook.com/examplegame/";

        // load the fan page in the Facebook app
        Application.OpenURL("fb://page/YOUR_FACEBOOK_PAGE_ID");

        yield return new WaitForSeconds(1f);
        if (leftApp == true)
        {
            leftApp = false;
        }
        else
        {
            Application.OpenURL(linkFanpage);
        }
    }

    void OnApplicationPause()
    {
        leftApp = true;
    }
}
