/*
 * Fills a loading bar in roughly 589 yielded steps of 0.0017, then enables the MenuManager on the
 * same object and disables this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LoadingBeforeMenu : MonoBehaviour
{

    public Image loadingBar;

    IEnumerator Start()
    {
        loadingBar.fillAmount = 0f;
        for (float i = 0f; i <= 1f; i += 0.0017f)

        {
            yield return new WaitForSeconds(0f);
            loadingBar.fillAmount += 0.0017f;
        }
        GetComponent<MenuManager>().enabled = true;
        GetComponent<LoadingBeforeMenu>().enabled = false;
    }
}
