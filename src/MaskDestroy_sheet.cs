/*
 * Counts mask pieces removed by this trigger. After 22 it finishes the current sheet: the sheet
 * slides away, the next knife slides in, and the next sheet's shape collider is enabled.
 * GameManager counters track which knife and sheet are current.
 */
using UnityEngine;

public class MaskDestroy_sheet : MonoBehaviour
{
    int count;


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "msk")
        {
            Destroy(col.gameObject);
            count++;
            if (count >= 22)
            {
                print("Done");
                Destroy(gameObject.transform.parent.GetComponent<Drag>());
                iTween.MoveTo(gameObject.transform.parent.gameObject,
                    iTween.Hash("x", 6.55f, "speed", 2f, "easetype", "linear"));
                // The counter is raised before the lookup, so with KnifeNumber 1 the object moved
                // is "knife2". SheetNo works the same way, giving for example "2shapeInLine".
                GameManager.Instance.KnifeNumber++;


                iTween.MoveTo(GameObject.Find("knife" + GameManager.Instance.KnifeNumber),
                    iTween.Hash("x", -2.8f, "y", 0.1f, "speed", 3f, "easetype", iTween.EaseType.easeOutBack));
                count = 0;
                GameManager.Instance.SheetNo++;
                GameObject.Find(GameManager.Instance.SheetNo+"shapeInLine").GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("MarkerSound").GetComponent<AudioSource>().Stop();
                GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
            }
        }
    }
    
   
}
