/*
 * Runs the freezer step with one script on several objects, whose names pick the behavior: the
 * door, the freezer trigger and the final trigger. The player opens the door, drags the bowl into
 * the freezer, closes the door and presses the freezer button. After the cream fades in, the
 * player opens the door again and drags the bowl out to the final trigger. Each door click
 * disables the door's collider. Only the bowl entering the freezer or the end of freezing
 * re-enables it, which keeps the steps in order. GameManager.Instance.isToMove tells the door, on
 * its second opening, that freezing is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class freezCream : MonoBehaviour
{
    bool freezing = false;
    Color clr;
    /// <summary>
    /// Kept per instance; only the door's copy is used.
    /// </summary>
    bool isDoorOpen = false;

    void Start()
    {
        Camera.main.aspect = 1.5f;
        // Each instance carrying this script starts its own lights loop.
        StartCoroutine(LightsMove());
        // Cleared so that the first door opening does not show the final hint.
        GameManager.Instance.isToMove = false;
        isDoorOpen = false;
        ElneRex.ShowAddBanner(ElneRex.BannerPosition.TOP_LEFT);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "bowl_back_" && this.gameObject.name == "freezerCollider")
        {
            print("collide");
            iTween.MoveTo(col.gameObject,
                iTween.Hash("x", -2.13f, "y", -0.64f, "time", 1f, "easetype", "linear"));
            iTween.ScaleTo(col.gameObject,
                iTween.Hash("x", 0.5f, "y", 0.5f, "time", 1f, "easetype", "linear"));
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(col.gameObject.GetComponent<Drag>());
            GameObject.Find("hand (2)").GetComponent<SpriteRenderer>().enabled = true;
            // Makes the door clickable again so it can be closed over the bowl.
            GameObject.Find("door").GetComponent<BoxCollider>().enabled = true;
        }

        if (col.gameObject.name == "bowl_back_" && this.gameObject.name == "FreezCreamCollider")
        {
            Destroy(col.gameObject.GetComponent<Drag>());
            Destroy(this.gameObject.GetComponent<BoxCollider>());
            iTween.MoveTo(col.gameObject,
                iTween.Hash("x", 6.6f, "speed", 2.3f, "easetype", "linear"));

            print("End of Game ");
            FindObjectOfType<nextSceneScript>().MoveNextButton(false);
            GameObject.Find("hand (3)").GetComponent<SpriteRenderer>().enabled = false;
        }

        // Runs for every trigger entry on this object, whichever branch matched.
        GameObject.Find("collisionSound").GetComponent<AudioSource>().Play();
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
    }

    void OnMouseDown()
    {
        if (this.gameObject.name == "door")
        {
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            if (!isDoorOpen)
            {
                GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
                // After the 0.5-second swing, iTween calls changeSortingLayer on this object,
                // which sets the door's sortingOrder to 0.
                iTween.RotateTo(this.gameObject,
                    iTween.Hash("x", 150, "time", .5f, "easetype", "linear", "OnComplete"
                        , "changeSortingLayer", "OnCompleteTarget", this.gameObject));
                GameObject.Find("bowl_back_").GetComponent<BoxCollider>().enabled = true;
                // A new Drag is added on each opening; the freezer trigger removed the earlier
                // one.
                GameObject.Find("bowl_back_").AddComponent<Drag>();
                GameObject.Find("freezParticle").GetComponent<ParticleSystem>().Stop();
                isDoorOpen = true;
                print("is Door oPen " + isDoorOpen + " is To Mvoe :" + GameManager.Instance.isToMove);
                // This is true only after freezing has finished, so the final hint appears on the
                // second opening.
                if (GameManager.Instance.isToMove)
                {
                    GameObject.Find("hand (3)").GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            else if (isDoorOpen)
            {
                GameObject.Find("hand (2)").GetComponent<SpriteRenderer>().enabled = false;
                iTween.RotateTo(this.gameObject,
                    iTween.Hash("x", -180, "time", .5f, "easetype", "linear"));
                GameObject.Find("button_freez").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("FreezCreamCollider").GetComponent<BoxCollider>().enabled = true;
                isDoorOpen = false;
                GameObject.Find("door").GetComponent<SpriteRenderer>().sortingOrder = 5;
            }

            GameObject.Find("doorSound").GetComponent<AudioSource>().Play();
        }
    }

    void changeSortingLayer()
    {
        GameObject.Find("door").GetComponent<SpriteRenderer>().sortingOrder = 0;
    }

    void OnClickButtonFreezer()
    {
        GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("button_freez").GetComponent<tk2dButton>().enabled = false;
        iTween.RotateTo(GameObject.Find("button_freez"),
            iTween.Hash("z", 180f, "time", .3f, "easetype", "linear"));
        StartCoroutine(FreezTheCream());
        GameObject.Find("freezParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Machine- frreez").GetComponent<AudioSource>().Play();
    }

    IEnumerator FreezTheCream()
    {
        // The button first turns to 180 in 0.3 s. After 1.5 s it turns back to 0 over 6.5 s while
        // the cream fades in.
        yield return new WaitForSeconds(1.5f);
        // rotate button once user clicked for on off
        iTween.RotateTo(GameObject.Find("button_freez"),
            iTween.Hash("z", 0f, "time", 6.5f, "easetype", "linear"));
        freezing = true;
        // Waits 7 seconds, longer than the 6-second fade, before stopping the sound.
        yield return new WaitForSeconds(7f);
        GameObject.Find("Machine- frreez").GetComponent<AudioSource>().Stop();

        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
    }

    IEnumerator LightsMove()
    {
        GameObject.Find("dot (1)").GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(.4f);
        GameObject.Find("dot (1)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("dot (2)").GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(.4f);
        GameObject.Find("dot (2)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("dot (3)").GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(.4f);
        GameObject.Find("dot (3)").GetComponent<SpriteRenderer>().enabled = false;
        // Starts a fresh copy of itself, so the three dots keep lighting in turn for 0.4 s each.
        StartCoroutine(LightsMove());
    }


    void Update()
    {
        if (freezing)
        {
            clr = GameObject.Find("freezedCream").GetComponent<SpriteRenderer>().color;
            // Raises alpha by 1/6 per second, so starting from 0 the cream is fully opaque after 6
            // seconds.
            clr.a += (Time.deltaTime / 6f);
            GameObject.Find("freezedCream").GetComponent<SpriteRenderer>().color = clr;
            if (clr.a >= 1f)
            {
                GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("door").GetComponent<BoxCollider>().enabled = true;
                freezing = false;
                // Tells the door that freezing is done, so reopening it shows the final hint.
                GameManager.Instance.isToMove = true;
                StopCoroutine(LightsMove());
            }
        }
    }
}
