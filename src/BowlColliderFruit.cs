/*
 * Runs the bowl step of a drag-and-drop recipe with the same flow as the other bowl script: a
 * dropped ingredient pours, the matching in-bowl object grows, and the end of that tween calls
 * StopAnimation, which moves the container away and unlocks the next grid2 button. An egg unlocks
 * grid2 child 5 at once instead of being counted in pairs, and the Mixer is sent to a different
 * spot. On an object named sissorCollider it runs the packet cut. colObject is shared between the
 * trigger and the delayed callbacks, so overlapping drops change which object those callbacks
 * touch.
 */
using System.Collections;
using UnityEngine;

public class BowlColliderFruit : MonoBehaviour
{
    #region Variables
    GameObject[] ObjectInbowl;
    GameObject matchedObject;
    /// <summary>
    /// The item being handled, read after delays by FlourCutting and StopAnimation.
    /// </summary>
    GameObject colObject;
    float parentZ;
    /// <summary>
    /// Pours finished so far; the first finish unlocks grid2 child 1, and the fifth unlocks child
    /// 5.
    /// </summary>
    int buttonNum;
    int eggcounter;
    #endregion

    #region Start
    void Start()
    {
        ObjectInbowl = GameObject.FindGameObjectsWithTag("objectInBowl");
        buttonNum = 0;
        eggcounter = 0;
        parentZ = 0;
    }
    #endregion

    #region OnTriggerEnter
    void OnTriggerEnter(Collider col)
    {
        // Only an object named bowlCollider takes ingredients, eggs and the mixer.
        if (this.gameObject.name == "bowlCollider")
        {
            if (col.gameObject.tag == "ingridient")
            {
                // Animating the item and turning off its collider and Drag keep it from triggering
                // twice.
                col.gameObject.GetComponent<Animator>().enabled = true;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;

                Destroy(col.gameObject.GetComponent<Drag>());
                // Contains-based match with no break, so the last match in the array wins and
                // matchedObject keeps its old value when nothing matches.
                foreach (GameObject go in ObjectInbowl)
                {
                    if (col.gameObject.name.Contains(go.name))
                    {
                        matchedObject = go;
                    }
                }
                StartCoroutine(ScaleGameObject());
                // Set after the coroutine starts; the coroutine waits at least 0.7 s before
                // anything reads it.
                colObject = col.gameObject;
            }

            if (col.gameObject.tag == "egg")
            {
                col.gameObject.transform.parent = GameObject.Find("Main").transform;
                Destroy(col.gameObject.GetComponent<Drag>());
                Destroy(col.gameObject.GetComponent<BoxCollider>());
                col.gameObject.GetComponent<Animator>().enabled = true;

                // Each egg unlocks grid2 child 5 directly, so more than one egg just enables the
                // same button again.
                GameObject.FindObjectOfType<EnableButtons>().EnableButton(GameObject.Find("grid2").transform.GetChild(5).gameObject);
                GameObject.Find("Egg drop").GetComponent<AudioSource>().Play();
                GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
            }

            if (col.gameObject.name == "Mixer")
            {
                GameObject.Find("mixerSolution").GetComponent<SpriteRenderer>().enabled = true;
                Destroy(col.gameObject.GetComponent<Drag>());
                // The Mixer moves to (-1.77, 1.09) at speed 3; the mixer solution shows and
                // animates, and bowl_back children 3 to 9 are hidden.
                iTween.MoveTo(col.gameObject, iTween.Hash("x", -1.77, "y", 1.09f,
                            "speed", 3f, "easetype", "linear"));
                GameObject.Find("mixerSolution").GetComponent<Animator>().enabled = true;
                for (int x = 3; x < 10; x++)
                {
                    GameObject.Find("bowl_back").transform.GetChild(x).GetComponent<SpriteRenderer>().enabled = false;
                }
                GameObject.Find("Mixture sound").GetComponent<AudioSource>().Play();
            }
        }

        // Used when this component sits on the scissor collider, whose parent is the scissors
        // moved away after the cut.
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
    /// After 0.7 s the piece gets a Rigidbody and the scissors move to y -4; after another 0.7 s
    /// the parent's collider is enabled and RemoveFromChild runs, and only then is the parent read
    /// again for the z reset.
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
        GameObject.FindObjectOfType<CommonScript>().RemoveFromChild(colObject);
        // parentZ is left at 0 from Start, so the parent ends at z 0.
        colObject.transform.parent.position = new Vector3(colObject.transform.parent.position.x, colObject.transform.parent.position.y, parentZ);
        GameObject.Find("scissor cutting sound").GetComponent<AudioSource>().Stop();
    }

    IEnumerator ScaleGameObject()
    {
        // Gives the pour animation 0.7 s before the bowl contents start to grow.
        yield return new WaitForSeconds(0.7f);
        if (matchedObject)
        {
            if (matchedObject.name == "milk")
            {
                // Milk grows to scale 1 here; the 0.4 s wait below matches the tween delay, so the
                // sound starts as the growth does.
                iTween.ScaleTo(matchedObject, iTween.Hash("x", 1, "y", 1,
                     "easetype", "linear", "time", 3f, "Oncomplete", "StopAnimation", "OncompleteTarget", this.gameObject, "delay", 0.4f));
                yield return new WaitForSeconds(0.4f);
                GameObject.Find("pouring Milk").GetComponent<AudioSource>().Play();
            }
            else if (matchedObject.name == "flour")
            {
                // The scale tweens end about 0.7 + 0.4 + 3 = 4.1 s after the drop, then call
                // StopAnimation.
                iTween.ScaleTo(matchedObject, iTween.Hash("x", 1.5, "y", 1.29,
                   "easetype", "linear", "time", 3f, "Oncomplete", "StopAnimation", "OncompleteTarget", this.gameObject, "delay", 0.4f));
                yield return new WaitForSeconds(0.4f);
                GameObject.Find("flour filling").GetComponent<AudioSource>().Play();
            }
            else
            {
                // Any other match uses a 0.5 s delay and always plays the flour sound, with no
                // wait first.
                iTween.ScaleTo(matchedObject, iTween.Hash("x", 1, "y", 1,
                     "easetype", "linear", "time", 3f, "Oncomplete", "StopAnimation", "OncompleteTarget", this.gameObject, "delay", 0.5f));
                GameObject.Find("flour filling").GetComponent<AudioSource>().Play();

            }
        }
    }

    #endregion

    #region StopAnimation

    /// <summary>
    /// Needs colObject to have a child 0 with a ParticleSystem; that child moves under Main so its
    /// particles stay behind when the container slides off.
    /// </summary>
    void StopAnimation()
    {
        colObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
        colObject.transform.GetChild(0).parent = GameObject.Find("Main").transform;
        colObject.GetComponent<Animator>().enabled = false;
        colObject.transform.Rotate(0f, 0f, 0f);
        print("called");
        iTween.RotateTo(colObject, iTween.Hash("z", 0f, "time", 0.3f,
                    "easetype", "linear"));

        // The named containers leave to local x 7.2 with easeInBack and the rest to -7.2; flourbox
        // also starts the sifting one second later.
        if (colObject.name == "milkbox" || colObject.name == "sugarBox" || colObject.name == "bakingPowderbox" || colObject.name == "oilPot")
        {
            iTween.MoveTo(colObject, iTween.Hash("x", 7.2f, "speed", 3.7f,
                    "easetype", iTween.EaseType.easeInBack, "isLocal", true, "delay", 0.5f));
        }
        else
        {
            iTween.MoveTo(colObject, iTween.Hash("x", -7.2f, "speed", 3.7f,
                    "easetype", "linear", "isLocal", true, "delay", 0.5f));
            if (colObject.name == "flourbox")
            {
                Invoke("StartChaanParticle", 1f);
            }
        }

        buttonNum++;
        // When buttonNum passes 5, no more buttons are enabled.
        if (buttonNum < 6)
        {
            GameObject.FindObjectOfType<EnableButtons>().EnableButton(GameObject.Find("grid2").transform.GetChild(buttonNum).gameObject);
        }

        // Both pour sounds are stopped, whichever one was playing.
        GameObject.Find("flour filling").GetComponent<AudioSource>().Stop();
        GameObject.Find("pouring Milk").GetComponent<AudioSource>().Stop();
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Shrinks flour to 0 while flour_ grows to 2 by 1 over 4.5 s and plays the "chaan" DOTween
    /// tweens; the end of the flour_ tween calls StopchaanParticle.
    /// </summary>
    void StartChaanParticle()
    {
        GameObject.Find("chaanParticle").GetComponent<ParticleSystem>().Play();
        iTween.ScaleTo(GameObject.Find("flour_"), iTween.Hash("x", 2f, "y", 1f,
                            "time", 4.5f, "easetype", "linear", "delay", 0.5f,
                            "OnComplete", "StopchaanParticle", "OnCompleteTarget", this.gameObject));
        iTween.ScaleTo(GameObject.Find("flour"), iTween.Hash("x", 0f, "y", 0f,
                            "time", 4.5f, "easetype", "linear", "delay", 0.5f));
        DG.Tweening.DOTween.Play("chaan");
    }

    /// <summary>
    /// Stops the sifting particles and pauses "chaan", then after 0.8 s moves chaaan to (0, 5.29).
    /// </summary>
    void StopchaanParticle()
    {
        GameObject.Find("chaanParticle").GetComponent<ParticleSystem>().Stop();
        iTween.MoveTo(GameObject.Find("chaaan"), iTween.Hash("x", 0f, "y", 5.29f, "speed", 3f, "easetype",
                    iTween.EaseType.easeInOutCirc, "delay", 0.8f));

        DG.Tweening.DOTween.Pause("chaan");
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
    }
    #endregion
}
