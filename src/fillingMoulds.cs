/*
 * Sets up the mould scene. Start resets GameManager.Instance.counter to 0 before fillingCollison
 * counts pours, sets the aspect and calls the banner. The grid button slides the grid and itself
 * to the right. A mould button moves the chosen mould to (1.48, -1.13), shows the hint hand
 * (hidden again for "squarMould", which also pushes the grid away) and makes "bowl_back"
 * draggable.
 */
using UnityEngine.UI;
using UnityEngine;

public class fillingMoulds : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        Camera.main.aspect = 1.5f;
        GameManager.Instance.counter = 0;
        ElneRex.ShowAddBanner(ElneRex.BannerPosition.TOP);
    }
	
	public void OnClickGridBtn()
    {
        iTween.MoveTo(GameObject.Find("GridBtn"), iTween.Hash("x", 6f, "speed", 4f, "easetype", "linear"));
        iTween.MoveTo(GameObject.Find("Grid"), iTween.Hash("x", 4f, "speed", 4f, "easetype", "linear"));
    }

    public void OnclickMouldBtn(GameObject obj)
    {
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;

        iTween.MoveTo(obj, iTween.Hash("x", 1.48f, "y", -1.13f, "time", 1f, "easetype", iTween.EaseType.linear));
        if (obj.name == "squarMould")
        {
            iTween.MoveTo(GameObject.Find("Grid"), iTween.Hash("x", 7f, "speed", 3f, "easetype", iTween.EaseType.easeInCirc));
           
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        }


        // A new Drag is added on every call, so "bowl_back" must be active for Find to return it.
        GameObject.Find("bowl_back").AddComponent<Drag>();

    }
}
