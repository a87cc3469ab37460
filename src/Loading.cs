/*
 * Hides banner ads and loads the PlayArea scene in the background with activation held back. A
 * timed counter fills the bar from 0 to 100 percent, and at 100 it lets the scene activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    public Image Loadimg;
    public float COUNTER;
    public Text PercentageText;
    AsyncOperation ASY;
    // Use this for initialization
    void Start()
    {
        if (FindObjectOfType<GoogleMobileAdsDemoScript>())
            FindObjectOfType<GoogleMobileAdsDemoScript>().HideBannerAds();

        ASY = SceneManager.LoadSceneAsync("PlayArea");
        ASY.allowSceneActivation = false;
        StartCoroutine("StartCounter");
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator StartCounter()
    {
        while (true)
        {
            // Each step waits 0.025 scaled seconds, so the bar takes at least 2.5 seconds to fill,
            // however fast the load finishes.
            yield return new WaitForSeconds(0.025f);
            COUNTER++;
            Loadimg.fillAmount = (COUNTER / 100);
            PercentageText.text = COUNTER.ToString() + "%";
            if (COUNTER >= 100)
            {
                ASY.allowSceneActivation = true;
                StopCoroutine("StartCounter");
            }
        }

    }
}
