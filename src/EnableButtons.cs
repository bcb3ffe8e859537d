/*
 * Re-enables the UI Button and the _2dxFX_Jelly component on the given object, which must carry
 * both.
 */
using UnityEngine.UI;
using UnityEngine;

public class EnableButtons : MonoBehaviour
{
    public void EnableButton(GameObject obj)
    {
        obj.GetComponent<UnityEngine.UI.Button>().enabled = true;
        obj.GetComponent<_2dxFX_Jelly>().enabled = true;
    }





}
