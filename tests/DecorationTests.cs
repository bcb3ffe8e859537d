/*
 * Exercises the cake-decoration scene. The constructor builds the scene objects: a Decoration
 * layer with a collider, the named sprites, a sound and a particle system. It then runs one
 * zero-length step so start-up code runs before each test; the first test relies on that step to
 * have put CakeCompletd under FinalCake. Tests drive Decoration and GenrateObject through direct
 * calls, Touch trigger messages and SendMessage mouse events. They advance time with Run so
 * DOTween animations land, then read sprites, positions and DOTween's playing list. One test also
 * loads the eating scene to check that the cake and its pieces survive the load.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DecorationTests : Scene
{
    Decoration decoration;
    GameObject layer;
    Transform cake;

    public DecorationTests()
    {
        Make("FinalCake");
        cake = Make("CakeCompletd").transform;
        layer = Make("fullCreamLayerSqr", typeof(Decoration), typeof(BoxCollider));
        decoration = layer.GetComponent<Decoration>();
        Many(typeof(SpriteRenderer), "roundBasee", "baseFlowers", "creamLayer1", "shiner_cream1", "creamLayer", "shiner_cream", "hand");
        // shiner_cream1 starts hidden, so the later Shown check proves that OnclickLine turned it
        // on.
        GameObject.Find("shiner_cream1").GetComponent<SpriteRenderer>().enabled = false;
        Make("collisionSound", typeof(AudioSource));
        Make("CompltPartical", typeof(ParticleSystem));
        Run(0);
    }

    GenrateObject Template() => Make("piece", typeof(SpriteRenderer), typeof(GenrateObject)).GetComponent<GenrateObject>();

    [Fact]
    public void TheCakeIsDecoratedAndKeptForTheEatingScene()
    {
        Assert.Equal("FinalCake", cake.parent.name);
        Sprite sprite = new Sprite();
        decoration.OnclickRoundBase(sprite);
        decoration.OnclickLine(sprite);
        Assert.Same(sprite, GameObject.Find("roundBasee").GetComponent<SpriteRenderer>().sprite);
        Assert.Same(sprite, GameObject.Find("creamLayer1").GetComponent<SpriteRenderer>().sprite);
        Assert.True(Shown("shiner_cream1"));

        // The box is tagged front and carries a Drag, so touching the layer with it should remove
        // the Drag and start the tween named glier_box.
        GameObject box = Tagged("front", "cake_box", typeof(Drag), typeof(BoxCollider));
        Touch(layer, box);
        Assert.Null(box.GetComponent<Drag>());
        Assert.True(DOTween.playing.Contains("glier_box"));
        Run(2);
        // After two seconds the box is expected to have settled at its tweened height, compared to
        // three decimal places.
        Assert.Equal(0.9946f, box.transform.localPosition.y, 3);

        GameObject button = Make("fruit button", typeof(Image));
        button.GetComponent<Image>().sprite = sprite;
        // Given a button, Generate is expected to copy the button's Image sprite onto a clone of
        // the template placed as the cake's first child at half scale.
        Template().Generate(button);
        GameObject piece = cake.GetChild(0).gameObject;
        Assert.Equal("piece(Clone)", piece.name);
        Assert.Same(sprite, piece.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0.5f, piece.transform.localScale.x);
        // After 1.1 s the clone is expected inside the same x and y bounds that the drag test
        // clamps to.
        Run(1.1f);
        Assert.InRange(piece.transform.position.x, -1.52f, 2.3f);
        Assert.InRange(piece.transform.position.y, -1.86f, 0);

        // Loading the eating scene destroys the layer, but the cake and the piece under it
        // survive, and eating's start-up logs a TOP banner.
        SceneManager.LoadScene("eating");
        Assert.False(layer);
        Make("Main Camera", typeof(Camera));
        Make("eating", typeof(eating));
        Run(0);
        Assert.Contains("Banner: TOP", Host.log);
        Assert.True(piece);
        Assert.Same(cake, GameObject.Find("CakeCompletd").transform);
    }

    [Fact]
    public void TheItemsSnapInChainOrderAndTheLastClosesTheTrigger()
    {
        string[] items = { "cake_box", "glier-box", "4", "3 (1)", "2 (1)", "1 (1)", "lipStick (1)", "lipStick (2)", "lipStick (3)", "lipStick (4)", "lipStick (5)", "lipStick (6)", "lipStick (7)", "lipStick (9)" };
        string[] next = { "glier_box", "4", "3", "2", "1", "lp1", "lp2", "lp3", "lp4", "lp5", "lp6", "lp7", "lp9", "grid" };
        // lipStick (8) is not part of the chain below; touching the layer with it is expected only
        // to play the collision sound.
        Touch(layer, Make("lipStick (8)"));
        Assert.True(GameObject.Find("collisionSound").GetComponent<AudioSource>().isPlaying);
        // Each item must start its own tween, which must not be playing beforehand, so the chain's
        // order is checked one link at a time; after the last item, Scroll Bttons is playing and
        // the layer's collider is off.
        for (int i = 0; i < items.Length; i++)
        {
            Assert.False(DOTween.playing.Contains(next[i]));
            Touch(layer, Tagged("front", items[i]));
            Assert.True(DOTween.playing.Contains(next[i]));
        }
        Assert.True(DOTween.playing.Contains("Scroll Bttons"));
        Assert.False(layer.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void APieceFromASpriteIsDraggedOnlyWithinTheCake()
    {
        GenrateObject template = Template();
        // Two sprite-made pieces are generated so the second one sits at child index 1 of the
        // cake.
        template.Generate(new Sprite());
        template.Generate(new Sprite());
        Run(1.1f);
        GameObject second = cake.GetChild(1).gameObject;
        second.SendMessage("OnMouseDown");
        // Both mouse positions are expected to fall outside the cake's area, so the dragged piece
        // clamps to the corners (2.3, 0) and (-1.52, -1.86).
        Input.mousePosition = new Vector3(50, 50);
        second.SendMessage("OnMouseDrag");
        Assert.Equal(new Vector3(2.3f, 0), second.transform.position);
        Input.mousePosition = new Vector3(-50, -50);
        second.SendMessage("OnMouseDrag");
        Assert.Equal(new Vector3(-1.52f, -1.86f), second.transform.position);
    }
}
