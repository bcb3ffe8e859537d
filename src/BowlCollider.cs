/*
 * Runs the bowl step of a drag-and-drop recipe, and also the scissor cut when the same component
 * sits on an object named sissorCollider. A dropped "ingridient" starts its pour animation, and
 * after a delay the matching in-bowl object grows; when that tween ends, iTween calls
 * StopAnimation, which sends the container off screen and unlocks the next grid2 button. Eggs are
 * counted in pairs, and each pair brings the Mixer in; a Mixer drop shows the mix and hides part
 * of bowl_back. colObject is shared between the trigger handler and the later callbacks, so a new
 * drop before a callback runs changes the object that callback acts on.
 */
using System.Collections;
using UnityEngine;

public class BowlCollider : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Filled once in Start with the active objects tagged "objectInBowl" at that moment; objects
    /// tagged later are not searched.
    /// </summary>
    GameObject[] ObjectInbowl;
    GameObject matchedObject;
    /// <summary>
    /// The item being handled, written by both trigger branches and read after delays by
    /// FlourCutting and StopAnimation.
    /// </summary>
    GameObject colObject;
    float parentZ;
    /// <summary>
    /// Counts finished pours; StopAnimation adds one before using it, so the first finish enables
    /// grid2 child 1 and finishes one to five unlock children 1 to 5.
    /// </summary>
    int buttonNum;
    /// <summary>
    /// Eggs dropped since the mixer last moved; it goes back to 0 on every second egg.
    /// </summary>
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
        // The object's name picks the role: only bowlCollider takes ingredients, eggs and the
        // mixer.
        if (this.gameObject.name == "bowlCollider")
        {
            if (col.gameObject.tag == "ingridient")
            {
                // The animator plays the pour, and turning off the collider and removing Drag keep
                // the item from triggering again or being dragged away.
                col.gameObject.GetComponent<Animator>().enabled = true;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;

                Destroy(col.gameObject.GetComponent<Drag>());
                foreach (GameObject go in ObjectInbowl)
                {
                    // Matching uses Contains, so "milk" also matches "milkbox". With several
                    // matches the last one in the array wins, and matchedObject keeps its old value
                    // when nothing matches.
                    if (col.gameObject.name.Contains(go.name))
                    {
                        matchedObject = go;
                    }
                }
                StartCoroutine(ScaleGameObject());
                // Set after the coroutine starts, which is safe only because the coroutine waits
                // 0.7 s before StopAnimation reads colObject.
                colObject = col.gameObject;
            }

            if (col.gameObject.tag == "egg")
            {          
                col.gameObject.transform.parent = GameObject.Find("Main").transform;
                Destroy(col.gameObject.GetComponent<Drag>());
                Destroy(col.gameObject.GetComponent<BoxCollider>());
                col.gameObject.GetComponent<Animator>().enabled = true;

                eggcounter++;
                // Worked: the first egg makes 1; the second makes 2, moves the Mixer to (5.95,
                // 1.37) and resets the count to 0, so a third egg starts a new pair.
                if (eggcounter == 2)
                {
                    iTween.MoveTo(GameObject.Find("Mixer"), iTween.Hash("x", 5.95f, "y", 1.37f,
                                "easetype", iTween.EaseType.linear));
                    eggcounter = 0;
                }
                GameObject.Find("Egg drop").GetComponent<AudioSource>().Play();
                GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
            }

            if (col.gameObject.name == "Mixer")
            {
                GameObject.Find("mixerSolution").GetComponent<SpriteRenderer>().enabled = true;
                Destroy(col.gameObject.GetComponent<Drag>());
                iTween.MoveTo(col.gameObject, iTween.Hash("x", 2.44, "y", 1.61f,
                            "speed", 3f, "easetype", "linear"));
                GameObject.Find("mixerSolution").GetComponent<Animator>().enabled = true;
                // Hides children 3 to 9 of bowl_back, seven sprites; GetChild throws unless
                // bowl_back has at least ten children.
                for (int x = 3; x < 10; x++)
                {
                    GameObject.Find("bowl_back").transform.GetChild(x).GetComponent<SpriteRenderer>().enabled = false;
                }
                GameObject.Find("Mixture sound").GetComponent<AudioSource>().Play();
            }
        }

        // Checked apart from the bowl branch; the scissor collider's parent is passed on as the
        // object that drops away after the cut.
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
    /// Slides the piece to local x 0.751 and tilts it, then after 0.7 s gives it a Rigidbody and
    /// sends the scissors to y -4, and after another 0.7 s finishes. The parent's collider is
    /// enabled before RemoveFromChild, and the parent is read again after that call, so the z reset
    /// uses whatever parent colObject has by then.
    /// </summary>
    IEnumerator FlourCutting(GameObject obj)
    {
        iTween.MoveTo(colObject, iTween.Hash("x", 0.751f,"time" ,0.3f ,
                    "easetype", "linear", "isLocal", true));
        iTween.RotateBy(colObject, iTween.Hash("z", 30f, "speed", 30f, "easetype", "linear"));
        yield return new WaitForSeconds(0.7f);
        // With a Rigidbody added, physics takes over the cut piece and it falls.
        colObject.AddComponent<Rigidbody>();
        Destroy(obj.GetComponent<Drag>());
        obj.GetComponent<Animator>().enabled = false;

        iTween.MoveTo(obj, iTween.Hash("y", -4f, "speed", 2f, "easetype", "linear"));
        yield return new WaitForSeconds(0.7f);
        colObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
        GameObject.FindObjectOfType<CommonScript>().RemoveFromChild(colObject);
        // parentZ is never assigned after Start, so this sets the parent's z to 0.
        colObject.transform.parent.position = new Vector3(colObject.transform.parent.position.x, colObject.transform.parent.position.y, parentZ);
        GameObject.Find("scissor cutting sound").GetComponent<AudioSource>().Stop();
    }
    
    IEnumerator ScaleGameObject()
    {
        // The wait lets the pour animation begin before the bowl contents start to grow.
        yield return new WaitForSeconds(0.7f);
        // matchedObject is null when no bowl object matched, and then StopAnimation is never called
        // and no button unlocks.
        if (matchedObject)
        {
            if(matchedObject.name == "milk")
            {
                // Each branch scales over 3 s after a short delay and then calls StopAnimation on
                // this object; worked for milk: 0.7 + 0.4 + 3 = 4.1 s after the drop, or 4.2 s for
                // the last branch with its 0.5 s delay.
                iTween.ScaleTo(matchedObject, iTween.Hash("x", 0.8, "y", 0.8,
                     "easetype", "linear", "time", 3f, "Oncomplete", "StopAnimation", "OncompleteTarget", this.gameObject, "delay", 0.4f));
                GameObject.Find("pouring Milk").GetComponent<AudioSource>().Play();
            }
            else if(matchedObject.name == "flour")
            {
                iTween.ScaleTo(matchedObject, iTween.Hash("x", 1.5, "y", 1.29,
                   "easetype", "linear", "time", 3f, "Oncomplete", "StopAnimation", "OncompleteTarget", this.gameObject, "delay", 0.4f));
                GameObject.Find("flour filling").GetComponent<AudioSource>().Play();
            }
            else
            {
                // Every other match grows to full scale 1, and only sugar, bakingPowder and oil
                // get a sound.
                iTween.ScaleTo(matchedObject, iTween.Hash("x", 1, "y", 1,
                     "easetype", "linear", "time", 3f, "Oncomplete", "StopAnimation", "OncompleteTarget", this.gameObject, "delay", 0.5f));

                if (matchedObject.name == "sugar" || matchedObject.name == "bakingPowder")
                {
                    GameObject.Find("flour filling").GetComponent<AudioSource>().Play();
                }
                else if (matchedObject.name == "oil")
                {
                    GameObject.Find("Liquid droping").GetComponent<AudioSource>().Play();
                }
            }
        }
    }

    #endregion

    #region StopAnimation

    /// <summary>
    /// Needs colObject to have a child 0 with a ParticleSystem; moving that child under Main stops
    /// its particles travelling with the container as it slides off.
    /// </summary>
    void StopAnimation()
    {
        colObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
        colObject.transform.GetChild(0).parent = GameObject.Find("Main").transform;
        colObject.GetComponent<Animator>().enabled = false;
        colObject.transform.Rotate(0f, 0f, 0f);
        iTween.RotateTo(colObject,iTween.Hash("z", 0f, "time", 0.3f,
                    "easetype", "linear"));

        // The four named containers leave to local x 7.2 and everything else to -7.2, both after
        // 0.5 s; flourbox also schedules StartChaanParticle one second later.
        if (colObject.name == "milkbox" || colObject.name == "sugarBox" || colObject.name == "bakingPowderbox" ||colObject.name=="oilPot")
        {
            iTween.MoveTo(colObject, iTween.Hash("x", 7.2f, "speed", 3.7f,
                    "easetype", iTween.EaseType.easeInBack, "isLocal", true, "delay", 0.5f));
        }
        else
        {
            iTween.MoveTo(colObject, iTween.Hash("x", -7.2f, "speed", 3.7f,
                    "easetype", "linear", "isLocal", true, "delay", 0.5f));
            if(colObject.name== "flourbox") { 
                Invoke("StartChaanParticle", 1f);
            }
        }

        buttonNum++;
        // Worked: once buttonNum goes from 5 to 6, no further button is enabled, so grid2 needs
        // children up to index 5 only.
        if (buttonNum < 6)
        {
            GameObject.FindObjectOfType<EnableButtons>().EnableButton(GameObject.Find("grid2").transform.GetChild(buttonNum).gameObject);
        }
        // Both pour sounds are stopped whichever one was playing.
        GameObject.Find("pouring Milk").GetComponent<AudioSource>().Stop();
        GameObject.Find("flour filling").GetComponent<AudioSource>().Stop();
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Over 4.5 s after a 0.5 s delay, flour_ grows to 2 by 1 while flour shrinks to 0; the DOTween
    /// tweens with id "chaan" play meanwhile, and the end of the flour_ tween calls
    /// StopchaanParticle.
    /// </summary>
    void StartChaanParticle()
    {
        GameObject.Find("chaanParticle").GetComponent<ParticleSystem>().Play();
        iTween.ScaleTo(GameObject.Find("flour_"),iTween.Hash("x",2f,"y",1f,
                            "time",4.5f,"easetype", "linear", "delay", 0.5f,
                            "OnComplete","StopchaanParticle","OnCompleteTarget",this.gameObject));
        iTween.ScaleTo(GameObject.Find("flour"), iTween.Hash("x", 0f, "y", 0f,
                            "time", 4.5f, "easetype", "linear", "delay", 0.5f));
        DG.Tweening.DOTween.Play("chaan");
    }

    /// <summary>
    /// Ends the sifting: it stops the particles and pauses "chaan", and after 0.8 s it moves chaaan
    /// up to (0, 5.29).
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
