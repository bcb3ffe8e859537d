/*
 * Trigger handler shared by two colliders, told apart by this object's own name. On
 * "ovenCollider", an ingredient-tagged object is parented to the oven, moved onto the collider and
 * scaled to 0.8, then made undraggable. Its name is saved as GameManager cake_Name for baking. On
 * "cakCollider" the object is sent off to the right. The first time, the square mould is brought
 * in and the oven collider re-enabled; after that, the next button is shown.
 */
using UnityEngine;

public class OvenCollision : MonoBehaviour {
    void OnTriggerEnter(Collider col) {
        print("collide" + gameObject + " col :" + col.gameObject);
        if (this.gameObject.name == "ovenCollider" && col.gameObject.tag == "ingridient") {
            col.gameObject.transform.parent = GameObject.Find("ovenMachine").transform;
            iTween.MoveTo(col.gameObject, iTween.Hash("position", this.gameObject.transform.position, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
            iTween.ScaleTo(col.gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 1f, "easetype", "linear"));
            GameObject.Find("hand (1)").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("door_down").GetComponent<BoxCollider>().enabled = true;
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameManager.Instance.cake_Name = col.gameObject.name;
            // Disabling its own collider keeps a second ingredient out until cakCollider enables
            // it again.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(col.gameObject.GetComponent<Drag>());
            GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
        }


        if (this.gameObject.name == "cakCollider" && col.gameObject.tag == "ingridient") {
            Destroy(col.gameObject.GetComponent<Drag>());
            iTween.MoveTo(col.gameObject, iTween.Hash("x", 6.6f, "speed", 2f, "easetype", "linear"));
            // isSquarDone separates the first pass from later ones: the first pass sets it true,
            // so any later entry takes the else branch.
            if (!GameManager.Instance.isSquarDone) {
                iTween.MoveTo(GameObject.Find("mould_Sqr"), iTween.Hash("x", -3.04f, "speed", 2f, "easetype", "linear", "delay", 0.6f));
                gameObject.GetComponent<BoxCollider>().enabled = false;
                GameObject.Find("ovenCollider").GetComponent<BoxCollider>().enabled = true;
                GameManager.Instance.mouldName = "mould_Sqr";
                GameManager.Instance.isSquarDone = true;
            } else {
                print("This is End ");
                FindObjectOfType<nextSceneScript>().MoveNextButton(false);
            }
            GameObject.Find("hand (4)").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
        }

        // Plays on every trigger entry, whatever the name or tag.
        GameObject.Find("collisionSound").GetComponent<AudioSource>().Play();
    }
}
