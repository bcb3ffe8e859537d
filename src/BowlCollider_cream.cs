/*
 * Runs the bowl step of a shorter drag-and-drop recipe with no eggs and no counted buttons. A
 * dropped ingredient pours, the first matching in-bowl object grows to scale 1, and the end of
 * that tween calls StopAnimation. That method sends the container away and opens a named button:
 * sugarBtn after milkjug, butterBtn after sugarBox. On an object named sissorCollider the same
 * component cuts packets, and colObject links the trigger to the delayed callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BowlCollider_cream : MonoBehaviour
{
    #region Variables
    GameObject[] ObjectInbowl;
    GameObject matchedObject;
    /// <summary>
    /// The item being handled, read later by FlourCutting and StopAnimation.
    /// </summary>
    GameObject colObject;
    float parentZ;
    #endregion

    #region Start

    void Start()
    {
        ObjectInbowl = GameObject.FindGameObjectsWithTag("objectInBowl");
    }
    #endregion

    #region OnTriggerEnter
    void OnTriggerEnter(Collider col)
    {
        // Only an object named bowlCollider takes ingredients and the mixer.
        if (this.gameObject.name == "bowlCollider")
        {
            if (col.gameObject.tag == "ingridient")
            {
                // The animator plays the pour, and turning off the collider and removing Drag stop
                // the item from triggering again.
                col.gameObject.GetComponent<Animator>().enabled = true;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;

                Destroy(col.gameObject.GetComponent<Drag>());
                // Unlike the other bowls, the first match wins, and matchedObject is reset to null until
                // one is found. So no match leaves matchedObject null, not stale.
                foreach (GameObject go in ObjectInbowl)
                {
                    if (col.gameObject.name.Contains(go.name))
                    {
                        matchedObject = go;
                        break;
                    }
                    matchedObject = null;
                }
                StartCoroutine(ScaleGameObject());
                colObject = col.gameObject;
            }

            // Moves the Mixer to (-1.77, 1.09), shows the mix and hides bowl_back children 3 to 9;
            // no sound is played here.
            if (col.gameObject.name == "Mixer")
            {
                GameObject.Find("mixerSolution").GetComponent<SpriteRenderer>().enabled = true;
                Destroy(col.gameObject.GetComponent<Drag>());
                iTween.MoveTo(col.gameObject, iTween.Hash("x", -1.77, "y", 1.09f,
                            "speed", 3f, "easetype", "linear"));
                GameObject.Find("mixerSolution").GetComponent<Animator>().enabled = true;
                for (int x = 3; x < 10; x++)
                {
                    GameObject.Find("bowl_back").transform.GetChild(x).GetComponent<SpriteRenderer>().enabled = false;
                }
            }
        }

        // Applies only on the scissor collider, whose parent is sent down after the cut.
        if ((col.gameObject.name == "flourcut" || col.gameObject.name == "sugarcut") && this.gameObject.name == "sissorCollider")
        {
            Destroy(col.gameObject.GetComponent<BoxCollider>());
            colObject = col.gameObject;
            StartCoroutine(FlourCutting(this.gameObject.transform.parent.gameObject));
        }
    }

    #endregion

    #region Coroutines
    /// <summary>
    /// The piece tilts, and after 0.7 s it gets a Rigidbody and falls while the scissors move to y
    /// -4; 0.7 s later the parent's collider comes back on.
    /// </summary>
    IEnumerator FlourCutting(GameObject obj)
    {
        iTween.MoveTo(colObject, iTween.Hash("x", 0.751f, "time", 0.3f,
                    "easetype", "linear", "isLocal", true));
        iTween.RotateBy(colObject, iTween.Hash("z", 30f, "speed", 30f, "easetype", "linear"));
        yield return new WaitForSeconds(0.7f);
        colObject.AddComponent<Rigidbody>();
        Destroy(obj.GetComponent<Drag>());
        obj.GetComponent<Animator>().enabled = false;

        iTween.MoveTo(obj, iTween.Hash("y", -4f, "speed", 2f, "easetype", "linear"));
        yield return new WaitForSeconds(0.7f);
        colObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
        // parentZ is never assigned, so the parent's z is set to 0.
        colObject.transform.parent.position = new Vector3(colObject.transform.parent.position.x, colObject.transform.parent.position.y, parentZ);
        GameObject.Find("scissor cutting sound").GetComponent<AudioSource>().Stop();
    }

    IEnumerator ScaleGameObject()
    {
        yield return new WaitForSeconds(0.7f);
        if (matchedObject)
        {
            // Every match grows to scale 1 over 3 s after 0.5 s, so StopAnimation runs about 4.2 s
            // after the drop; only milk and sugar get a sound.
            iTween.ScaleTo(matchedObject, iTween.Hash("x", 1, "y", 1,
                    "easetype", "linear", "time", 3f, "Oncomplete", "StopAnimation", "OncompleteTarget", this.gameObject, "delay", 0.5f));
            if (matchedObject.name == "milk")
            {
                GameObject.Find("pouring Milk").GetComponent<AudioSource>().Play();
            }
            if (matchedObject.name == "sugar")
            {
                GameObject.Find("flour filling").GetComponent<AudioSource>().Play();
            }
        }
    }


    #endregion

    #region stopAnimation
    /// <summary>
    /// Needs colObject to have a child 0 with a ParticleSystem, which is moved under Main before
    /// the container leaves.
    /// </summary>
    void StopAnimation()
    {
        colObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
        colObject.transform.GetChild(0).parent = GameObject.Find("Main").transform;
        colObject.GetComponent<Animator>().enabled = false;
        colObject.transform.Rotate(0f, 0f, 0f);
        iTween.RotateTo(colObject, iTween.Hash("z", 0f, "time", 0.3f,
                    "easetype", "linear"));

        // The container names checked here differ from the other bowl scripts: this one checks
        // milkjug, not milkbox.
        if (colObject.name == "milkjug" || colObject.name == "sugarBox" || colObject.name == "bakingPowderbox" || colObject.name == "oilPot")
        {
            iTween.MoveTo(colObject, iTween.Hash("x", 7.2f, "speed", 3.7f,
                    "easetype", iTween.EaseType.easeInExpo, "isLocal", true, "delay", 0.5f));

            if (colObject.name == "milkjug")
            {
                // Enabling both the Button and its _2dxFX_Jelly component makes the next
                // ingredient's button usable.
                GameObject.Find("sugarBtn").GetComponent<Button>().enabled = true;
                GameObject.Find("sugarBtn").GetComponent<_2dxFX_Jelly>().enabled = true;
            }
            else if (colObject.name == "sugarBox")
            {
                GameObject.Find("butterBtn").GetComponent<Button>().enabled = true;
                GameObject.Find("butterBtn").GetComponent<_2dxFX_Jelly>().enabled = true;
            }
        }
        else
        {
            iTween.MoveTo(colObject, iTween.Hash("x", -7.2f, "speed", 3.7f,
                    "easetype", "linear", "isLocal", true, "delay", 0.5f));
        }

        GameObject.Find("pouring Milk").GetComponent<AudioSource>().Stop();
        GameObject.Find("flour filling").GetComponent<AudioSource>().Stop();
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
    }
    #endregion
}
