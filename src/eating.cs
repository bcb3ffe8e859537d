/*
 * Sets the camera aspect to 1.5 and calls ElneRex.ShowAddBanner with TOP when the scene starts.
 */
using UnityEngine.UI;
using UnityEngine;

public class eating : MonoBehaviour {

    void Start()
    {

        Camera.main.aspect = 1.5f;

        ElneRex.ShowAddBanner(ElneRex.BannerPosition.TOP);
    }
}
