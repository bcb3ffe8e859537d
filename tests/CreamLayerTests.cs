/*
 * Exercises the cream-spreading scene: a spoon whose child collider script whitens transparent
 * layers, reloads from freezedCream and fills a full layer in three scoops, plus the sprinkler box
 * and the two mask sheets. Spoon, Layer, Spread and Scoop are shared helpers. Spoon must run first
 * in a test because the other helpers use the spoon, spoonCol and fullLayer fields it sets. Layers
 * start at alpha 0 and count as spread once their collider is gone or disabled; the tests then
 * check which waiting layer slid in to x 0 and what the GameManager counters reached.
 */
using UnityEngine;
using Xunit;

public class CreamLayerTests : Scene
{
    /// <summary>
    /// Set by Spoon and read by Spread and Scoop; the round and square tests build them from
    /// different names and scripts.
    /// </summary>
    GameObject spoon, spoonCol, fullLayer;

    public CreamLayerTests()
    {
        Many(typeof(SpriteRenderer), "hand", "hand (1)", "hand (2)");
        Make("hand (4)", typeof(SpriteRenderer), typeof(Animator));
        GameObject bbb = Make("bbb", typeof(BoxCollider));
        Make("top", bbb);
        Make("sprinkles", bbb, typeof(ParticleSystem));
        Many(typeof(AudioSource), "aaa sound", "drag-3");
        Make("CompltPartical", typeof(ParticleSystem));
        Make("freezedCream", typeof(BoxCollider));
        Many(null, "bowl_back_", "bbb (1)", "next", "nextBtn");
        GameObject.Find("next").AddComponent<nextSceneScript>();
    }

    /// <summary>
    /// Builds the spoon with a collider child that holds the script under test and a cream sprite.
    /// It also builds a full layer that starts transparent with its collider off, plus three hidden
    /// sol children with colliders off for Scoop to fill.
    /// </summary>
    void Spoon(string name, string collider, System.Type script, string full)
    {
        spoon = Make(name);
        spoonCol = Make(collider, spoon, script);
        Make("cream", spoonCol, typeof(SpriteRenderer));
        fullLayer = Make(full, typeof(SpriteRenderer), typeof(BoxCollider));
        fullLayer.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        fullLayer.GetComponent<BoxCollider>().enabled = false;
        for (int i = 0; i < 3; i++)
        {
            GameObject sol = Make("sol", fullLayer, typeof(BoxCollider), typeof(SpriteRenderer));
            sol.tag = "sol";
            sol.GetComponent<SpriteRenderer>().enabled = sol.GetComponent<BoxCollider>().enabled = false;
        }
        Run(0);
    }

    /// <summary>
    /// Builds a whiteLayer-tagged layer at alpha 0 with a blob child; spreading it raises its alpha
    /// to at least 1 and fades the blob to 0.
    /// </summary>
    GameObject Layer(string name)
    {
        GameObject layer = Tagged("whiteLayer", name, typeof(SpriteRenderer), typeof(BoxCollider));
        layer.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        Make("blob", layer, typeof(SpriteRenderer));
        return layer;
    }

    /// <summary>
    /// Presses and drags the spoon, then sends OnTriggerStay once a frame until the layer's
    /// collider is gone or disabled. The loop stops after 300 frames so a stuck layer can't hang
    /// the test, then runs 4 s for the follow-up moves.
    /// </summary>
    void Spread(GameObject layer)
    {
        // A finished layer can leave the spoon without Drag, so Drag is added back when it is
        // missing.
        if (!spoon.GetComponent<Drag>()) spoon.AddComponent<Drag>();
        Click(spoon);
        spoon.SendMessage("OnMouseDrag");
        Touch(spoonCol, layer);
        for (int frame = 0; frame < 300 && layer.GetComponent<BoxCollider>() && layer.GetComponent<BoxCollider>().enabled; frame++)
        {
            Touch(spoonCol, layer, "OnTriggerStay");
            Run(0);
        }
        Run(4);
    }

    /// <summary>
    /// For each of the three sol pieces, a touch with an empty spoon keeps the piece hidden, a
    /// touch on freezedCream loads the spoon's cream, and a second touch shows the piece and turns
    /// its collider off. The full layer's collider stays off after the first two pieces and comes
    /// on with the third.
    /// </summary>
    void Scoop()
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject sol = fullLayer.transform.GetChild(i).gameObject;
            Touch(spoonCol, sol);
            Assert.False(sol.GetComponent<SpriteRenderer>().enabled);
            Touch(spoonCol, GameObject.Find("freezedCream"));
            Assert.True(spoonCol.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
            Touch(spoonCol, sol);
            Assert.True(sol.GetComponent<SpriteRenderer>().enabled);
            Assert.False(sol.GetComponent<BoxCollider>().enabled);
            Assert.Equal(i < 2, !fullLayer.GetComponent<BoxCollider>().enabled);
        }
        Assert.True(fullLayer.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void TheRoundLayersAreWhitenedInTurnAndTheFullLayerStartsTheSquarePart()
    {
        Spoon("aaa", "aaaCol", typeof(CreamWhiteCollider), "fullCreamLayer");
        Layer("layer1_sqr");
        GameObject layer = Layer("layer");
        // After 2 s the sprinkler box's collider is on and the first hand is shown.
        Run(2);
        Assert.True(GameObject.Find("bbb").GetComponent<BoxCollider>().enabled);
        Assert.True(Shown("hand"));

        Touch(spoonCol, layer);
        spoon.AddComponent<Drag>();
        Click(spoon);
        spoon.SendMessage("OnMouseDrag");
        // With the spoon pressed, a Stay raises alpha; after release, the same Stay must leave
        // alpha unchanged and the spread sound off.
        Touch(spoonCol, layer, "OnTriggerStay");
        float whitened = layer.GetComponent<SpriteRenderer>().color.a;
        Assert.True(whitened > 0);
        spoon.SendMessage("OnMouseUp");
        Touch(spoonCol, layer, "OnTriggerStay");
        Assert.Equal(whitened, layer.GetComponent<SpriteRenderer>().color.a);
        Assert.False(GameObject.Find("aaa sound").GetComponent<AudioSource>().isPlaying);
        // Later round layers wait off-screen at x -9; finishing one layer should bring only the
        // next one to x 0.
        for (int n = 1; n <= 4; n++) Layer("layer (" + n + ")").transform.localPosition = new Vector3(-9, 0);
        Spread(layer);
        Assert.True(layer.GetComponent<SpriteRenderer>().color.a >= 1);
        Assert.True(layer.transform.GetChild(0).GetComponent<SpriteRenderer>().color.a <= 0);
        Assert.Equal(0, GameObject.Find("layer (1)").transform.localPosition.x, 3);
        // Finishing the first round layer also gives the sprinkler box Drag_Generic1.
        Assert.NotNull(GameObject.Find("bbb").GetComponent<Drag_Generic1>());
        Assert.Equal(-9, GameObject.Find("layer (2)").transform.localPosition.x);
        for (int n = 1; n <= 4; n++) Spread(GameObject.Find("layer (" + n + ")"));
        // Spreading five round layers sets circ_layer to 5; the spoon keeps Drag, and hand (2) is
        // shown for the scoop step.
        Assert.Equal(5, GameManager.Instance.circ_layer);
        Assert.NotNull(spoon.GetComponent<Drag>());
        Assert.True(Shown("hand (2)"));

        Scoop();
        // countSol is back to 0 after the three scoops.
        Assert.Equal(0, GameManager.Instance.countSol);
        Spread(fullLayer);
        Assert.False(fullLayer.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0, GameObject.Find("layer1_sqr").transform.localPosition.x, 3);
        // Spreading the full layer disables its collider, brings layer1_sqr to x 0 and moves bbb
        // (1) to x 2.33.
        Assert.Equal(2.33f, GameObject.Find("bbb (1)").transform.position.x, 3);
        Assert.False(GameObject.Find("aaa sound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheSquareLayersAreWhitenedInTurnAndTheFullLayerEndsTheScene()
    {
        Spoon("aaa (1)", "aaaCol (1)", typeof(creamSquarPart), "fullCreamLayerSqr");
        // Square layers 2 to 4 wait at x -9 and come in one at a time, as in the round part.
        for (int n = 2; n <= 4; n++) Layer("layer" + n + "_sqr").transform.localPosition = new Vector3(-9, 0);
        Spread(Layer("layer1_sqr"));
        Assert.Equal(0, GameObject.Find("layer2_sqr").transform.localPosition.x, 3);
        Assert.Equal(-9, GameObject.Find("layer3_sqr").transform.localPosition.x);
        for (int n = 2; n <= 4; n++) Spread(GameObject.Find("layer" + n + "_sqr"));
        Assert.Equal(5, GameManager.Instance.sqr_layer);
        Assert.NotNull(spoon.GetComponent<Drag>());
        // nextBtn must not move until the full square layer is spread, which then brings it to y
        // -2.47.
        Assert.Equal(0, GameObject.Find("nextBtn").transform.position.y);

        Scoop();
        Spread(fullLayer);
        Assert.Equal(-2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
    }

    [Fact]
    public void TheSprinklerSprinklesOnlyStrictlyInsideItsBoxAndReturnsOnRelease()
    {
        GameObject bbb = GameObject.Find("bbb");
        bbb.transform.position = new Vector3(1, 2);
        bbb.AddComponent<Drag_Generic1>();
        ParticleSystem sprinkles = bbb.transform.GetChild(1).GetComponent<ParticleSystem>();
        Click(bbb);
        Assert.True(GameObject.Find("drag-3").GetComponent<AudioSource>().isPlaying);
        foreach (Vector3 point in new[] { new Vector3(2, 1.5f), new Vector3(3.27f, 2), new Vector3(0, 1.25f), new Vector3(-0.5f, 2), new Vector3(1, 3.05f) })
        {
            // Each mouse position is the point minus the box's start position (1, 2).
            Input.mousePosition = point - new Vector3(1, 2);
            bbb.SendMessage("OnMouseDrag");
            // Only (2, 1.5) must start the sprinkles; the other four points must leave them
            // stopped.
            Assert.Equal(point.x == 2, sprinkles.isPlaying);
        }
        bbb.SendMessage("OnMouseUp");
        // Release puts the box back at (1, 2) and stops the drag sound.
        Assert.Equal(new Vector3(1, 2), bbb.transform.position);
        Assert.False(GameObject.Find("drag-3").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheMaskSheetsFinishAtFortyAndTwentyEightPieces()
    {
        Make("aaa");
        Make("aaa (1)");
        foreach (System.Type mask in new[] { typeof(MastDestroy), typeof(MaskDestroy) })
        {
            GameObject sheet = Make("sheet", typeof(Drag_Generic1));
            Make("edge", sheet);
            Make("sparkle", sheet, typeof(ParticleSystem));
            GameObject tip = Make("tip", sheet, mask);
            // MastDestroy needs 40 mask pieces and MaskDestroy needs 28. For 40, the loop touches
            // 39, the untagged crumb must not count, and the 40th piece removes the sheet's
            // Drag_Generic1.
            int pieces = mask == typeof(MastDestroy) ? 40 : 28;
            for (int i = 1; i < pieces; i++) Touch(tip, Tagged("msk", "mask"));
            Touch(tip, Make("crumb"));
            Assert.NotNull(sheet.GetComponent<Drag_Generic1>());
            Touch(tip, Tagged("msk", "mask"));
            Assert.Null(sheet.GetComponent<Drag_Generic1>());
            // Six seconds later the sheet is at x 6.55, and the matching spoon, aaa or aaa (1), is
            // at x 3.4 with Drag.
            Run(6);
            Assert.Equal(6.55f, sheet.transform.position.x, 3);
            Assert.Equal(3.4f, GameObject.Find(mask == typeof(MastDestroy) ? "aaa" : "aaa (1)").transform.position.x, 3);
            Assert.NotNull(GameObject.Find(mask == typeof(MastDestroy) ? "aaa" : "aaa (1)").GetComponent<Drag>());
            Object.Destroy(sheet);
        }
    }
}
