/*
 * Walks the Mixing_cream controller from start to the next button. Milk and sugar are poured
 * through OnClickMilkBtn and the bowl collider, each one unlocking the next button; then butter,
 * the spoon step and the stirrer end the scene. All state is shared across this single test, so
 * the steps must run in this order.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CreamTests : Scene
{
    [Fact]
    public void MilkSugarAndButterUnlockEachOtherAndTheStirrerEndsTheMixing()
    {
        Mixing_cream mixing = Make("mixing", typeof(Mixing_cream), typeof(nextSceneScript)).GetComponent<Mixing_cream>();
        GameObject bowl = Make("bowlCollider", typeof(BowlCollider_cream));
        Make("flame", typeof(SpriteRenderer));
        Make("Main");
        foreach (string name in new[] { "milk", "sugar" }) Tagged("objectInBowl", name);
        foreach (string name in new[] { "sugarBtn", "butterBtn", "spoonBtn" }) Make(name, typeof(Button), typeof(_2dxFX_Jelly)).GetComponent<Button>().enabled = false;
        Many(typeof(SpriteRenderer), "butter1", "butter2", "butter3", "butter4");
        Many(typeof(AudioSource), "pouring Milk", "flour filling", "drop-butter");
        Make("CompltPartical", typeof(ParticleSystem));
        Many(null, "strirrer", "nextBtn");
        Run(0.2f);
        // At start the flame is fully transparent, and a bottom-centre banner has been logged.
        Assert.Equal(0, GameObject.Find("flame").GetComponent<SpriteRenderer>().color.a);
        Assert.Contains("Banner: BOTTOM_CENTER", Host.log);

        foreach (string name in new[] { "milkjug", "sugarBox" })
        {
            GameObject box = Tagged("ingridient", name, typeof(Animator), typeof(BoxCollider));
            box.GetComponent<BoxCollider>().enabled = false;
            Make("pour", box, typeof(ParticleSystem));
            mixing.OnClickMilkBtn(box);
            // The box touches the bowl both before and after its collider switches on at 2 s; the
            // timings below count from the second touch.
            Touch(bowl, box);
            Run(2);
            Assert.True(box.GetComponent<BoxCollider>().enabled);
            Touch(bowl, box);
            Run(1);
            // Only the milk jug plays the pouring sound.
            Assert.Equal(name == "milkjug", GameObject.Find("pouring Milk").GetComponent<AudioSource>().isPlaying);
            Assert.False(GameObject.Find("butterBtn").GetComponent<Button>().enabled);
            Run(3.5f);
            // Milk unlocks sugarBtn and sugar unlocks butterBtn, each between 1 s and 4.5 s after
            // the second touch.
            Assert.True(GameObject.Find(name == "milkjug" ? "sugarBtn" : "butterBtn").GetComponent<Button>().enabled);
            Assert.Equal(name == "sugarBox", GameObject.Find("butterBtn").GetComponent<Button>().enabled);
        }
        // Sugar in the bowl ends at scale 1 in x.
        Assert.Equal(1, GameObject.Find("sugar").transform.localScale.x, 3);

        GameObject butter = Make("butter", typeof(BoxCollider));
        GameObject jug = Make("jug", typeof(BoxCollider));
        foreach (GameObject item in new[] { butter, jug }) item.GetComponent<BoxCollider>().enabled = false;
        mixing.OnClickMilkBtn(jug);
        mixing.OnclickButterBtn(butter);
        Run(2);
        Assert.True(butter.GetComponent<BoxCollider>().enabled);
        Assert.True(jug.GetComponent<BoxCollider>().enabled);
        mixing.ShowButterParts();
        // Showing the butter parts shows butter4 and unlocks the spoon button.
        Assert.True(Shown("butter4"));
        Assert.True(GameObject.Find("spoonBtn").GetComponent<Button>().enabled);

        mixing.MoveStirer();
        Run(2);
        Assert.Equal(-3.44f, GameObject.Find("strirrer").transform.position.x, 3);
        GameObject.Find("strirrer").AddComponent<Drag>();
        // MixingEnd removes the stirrer's Drag at once and brings nextBtn to y -2.47 within 2.1 s.
        mixing.MixingEnd();
        Assert.Null(GameObject.Find("strirrer").GetComponent<Drag>());
        Run(2.1f);
        Assert.Equal(-2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
    }
}
