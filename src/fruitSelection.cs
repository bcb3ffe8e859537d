using UnityEngine;

/// <summary>
/// fruitIndex indexes fruits, fruit_Selected and mixchers alike. All three must be in the same
/// order, and the last two at least as long as fruits.
/// </summary>
public class fruitSelection : MonoBehaviour
{
    public GameObject fruitPanel;
    public GameObject[] fruits;
    public Sprite[] fruit_Selected;
    public GameObject[] mixchers;
    int fruitIndex;


    void RightClick()
    {
        // Wraps forward. With 4 fruits, index 3 goes back to 0.
        if (fruitIndex < fruits.Length - 1)
        {
            fruitIndex = fruitIndex + 1;
        }
        else
        {
            fruitIndex = 0;
        }

        foreach (GameObject obj in fruits)
        {
            obj.SetActive(false);
        }
        fruits[fruitIndex].SetActive(true);
    }

    void LeftClick()
    {
        // Wraps backward. Index 0 goes to the last fruit.
        if (fruitIndex > 0)
        {
            fruitIndex = fruitIndex - 1;
        }
        else
        {
            fruitIndex = fruits.Length - 1;
        }
        foreach (GameObject obj in fruits)
        {
            obj.SetActive(false);
        }
        fruits[fruitIndex].SetActive(true);
    }

    void OnClickFruit(int fruitNo)
    {
        print("fruit NO " + fruitNo + " fruitIndex " + fruitIndex);
        fruitPanel.SetActive(false);
        // The sprite shown comes from fruitIndex, but fruitNo is what gets stored for mixing. Both
        // must refer to the same fruit.
        GameObject.Find("frut").GetComponent<SpriteRenderer>().sprite = fruit_Selected[fruitIndex];
        iTween.MoveTo(GameObject.Find("frut"),
            iTween.Hash("y", -0.53f, "speed", 3f, "easetype", iTween.EaseType.easeOutBounce));
        
        iTween.MoveTo(GameObject.Find("MixingMachine"),
            iTween.Hash("x", .55F, "y", 1.55f, "easetype", "linear", "speed", 3f));
        // The delay gives the fruit and mixing machine time to settle before the on button and
        // hand appear.
        Invoke("EnableButtonAndHand", 1.6f);

        // Other Btn Hide 
        iTween.MoveTo(GameObject.Find("bakingpowderBtn"),
            iTween.Hash("x", 6.4f, "time", 1f, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(GameObject.Find("eggBtn"),
            iTween.Hash("x", 6.4f, "time", 1f, "easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(GameObject.Find("fruitBtn"),
            iTween.Hash("x", 6.4f, "time", 1f, "easetype", iTween.EaseType.easeInBack));

        GameManager.Instance.fruitSelected = fruitNo; // store selected Fruit so we can Mix that Fruit 
    }

    void EnableButtonAndHand()
    {
        GameObject.Find("onBtn").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
    }

    public void PlayFruitMixingAnimation()
    {// playanimation on mixcher on BTN press
        mixchers[fruitIndex].SetActive(true);
        PlayAnimaiton();

        // Hide Useless Objects other on Screen
         GameObject.Find("frut").GetComponent<SpriteRenderer>().enabled = false;
         GameObject.Find("eggInBowl").GetComponent<SpriteRenderer>().enabled = false;
         GameObject.Find("eggInBowl (1)").GetComponent<SpriteRenderer>().enabled = false;
         GameObject.Find("bakingPowder").GetComponent<SpriteRenderer>().enabled = false;
         GameObject.Find("sugar").GetComponent<SpriteRenderer>().enabled = false;
         GameObject.Find("flour_").GetComponent<SpriteRenderer>().enabled = false;
         GameObject.Find("milk").GetComponent<SpriteRenderer>().enabled = false;

    }


    public void PlayAnimaiton()
    {
        // Enabling the Animator starts the mixer. Disabling it freezes the mixer on its current
        // frame.
        mixchers[fruitIndex].GetComponent<Animator>().enabled = true;
    }

    public void StopAnimation()
    {
        mixchers[fruitIndex].GetComponent<Animator>().enabled = false;

    }
}
