/*
 * Locks a button behind a Unity Ads rewarded video. Until the video is finished once, a click
 * plays the ad, and the button is interactable only while the placement is ready; the icon
 * switches between the video and lock sprites. A finished video stores 1 in PlayerPrefs under the
 * object's name, removes the ad listener and destroys this component and the icon. The button then
 * works as a plain button, also on later runs.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class RewardedButton: MonoBehaviour {

    Button myButton;
    public GameObject videoIcon;
    Sprite videoIconSprite;
    public Sprite lockIcon;
    string placementId = "rewardedVideo";

    // Use this for initialization
    void Start() {
        myButton = GetComponent<Button>();
        videoIconSprite = videoIcon.transform.GetComponent<Image>().sprite;
        if (myButton) {
            myButton.onClick.AddListener(ShowAd);
        }

        // GetInt returns 0 for a missing key, so only a reward stored earlier skips the ad.
        if (PlayerPrefs.GetInt(gameObject.name) == 1) {
            myButton.onClick.RemoveListener(ShowAd);
            // Destroying this component ends the Update loop that ties interactable to ad
            // readiness.
            Destroy(this);
            Destroy(videoIcon);
            myButton.interactable = true;
        }
    }

    // Update is called once per frame
    void Update() {
        if (myButton) {
            myButton.interactable = Advertisement.IsReady(placementId);
            if (myButton.interactable) {
                videoIcon.GetComponent<Image>().sprite = videoIconSprite;
            } else {
                videoIcon.GetComponent<Image>().sprite = lockIcon;
            }
        }
    }

    void ShowAd() {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(placementId, options);
    }

    void HandleShowResult(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                Debug.Log("-----------------------------Video completed - Offer a reward to the player-----------------------");
                PlayerPrefs.SetInt(gameObject.name, 1);
                myButton.onClick.RemoveListener(ShowAd);
                Destroy(this);
                Destroy(videoIcon);
                myButton.interactable = true;
                break;
            case ShowResult.Skipped:
                // Skipped and failed results leave the listener in place, so the player can try
                // again.
                Debug.LogWarning("------------------------Video was skipped - Do NOT reward the player-------------------------------");

                break;
            case ShowResult.Failed:
                Debug.LogError("---------------------------------Video failed to show-------------------------------------");
                break;
        }
    }
}
