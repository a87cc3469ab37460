/*
 * Hides banner ads and loads the SelectCar scene with activation held back, while a counter fills
 * the progress bar and its percentage text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading1 : MonoBehaviour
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

        ASY = SceneManager.LoadSceneAsync("SelectCar");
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
            // The step wait here is a tenth of the PlayArea loader's, and activation is allowed
            // once the counter reaches 99, so the text reads 99% at that moment.
            yield return new WaitForSeconds(0.0025f);
            COUNTER++;
            Loadimg.fillAmount = (COUNTER / 100);
            PercentageText.text = COUNTER.ToString() + "%";
            if (COUNTER >= 99)
            {
                ASY.allowSceneActivation = true;
                StopCoroutine("StartCounter");
            }
        }

    }
}
