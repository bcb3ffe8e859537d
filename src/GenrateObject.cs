/*
 * Clones the object carrying this component and gives the clone a sprite, a CakeLocation and a
 * parent named "CakeCompletd". One overload copies the sprite from a UI Image; the other takes a
 * sprite and also makes the clone draggable.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenrateObject : MonoBehaviour
{
    public void Generate(GameObject obj)
    {
        print("obj Name " + obj.name);
        // The clone includes this GenrateObject component too.
        GameObject newObj = Instantiate(this.gameObject);
        newObj.GetComponent<SpriteRenderer>().sprite =  obj.GetComponent<Image>().sprite ;
        // Set Its location here
        newObj.AddComponent<CakeLocation>();
        newObj.transform.SetParent(GameObject.Find("CakeCompletd").transform);
        // Fruit and ice cream items are shown at half size.
        if (obj.name.Contains("fruit") || obj.name.Contains("iceCream"))
        {
            newObj.transform.localScale = new Vector3(.5f, .5f, 0f);
        }
    }

    public void Generate(Sprite sp)
    {
        GameObject newObj = Instantiate(this.gameObject);
        newObj.GetComponent<SpriteRenderer>().sprite = sp;
        // Set Its location here
        CakeLocation location = newObj.AddComponent<CakeLocation>();
        print("Sprite obj " + newObj.name);
        Drag_Generic drag = newObj.AddComponent<Drag_Generic>();
        // The drag limits are copied from the new CakeLocation's bounds.
        drag.max_x = location.maxX;
        drag.min_x = location.minX;
        drag.max_y = location.maxY;
        drag.min_y = location.minY;
        newObj.transform.SetParent(GameObject.Find("CakeCompletd").transform);
    }
}
