/*
 * Reparents a given object under the scene object named Main.
 */
using UnityEngine;

public class CommonScript : MonoBehaviour
{
    public void RemoveFromChild(GameObject obj)
    {
        obj.transform.parent = GameObject.Find("Main").transform;
    }
}
