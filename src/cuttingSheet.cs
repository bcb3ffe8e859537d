/*
 * Runs the sheet-cutting step: Start resets the knife and sheet counters in GameManager and shows
 * the sheet for the selected fruit. A knife touching a shapeInLine object stops being draggable
 * and plays its cut animation. OnAnimaitonComplete1 then drops the cut pieces one by one by giving
 * them physics and advances partNo. MoveNextPart slides the sheet away and either brings in the
 * next shape with the marker or shows the next-scene button.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class cuttingSheet : MonoBehaviour
{
    public GameObject[] Sheet_fruit;

    // Start is called before the first frame update
    void Start()
    {
        Camera.main.aspect=1.5f;
        GameManager.Instance.KnifeNumber = 0;
        GameManager.Instance.SheetNo = 0;
        // fruitSelected indexes Sheet_fruit, so it must be below the array length.
        Sheet_fruit[GameManager.Instance.fruitSelected].SetActive(true);
        ElneRex.ShowAddBanner(ElneRex.BannerPosition.CENTER);
    }

    
    void OnTriggerEnter(Collider col)
    {
        if (this.gameObject.tag == "knife"&&col.gameObject.tag == "shapeInLine")
        {
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(this.gameObject.GetComponent<Drag>());
            this.gameObject.GetComponent<Animator>().enabled = true;
            GameObject.Find("cutting sheet sound").GetComponent<AudioSource>().Play();
        }
    }
    
    /// <summary>
    /// As an iterator, it only runs its waits when started with StartCoroutine. Object names come
    /// from partNo, so partNo 2 drops "2part2", "2part3", "2part1" and "2part4" in that order, each
    /// falling once its Rigidbody is added.
    /// </summary>
    public IEnumerator OnAnimaitonComplete1(int nextPart)
    {
        GameObject.Find(GameManager.Instance.partNo + "part2").AddComponent<Rigidbody>();
        GameObject.Find(GameManager.Instance.partNo + "part2").AddComponent<BoxCollider>();
        
       yield return new WaitForSeconds(0.3f);
        GameObject.Find(GameManager.Instance.partNo + "part3").AddComponent<Rigidbody>();
        GameObject.Find(GameManager.Instance.partNo + "part3").AddComponent<BoxCollider>();
      
        yield return new WaitForSeconds(0.8f);
        GameObject.Find(GameManager.Instance.partNo + "part1").AddComponent<Rigidbody>();
        GameObject.Find(GameManager.Instance.partNo + "part1").AddComponent<BoxCollider>();
        yield return new WaitForSeconds(0.2f);
        GameObject.Find(GameManager.Instance.partNo + "part4").AddComponent<Rigidbody>();
        GameObject.Find(GameManager.Instance.partNo + "part4").AddComponent<BoxCollider>();
        GameObject.Find(GameManager.Instance.partNo + "line").GetComponent<SpriteRenderer>().enabled = false;
        // partNo is advanced before MoveNextPart starts, so the next cut works on the following
        // set of pieces.
        GameManager.Instance.partNo++;
        StartCoroutine(MoveNextPart(nextPart));
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("cutting sheet sound").GetComponent<AudioSource>().Stop();
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
    }

    IEnumerator MoveNextPart(int nextPart)
    {
        print("next Part is "+nextPart);
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find(GameManager.Instance.SheetNo+ "shapeInLine"), iTween.Hash("x", 9.6f, "speed", 2f, "easetype", "linear"));

        // Only nextPart 6 or 7 continues with another shape; any other value ends the step with
        // the next-scene button.
        if (nextPart == 6 || nextPart == 7)
        {
            iTween.MoveTo(Sheet_fruit[GameManager.Instance.fruitSelected].transform.GetChild(nextPart).gameObject, iTween.Hash("x", 0f, "speed", 4f, "easetype", iTween.EaseType.easeOutBack, "delay", 2f));
            iTween.MoveTo(GameObject.Find("Marker"), iTween.Hash("x", 3.23f, "y", 0.73f, "easetype", iTween.EaseType.easeOutBack, "delay", 3f));

            GameObject.Find("Marker").AddComponent<Drag>();

            yield return new WaitForSeconds(1.5f);
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            print("End");
            FindObjectOfType<nextSceneScript>().MoveNextButton(false);
        }

    }
}
