/*
 * Runs the baking step. The on button sets GameManager isBaking. Update then fades in the third
 * child sprite of the object named by cake_Name until it is opaque, then ends baking, sets isBaked
 * and enables the off button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Oven_ : MonoBehaviour {
    Color clr;

    void Start() {
        Camera.main.aspect = 1.5f;
        ElneRex.ShowAddBanner(ElneRex.BannerPosition.BOTTOM_CENTER);
    }

    public void OnClickOnBtn() {
        print(GameManager.Instance.cake_Name+" Name is :");
        GameManager.Instance.isBaking = true;
        iTween.RotateTo(GameObject.Find("redRoundBtn"), iTween.Hash("z", 0f, "time", 4f, "easetype", "linear"));
    }

    public void OnclickOffBtn() {
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("door_up").GetComponent<BoxCollider>().enabled = true;
    }

    private void Update() {
        if (GameManager.Instance.isBaking) {
            print("Cake Name is :" + GameManager.Instance.cake_Name);
            clr = GameObject.Find(GameManager.Instance.cake_Name).transform.GetChild(2).GetComponent<SpriteRenderer>().color;
            // Adding deltaTime/4 each frame takes alpha from 0 to 1 in about four seconds,
            // matching the four-second dial turn; from 0.5 it would take two.
            clr.a += Time.deltaTime / 4;
            GameObject.Find(GameManager.Instance.cake_Name).transform.GetChild(2).GetComponent<SpriteRenderer>().color = clr;
            // Once alpha reaches 1, isBaking turns false, so this block stops running from the
            // next frame.
            if (clr.a >= 1) {
                GameManager.Instance.isBaking = false;
                GameObject.Find("hand (2)").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("offBtn").GetComponent<Button>().enabled = true;
                GameManager.Instance.isBaked = true;
                GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
            }
        }
    }
}
