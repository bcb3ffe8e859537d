/*
 * Handles mouse clicks on "door_down", "door_up" and "redRoundBtn", chosen by the clicked object's
 * name. Each click disables the clicked collider, then switches the door sprites and guide hands
 * and plays a sound. Clicking "door_up" reads GameManager.Instance: before baking it slides the
 * mould named mouldName out and arms "ovenCollider"; after baking it makes that mould draggable
 * and arms "cakCollider".
 */
using UnityEngine.UI;
using UnityEngine;

public class door_func : MonoBehaviour {

    private void OnMouseDown()
    {
        // Disabling the collider first stops a second click on the same object; other code has to
        // re-enable it before it responds again.
        gameObject.GetComponent<BoxCollider>().enabled = false;

        if (gameObject.name == "door_down")
        {
            GameObject.Find("door_up").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("redRoundBtn").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("hand (3)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("doorSound").GetComponent<AudioSource>().Play();
        }

        if (gameObject.name == "door_up")
        {
            GameObject.Find("door_down").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;

            // isBaked false: the mould moves to x -3.44 at speed 3 with an overshooting ease.
            // isBaked true: the mould gets its collider back and a new Drag.
            if (GameManager.Instance.isBaked == false)
            {

                iTween.MoveTo(GameObject.Find(GameManager.Instance.mouldName), iTween.Hash("x", -3.44f, "speed", 3f,
                    "easetype", iTween.EaseType.easeOutBack));

                GameObject.Find("ovenCollider").GetComponent<BoxCollider>().enabled = true;
                GameManager.Instance.isBaked = false;
              
            }

            else
            {

                GameObject.Find("hand (4)").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find(GameManager.Instance.mouldName).GetComponent<BoxCollider>().enabled = true;
                GameObject.Find(GameManager.Instance.mouldName).AddComponent<Drag>();
                GameObject.Find("cakCollider").GetComponent<BoxCollider>().enabled = true;
            }

            GameObject.Find("doorSound").GetComponent<AudioSource>().Play();

        }

        if (gameObject.name == "redRoundBtn")
        {
            // Turns the button to z 177 over 1 s, enables the "onBtn" UI button and moves the
            // guide hand from "hand (3)" to "hand (2)".
            iTween.RotateTo(gameObject, iTween.Hash("z", 177f, "time", 1f, "easetype", "linear"));
            GameObject.Find("onBtn").GetComponent<UnityEngine.UI.Button>().enabled = true;

            GameObject.Find("hand (2)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("hand (3)").GetComponent<SpriteRenderer>().enabled = false;

            GameObject.Find("click-9").GetComponent<AudioSource>().Play();
        }

    }

}
