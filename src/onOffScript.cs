/*
 * Makes the sprite blink: after waitTime seconds it turns on. Each coroutine pass then turns it
 * off for half a second, on for half a second, and starts another pass, giving a one-second blink.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class onOffScript : MonoBehaviour {
    public float waitTime;

    IEnumerator Start() {
        yield return new WaitForSeconds(waitTime);
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(EnableDisableGameObject());
    }

    IEnumerator EnableDisableGameObject() {
        yield return new WaitForSeconds(.5f);
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(.5f);
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        // Each pass starts a new coroutine instead of looping, so the cycle repeats without end.
        StartCoroutine(EnableDisableGameObject());
    }
}
