/*
 * Runs a cake-decorating step. In Start it fixes the camera aspect, keeps "FinalCake" alive across
 * scene loads and parents "CakeCompletd" under it so the finished cake carries over. Button
 * handlers that receive a Sprite replace the sprites on named scene objects and turn on matching
 * shine overlays. The trigger handler on "fullCreamLayerSqr" runs a fixed chain: each named piece
 * that reaches it is locked, tweened to a set local position, and the DOTween id for the next
 * piece is played, until the last piece starts the button and grid tweens.
 */
using UnityEngine.UI;
using UnityEngine;

public class Decoration : MonoBehaviour {

	void Start () {
        // Forces a 1.5 width-to-height ratio so the fixed world coordinates used by the tweens
        // below frame the same way on every screen.
        Camera.main.aspect = 1.5f;
        // Only root objects can be kept by DontDestroyOnLoad, and their children go with them, so
        // "CakeCompletd" survives the load only because the next line makes it a child of
        // "FinalCake".
        DontDestroyOnLoad(GameObject.Find("FinalCake"));
        // Both Find calls must resolve to active objects or this line throws a
        // NullReferenceException.
        GameObject.Find("CakeCompletd").transform.parent = GameObject.Find("FinalCake").transform;

        ElneRex.ShowAddBanner(ElneRex.BannerPosition.BOTTOM);

    }
	
	/// <summary>
	/// The Sprite comes from the button's event argument; Find only sees active objects, so
	/// "roundBasee" must be active when the button is pressed.
	/// </summary>
	public void OnclickRoundBase(Sprite sp) {

        GameObject.Find("roundBasee").GetComponent<SpriteRenderer>().sprite = sp;


    }

    public void OnclickBaseFlower(Sprite sp) {

        GameObject.Find("baseFlowers").GetComponent<SpriteRenderer>().sprite = sp;
    }

    /// <summary>
    /// Every trigger contact logs, but only the instance on "fullCreamLayerSqr" goes on; copies of
    /// this script on other objects ignore triggers.
    /// </summary>
    private void OnTriggerEnter(Collider col) {

        print("collide");
        if (gameObject.name == "fullCreamLayerSqr") {

            // Removing Drag and the BoxCollider first means a placed piece can no longer be moved
            // and cannot enter this trigger again.
            if (col.gameObject.tag == "front") {

                Destroy(col.gameObject.GetComponent<Drag>());
                Destroy(col.gameObject.GetComponent<BoxCollider>());

                GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;

                // Each branch moves the piece to its own local target at speed 2 and plays the
                // next DOTween id, e.g. "cake_box" goes to (-0.627, 0.9946) and starts
                // "glier_box". A "front" piece with no matching name is still locked but is not
                // moved and starts nothing.
                if (col.gameObject.name == "cake_box") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.627f, "y", 0.9946f, "easetype", "linear", "speed", 2f,
                      "isLocal", true));
                    DG.Tweening.DOTween.Play("glier_box");
                }



                else if(col.gameObject.name == "glier-box") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.62, "y", 0.997, "easetype", "linear", "speed", 2f,
                     "isLocal", true));
                    DG.Tweening.DOTween.Play("4");
                }


                else if (col.gameObject.name == "4") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.47f, "y", 0.787f, "easetype", "linear", "speed", 2f,
                     "isLocal", true));
                    DG.Tweening.DOTween.Play("3");
                }

                else if (col.gameObject.name == "3 (1)") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.506f, "y", 1.136f, "easetype", "linear", "speed", 2f,
                     "isLocal", true));
                    DG.Tweening.DOTween.Play("2");
                }

                else if (col.gameObject.name == "2 (1)") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.632f, "y", 1.094f, "easetype", "linear", "speed", 2f,
                     "isLocal", true));
                    DG.Tweening.DOTween.Play("1");
                }
                else if (col.gameObject.name == "1 (1)") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.39f, "y", 1.182f, "easetype", "linear", "speed", 2f,
                     "isLocal", true));
                    DG.Tweening.DOTween.Play("lp1");
                }

                else if (col.gameObject.name == "lipStick (1)") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -1.07f, "y", 0.964f, "easetype", "linear", "speed", 2f,
                     "isLocal", true));
                    DG.Tweening.DOTween.Play("lp2");
                }


                else if (col.gameObject.name == "lipStick (2)") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.8543f, "y", 0.965f, "easetype", "linear", "speed", 2f,
                     "isLocal", true));
                    DG.Tweening.DOTween.Play("lp3");
                }

                else if (col.gameObject.name == "lipStick (3)") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.957f, "y", 0.88f, "easetype", "linear", "speed", 2f,
                     "isLocal", true));
                    DG.Tweening.DOTween.Play("lp4");
                }

                else if (col.gameObject.name == "lipStick (4)") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", 0.208f, "y", 0.828f, "easetype", "linear", "speed", 2f,
                     "isLocal", true));
                    DG.Tweening.DOTween.Play("lp5");
                }

                else if (col.gameObject.name == "lipStick (5)") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -1.082f, "y", 0.572f, "easetype", "linear", "speed", 2f,
                     "isLocal", true));
                    DG.Tweening.DOTween.Play("lp6");
                }


                else if(col.gameObject.name == "lipStick (6)") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -1.377f, "y", 0.737f, "easetype", "linear", "speed", 2f,
                      "isLocal", true));
                    DG.Tweening.DOTween.Play("lp7");
                }

                else if (col.gameObject.name == "lipStick (7)") {

                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.1732f, "y", 0.609f, "easetype", "linear", "speed", 2f,
                      "isLocal", true));
                    // This step plays "lp9", so the next piece the chain expects is "lipStick
                    // (9)".
                    DG.Tweening.DOTween.Play("lp9");
                }
                else if (col.gameObject.name == "lipStick (9)") {

                    // The last piece starts the "Scroll Bttons" and "grid" tweens and disables
                    // this object's collider, so no later piece registers.
                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.6552f, "y", 0.4391f, "easetype", "linear", "speed", 2f,
                      "isLocal", true));
                    DG.Tweening.DOTween.Play("Scroll Bttons");
                    DG.Tweening.DOTween.Play("grid");
                    gameObject.GetComponent<BoxCollider>().enabled = false;


                }

            }

            // Sound and completion particles play for every trigger on this object, whether or not
            // the other collider is tagged "front".
            GameObject.Find("collisionSound").GetComponent<AudioSource>().Play();
            GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
        }

    }


    /// <summary>
    /// Sets the line sprite on "creamLayer1" and shows the "shiner_cream1" overlay; OnclickCream
    /// does the same for "creamLayer" and "shiner_cream".
    /// </summary>
    public void OnclickLine(Sprite sp) {

        GameObject.Find("creamLayer1").GetComponent<SpriteRenderer>().sprite = sp;
        GameObject.Find("shiner_cream1").GetComponent<SpriteRenderer>().enabled = true;

    }
    public void OnclickCream(Sprite sp) {
        GameObject.Find("creamLayer").GetComponent<SpriteRenderer>().sprite = sp;
        GameObject.Find("shiner_cream").GetComponent<SpriteRenderer>().enabled = true;

    }

}
