// Stand-in for ElneRex, the banner-ad service that is not here: it shows no banner and only logs
// the position asked for.
using UnityEngine;

public class ElneRex
{
    public enum BannerPosition { TOP, TOP_LEFT, CENTER, BOTTOM, BOTTOM_CENTER, BOTTOM_LEFT }

    public static void ShowAddBanner(BannerPosition position) => Debug.Log("Banner: " + position);
}
