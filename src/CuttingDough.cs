/*
 * Handles the dough-cutting step: a dragged cutter entering this trigger is parented here and made
 * inert, and the cutting animation and sound start. Public methods then adjust the dough's sorting
 * order and move buttons and slices once cutting completes.
 */
using UnityEngine;

public class CuttingDough : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Camera.main.aspect=1.5f;
        ElneRex.ShowAddBanner(ElneRex.BannerPosition.CENTER);
    }
    void OnTriggerEnter(Collider col)
    {
        col.gameObject.transform.parent = this.gameObject.transform;
        // Disabling this collider after the first entry means only one object is taken per cut.
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        Destroy(col.gameObject.GetComponent<Drag>());
        col.gameObject.GetComponent<BoxCollider>().enabled = false;
        this.gameObject.GetComponent<Animator>().enabled = true;
        GameObject.Find("cutting dough sound").GetComponent<AudioSource>().Play();
    }
    public void ChangeLayer(int order)
    {
        // Sorting order decides whether fullDough draws above or below other sprites.
        GameObject.Find("fullDough").GetComponent<SpriteRenderer>().sortingOrder = order;
    }
    public void ChangeSquarLayer(int order)
    {
        GameObject.Find("fullDough_sqr").GetComponent<SpriteRenderer>().sortingOrder = order;
    }
    public void Animationcomplete_circ()
    {
        iTween.MoveTo(GameObject.Find("cakeSlices_circ"), iTween.Hash("x", -7.79f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack, "delay", 1f));
        iTween.MoveTo(GameObject.Find("btnSqr"), iTween.Hash("x", 4.1f, "time", .5f, "easetype", "linear", "delay", 2f));
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
    }

    public void AnimationCompleted_sqr()
    {
        // Shows the next-scene button through the first nextSceneScript found in the scene.
        FindObjectOfType<nextSceneScript>().MoveNextButton(false);
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Moves the chosen button object to the centre and slides both shape buttons off to x 5.6.
    /// </summary>
    public void OnclickButton(GameObject obj)
    {
        iTween.MoveTo(obj, iTween.Hash("x", -0.29f, "y", -1.69f, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveTo(GameObject.Find("btnCirc"), iTween.Hash("x",5.6f ,"time",.5f,"easetype","linear"));
        iTween.MoveTo(GameObject.Find("btnSqr"), iTween.Hash("x",5.6f ,"time",0.5f, "easetype","linear"));
    }
}
