/*
 * Runs the cream-mixing scene. The milk and butter moves enable the moved object's collider only
 * when the tween completes, through the EnableBoxCollider callback on this object. ShowButterParts
 * reveals four butter pieces and enables the spoon button. MixingEnd removes the stirrer's Drag,
 * slides it away and calls for the next button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mixing_cream : MonoBehaviour {
    Vector3 pos = new Vector3(2.42f, -4.62f, 0);

    void Start() {
        Camera.main.aspect = 1.5f;
        // At scene start the flame sprite fades to fully transparent over 0.12 seconds.
        iTween.FadeTo(GameObject.Find("flame"), iTween.Hash("alpha", 0f, "time", 0.12f));
        ElneRex.ShowAddBanner(ElneRex.BannerPosition.BOTTOM_CENTER);
    }

    public void OnClickMilkBtn(GameObject obj) {
        // The collider is enabled only when this move completes, through the oncomplete callback
        // on this object, which is handed the moved object.
        iTween.MoveTo(obj, iTween.Hash("x", 2.446f, "Y", 0.46f, "speed", 2.65f, "easetype", iTween.EaseType.easeOutBack, "isLocal", true,
            "Oncomplete", "EnableBoxCollider", "OnCompletetarget", gameObject, "oncompleteparams", obj));
    }

    /// <summary>
    /// Called by iTween when a move completes. The passed object must carry a BoxCollider.
    /// </summary>
    void EnableBoxCollider(GameObject obj) {
        obj.GetComponent<BoxCollider>().enabled = true;
    }

    public void OnClickSugarBtn(GameObject obj) {
        GameObject.Find("sissor").transform.position = pos;
        iTween.MoveTo(obj, iTween.Hash("x", 2.47f, "Y", 0.39f, "speed", 2.65f, "easetype", iTween.EaseType.easeOutBack, "isLocal", true));
        iTween.MoveTo(GameObject.Find("sissor"), iTween.Hash("y", -0.681f, "isLocal", true, "speed", 2f, "delay", 1.6f, "easetype", iTween.EaseType.easeOutExpo));
        GameObject.Find("sissor").AddComponent<Drag>();
    }

    public void OnclickButterBtn(GameObject obj) {
        // Only x is set, so the butter keeps its local y. Its collider comes on when it arrives,
        // as with the milk.
        iTween.MoveTo(obj, iTween.Hash("x", 2.8f, "speed", 2.65f, "easetype", iTween.EaseType.easeOutBack, "isLocal", true,
             "Oncomplete", "EnableBoxCollider", "OnCompletetarget", gameObject, "oncompleteparams", obj));
    }

    public void MoveMixer() {
        // The mixer leaves to the left here, at x -7.4.
        iTween.MoveTo(GameObject.Find("Mixer"), iTween.Hash("x", -7.4f, "y", 3.31f, "speed", 3f, "easetype", iTween.EaseType.easeOutCirc));
    }

    public void ShowButterParts() {
        GameObject.Find("butter1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("butter2").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("butter3").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("butter4").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("drop-butter").GetComponent<AudioSource>().Play();
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
        GameObject.Find("spoonBtn").GetComponent<Button>().enabled = true;
        GameObject.Find("spoonBtn").GetComponent<_2dxFX_Jelly>().enabled = true;
    }

    public void MoveStirer() {
        iTween.MoveTo(GameObject.Find("strirrer"), iTween.Hash("x", -3.44f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack));
    }

    public void MixingEnd() {
        // The Drag is removed before the move, so the stirrer can't be pulled while it slides off.
        Destroy(GameObject.Find("strirrer").GetComponent<Drag>());
        iTween.MoveTo(GameObject.Find("strirrer"), iTween.Hash("x", -6.44f, "y", 2.08f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack));
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
        FindObjectOfType<nextSceneScript>().MoveNextButton(false);
    }
}
