/*
 * Runs the square-cake creaming step with the spoon collider aaaCol (1), following the same
 * pattern as the circular step. Filling at freezedCream and emptying onto sol targets is counted
 * in GameManager.countSol, and the third fill enables fullCreamLayerSqr. Held over a whiteLayer,
 * the layer fades in while its cached cream children fade out. Each finished layer advances
 * sqr_layer, the fifth sets up the full layer, and completing that layer shows the next-scene
 * button.
 */
using UnityEngine;

public class creamSquarPart : MonoBehaviour
{
    /// <summary>
    /// Cached children of the entered whiteLayer, read each frame by OnTriggerStay.
    /// </summary>
    GameObject[] cream;
    Color clr,clr1;
    // Start is called before the first frame update
    void Start()
    {
        Camera.main.aspect=1.5f;
        // Clears the shared fill flag so a sol hit must follow a freezedCream hit.
        GameManager.Instance.isSpoonFill = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag== "whiteLayer")
        {
            int n = col.transform.childCount;
            print("Enter "+n);
            cream = new GameObject[n];
            for (int i = 0; i < n; i++)
            {
                print("child");
                cream[i]=col.transform.GetChild(i).gameObject;
            }
        }
        if (col.gameObject.name == "freezedCream" && this.gameObject.name == "aaaCol (1)")
        {
            this.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
            iTween.ScaleTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("x", 1f, "y", 1f, "time", .5f, "easetype", "linear"));
            // Shared with the sol check below: the spoon stays full until it touches a sol.
            GameManager.Instance.isSpoonFill = true;
        }
        if (this.gameObject.name == "aaaCol (1)" && col.gameObject.tag == "sol"&&GameManager.Instance.isSpoonFill==true)
        {
            GameManager.Instance.isSpoonFill = false;
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            iTween.ScaleFrom(col.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", .3f, "easetype", iTween.EaseType.easeOutBounce));
            iTween.ScaleTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("x", 0f, "y", 0f, "time", .3f, "easetype", iTween.EaseType.easeOutBounce));
            GameManager.Instance.countSol++;
            // When countSol reaches 3, the bowl slides away and fullCreamLayerSqr becomes
            // touchable; countSol is not reset here.
            if (GameManager.Instance.countSol == 3)
            {
                iTween.MoveTo(GameObject.Find("bowl_back_"), iTween.Hash("x", -7.4f, "speed", 3f, "easetype", "linear"));
                GameObject.Find("fullCreamLayerSqr").GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "whiteLayer" && GameManager.Instance.isMoving == true&&this.gameObject.name== "aaaCol (1)")
        {
           
            clr = col.gameObject.GetComponent<SpriteRenderer>().color;
            // Same rate as the circular step: about four seconds of contact to go from alpha 0 to
            // 1, while cream children lose alpha twice as fast.
            clr.a += Time.deltaTime / 4;
            col.gameObject.GetComponent<SpriteRenderer>().color = clr;
            for (int i = 0; i < cream.Length; i++)
            {
                    clr1 = cream[i].GetComponent<SpriteRenderer>().color;
                    clr1.a -= Time.deltaTime / 2;
                    cream[i].GetComponent<SpriteRenderer>().color = clr1;
                
            }
            if (clr.a >= 1)
            {
                print("done whiteing sqr");
                GameManager.Instance.sqr_layer++;
                Destroy(this.gameObject.transform.parent.GetComponent<Drag>());
                iTween.MoveTo(this.gameObject.transform.parent.gameObject, iTween.Hash("x", 7.5f, "speed", 3f, "easetype", "linear"));
                if (GameManager.Instance.sqr_layer < 5)
                {
                    // Layer names are built from the counter, so sqr_layer 2 brings "layer2_sqr"
                    // to local x 0, and MoveBBB then hands bbb (1) back.
                    iTween.MoveTo(GameObject.Find("layer" + GameManager.Instance.sqr_layer+"_sqr"), iTween.Hash("x", 0f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack,"OnComplete","MoveBBB","OncompleteTarget",this.gameObject,"isLocal",true));
                }
                else
                {
                    iTween.MoveTo(GameObject.Find("bowl_back_"), iTween.Hash("x", -3.41f, "y", -1.45f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack, "OnComplete", "AddDrag", "OncompleteTarget", this.gameObject));

                    iTween.MoveTo(GameObject.Find("aaa (1)"), iTween.Hash("x", 3.4f, "y", 1.32f, "z", -2f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack));
                    // Sets z to -2 immediately, ahead of the tween that also ends at z -2.
                    GameObject.Find("aaa (1)").transform.position = new Vector3(GameObject.Find("aaa (1)").transform.position.x, GameObject.Find("aaa (1)").transform.position.y, -2);
                    print("bowl back is Moving");

                    for (int i = 0; i <3; i++)
                    {
                        // Enables colliders on the first three children of fullCreamLayerSqr, so
                        // it must have at least three children.
                        GameObject.Find("fullCreamLayerSqr").transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;

                    }
                }
                
                // With the collider gone, no further stays reach this layer, so the completion
                // block runs once.
                Destroy(col.gameObject.GetComponent<BoxCollider>());
                GameObject.Find("aaa sound").GetComponent<AudioSource>().Stop();
                GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
            }
        }
        if (this.gameObject.name == "aaaCol (1)" && col.gameObject.name == "fullCreamLayerSqr"&& GameManager.Instance.isMoving==true)
        {

            clr = col.gameObject.GetComponent<SpriteRenderer>().color;
            clr.a += Time.deltaTime /4;
            col.gameObject.GetComponent<SpriteRenderer>().color = clr;
            if (clr.a >= 1)
            {
                // Completing the full square layer ends the creaming: the tool leaves and the
                // next-scene button appears.
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                print("sqr Part is Creamed fully");
                Destroy(this.gameObject.transform.parent.GetComponent<Drag>());
                iTween.MoveTo(this.gameObject.transform.parent.gameObject, iTween.Hash("x", 7.7f, "speed", 3f, "easetype", iTween.EaseType.easeInCirc));

                print("end of game");
                FindObjectOfType<nextSceneScript>().MoveNextButton(false);
                GameObject.Find("aaa sound").GetComponent<AudioSource>().Stop();
            }
        }
    }
    /// <summary>
    /// Callback after a layer slides in: returns bbb (1) and makes it draggable.
    /// </summary>
    void MoveBBB()
    {
        iTween.MoveTo(GameObject.Find("bbb (1)"),iTween.Hash("x",2.3f,"y",3.8f,"speed",3f,"easetype",iTween.EaseType.easeOutElastic));
        GameObject.Find("bbb (1)").AddComponent<Drag_Generic1>();

    }
    /// <summary>
    /// Callback after the bowl move that lets the player drag aaa (1).
    /// </summary>
    void AddDrag()
    {
        GameObject.Find("aaa (1)").AddComponent<Drag>();
    }
}
