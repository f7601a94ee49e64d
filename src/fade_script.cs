/*
 * Fades fadeImg's UI Image in and out while all audio is paused. fadeOut adds 0.1 alpha every 0.05
 * s by restarting itself until alpha reaches 1, waits 0.3 s, then starts fadeIn. fadeIn lowers
 * alpha by 0.15 every 0.07 s until it reaches 0, then hides the image, restores opaque white and
 * unpauses audio. active skips the darkening and fades in from full alpha after 0.5 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class fade_script : MonoBehaviour
{
    public GameObject fadeImg;
    [HideInInspector]
    public float tranparancy;
    [HideInInspector]
    public float tranparancy1 = 1;
    // Use this for initialization
    void Start()
    {
        // Static is set only once Start has run.
        Static = this;
    }

    public static fade_script Static;

    public IEnumerator fadeOut()
    {
        fadeImg.SetActive(true);

        AudioListener.pause = true;

        yield return new WaitForSeconds(0.05f);

        Color colr = fadeImg.GetComponent<UnityEngine.UI.Image>().color;
        tranparancy += 0.1f;
        colr.a = tranparancy;
        fadeImg.GetComponent<UnityEngine.UI.Image>().color = colr;

        if (fadeImg.GetComponent<UnityEngine.UI.Image>().color.a < 1)
        {
            StartCoroutine(fadeOut());
        }
        else
        {
            //here logic apply for fade in
            yield return new WaitForSeconds(0.3f);
            StartCoroutine(fadeIn());
        }
    }



    IEnumerator fadeIn()
    {

        yield return new WaitForSeconds(0.07f);
        Color colr = fadeImg.GetComponent<UnityEngine.UI.Image>().color;
        //increase curtain rise speed
        tranparancy1 = tranparancy1 - 0.15f;
        colr.a = tranparancy1;
        fadeImg.GetComponent<UnityEngine.UI.Image>().color = colr;
        if (fadeImg.GetComponent<UnityEngine.UI.Image>().color.a > 0)
        {
            StartCoroutine(fadeIn());
        }
        else
        {

            if (!GameManager.Instance.FadeProcess)
            {

                GameManager.Instance.FadeProcess = true;


                // The two counters are reset here only while FadeProcess is still false; active
                // resets them itself.
                tranparancy = 0;
                tranparancy1 = 1;


            }



            fadeImg.SetActive(false);
            fadeImg.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 1);
            AudioListener.pause = false;

        }
    }



    public IEnumerator active()
    {
        fadeImg.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        tranparancy = 0;
        tranparancy1 = 1;
        StartCoroutine(fadeIn());
    }
}
