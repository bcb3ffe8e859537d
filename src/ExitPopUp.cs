/*
 * Shows an exit panel while Escape is held, tinting it with a random entry of arrayOfColors and
 * hiding the optional main-page buttons. NoButton reverses this, restoring a white tint and the
 * buttons. YesButton quits, and the rate and more-fun handlers open the stored Android URLs. Every
 * handler plays the click sound first.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class ExitPopUp : MonoBehaviour
{

    public GameObject ExitPopBg;
    public GameObject playOfMainPage;
    public GameObject rateOfMainPage;
    public GameObject moreFunOfMainPage;
    public AudioSource buttonAudioSource;
    public AudioClip buttonClickSound;
    public Color[] arrayOfColors = new Color[7];
    public string RateUs_Android;
    public string MoreFun_Android;
    public string RateUs_iOS;
    public string MoreFun_iOS;

    void Start()
    {
        ExitPopBg.SetActive(false);
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, so the activeSelf check below keeps the
        // panel from opening again and picking a new color each frame.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (!ExitPopBg.activeSelf)
            {
                // The integer Random.Range leaves out its upper bound, so the index runs from 0 to
                // Length-1, e.g. 0..6 for the default seven colors.
                ExitPopBg.GetComponent<Image>().color = arrayOfColors[UnityEngine.Random.Range(0, arrayOfColors.Length)];
                Debug.Log("Exit Button Pressed");
                ExitPopBg.SetActive(true);

                if (playOfMainPage != null)
                {
                    playOfMainPage.SetActive(false);
                }

                if (rateOfMainPage != null)
                {
                    rateOfMainPage.SetActive(false);
                }

                if (moreFunOfMainPage != null)
                {
                    moreFunOfMainPage.SetActive(false);
                }

            }
        }
    }

	//YesButton
	public void YesButton()
	{
		buttonAudioSource.PlayOneShot (buttonClickSound);
		// Application.Quit does nothing in the Editor, so this only closes a built player.
		Application.Quit();
	}

	//NoButton
	public void NoButton()
	{		
		buttonAudioSource.PlayOneShot (buttonClickSound);
		ExitPopBg.GetComponent<Image> ().color = Color.white;
		ExitPopBg.SetActive (false);
		if (playOfMainPage != null) 
		{
			playOfMainPage.SetActive (true);
		}

		if (rateOfMainPage != null) 
		{
			rateOfMainPage.SetActive (true);
		}

		if (moreFunOfMainPage != null) 
		{
			moreFunOfMainPage.SetActive (true);
		}
	}

	//Rate Button
	public void rateButton()
	{
		buttonAudioSource.PlayOneShot (buttonClickSound);
		Application.OpenURL (RateUs_Android);

	}

	//MoreFun Button
	public void moreFunButton()
	{
		buttonAudioSource.PlayOneShot (buttonClickSound);
		Application.OpenURL (MoreFun_Android);
	}
}
