/*
 * Drives the batter-mixing scene through its Mixing controller and bowl collider, then checks
 * timings, positions and enabled flags after stepping time. The constructor builds the objects
 * every test finds by name: a seven-button grid whose buttons all start disabled, eleven bowl-back
 * layers, the tagged fill objects in the bowl, and the sounds and particle systems. Each test adds
 * the objects its own path needs and triggers the flow by direct calls, SendMessage, or Touch
 * against the bowl. It then checks state on both sides of a Run step, so each delay is pinned
 * between two bounds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BatterTests : Scene
{
    /// <summary>
    /// Kept from the constructor because tests reach them by reference rather than by name: grid2's
    /// children are the unlock buttons and bowlBack's children are the layer renderers.
    /// </summary>
    GameObject controller, bowl, grid2, bowlBack;

    public BatterTests()
    {
        GameObject main = Make("Main");
        controller = Make("controller", typeof(Mixing), typeof(nextSceneScript), typeof(EnableButtons), typeof(CommonScript));
        bowl = Make("bowlCollider", typeof(BowlCollider));
        grid2 = Make("grid2");
        // Buttons start disabled, so Unlocked can tell which step switched one on; button i is
        // child i of grid2.
        for (int i = 0; i < 7; i++) Make("btn" + i, grid2, typeof(Button), typeof(_2dxFX_Jelly)).GetComponent<Button>().enabled = false;
        bowlBack = Make("bowl_back");
        for (int i = 0; i < 11; i++) Make("layer" + i, bowlBack, typeof(SpriteRenderer));
        foreach (string name in new[] { "milk", "flour", "sugar", "oil", "bakingPowder" }) Make(name).tag = "objectInBowl";
        Many(typeof(AudioSource), "pouring Milk", "flour filling", "Liquid droping", "Egg drop", "Mixture sound", "scissor cutting sound");
        Many(typeof(ParticleSystem), "CompltPartical", "chaanParticle");
        Many(typeof(SpriteRenderer), "hand (1)", "eggInBowl", "eggInBowl (1)");
        Make("mixerSolution", typeof(SpriteRenderer), typeof(Animator)).GetComponent<SpriteRenderer>().enabled = false;
        Make("flour_");
        Make("chaaan");
        Make("Mixer");
        Make("nextBtn");
        Run(0);
    }

    GameObject Ingredient(string name)
    {
        // Builds a draggable box tagged ingridient with an Animator, a collider and a child named
        // pour holding a particle system, which is the shape every ingredient test uses.
        GameObject box = Make(name, typeof(Animator), typeof(BoxCollider), typeof(Drag));
        box.tag = "ingridient";
        Make("pour", box, typeof(ParticleSystem));
        return box;
    }

    /// <summary>
    /// Reads the enabled flag of grid2's button at index; because all buttons are built disabled,
    /// true means a finished step turned it on.
    /// </summary>
    bool Unlocked(int index) => grid2.transform.GetChild(index).GetComponent<Button>().enabled;

    [Fact]
    public void MilkIsOpenedPouredAndTheMixerMixesUntilTheNextButton()
    {
        GameObject milkbox = Ingredient("milkbox");
        Make("cap", milkbox, typeof(Animator), typeof(tk2dButton)).GetComponent<tk2dButton>().enabled = false;
        controller.GetComponent<Mixing>().OnClickMilkBtn(milkbox);
        // The cap's button is still off at 1.2 s and on by 1.4 s, which pins when the opening
        // finishes.
        Run(1.2f);
        Assert.False(GameObject.Find("cap").GetComponent<tk2dButton>().enabled);
        Run(0.2f);
        Assert.True(GameObject.Find("cap").GetComponent<tk2dButton>().enabled);
        controller.SendMessage("OnClickMilkCap");
        // After the cap click, the cap is reparented to Main and the box's collider is on, so the
        // box can be taken to the bowl.
        Assert.Equal("Main", GameObject.Find("cap").transform.parent.name);
        Assert.True(milkbox.GetComponent<BoxCollider>().enabled);

        Touch(bowl, milkbox);
        // Touching the bowl removes Drag at once, so the box can't be moved while it pours.
        Assert.Null(milkbox.GetComponent<Drag>());
        Run(2);
        // The pouring sound is on at 2 s and off by 5 s; by then milk has grown to 0.8 in x, and
        // button 1 is enabled with its jelly effect.
        Assert.True(GameObject.Find("pouring Milk").GetComponent<AudioSource>().isPlaying);
        Run(3);
        Assert.Equal(0.8f, GameObject.Find("milk").transform.localScale.x, 3);
        Assert.False(GameObject.Find("pouring Milk").GetComponent<AudioSource>().isPlaying);
        Assert.True(Unlocked(1));
        Assert.True(grid2.transform.GetChild(1).GetComponent<_2dxFX_Jelly>().enabled);
        Run(2);
        // Two seconds later the box has moved out to local x 7.2.
        Assert.Equal(7.2f, milkbox.transform.localPosition.x, 3);

        // Touching the bowl with the mixer shows and animates mixerSolution and hides layer 5 of
        // the bowl back.
        Touch(bowl, GameObject.Find("Mixer"));
        Assert.True(GameObject.Find("mixerSolution").GetComponent<SpriteRenderer>().enabled);
        Assert.True(GameObject.Find("mixerSolution").GetComponent<Animator>().enabled);
        Assert.False(bowlBack.transform.GetChild(5).GetComponent<SpriteRenderer>().enabled);
        controller.GetComponent<Mixing>().MoveMixer();
        Run(3.5f);
        // 3.5 s after MoveMixer, the next button sits at y -2.47 and the mixer at x 8.4.
        Assert.Equal(-2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
        Assert.Equal(8.4f, GameObject.Find("Mixer").transform.position.x, 3);
    }

    [Fact]
    public void EachFinishedIngredientUnlocksTheNextButtonUpToTheSixthAndTheFlourStartsTheSieve()
    {
        // Finishing boxes[i] should unlock button i+1, so the six boxes map to buttons 1 to 6.
        string[] boxes = { "sugarBox", "oilPot", "bakingPowderbox", "flourbox", "milkbox", "milkbox (1)" };
        for (int i = 0; i < boxes.Length; i++)
        {
            Touch(bowl, Ingredient(boxes[i]));
            Run(4);
            // Each unlock lands between 4 s and 5 s after the touch.
            Assert.False(Unlocked(i + 1));
            Run(1);
            // Only indices 1 to 5 unlock; the sixth box, milkbox (1), leaves button 6 off, which
            // the check after the loop repeats.
            Assert.Equal(i + 1 < 6, Unlocked(i + 1));
            if (boxes[i] != "flourbox") continue;
            Run(1);
            // One second after the flour unlock, the chaan particle and the tween with id chaan
            // are running; five seconds later both have stopped.
            Assert.True(GameObject.Find("chaanParticle").GetComponent<ParticleSystem>().isPlaying);
            Assert.True(DOTween.playing.Contains("chaan"));
            Run(5);
            Assert.False(GameObject.Find("chaanParticle").GetComponent<ParticleSystem>().isPlaying);
            Assert.False(DOTween.playing.Contains("chaan"));
        }
        Assert.False(Unlocked(6));
        // The boxes leave in opposite directions: the flour box goes to x -7.2 and the oil pot to
        // x 7.2.
        Assert.Equal(-7.2f, GameObject.Find("flourbox").transform.localPosition.x, 3);
        Assert.Equal(7.2f, GameObject.Find("oilPot").transform.localPosition.x, 3);
    }

    [Fact]
    public void TheMixerComesOnTheSecondEggOnly()
    {
        GameObject mixer = GameObject.Find("Mixer");
        for (int egg = 1; egg <= 4; egg++)
        {
            // Each egg has Drag, a collider and an Animator and is tagged egg; touching the bowl
            // removes its collider and turns on its animator.
            GameObject shell = Make("egg" + egg, typeof(Drag), typeof(BoxCollider), typeof(Animator));
            shell.tag = "egg";
            Touch(bowl, shell);
            Assert.Null(shell.GetComponent<BoxCollider>());
            Assert.True(shell.GetComponent<Animator>().enabled);
            Run(1.5f);
            // Even eggs (2 and 4) bring the mixer to x 5.95 within 1.5 s, while odd eggs leave it
            // at 0; the mixer is reset each round so one egg's move can't carry over.
            Assert.Equal(egg % 2 == 0 ? 5.95f : 0, mixer.transform.position.x, 3);
            mixer.transform.position = new Vector3();
        }
    }

    [Fact]
    public void TheScissorsCutTheSugarPacketAndThePieceFalls()
    {
        GameObject sissor = Make("sissor", typeof(Animator));
        GameObject cutter = Make("sissorCollider", sissor, typeof(BowlCollider));
        GameObject packet = Make("sugarBox", typeof(BoxCollider));
        // The packet's collider starts off, so the final check shows the cut turned it on.
        packet.GetComponent<BoxCollider>().enabled = false;
        GameObject piece = Make("sugarcut", packet, typeof(BoxCollider));
        controller.GetComponent<Mixing>().OnClickSugarBtn(packet);
        Run(0);
        Input.mousePosition = new Vector3(1, 1);
        // Pressing the scissors starts the cutting sound.
        sissor.SendMessage("OnMouseDown");
        Assert.True(GameObject.Find("scissor cutting sound").GetComponent<AudioSource>().isPlaying);

        Touch(cutter, piece);
        // The piece gains a Rigidbody between 0.6 s and 0.8 s after the cut, and by then the
        // scissors have lost Drag.
        Run(0.6f);
        Assert.Null(piece.GetComponent<Rigidbody>());
        Run(0.2f);
        Assert.NotNull(piece.GetComponent<Rigidbody>());
        Assert.Null(sissor.GetComponent<Drag>());
        // By 1.6 s the packet's collider is on, the piece is reparented to Main, and the cutting
        // sound has stopped.
        Run(0.8f);
        Assert.True(packet.GetComponent<BoxCollider>().enabled);
        Assert.Equal("Main", piece.transform.parent.name);
        Assert.False(GameObject.Find("scissor cutting sound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheStirrerAnimatesTheMixtureOnlyWhileItMoves()
    {
        Drag_Generic stirrer = Make("strirrer", typeof(Drag_Generic)).GetComponent<Drag_Generic>();
        // Bounds of plus and minus 5 on both axes, so the later drag toward (9, 9) is clamped to
        // (5, 5).
        stirrer.max_x = stirrer.max_y = 5;
        stirrer.min_x = stirrer.min_y = -5;
        Animator mixture = GameObject.Find("mixerSolution").GetComponent<Animator>();
        // Pressing hides layer 10 of the bowl back and shows mixerSolution.
        stirrer.gameObject.SendMessage("OnMouseDown");
        Assert.False(bowlBack.transform.GetChild(10).GetComponent<SpriteRenderer>().enabled);
        Assert.True(GameObject.Find("mixerSolution").GetComponent<SpriteRenderer>().enabled);

        Input.mousePosition = new Vector3(0.5f, 0);
        // The first drag to x 0.5 turns the mixture animator on, a further step of only 0.1 turns
        // it off, and the jump to (9, 9) turns it on again.
        stirrer.gameObject.SendMessage("OnMouseDrag");
        Assert.True(mixture.enabled);
        Input.mousePosition = new Vector3(0.6f, 0);
        stirrer.gameObject.SendMessage("OnMouseDrag");
        Assert.False(mixture.enabled);
        Input.mousePosition = new Vector3(9, 9);
        stirrer.gameObject.SendMessage("OnMouseDrag");
        Assert.True(mixture.enabled);
        Assert.Equal(new Vector3(5, 5), stirrer.transform.position);

        // Releasing the stirrer stops the mixture sound.
        stirrer.gameObject.SendMessage("OnMouseUp");
        Assert.False(GameObject.Find("Mixture sound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheButtonsBringTheIngredientsAndEggsIn()
    {
        Mixing mixing = controller.GetComponent<Mixing>();
        // Many with null builds plain objects that only need to be found by name.
        Many(null, "flourbox", "bakingPowderbox", "sissor", "eggPot", "eggPot (1)");
        // The oil pot's collider and the head's animator start off, so the OnClickOilHead checks
        // show both were switched on.
        Make("oilPot", typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
        Make("head", typeof(Animator)).GetComponent<Animator>().enabled = false;
        mixing.OnClickFlourBtn(GameObject.Find("flourbox"));
        mixing.OnClickOilBtn(GameObject.Find("oilPot"));
        mixing.OnclickBakingBtn(GameObject.Find("bakingPowderbox"));
        mixing.OnClickEggBtn();
        // The four button calls and the grid move all start together; after 5 s each object is at
        // its asserted spot and grid2 is at y -6.
        mixing.MoveGridDown(grid2);
        Run(5);
        Assert.Equal(-3.67f, GameObject.Find("flourbox").transform.localPosition.x, 3);
        Assert.Equal(-0.681f, GameObject.Find("sissor").transform.localPosition.y, 3);
        Assert.Equal(2.68f, GameObject.Find("oilPot").transform.localPosition.x, 3);
        Assert.Equal(0.43f, GameObject.Find("bakingPowderbox").transform.localPosition.y, 3);
        Assert.Equal(-1.45f, GameObject.Find("eggPot (1)").transform.position.y, 3);
        Assert.Equal(-6, grid2.transform.position.y, 3);
        controller.SendMessage("OnClickOilHead");
        Assert.True(GameObject.Find("oilPot").GetComponent<BoxCollider>().enabled);
        Assert.True(GameObject.Find("head").GetComponent<Animator>().enabled);
        // The second egg-in-bowl sprite shows at once, and 3 s later the second egg pot has gone
        // to x -6.
        mixing.ShowEggInBown1();
        Assert.True(Shown("eggInBowl (1)"));
        Run(3);
        Assert.Equal(-6, GameObject.Find("eggPot (1)").transform.position.x, 3);
    }
}
