/*
 * Sits on the receiver tagged "front". When "bowl_back" enters, it tilts the bowl into a pour,
 * plays the bowl's particle and locks both objects, then grows the receiver's first child over 3
 * s. When that scale ends, StopParticle stops the pour, sends the bowl back, moves the circle
 * mould off a second later and pulses the square-mould button. When GameManager.Instance.counter
 * reaches 2, it also shows the next button.
 */
using UnityEngine.UI;
using UnityEngine;

public class fillingCollison : MonoBehaviour {


    
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.name == "bowl_back")
        {
            if (gameObject.tag == "front")
            {

                print("collide:");
               
                GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
                

                iTween.MoveTo(col.gameObject, iTween.Hash("x", -1.09f, "y", 0.68f, "isLocal", true, "easetype", "linear", "time", 0.3f));

                iTween.RotateTo(col.gameObject, iTween.Hash("z", -30f, "isLocal", true, "easetype", "linear", "time", 0.3f));

                col.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
                
                GameObject.Find("collisionSound").GetComponent<AudioSource>().Play();
				
				// Disabling this collider lets each receiver fill only once, and removing Drag
				// keeps the bowl still during the pour.
				gameObject.GetComponent<BoxCollider> ().enabled=false;
               
				Destroy (col.gameObject.GetComponent<Drag> ());
                fillTheLiquidInMould(gameObject.transform.GetChild(0).gameObject);

                // The counter is shared through GameManager, so pours add up across receivers;
                // fillingMoulds.Start sets it to 0.
                GameManager.Instance.counter++;
                print("counter :" + GameManager.Instance.counter);


            }
        }


    }

    void fillTheLiquidInMould(GameObject sol)
    {
        // The Oncomplete entries tell iTween to call StopParticle on this object when the 3 s
        // scale finishes.
        iTween.ScaleTo(sol, iTween.Hash("x", 1f, "y", 1f, "easetype", "linear", "time", 3f, "Oncomplete", "StopParticle", "OncompleteTarget", gameObject));
    }

    void StopParticle()
    {
        GameObject.Find("particle_solution").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().Play();

        iTween.RotateTo(GameObject.Find("bowl_back"), iTween.Hash("z", 0f, "time", 0.3f));
        iTween.MoveTo(GameObject.Find("bowl_back"), iTween.Hash("x", -2.44f, "y", -1.09, "easetype", "linear", "time", 0.8f));

        // The 1 s delay lets the bowl's 0.8 s return finish before the mould leaves.
        Invoke("MovefillTrayToSide", 1);

        print("Counter is : " + GameManager.Instance.counter);
		// Only a value of exactly 2 triggers this, so a third pour does not show the next button
		// again.
		if (GameManager.Instance.counter == 2) 
		{
            GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
            FindObjectOfType<nextSceneScript>().MoveNextButton(false);
        }
    }

    void MovefillTrayToSide()
    {

        iTween.MoveTo(GameObject.Find("circleMould"), iTween.Hash("x", 9f, "speed", 2f, "easetype", iTween.EaseType.easeInQuad));
        GameObject.Find("mould_sqr_btn").GetComponent<UnityEngine.UI.Button>().enabled = true;
		// The pingPong loop keeps the button pulsing between its scale and 1.1 until something
		// stops the tween.
		iTween.ScaleTo (GameObject.Find("mould_sqr_btn"), iTween.Hash ("x", 1.1f, "y", 1.1f, "speed", 0.5f, "easetype", iTween.EaseType.easeOutBack, "looptype", "pingPong"));
    }

}
