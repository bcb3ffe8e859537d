/*
 * Start fixes the camera aspect at 1.5, slides mould_circ in and shows a bottom banner. A tap then
 * gives the object a Rigidbody, and its tag or name decides what follows. The front tag enables
 * the parent's collider; mould_circ releases its child 1 and brings in mould_sqr; mould_sqr
 * releases its child 1 and calls MoveNextButton(false). Each tap plays the removal sound.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class addRigidbody : MonoBehaviour
{
    #region Start
    void Start()
    {
        Camera.main.aspect = 1.5f;
        iTween.MoveTo(GameObject.Find("mould_circ"), iTween.Hash("x", -2.38f, "speed", 3.3f, "easetype", iTween.EaseType.easeOutBack));
        ElneRex.ShowAddBanner(ElneRex.BannerPosition.BOTTOM);
    }
    #endregion

    #region Ondown
    private void OnMouseDown()
    {
        // The first tap gives the object physics; the script then removes itself, so a second tap
        // does nothing.
        this.gameObject.AddComponent<Rigidbody>();

        if (this.gameObject.tag == "front")
        {
            this.gameObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        }

        if (this.gameObject.name == "mould_circ")
        {
            // Child 1 moves under Main so it stays in place while the mould falls away.
            this.gameObject.transform.GetChild(1).parent = GameObject.Find("Main").transform;
            iTween.MoveTo(GameObject.Find("mould_sqr"), iTween.Hash("x", 2.28f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack));
            GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
        }

        if (this.gameObject.name == "mould_sqr")
        {
            this.gameObject.transform.GetChild(1).parent = GameObject.Find("Main").transform;
            print("Done");
            GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.FindObjectOfType<nextSceneScript>().MoveNextButton(false);
            GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
        }
        GameObject.Find("mouldRemoveSound").GetComponent<AudioSource>().Play();
        Destroy(this);
    }
    #endregion
}
