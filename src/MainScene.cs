/*
 * Sets up the start scene. It fixes the camera aspect, keeps the background sound object alive
 * across scene loads, shows a top-left banner, and opens store pages from two buttons.
 */
using UnityEngine;
using DG.Tweening;

public class MainScene : MonoBehaviour
{
    void Start()
    {
        Camera.main.aspect = 1.5f;
        DontDestroyOnLoad(GameObject.Find("bgsound"));
        ElneRex.ShowAddBanner(ElneRex.BannerPosition.TOP_LEFT);
    }

    public void OnclickMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/search?q=pelvevia&c=apps");
    }

    public void OnclickRateUsGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelvevia.makeup.box.cake.game");
    }
}
