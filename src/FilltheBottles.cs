/*
 * Drives a fill-the-bottles step. Machines are tweened down into place and back up. A filling
 * button plays tagged particles, grows tagged liquid sprites and starts a DOTween animation picked
 * from a color sequence. A glitter button plays a second particle set and a matching shine tween.
 * PlayParticle looks up the tagged objects and keeps them in fields that StopFillingParticle
 * reuses, so a stop must follow a filling press. colorToFillNext and glitter_color_name carry the
 * sequence state between presses, and currentMachine lets MoveCurrentMachine lift the last filling
 * machine.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FilltheBottles : MonoBehaviour
{
    /// <summary>
    /// PlayParticle fills this array and StopFillingParticle reads it. It is null until the first
    /// filling press.
    /// </summary>
    GameObject[] ps; // particle refreance
    GameObject[] liquid;
    GameObject[] offBtn;
    GameObject[] onBtn;

    GameObject currentMachine;

    /// <summary>
    /// Id of the DOTween animation the next filling press plays. ScaleColorInBox advances it one
    /// step per press.
    /// </summary>
    string colorToFillNext;
    /// <summary>
    /// Color prefix for the glitter tween id, set along with the fill sequence. It stays null until
    /// the first filling press.
    /// </summary>
    string glitter_color_name;
    
    static Dictionary<string, int> bm;

    void Start()
    {
        Camera.main.aspect = 1.5f;
        colorToFillNext = "aquaClrCir";
        ElneRex.ShowAddBanner(ElneRex.BannerPosition.BOTTOM_LEFT);
    }

    public void MoveFillingMachinedown(GameObject obj)
    {
        iTween.MoveTo(obj,
            iTween.Hash("x", 1.31, "Y", 1.9, "time", 1f, "easetype", "linear", "delay", 1f));
       StartCoroutine(enableBoxCollider(obj));
        // Only the filling machine is stored here; MoveShinerMachineDown leaves currentMachine
        // unchanged.
        currentMachine = obj;
    }

    IEnumerator enableBoxCollider(GameObject obj)
    {
        // The 2-second wait covers the 1-second delay plus the 1-second move, so the colliders
        // switch on only once the machine has arrived.
        yield return new WaitForSeconds(2f);
        GameObject.Find("Main").transform.GetChild(0).gameObject.SetActive(true);
        obj.transform.GetChild(2).GetComponent<BoxCollider>().enabled = true;
    }

    public void MoveShinerMachineDown(GameObject obj)
    {
        iTween.MoveTo(obj,
            iTween.Hash("x", 1.31, "Y", 2.4, "time", 1f, "easetype", "linear", "delay", 1f));
        StartCoroutine(enableBoxCollider(obj));
    }

    public void MoveMachineUp(GameObject obj)
    {
        iTween.MoveTo(obj,
            iTween.Hash("Y", 6.9, "easetype", "linear", "time", 1.3f));
    }

    void OnClickOnFillingBtn()
    {
        PlayParticle();
        GameObject.Find("hand").SetActive(false);
        GameObject.Find("fillingsound").GetComponent<AudioSource>().Play();
    }

    void PlayParticle()
    {
        ps = GameObject.FindGameObjectsWithTag("particle");
        liquid = GameObject.FindGameObjectsWithTag("liquid");
        offBtn = GameObject.FindGameObjectsWithTag("off");
        onBtn = GameObject.FindGameObjectsWithTag("on");

        foreach (GameObject g in ps)
        {
            g.GetComponent<ParticleSystem>().Play();
        }

        foreach (GameObject g in liquid)
        {
            iTween.ScaleTo(g,
                iTween.Hash("x", 1f, "y", 1f, "speed", 0.3f, "easetype", "linear"));
        }

        foreach (GameObject g in onBtn)
        {
            // Disables every "on" button's collider so it can't be pressed again while filling
            // runs.
            g.GetComponent<BoxCollider>().enabled = false;
        }

        ScaleColorInBox();
    }

    void ScaleColorInBox()
    {
        print("Color to Next Fill" + colorToFillNext);
        // Plays the tween for the current step before advancing. For example, the first call plays
        // "aquaClrCir", then sets the next step to "blueClrCir" and the glitter color to "aqua".
        DOTween.Play(colorToFillNext);
        switch (colorToFillNext)
        {
            case "aquaClrCir":
                colorToFillNext = "blueClrCir";
                glitter_color_name = "aqua";
                break;
            case "blueClrCir":
                colorToFillNext = "redClrCir";
                glitter_color_name = "blue";
                break;
            case "redClrCir":
                colorToFillNext = "maroonClrCir";
                glitter_color_name = "red";
                break;
            case "maroonClrCir":
                colorToFillNext = "greenClrCir";
                glitter_color_name = "maroon";
                break;
            case "greenClrCir":
                colorToFillNext = "orangeClrCir";
                glitter_color_name = "green";
                break;
            case "orangeClrCir":
                colorToFillNext = "nailPolishClr1";
                glitter_color_name = "orange";
                break;
            // The nail polish and lipstick steps leave glitter_color_name at "orange".
            // "lipStickColor2" has no case, so once it is reached every later press replays it.
            case "nailPolishClr1":
                colorToFillNext = "nailPolishClr2";
                break;
            case "nailPolishClr2":
                colorToFillNext = "lipStickColor1";
                break;
            case "lipStickColor1":
                colorToFillNext = "lipStickColor2";
                break;
        }
    }

    public void StopFillingParticle()
    {
        foreach (GameObject g in ps)
        {
            g.GetComponent<ParticleSystem>().Stop();
        }

        foreach (GameObject g in liquid)
        {
            iTween.ScaleTo(g,
                iTween.Hash("x", 0f, "y", 0f, "speed", 0.4f, "easetype", "linear"));
        }
    }

    public void OnClickGlitterOnBTn()
    {
        print("Glitter Name : "+ glitter_color_name);
        StartGliterParticle();
        GameObject.Find("hand").SetActive(false);
        GameObject.Find("fillingsound").GetComponent<AudioSource>().Play();
    }

    void StartGliterParticle()
    {
        // This is a local array, so the ps field set by PlayParticle is left untouched.
        GameObject[] ps = GameObject.FindGameObjectsWithTag("gliter_particle");
        foreach (GameObject g in ps)
        {
            g.GetComponent<ParticleSystem>().Play();
        }

        onBtn = GameObject.FindGameObjectsWithTag("on");
        foreach (GameObject g in onBtn)
        {
            g.GetComponent<BoxCollider>().enabled = false;
        }

        // Builds the shine tween id from the last fill color, for example "aqua_Shinner". If no
        // fill has run yet, glitter_color_name is null and the id is just "_Shinner".
        DOTween.Play(glitter_color_name + "_Shinner");
    }

    public void StopGliterParticle()
    {
        GameObject[] ps = GameObject.FindGameObjectsWithTag("gliter_particle");
        foreach (GameObject g in ps)
        {
            g.GetComponent<ParticleSystem>().Stop();
        }
    }

    public void EnableAllButton()
    {
        GameObject[] btns = GameObject.FindGameObjectsWithTag("btn");
        foreach (GameObject g in btns)
        {
            g.GetComponent<Button>().enabled = true;
        }
    }

    public void MoveObjectToCenter(GameObject obj)
    {
        print("Moving ");
        iTween.MoveTo(obj,
            iTween.Hash("x", 1.064, "y", -0.832f, "time", 1f, "easetype", "linear"));
        // Buttons are re-enabled right away, not after the 1-second move ends.
        EnableAllButton();
    }

    public void MoveCurrentMachine()
    {
        print("Current machine is : " + currentMachine);
        // Unity's bool conversion is false when no filling machine has been stored or when it has
        // been destroyed.
        if (currentMachine)
        {
            iTween.MoveTo(currentMachine,
                iTween.Hash("y", 6.9f, "time", 0.3f, "easetype", "linear"));
        }
    }

    public void Next()
    {
        FindObjectOfType<nextSceneScript>().MoveNextButton(true);
    }
}
