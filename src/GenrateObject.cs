using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Clones the object this script sits on and parents the clone under CakeCompletd as a cake
/// decoration.
/// </summary>
public class GenrateObject : MonoBehaviour
{
    public void Generate(GameObject obj)
    {
        print("obj Name " + obj.name);
        GameObject newObj = Instantiate(this.gameObject) as GameObject;
        // obj must carry a UI Image. Its sprite is copied onto the clone's SpriteRenderer.
        newObj.GetComponent<SpriteRenderer>().sprite =  obj.GetComponent<Image>().sprite ;
        // Set Its location here
        newObj.AddComponent<CakeLocation>();
        newObj.transform.SetParent(GameObject.Find("CakeCompletd").transform);
        if (obj.name.Contains("fruit") || obj.name.Contains("iceCream"))
        {
            // Names containing "fruit" or "iceCream" give half size pieces. All others keep the
            // clone's own scale.
            newObj.transform.localScale = new Vector3(.5f, .5f, 0f);
        }
    }

    public void Generate(Sprite sp)
    {
        GameObject newObj = Instantiate(this.gameObject) as GameObject;
        newObj.GetComponent<SpriteRenderer>().sprite = sp;
        // Set Its location here
        newObj.AddComponent<CakeLocation>();
        print("Sprite obj " + newObj.name);
        newObj.AddComponent<Drag_Generic>();
        FindObjectOfType<Drag_Generic>().max_x = FindObjectOfType<CakeLocation>().maxX;
        FindObjectOfType<Drag_Generic>().min_x = FindObjectOfType<CakeLocation>().minX;
        FindObjectOfType<Drag_Generic>().max_y = FindObjectOfType<CakeLocation>().maxX;
        FindObjectOfType<Drag_Generic>().max_x = FindObjectOfType<CakeLocation>().maxY;
        newObj.transform.SetParent(GameObject.Find("CakeCompletd").transform);
    }
}
