/*
 * Follows the circle cutter through CuttingDough. The button call lowers the cutter, and touching
 * the dough reparents the dough to it and starts its animation. The sorting-order calls restack
 * the dough sprites, and the two animation-complete callbacks bring in the square button and then
 * the next button.
 */
using UnityEngine;
using Xunit;

public class CuttingTests : Scene
{
    [Fact]
    public void TheCutterTakesTheDoughOnceAndTheSquareCutEndsTheScene()
    {
        GameObject cutter = Make("cutterCirc", typeof(CuttingDough), typeof(BoxCollider), typeof(Animator));
        cutter.GetComponent<Animator>().enabled = false;
        GameObject dough = Make("fullDough", typeof(SpriteRenderer), typeof(BoxCollider), typeof(Drag));
        Make("fullDough_sqr", typeof(SpriteRenderer));
        Many(null, "btnCirc", "btnSqr", "cakeSlices_circ", "nextBtn");
        Make("cutting dough sound", typeof(AudioSource));
        Make("CompltPartical", typeof(ParticleSystem));
        Make("next", typeof(nextSceneScript));
        CuttingDough cutting = cutter.GetComponent<CuttingDough>();
        Run(0);
        Assert.Contains("Banner: CENTER", Host.log);

        cutting.OnclickButton(cutter);
        Run(1);
        // One second after the button call, the cutter is at y -1.69 and the square button is at x
        // 5.6.
        Assert.Equal(-1.69f, cutter.transform.position.y, 3);
        Assert.Equal(5.6f, GameObject.Find("btnSqr").transform.position.x, 3);
        Touch(cutter, dough);
        Touch(cutter, Make("stray"));
        // Only the first dough is taken; the later stray touch leaves the stray unparented.
        Assert.Same(cutter.transform, dough.transform.parent);
        Assert.Null(GameObject.Find("stray").transform.parent);
        Assert.Null(dough.GetComponent<Drag>());
        Assert.True(cutter.GetComponent<Animator>().enabled);
        // The layer calls set the sortingOrder of the round and square dough sprites to the
        // numbers passed in.
        cutting.ChangeLayer(4);
        cutting.ChangeSquarLayer(2);
        Assert.Equal(4, dough.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(2, GameObject.Find("fullDough_sqr").GetComponent<SpriteRenderer>().sortingOrder);

        cutting.Animationcomplete_circ();
        // After the circle cut, the square button stays at x 5.6 for 1.9 s and reaches 4.1 by 3.9
        // s, while the circle slices go to x -7.79.
        Run(1.9f);
        Assert.Equal(5.6f, GameObject.Find("btnSqr").transform.position.x, 3);
        Run(2);
        Assert.Equal(4.1f, GameObject.Find("btnSqr").transform.position.x, 3);
        Assert.Equal(-7.79f, GameObject.Find("cakeSlices_circ").transform.position.x, 3);
        // The square cut ends the scene, with nextBtn at y -2.47 within 2.1 s.
        cutting.AnimationCompleted_sqr();
        Run(2.1f);
        Assert.Equal(-2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
    }
}
