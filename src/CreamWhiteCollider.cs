/*
 * Drives the circular-cake creaming step through trigger contacts on the spoon collider named
 * aaaCol. Start readies the scene and slides bbb in. Touching freezedCream fills the spoon, and
 * touching a sol target empties it, with fills counted in GameManager.countSol until three enable
 * fullCreamLayer. While the tool is held over a whiteLayer, OnTriggerStay fades that layer in and
 * its cached cream children out. Finishing a layer advances circ_layer and brings in the next one,
 * and finishing the fifth sets up fullCreamLayer.
 */
using UnityEngine;

public class CreamWhiteCollider : MonoBehaviour
{
    /// <summary>
    /// Children of the last whiteLayer entered. OnTriggerEnter fills it and OnTriggerStay reads it
    /// every frame, so a stay on a whiteLayer relies on an earlier enter having cached it.
    /// </summary>
    GameObject[] cream;
    Color clr, clr1;

    // Start is called before the first frame update
    void Start()
    {
        Camera.main.aspect=1.5f;
        // Starts with an empty spoon so a sol contact cannot count before freezedCream is touched.
        GameManager.Instance.isSpoonFill = false;
        // EnableHand runs on this object once bbb arrives, so the hint and bbb's collider stay off
        // while it moves.
        iTween.MoveTo(GameObject.Find("bbb"), iTween.Hash("x", 2.41f, "y", 2.8f, "speed", 3f, "easetype", iTween.EaseType.easeOutBounce, "OnComplete", "EnableHand", "OnCompleteTarget", this.gameObject));
        ElneRex.ShowAddBanner(ElneRex.BannerPosition.CENTER);
    }

    private void EnableHand()
    {
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("bbb").GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "whiteLayer")
        {
            int n = col.transform.childCount;
            print("Enter " + n);
            // A fresh array is made per entry, sized to the layer's current child count; zero
            // children leaves an empty array and the fade loop in OnTriggerStay does nothing.
            cream = new GameObject[n];
            for (int i = 0; i < n; i++)
            {
                print("child");
                cream[i] = col.transform.GetChild(i).gameObject;
            }
        }
        if (col.gameObject.name == "freezedCream" && this.gameObject.name == "aaaCol")
        {
            this.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
            iTween.ScaleTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("x", 1f, "y", 1f, "time", .5f, "easetype", "linear"));
            GameManager.Instance.isSpoonFill =true;
        }
        // The fill flag is cleared right away, so one spoonful covers exactly one sol; the sol's
        // own collider is also switched off so it cannot be counted twice.
        if (this.gameObject.name == "aaaCol" && col.gameObject.tag == "sol"&& GameManager.Instance.isSpoonFill == true)
        {
            GameManager.Instance.isSpoonFill = false;
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            iTween.ScaleFrom(col.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", .3f, "easetype", iTween.EaseType.easeOutBounce));
            iTween.ScaleTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("x", 0f, "y", 0f, "time", .3f, "easetype", iTween.EaseType.easeOutBounce));
            GameManager.Instance.countSol++;
            // The third filled sol finishes this stage: fullCreamLayer becomes touchable and
            // countSol goes back to 0 for the next stage.
            if (GameManager.Instance.countSol == 3)
            {
                GameObject.Find("fullCreamLayer").GetComponent<BoxCollider>().enabled = true;
                iTween.MoveTo(GameObject.Find("bowl_back_"), iTween.Hash("x", -7.4f, "speed",4f, "easetype", "linear"));
                GameManager.Instance.countSol = 0;
                GameObject.Find("hand (4)").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("hand (4)").GetComponent<Animator>().enabled = true;
                print("hand 3 spriter is Enablex ");
            }
            GameObject.Find("hand (2)").GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "whiteLayer" && GameManager.Instance.isMoving == true && this.gameObject.name == "aaaCol")
        {
            clr = col.gameObject.GetComponent<SpriteRenderer>().color;
            // Alpha rises by deltaTime/4 per frame, so going from 0 to 1 takes about four seconds
            // of contact; at 60 fps that is roughly 0.004 a frame.
            clr.a += Time.deltaTime /4;
            col.gameObject.GetComponent<SpriteRenderer>().color = clr;
            for (int i = 0; i < cream.Length; i++)
            {
                    clr1 = cream[i].GetComponent<SpriteRenderer>().color;
                    // Cream children fade twice as fast, so from full alpha they vanish after
                    // about two seconds, before the layer is fully white.
                    clr1.a -= Time.deltaTime / 2;
                    cream[i].GetComponent<SpriteRenderer>().color = clr1;
            }
            if (clr.a >= 1)
            {
                print("done whiteing");
                // Counts finished layers: when circ_layer becomes 3, the object "layer (3)" slides
                // in; when it reaches 5, the else branch ends the layer sequence instead.
                GameManager.Instance.circ_layer++;
                Destroy(this.gameObject.transform.parent.GetComponent<Drag>());
                iTween.MoveTo(this.gameObject.transform.parent.gameObject, iTween.Hash("x", 7.5f, "speed", 3f, "easetype", "linear"));
                if (GameManager.Instance.circ_layer < 5)
                {
                    iTween.MoveTo(GameObject.Find("layer (" + GameManager.Instance.circ_layer + ")"), iTween.Hash("x", 0f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack, "OnComplete", "MoveBBB", "OncompleteTarget", this.gameObject, "isLocal", true));
                }
                else
                {
                    iTween.MoveTo(GameObject.Find("bowl_back_"), iTween.Hash("x", -4.41f, "y", -1.45f, "speed", 4f, "easetype", iTween.EaseType.easeOutBack, "OnComplete", "AddDrag", "OncompleteTarget", this.gameObject));
                    iTween.MoveTo(GameObject.Find("aaa"), iTween.Hash("x", 3.4f, "y", 1.32f, "z", -2f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack));
                    GameObject.Find("aaa").transform.position = new Vector3(GameObject.Find("aaa").transform.position.x, GameObject.Find("aaa").transform.position.y, -2);

                    for (int i = 0; i < 3; i++)
                    {
                        GameObject.Find("fullCreamLayer").transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;

                    }
                    GameObject.Find("hand (2)").GetComponent<SpriteRenderer>().enabled = true;
                }
               
                // Destroying the layer's collider ends further trigger stays on it, so this
                // completion block runs once per layer.
                Destroy(col.gameObject.GetComponent<BoxCollider>());
                GameObject.Find("aaa sound").GetComponent<AudioSource>().Stop();
                GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
            }
            GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = false;
        }
        if (this.gameObject.name == "aaaCol" && col.gameObject.name == "fullCreamLayer" && GameManager.Instance.isMoving == true)
        {

            clr = col.gameObject.GetComponent<SpriteRenderer>().color;
            clr.a += Time.deltaTime / 4;
            col.gameObject.GetComponent<SpriteRenderer>().color = clr;
            if (clr.a >= 1)
            {
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                print("Circle Part is Creamed fully");

                Destroy(this.gameObject.transform.parent.GetComponent<Drag>());
                iTween.MoveTo(this.gameObject.transform.parent.gameObject, iTween.Hash("x", 7.7f, "speed", 3f, "easetype", iTween.EaseType.easeInCirc));
                iTween.MoveTo(GameObject.Find("layer1_sqr"), iTween.Hash("x", 0f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack, "isLocal", true));
                iTween.MoveTo(GameObject.Find("bbb (1)"), iTween.Hash("x", 2.33f, "y",3.8f, "speed", 3f, "easetype", iTween.EaseType.easeOutBounce));
                GameObject.Find("hand (4)").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("aaa sound").GetComponent<AudioSource>().Stop();
            }
        }
    }
    /// <summary>
    /// Completion callback for the next layer's move: it returns bbb to its spot and adds
    /// Drag_Generic1 to it.
    /// </summary>
    void MoveBBB()
    {
        iTween.MoveTo(GameObject.Find("bbb"), iTween.Hash("x", 2.43f, "y",3.09f, "speed", 3f, "easetype", iTween.EaseType.easeOutElastic));
        GameObject.Find("bbb").AddComponent<Drag_Generic1>();
    }
    void AddDrag()
    {
        GameObject.Find("aaa").AddComponent<Drag>();
    }
}
