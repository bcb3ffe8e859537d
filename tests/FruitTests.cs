/*
 * Exercises fruit selection and the mixing machine. The constructor wires a fruitSelection with
 * three fruits, three chosen-fruit sprites and three inactive mixers. It also adds a mixingMachine
 * holding a disabled mixcher2 animator, plus the ingredient sprites and buttons the scene reads.
 * Tests step the selector with RightClick and LeftClick, pick a fruit by index, and switch the
 * machine on and off. A separate test checks that an egg dropped in the fruit bowl unlocks one
 * button of a six-button grid.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FruitTests : Scene
{
    fruitSelection selection;
    GameObject machine;

    public FruitTests()
    {
        selection = Make("fruits", typeof(fruitSelection), typeof(nextSceneScript), typeof(EnableButtons)).GetComponent<fruitSelection>();
        selection.fruitPanel = Make("fruitPanel");
        selection.fruits = new[] { Make("apple"), Make("mango"), Make("kiwi") };
        selection.fruit_Selected = new[] { new Sprite(), new Sprite(), new Sprite() };
        selection.mixchers = new[] { Make("mix0", typeof(Animator)), Make("mix1", typeof(Animator)), Make("mix2", typeof(Animator)) };
        // The mixers start inactive, so the test can see OnClickOnBtn activate mixchers[1].
        foreach (GameObject mixer in selection.mixchers) mixer.SetActive(false);
        machine = Make("MixingMachine", typeof(mixingMachine));
        Make("mixcher2", machine, typeof(Animator)).GetComponent<Animator>().enabled = false;
        Many(typeof(SpriteRenderer), "frut", "hand", "eggInBowl", "eggInBowl (1)", "bakingPowder", "sugar", "flour_", "milk");
        Make("onBtn", typeof(SpriteRenderer), typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
        Make("offBtn", typeof(SpriteRenderer), typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
        Many(null, "bakingpowderBtn", "eggBtn", "fruitBtn", "nextBtn");
        Make("Mixture sound", typeof(AudioSource));
        Make("CompltPartical", typeof(ParticleSystem));
        Run(0);
    }

    [Fact]
    public void TheChosenFruitIsMixedAndTheMachineLeavesForTheNextButton()
    {
        // One RightClick moves from index 0 to 1 before OnClickFruit(1) picks that fruit, and
        // GameManager records 1.
        selection.gameObject.SendMessage("RightClick");
        selection.gameObject.SendMessage("OnClickFruit", 1);
        Assert.Equal(1, GameManager.Instance.fruitSelected);
        Assert.False(selection.fruitPanel.activeSelf);
        Assert.Same(selection.fruit_Selected[1], GameObject.Find("frut").GetComponent<SpriteRenderer>().sprite);
        // The on button's collider is expected off at 1.5 s and on at 1.7 s, together with the
        // hand hint.
        Run(1.5f);
        Assert.False(GameObject.Find("onBtn").GetComponent<BoxCollider>().enabled);
        Run(0.2f);
        Assert.True(GameObject.Find("onBtn").GetComponent<BoxCollider>().enabled);
        Assert.True(Shown("hand"));

        // Switching on activates and animates mixer 1, hides frut and milk, and swaps which of the
        // on and off buttons accepts taps; switching off stops the animator and re-enables on.
        machine.SendMessage("OnClickOnBtn");
        Assert.True(selection.mixchers[1].activeSelf);
        Assert.True(selection.mixchers[1].GetComponent<Animator>().enabled);
        Assert.False(Shown("frut"));
        Assert.False(Shown("milk"));
        Assert.True(GameObject.Find("offBtn").GetComponent<BoxCollider>().enabled);
        Assert.False(GameObject.Find("onBtn").GetComponent<BoxCollider>().enabled);
        machine.SendMessage("OnclickOffBtn");
        Assert.False(selection.mixchers[1].GetComponent<Animator>().enabled);
        Assert.True(GameObject.Find("onBtn").GetComponent<BoxCollider>().enabled);

        Vector3 inPlace = machine.transform.position;
        // After OnAnimationEnd the machine stays in place for 0.9 s; by 6.9 s mixcher2 is at local
        // y -1.03, the machine is at x -10.754 and the next button has come down.
        machine.GetComponent<mixingMachine>().OnAnimationEnd();
        Run(0.9f);
        Assert.Equal(inPlace, machine.transform.position);
        Run(6);
        Assert.Equal(-1.03f, GameObject.Find("mixcher2").transform.localPosition.y, 3);
        Assert.Equal(-10.754f, machine.transform.position.x, 3);
        Assert.Equal(-2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
    }

    [Fact]
    public void RightAndLeftWrapAtBothEnds()
    {
        // With three fruits the selector starts at index 0: LeftClick wraps to 2, RightClick wraps
        // back to 0, and three more RightClicks go 1, 2, 0.
        selection.gameObject.SendMessage("LeftClick");
        Assert.True(selection.fruits[2].activeSelf);
        Assert.False(selection.fruits[0].activeSelf);
        selection.gameObject.SendMessage("RightClick");
        Assert.True(selection.fruits[0].activeSelf);
        Assert.False(selection.fruits[2].activeSelf);
        selection.gameObject.SendMessage("RightClick");
        selection.gameObject.SendMessage("RightClick");
        selection.gameObject.SendMessage("RightClick");
        Assert.True(selection.fruits[0].activeSelf);
    }

    [Fact]
    public void AnEggInTheFruitBowlUnlocksTheSixthButton()
    {
        GameObject bowl = Make("bowlCollider", typeof(BowlColliderFruit));
        GameObject grid2 = Make("grid2");
        // Six disabled buttons, each with a _2dxFX_Jelly, are added under grid2.
        for (int i = 0; i < 6; i++) Make("btn" + i, grid2, typeof(Button), typeof(_2dxFX_Jelly)).GetComponent<Button>().enabled = false;
        Make("Main");
        Make("Egg drop", typeof(AudioSource));
        GameObject egg = Make("egg", typeof(BoxCollider), typeof(Animator), typeof(Drag));
        egg.tag = "egg";
        Run(0);
        // The egg tag routes the touch; the sixth button (child 5) is expected enabled with its
        // effect, child 1 stays off, and the egg is reparented to Main.
        Touch(bowl, egg);
        Assert.True(grid2.transform.GetChild(5).GetComponent<Button>().enabled);
        Assert.True(grid2.transform.GetChild(5).GetComponent<_2dxFX_Jelly>().enabled);
        Assert.False(grid2.transform.GetChild(1).GetComponent<Button>().enabled);
        Assert.Equal("Main", egg.transform.parent.name);
    }
}
