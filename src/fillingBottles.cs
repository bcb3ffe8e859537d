/*
 * Runs a filling station. PlayParticle finds the tagged particles, liquids and buttons, plays and
 * grows them, disables the on-buttons, then plays the DOTween id held in colorToFillNext and moves
 * it along a fixed chain. StopFillingParticle reverses the particles and liquids using the arrays
 * cached by the last PlayParticle call. A machine tweened down gets its "Main" child and the
 * collider of its third child enabled two seconds later, and MoveCurrentMachineUp raises it again.
 * A separate glitter path plays the "gliter_particle" systems and the DOTween id that the last
 * color step stored in glitter_color_name.
 */
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;

public class fillingBottles : MonoBehaviour {


    /// <summary>
    /// Filled only by PlayParticle; StopFillingParticle iterates ps and liquid, so PlayParticle
    /// must have run before it is called.
    /// </summary>
    GameObject[] ps;
    GameObject[] liquid;
    GameObject[] offBtn;
    GameObject[] onBtn;

    GameObject currentmachine;

    /// <summary>
    /// DOTween id of the next color to play; starts as "aquaClrCir" and moves one step per fill.
    /// </summary>
    string colorToFillNext;
    string MachineToMoveDown;
    /// <summary>
    /// Set only by the six circle colors, so after the nail-polish and lipstick steps it keeps
    /// "orange".
    /// </summary>
    string glitter_color_name;

    /// <summary>
    /// bl is declared static but never used.
    /// </summary>
    static Dictionary<string, int> bl;

    void Start ()
    {
        Camera.main.aspect = 1.5f;

        colorToFillNext = "aquaClrCir";

        print("Start:");

        ElneRex.ShowAddBanner(ElneRex.BannerPosition.TOP_LEFT);

    }

    /// <summary>
    /// Starts a fill, then hides the hint hand and plays the filling sound.
    /// </summary>
    void ClickOnBtn()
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

        foreach (GameObject part in ps)
        {
            part.GetComponent<ParticleSystem>().Play();
        }

        // Grows each liquid to full scale at speed 0.4; StopFillingParticle shrinks it back to 0.
        foreach (GameObject liq in liquid)
        {
            iTween.ScaleTo(liq, iTween.Hash("x", 1f, "y", 1f, "speed", 0.4f, "easetype", "linear"));
        }

        foreach (GameObject on_btn in onBtn)
        {
            on_btn.GetComponent<BoxCollider>().enabled = false;
        }

        ScaleColorInBox();
    }

    /// <summary>
    /// The current id is played before it is advanced, e.g. the first fill plays "aquaClrCir" and
    /// sets next to "blueClrCir" and glitter to "aqua". No case matches "lipStickColor2", so from
    /// then on every fill replays it.
    /// </summary>
    void ScaleColorInBox()
    {

        DG.Tweening.DOTween.Play(colorToFillNext);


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

    void ClickOffBtn()
    {
        StopFillingParticle();
    }

    //Stop The Filling particle.
    public void StopFillingParticle()
    {

        foreach (GameObject p in ps)
        {
            p.GetComponent<ParticleSystem>().Stop();
        }

        foreach (GameObject l in liquid)
        {
            iTween.ScaleTo(l, iTween.Hash("x", 0f, "y", 0f, "speed", 0.4f, "easetype", "linear")); // Stoping the Lquid too go up in the Machine
        }
    }

    //For Making the Machine Move down
    public void MoveMachineDown(GameObject obj)
    {
        // The 1 s delay plus 1 s move matches the 2 s Invoke below, so the collider turns on just
        // as the machine arrives.
        iTween.MoveTo(obj, iTween.Hash("x", 1.31, "Y", 1.9, "time", 1f, "easetype", "linear", "delay", 1f));

        // Invoke calls the method by name; currentmachine is set on the next line, before the 2 s
        // callback runs.
        Invoke("enableBoxCollider", 2);
        currentmachine = obj;
    }
    void enableBoxCollider()
    {
        // "Main" must have at least one child, and the current machine must have a third child
        // with a BoxCollider.
        GameObject.Find("Main").transform.GetChild(0).gameObject.SetActive(true);

        currentmachine.transform.GetChild(2).GetComponent<BoxCollider>().enabled = true;
    }

    //Move Machine Up
    public void MoveMachineUp(GameObject obj)
    {
        iTween.MoveTo(obj, iTween.Hash("x", 1.31, "Y", 6.9, "easetype", "linear"));
    }

    public void MoveCurrentMachineUp()
    {
        print("Mvoe Current Machine Up is Called:");

        // Does nothing until MoveMachineDown has stored a machine; afterwards it sends that
        // machine to y 6.9, as MoveMachineUp does.
        if (currentmachine)
        {
            iTween.MoveTo(currentmachine, iTween.Hash("x", 1.31, "Y", 6.9, "easetype", "linear"));

        }

    }

    public void EnableAllButton()
    {
        // Every object tagged "btn" must have a UI Button, or GetComponent returns null and the
        // assignment throws.
        GameObject[] buttons = GameObject.FindGameObjectsWithTag("btn");

        foreach (GameObject button in buttons)
        {
            button.GetComponent<UnityEngine.UI.Button>().enabled = true;
        }
    }

    public void Next()
    {
        // Calls MoveNextButton(true) on the first nextSceneScript found.
        FindObjectOfType<nextSceneScript>().MoveNextButton(true);
    }

    //Move Button the Object 
    public void MoveObjectToCenter(GameObject obj)
    {
        print("Moving ");

        // The buttons are enabled right away, not when the 1 s move to (1.064, -0.832) ends.
        iTween.MoveTo(obj, iTween.Hash("x", 1.064, "y", -0.832f, "time", 1f, "easetype", "linear"));

        EnableAllButton();

    }

    public void OnClickGlitterOnBTn()
    {
        print("Glitter Name : " + glitter_color_name);

        GameObject.Find("hand").SetActive(false);

        GameObject.Find("fillingsound").GetComponent<AudioSource>().Play();

        StartParticleSys();
    }

    void StartParticleSys()
    {
        // This local ps hides the field, so the glitter systems never replace the filling arrays
        // that StopFillingParticle uses.
        GameObject[] ps = GameObject.FindGameObjectsWithTag("gliter_particle");
        foreach (GameObject p in ps)
        {
            p.GetComponent<ParticleSystem>().Play();
        }

        offBtn = GameObject.FindGameObjectsWithTag("off");
        onBtn = GameObject.FindGameObjectsWithTag("on");

        foreach (GameObject on_btn in onBtn)
        {
            on_btn.GetComponent<BoxCollider>().enabled = false;
        }
        // Plays the id saved by the last color step, e.g. "aqua" after the first fill.
        DG.Tweening.DOTween.Play(glitter_color_name);
    }

    public void StopParticleSys()
    {

        GameObject[] ps = GameObject.FindGameObjectsWithTag("gliter_particle");
        foreach (GameObject p in ps)
        {
            p.GetComponent<ParticleSystem>().Stop();
        }
    }

}
