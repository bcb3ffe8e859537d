/*
 * Scene navigation: a scene number is stored in LoadingScene.SceneNumber, and 0.7 seconds later
 * the scene named "LoadingScene" is loaded. The home button also destroys the background sound and
 * final cake objects and replaces GameManager.Instance with a new one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class nextSceneScript : MonoBehaviour {

    public void OnClickNextBtn(int sceneNum) {
        LoadingScene.SceneNumber = sceneNum;
        Invoke("PlayNextScene", .7f);
    }

    void PlayNextScene() {
        SceneManager.LoadScene("LoadingScene");
    }

    public void MoveNextButton(bool isBtnUp) {
        if (isBtnUp) {
            // true moves the next button to y 2.47, false to -2.47, both after a one-second delay.
            iTween.MoveTo(GameObject.Find("nextBtn"), iTween.Hash("y", 2.47f, "easetype", iTween.EaseType.easeOutBack, "time", 1f, "delay", 1f));
        } else {
            iTween.MoveTo(GameObject.Find("nextBtn"), iTween.Hash("y", -2.47f, "easetype", iTween.EaseType.easeOutBack, "time", 1f, "delay", 1f));
        }
    }

    public void OnClickHomeBtn() {
        LoadingScene.SceneNumber = 17;
        Invoke("PlayNextScene", .7f);
        Destroy(GameObject.Find("bgsound"));
        Destroy(GameObject.Find("FinalCake"));
        GameManager.Instance = new GameManager();
    }
}
