/*
 * Runs a mixing scene through button handlers that slide ingredients into place with iTween, show
 * hint sprites and enable colliders so the next step can be dragged or tapped. Objects are looked
 * up by name with GameObject.Find on each call, so each named object must exist and be active when
 * its handler runs. Steps are staged: the milk button shows the hand and enables the cap's button
 * after a 1.3 second Invoke, and tapping the cap then enables the milk box collider. MoveMixer
 * ends the scene by sliding the mixer away and asking nextSceneScript to move the next button.
 */
using UnityEngine;

public class Mixing : MonoBehaviour {
    /// <summary>
    /// World-space start point that OnClickSugarBtn snaps "sissor" back to before tweening it down
    /// again.
    /// </summary>
    Vector3 pos = new Vector3(2.42f, -4.62f, 0);

    void Start() {
        // Fixes the camera to a 3:2 aspect ratio whatever the screen shape.
        Camera.main.aspect = 1.5f;
        ElneRex.ShowAddBanner(ElneRex.BannerPosition.BOTTOM_CENTER);
    }

    void OnClickMilkCap() {
        // The cap is handed to CommonScript.RemoveFromChild before its animator is enabled.
        FindObjectOfType<CommonScript>().RemoveFromChild(GameObject.Find("cap"));
        GameObject.Find("cap").GetComponent<Animator>().enabled = true;
        GameObject.Find("milkbox").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = false;
    }

    public void OnClickFlourBtn(GameObject obj) {
        iTween.MoveTo(obj, iTween.Hash("x", -3.67f, "Y", -0.23f, "speed", 2.65f, "easetype", iTween.EaseType.easeOutBack, "isLocal", true));
        // The "sissor" drop starts 1.6 seconds after the button's own move begins.
        iTween.MoveTo(GameObject.Find("sissor"), iTween.Hash("y", -0.681f, "isLocal", true, "speed", 2f, "delay", 1.6f, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(GameObject.Find("chaaan"), iTween.Hash("x", 0f, "y", 0.29f, "speed", 3f, "easetype", iTween.EaseType.easeOutBounce));
    }

    public void OnClickMilkBtn(GameObject obj) {
        iTween.MoveTo(obj, iTween.Hash("x", 2.446f, "Y", 0.46f, "speed", 2.65f, "easetype", iTween.EaseType.easeOutBack, "isLocal", true));
        // The hand and the cap's button come on 1.3 seconds later through ShowHand; the string
        // must match that method's name for Invoke to find it.
        Invoke("ShowHand", 1.3f);
    }

    void ShowHand() {
        GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("cap").GetComponent<tk2dButton>().enabled = true;
    }

    public void OnClickSugarBtn(GameObject obj) {
        // Snapping "sissor" to pos first means its delayed drop always starts from the same place.
        GameObject.Find("sissor").transform.position = pos;
        iTween.MoveTo(obj, iTween.Hash("x", 2.47f, "Y", 0.39f, "speed", 2.65f, "easetype", iTween.EaseType.easeOutBack, "isLocal", true));
        iTween.MoveTo(GameObject.Find("sissor"), iTween.Hash("y", -0.681f, "isLocal", true, "speed", 2f, "delay", 1.6f, "easetype", iTween.EaseType.easeOutExpo));
        // "sissor" becomes draggable at once, before its delayed drop-in has finished.
        GameObject.Find("sissor").AddComponent<Drag>();
    }

    public void OnClickOilBtn(GameObject obj) {
        iTween.MoveTo(obj, iTween.Hash("x", 2.68f, "Y", 0.31f, "speed", 3.65f, "easetype", iTween.EaseType.linear, "isLocal", true));
    }

    public void OnClickEggBtn() {
        iTween.MoveTo(GameObject.Find("eggPot"), iTween.Hash("x", -3.03f, "y", -0.74f, "speed", 3.3f, "easetype", iTween.EaseType.easeOutBack));
        // The second egg pot starts its move 0.5 seconds after the first.
        iTween.MoveTo(GameObject.Find("eggPot (1)"), iTween.Hash("x", -3.8f, "y", -1.45f, "speed", 3.3f, "easetype", iTween.EaseType.easeOutExpo, "delay", 0.5f));
    }

    public void MoveGridDown(GameObject obj) {
        // A time-based tween: the grid reaches y -6 in one second whatever the distance, unlike
        // the speed-based moves elsewhere.
        iTween.MoveTo(obj, iTween.Hash("y", -6f, "time", 1f, "easetype", "linear"));
    }

    public void OnclickBakingBtn(GameObject obj) {
        iTween.MoveTo(obj, iTween.Hash("x", 2.6f, "Y", 0.43f, "speed", 3.65f, "easetype", iTween.EaseType.linear, "isLocal", true));
    }

    /// <summary>
    /// Shows the first egg in the bowl and sends its pot off to x -6; ShowEggInBown1 does the same
    /// for the second pot.
    /// </summary>
    public void ShowEggInBown() {
        GameObject.Find("eggInBowl").GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(GameObject.Find("eggPot"), iTween.Hash("x", -6f, "speed", 3.3f, "easetype", "linear"));
    }

    public void ShowEggInBown1() {
        GameObject.Find("eggInBowl (1)").GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(GameObject.Find("eggPot (1)"), iTween.Hash("x", -6f, "speed", 3.3f, "easetype", "linear"));
    }

    void OnClickOilHead() {
        // Enabling the oil pot's collider here makes it usable only after the head is tapped.
        GameObject.Find("oilPot").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("head").GetComponent<Animator>().enabled = true;
    }

    public void MoveMixer() {
        iTween.MoveTo(GameObject.Find("Mixer"), iTween.Hash("x", 8.4f, "y", 3.31f, "speed", 3f, "easetype", iTween.EaseType.easeOutCirc));
        // Passing false sends the next button to y -2.47.
        FindObjectOfType<nextSceneScript>().MoveNextButton(false);
        GameObject.Find("Mixture sound").GetComponent<AudioSource>().Stop();
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
    }

    void MoveButtonToSide() {
        // All three buttons move to x 6.11 together over one second.
        iTween.MoveTo(GameObject.Find("milkBtn"), iTween.Hash("x", 6.11f, "time", 1f, "easetype", iTween.EaseType.easeInOutCubic));
        iTween.MoveTo(GameObject.Find("flourBtn"), iTween.Hash("x", 6.11f, "time", 1f, "easetype", iTween.EaseType.easeInOutCubic));
        iTween.MoveTo(GameObject.Find("sugarBtn"), iTween.Hash("x", 6.11f, "time", 1f, "easetype", iTween.EaseType.easeInOutCubic));
    }
}
