/*
 * Switches a mixing machine with paired on and off buttons. Each state shows one button's sprite
 * and collider, hides the other's, and switches the "mixcher2" animator and the fruitSelection
 * animation together. When the animation ends, OnAnimationEnd raises the mixer and plays the
 * completion particles. One second later, through Invoke, it slides the whole machine away, shows
 * the next button and stops the mixing sound.
 */
using UnityEngine;

public class mixingMachine : MonoBehaviour {

    void OnclickOffBtn() {
        GameObject.Find("mixcher2").GetComponent<Animator>().enabled = false;
        FindObjectOfType<fruitSelection>().StopAnimation();

        GameObject.Find("onBtn").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("offBtn").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("offBtn").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("onBtn").GetComponent<BoxCollider>().enabled = true;
    }

    void OnClickOnBtn() {

        // Lowers the mixer to local y -1.503 for mixing; OnAnimationEnd raises it back to -1.03.
        iTween.MoveTo(GameObject.Find("mixcher2"), iTween.Hash("y", -1.503f, "speed", 4f, "easetype", "linear", "isLocal", true));
        GameObject.Find("mixcher2").GetComponent<Animator>().enabled = true;
        FindObjectOfType<fruitSelection>().PlayFruitMixingAnimation();

        GameObject.Find("onBtn").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("offBtn").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("offBtn").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("onBtn").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Mixture sound").GetComponent<AudioSource>().Play();

    }

    public void OnAnimationEnd() {
        GameObject.Find("offBtn").GetComponent<BoxCollider>().enabled = true;

        iTween.MoveTo(GameObject.Find("mixcher2"), iTween.Hash("y", -1.03f, "speed", 4f, "easetype", "linear", "isLocal", true));
        GameObject.Find("mixcher2").GetComponent<Animator>().enabled = false;

        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
        // The string must match MoveMachineBack exactly for Invoke to find it.
        Invoke("MoveMachineBack", 1f);
    }

    void MoveMachineBack() {
        iTween.MoveTo(GameObject.Find("MixingMachine"), iTween.Hash("x", -10.754f, "y", 1.55f, "easetype", "linear", "speed", 4.5f));
        FindObjectOfType<nextSceneScript>().MoveNextButton(false);
        GameObject.Find("Mixture sound").GetComponent<AudioSource>().Stop();
    }
}
