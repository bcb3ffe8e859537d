/*
 * Counts objects tagged "msk" that enter this trigger, destroying each one. On the 40th it removes
 * the parent's Drag_Generic1, stops the particle system on the parent's second child, slides the
 * parent off and brings "aaa" in with a new Drag.
 */
using UnityEngine;

public class MastDestroy : MonoBehaviour {
    int count = 0;

    private void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag == "msk") {
            Destroy(col.gameObject);
            count++;
            // count reaches 40 after forty tagged entries, then resets to 0, so another batch
            // would need forty more.
            if (count >= 40) {
                print("Done");
                Destroy(gameObject.transform.parent.GetComponent<Drag_Generic1>());
                // GetChild(1) is the parent's second child, so the parent needs at least two
                // children.
                gameObject.transform.parent.GetChild(1).GetComponent<ParticleSystem>().Stop();
                iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("x", 6.55f, "speed", 2f, "easetype", "linear"));
                iTween.MoveTo(GameObject.Find("aaa"), iTween.Hash("x", 3.4f, "y", 1.32f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack));
                GameObject.Find("aaa").AddComponent<Drag>();
                count = 0;
                GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("drag-3").GetComponent<AudioSource>().Stop();
                GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
            }
            // This runs on every tagged entry, so the hint sprite hides at the first one, not only
            // at the 40th.
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
