/*
 * Runs the rolling step of a shape game; the same component sits on several objects and branches
 * on their names. A wheel click drops and enables "round_shape". Dragged onto a tagged shape, it
 * is destroyed and reveals that shape. Then the "roller", while GameManager.isRollMoving is true,
 * stretches the shapes one after another until shapeNumber passes 4, after which the roller is
 * sent away and the next button shows. The shape being scaled is held in shape so that
 * Drag_Generic can pause its tween through PauseiTween.
 */
using UnityEngine;

public class Rolling : MonoBehaviour {

    public GameObject[] shapes;
    private GameObject shape;
    private int shapeNumber = 1;

    // Use this for initialization
    void Start () {
        Camera.main.aspect = 1.5f;
        // fruitSelected indexes shapes directly, so it must lie within the array. The sprite of
        // child 0 becomes the look of round_shape.
        shapes[GameManager.Instance.fruitSelected].SetActive(true);
        GameObject.Find("round_shape").GetComponent<SpriteRenderer>().sprite = shapes[GameManager.Instance.fruitSelected].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
        ElneRex.ShowAddBanner(ElneRex.BannerPosition.BOTTOM_CENTER);
    }
	
    

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "shapes" && gameObject.name == "round_shape")
        {
            // Destroy takes effect at the end of the frame, so the rest of this block still runs.
            Destroy(gameObject);
            col.gameObject.GetComponent<SpriteRenderer>().enabled = true;

            iTween.ScaleFrom(col.gameObject, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));

            iTween.MoveTo(GameObject.Find("roller"), iTween.Hash("x", 0.36f, "time", 2f, "easetype", iTween.EaseType.easeOutQuad));
            GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("hand (2)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("collideSound").GetComponent<AudioSource>().Play();
            GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();

        }
    }

    void OnTriggerStay(Collider col)
    {
        if(col.gameObject.tag == "shapes" && gameObject.name == "roller" && GameManager.Instance.isRollMoving)
        {
            // Remembered so that ShowNextShape and PauseiTween act on the shape the moving roller
            // touched last.
            shape = col.gameObject;
            if (col.gameObject.name == "shape4")
            {
                // shape4 is the last shape: it scales evenly to 0.8 and finishes with the next
                // button, and ShowNextShape sends the roller away.
                iTween.ScaleTo(col.gameObject, iTween.Hash("x", 0.8, "y", 0.8f, "time", 3f, "easetype", "linear", "Oncomplete", "ShowNextBtn", "OnCompleteTarget", gameObject));
            }
            else
            {
                iTween.ScaleTo(col.gameObject, iTween.Hash("x", 1.2, "y", 0.8f, "time", 3f, "easetype", "linear", "Oncomplete", "ShowNextShape", "OnCompleteTarget", gameObject));
            }
            GameObject.Find("hand (2)").GetComponent<SpriteRenderer>().enabled = false;
        }

        
    }

    void ShowNextShape()
    {
        // Tracing from 1: finishing shape1 gives 2 and reveals shape2, and so on. Finishing shape4
        // gives 5, so instead the roller's drag script is removed and the roller slides off to x
        // 8.75.
        shapeNumber += 1;
        shape.GetComponent<BoxCollider>().enabled = false;
        if(shapeNumber < 5)
        {
            shape.GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("shape"+shapeNumber).GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("shape" + shapeNumber).GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            Destroy(GameObject.Find("roller").GetComponent<Drag_Generic>());
            GameObject.Find("roller").GetComponent<Animator>().enabled = false;
            iTween.MoveTo(GameObject.Find("roller"), iTween.Hash("x", 8.75f, "speed", 4f, "easetype", "linear"));
        }
        
    }

    void ShowNextBtn()
    {

        FindObjectOfType<nextSceneScript>().MoveNextButton(false);
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
        ShowNextShape();
    }

    public void PauseiTween()
    {
        // shape stays null until the roller first touches a shape, so releasing before then does
        // nothing.
        if (shape)
        {
            iTween.Stop(shape);
        }
    }

    void OnclickWheel()
    {

        iTween.RotateTo(GameObject.Find("wheel_Btn"), iTween.Hash("z", 150f, "time", 1f, "easetype", "linear"));
        // Drops to local y -4 with a bounce over 1.8 s. EnableDrag runs when it lands, and the pop
        // from AnimateShape at 1.5 s comes just before.
        iTween.MoveTo(GameObject.Find("round_shape"), iTween.Hash("y", -4f, "time", 1.8f, "easetype", iTween.EaseType.easeOutBounce,"isLocal", true, "OnComplete", "EnableDrag", "OnCompleteTarget", gameObject));
        Invoke("AnimateShape", 1.5f);
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
    }

    void AnimateShape()
    {
        iTween.ScaleFrom(GameObject.Find("round_shape"),iTween.Hash("x",0.8f, "Y", 0.8f, "time", 0.3f, "easetype",iTween.EaseType.easeOutBack));
    }

    void EnableDrag()
    {
        GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("round_shape").GetComponent<BoxCollider>().enabled = true;
    }

    void OnMouseDown()
    {
        if(gameObject.name == "roller")
        {
            GameObject.Find("drag-roll").GetComponent<AudioSource>().Play();
        }
    }

    private void OnMouseUp()
    {
        if (gameObject.name == "roller")
        {
            GameObject.Find("drag-roll").GetComponent<AudioSource>().Stop();
        }
    }
}   
