/*
 * Sits on the spoon's liquid sprite. Touching "mixerSolution" sets
 * GameManager.Instance.isSpoonFill and grows the sprite. Touching "bowl_front_" while the spoon is
 * full empties it and fills the bowl's first child in thirds. The third scoop closes the bowl,
 * shows the next button and sends the spoon away.
 */
using UnityEngine.UI;
using UnityEngine;

public class fillingCupCream : MonoBehaviour {

    GameObject[] sol;
    /// <summary>
    /// Scoops delivered by this instance; runs 1 to 3 and returns to 0 after the third.
    /// </summary>
    int counter=0;

    void Start()
    {


        Camera.main.aspect = 1.5f;

        ElneRex.ShowAddBanner(ElneRex.BannerPosition.TOP);

    }

    void OnTriggerEnter(Collider col)
    {

        if (gameObject.name == "spoonliquid")
        {

            if (col.gameObject.name == "mixerSolution")
            {
                // Dipping again while full only keeps the flag true, so one trip to the bowl
                // counts as one scoop.
                GameManager.Instance.isSpoonFill = true;
                gameObject.GetComponent<SpriteRenderer>().enabled = true;

                iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", "linear"));
                GameObject.Find("collisionSound").GetComponent<AudioSource>().Play();

            }

            else if (col.gameObject.name == "bowl_front_" && GameManager.Instance.isSpoonFill == true)
            {
                
                iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", "linear"));


                GameManager.Instance.isSpoonFill = false;
                counter = counter + 1;

                // Scoops 1, 2 and 3 scale the bowl's content to 0.3, 0.6 and 0.9.
                if (counter == 1)
                {

                    iTween.ScaleTo(col.gameObject.transform.GetChild(0).gameObject, iTween.Hash("x", 0.3f, "y", 0.3f, "time", 1f, "easetype", iTween.EaseType.easeInOutCirc));

                }
                else if (counter == 2)
                {

                    iTween.ScaleTo(col.gameObject.transform.GetChild(0).gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 1f, "easetype", iTween.EaseType.easeInOutCirc));
                   
                }
                else if (counter == 3)
                {
                    iTween.ScaleTo(col.gameObject.transform.GetChild(0).gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 1f, "easetype", iTween.EaseType.easeInOutCirc));
                    
                    counter = 0;

                    // Turning off the bowl's collider and removing Drag_Generic from "spoon" end
                    // the scooping; the spoon then slides to x 6.5 after 1 s.
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;

                    print("This is Done End Of Scene");

                    FindObjectOfType<nextSceneScript>().MoveNextButton(false);

                        Destroy(GameObject.Find("spoon").GetComponent<Drag_Generic>());



                    iTween.MoveTo(GameObject.Find("spoon"), iTween.Hash("x", 6.5f, "speed", 4f, "easetype", "linear", "delay", 1f));

                    GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();
                }

                // This sound plays for every delivery, including the third.
                GameObject.Find("collisionSound1").GetComponent<AudioSource>().Play();
            }
        }

    }



}
