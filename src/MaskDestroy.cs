/*
 * Counts mask pieces removed as this trigger passes over them. After 28 it ends the step: the
 * parent stops being draggable and slides off screen, and "aaa (1)" slides in and becomes
 * draggable.
 */
using UnityEngine;

public class MaskDestroy : MonoBehaviour
{
    int count;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "msk")
        {
            Destroy(col.gameObject);
            count++;
            if (count >= 28)
            {
                print("Done");
                Destroy(gameObject.transform.parent.GetComponent<Drag_Generic1>());
                gameObject.transform.parent.GetChild(1).GetComponent<ParticleSystem>().Stop();
                iTween.MoveTo(gameObject.transform.parent.gameObject,
                    iTween.Hash("x", 6.55f, "speed", 2f, "easetype", "linear"));
                iTween.MoveTo(GameObject.Find("aaa (1)"),
                    iTween.Hash("x", 3.4f, "y", 1.32f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack));
                GameObject.Find("aaa (1)").AddComponent<Drag>();
                // The reset lets counting start again from zero if more masks enter.
                count = 0;
                GameObject.Find("drag-3").GetComponent<AudioSource>().Stop();
                GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
            }
        }
    }
}
