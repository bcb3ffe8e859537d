/*
 * Builds a baking scene in code, with an oven and its scripts, oven and cake colliders, doors, on
 * and off buttons, hands, sounds, a particle system and two moulds. It then drives the scene with
 * clicks, touches, mouse messages and host frames. The tests assert where the moulds and the next
 * button end up, which colliders and buttons turn on, GameManager fields and the cake sprite's
 * alpha. xUnit builds one instance per test, so the constructor runs for each.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BakingTests : Scene
{
    Oven_ oven;
    GameObject ovenCollider, cakCollider, mouldCirc, mouldSqr;

    public BakingTests()
    {
        oven = Make("oven", typeof(Oven_), typeof(nextSceneScript)).GetComponent<Oven_>();
        ovenCollider = Make("ovenCollider", typeof(OvenCollision), typeof(BoxCollider));
        ovenCollider.transform.position = new Vector3(-3.44f, 0.5f);
        cakCollider = Make("cakCollider", typeof(OvenCollision), typeof(BoxCollider));
        Make("ovenMachine");
        Make("door_down", typeof(door_func), typeof(BoxCollider), typeof(SpriteRenderer));
        Make("door_up", typeof(door_func), typeof(BoxCollider), typeof(SpriteRenderer));
        Make("redRoundBtn", typeof(door_func), typeof(BoxCollider));
        // These four colliders start disabled; the first test asserts that ovenCollider's is on
        // once door_up is clicked and the round mould has moved.
        foreach (string name in new[] { "ovenCollider", "cakCollider", "door_down", "redRoundBtn" }) GameObject.Find(name).GetComponent<BoxCollider>().enabled = false;
        Make("onBtn", typeof(Button)).GetComponent<Button>().enabled = false;
        Make("offBtn", typeof(Button)).GetComponent<Button>().enabled = false;
        Many(typeof(SpriteRenderer), "hand", "hand (1)", "hand (2)", "hand (3)", "hand (4)");
        Many(typeof(AudioSource), "collisionSound", "doorSound", "click-9");
        Make("CompltPartical", typeof(ParticleSystem));
        Make("nextBtn");
        mouldCirc = Mould("mould_circ");
        mouldSqr = Mould("mould_Sqr");
        Run(0);
    }

    GameObject Mould(string name)
    {
        GameObject mould = Make(name, typeof(BoxCollider));
        mould.tag = "ingridient";
        Make("tray", mould);
        Make("batter", mould);
        // The cake sprite starts fully transparent; CakeAlpha reads child 2, the third object made
        // under the mould, which is this cake.
        Make("cake", mould, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        return mould;
    }

    void Click(string name) => Click(GameObject.Find(name));

    float CakeAlpha(GameObject mould) => mould.transform.GetChild(2).GetComponent<SpriteRenderer>().color.a;

    /// <summary>
    /// One full bake: click door_down and redRoundBtn, switch on, wait 4.1 s, which the first test
    /// shows is past the end of the fade, switch off, click door_up.
    /// </summary>
    void Bake()
    {
        Click("door_down");
        Click("redRoundBtn");
        oven.OnClickOnBtn();
        Run(4.1f);
        oven.OnclickOffBtn();
        Click("door_up");
    }

    [Fact]
    public void TheRoundMouldGoesInBakesAndComesOutForTheSquareOne()
    {
        Click("door_up");
        Run(1.5f);
        // The last argument asks for equality to 3 decimal places.
        Assert.Equal(-3.44f, mouldCirc.transform.position.x, 3);
        Assert.True(ovenCollider.GetComponent<BoxCollider>().enabled);

        Touch(ovenCollider, mouldCirc);
        Assert.Equal("ovenMachine", mouldCirc.transform.parent.name);
        Assert.Equal("mould_circ", GameManager.Instance.cake_Name);
        Click("door_down");
        Assert.True(Shown("door_up"));
        Click("redRoundBtn");
        Assert.True(GameObject.Find("onBtn").GetComponent<Button>().enabled);
        oven.OnClickOnBtn();
        // Alpha is between 0.9 and 0.99 after 3.8 s with offBtn still off, and 0.3 s later offBtn
        // is on and isBaked set, so the bake ends between 3.8 and 4.1 s after switching on.
        Run(3.8f);
        Assert.InRange(CakeAlpha(mouldCirc), 0.9f, 0.99f);
        Assert.False(GameObject.Find("offBtn").GetComponent<Button>().enabled);
        Run(0.3f);
        Assert.True(GameObject.Find("offBtn").GetComponent<Button>().enabled);
        Assert.True(GameManager.Instance.isBaked);

        oven.OnclickOffBtn();
        Click("door_up");
        Assert.NotNull(mouldCirc.GetComponent<Drag>());
        Input.mousePosition = new Vector3(-3, 0);
        mouldCirc.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(2, -1);
        mouldCirc.SendMessage("OnMouseDrag");
        // The stub's ScreenToWorldPoint returns its input, so the x offset is -3.44 - -3 = -0.44
        // and the drag puts the mould at 2 - 0.44 = 1.56, which is 5 to the right.
        Assert.Equal(5, mouldCirc.transform.position.x - -3.44f, 3);
        Touch(cakCollider, mouldCirc);
        Assert.Null(mouldCirc.GetComponent<Drag>());
        Run(2.5f);
        Assert.Equal(-3.04f, mouldSqr.transform.position.x, 3);
        Assert.True(ovenCollider.GetComponent<BoxCollider>().enabled);
        Assert.Equal("mould_Sqr", GameManager.Instance.mouldName);
    }

    [Fact]
    public void TheFadeEndsOnceAtFullAlpha()
    {
        GameManager.Instance.cake_Name = "mould_circ";
        oven.OnClickOnBtn();
        Run(4.1f);
        Assert.True(CakeAlpha(mouldCirc) >= 1);
        Assert.False(GameManager.Instance.isBaking);
        // offBtn is turned off by hand after the fade; it staying off for another second shows the
        // end-of-bake step does not run again.
        GameObject.Find("offBtn").GetComponent<Button>().enabled = false;
        Run(1);
        Assert.False(GameObject.Find("offBtn").GetComponent<Button>().enabled);
        Assert.True(GameObject.Find("CompltPartical").GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void TheSecondCakeOutEndsTheScene()
    {
        Click("door_up");
        Touch(ovenCollider, mouldCirc);
        Bake();
        Touch(cakCollider, mouldCirc);
        Run(2);
        Assert.Equal(0, GameObject.Find("nextBtn").transform.position.y);

        Touch(ovenCollider, mouldSqr);
        Assert.Equal("mould_Sqr", GameManager.Instance.cake_Name);
        Bake();
        Assert.True(CakeAlpha(mouldSqr) >= 1);
        Assert.NotNull(mouldSqr.GetComponent<Drag>());
        Touch(cakCollider, mouldSqr);
        Run(2.5f);
        Assert.Equal(-2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
    }
}
