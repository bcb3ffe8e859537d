/*
 * Checks the cup-cream step: fillingCupCream on the spoon's liquid fills the bowl only after the
 * spoon dips into mixerSolution, and each spoonful sets the cream's x scale to 0.3 times the
 * count. The third spoonful disables the bowl's collider, removes the spoon's Drag_Generic and
 * brings in the next button.
 */
using UnityEngine;
using Xunit;

public class CupCreamTests : Scene
{
    [Fact]
    public void OnlyALoadedSpoonFillsTheBowlAndTheThirdSpoonfulEndsTheScene()
    {
        GameObject spoon = Make("spoon", typeof(Drag_Generic));
        GameObject liquid = Make("spoonliquid", spoon, typeof(fillingCupCream), typeof(SpriteRenderer));
        GameObject mixer = Make("mixerSolution");
        GameObject bowl = Make("bowl_front_", typeof(BoxCollider));
        Transform cream = Make("cream", bowl).transform;
        Many(typeof(AudioSource), "collisionSound", "collisionSound1");
        Make("CompltPartical", typeof(ParticleSystem));
        Make("next", typeof(nextSceneScript));
        Make("nextBtn");
        Run(0);
        Assert.Contains("Banner: TOP", Host.log);

        // An unloaded spoon leaves the cream at scale 1.
        Touch(liquid, bowl);
        Run(1.1f);
        Assert.Equal(1, cream.localScale.x);
        for (int spoonful = 1; spoonful <= 3; spoonful++)
        {
            Touch(liquid, mixer);
            Assert.True(GameManager.Instance.isSpoonFill);
            Touch(liquid, bowl);
            // A second touch on the same load must not add more, so the scale is 0.3, 0.6 and 0.9
            // after spoonfuls 1 to 3.
            Touch(liquid, bowl);
            Run(1.1f);
            Assert.Equal(0.3f * spoonful, cream.localScale.x, 3);
        }
        Assert.False(bowl.GetComponent<BoxCollider>().enabled);
        Assert.Null(spoon.GetComponent<Drag_Generic>());
        Run(2);
        // Two seconds after the third spoonful, the spoon is at x 6.5 and nextBtn is at y -2.47.
        Assert.Equal(6.5f, spoon.transform.position.x, 3);
        Assert.Equal(-2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
    }
}
