/*
 * Covers the two bottle-filling controllers, FilltheBottles and fillingBottles, in a scene whose
 * constructor builds the tagged drops, liquid, switch, glitter and button objects, with glass
 * inactive under Main. One test takes a single machine down, through filling, draining and
 * glitter, and back up, checking positions at the end of each timed move. The other runs both
 * controllers along a fixed list of tween ids and checks that each click starts the next id.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BottleTests : Scene
{
    public BottleTests()
    {
        // glass starts inactive, so the machine's arrival can be seen to activate it.
        Make("glass", Make("Main")).SetActive(false);
        Tagged("particle", "drops", typeof(ParticleSystem));
        // Liquid starts at zero scale; filling takes it to 1 in y, and draining brings it back to
        // 0.
        Tagged("liquid", "liquid").transform.localScale = new Vector3();
        Tagged("on", "on", typeof(BoxCollider));
        Tagged("gliter_particle", "glitter", typeof(ParticleSystem));
        Tagged("btn", "btn", typeof(Button)).GetComponent<Button>().enabled = false;
        Make("fillingsound", typeof(AudioSource));
        Make("next", typeof(nextSceneScript));
        Make("nextBtn");
    }

    [Fact]
    public void AMachineComesDownFillsDrainsAndGoesUp()
    {
        FilltheBottles bottles = Make("bottles", typeof(FilltheBottles)).GetComponent<FilltheBottles>();
        GameObject machine = Make("machine");
        Make("pipe", machine);
        Make("tank", machine);
        Make("tap", machine, typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
        Run(0);
        Assert.Contains("Banner: BOTTOM_LEFT", Host.log);
        bottles.MoveFillingMachinedown(machine);
        // The tap collider turns on between 1.9 s and 2.1 s, when the machine stops at y 1.9.
        Run(1.9f);
        Assert.False(machine.transform.GetChild(2).GetComponent<BoxCollider>().enabled);
        Run(0.2f);
        Assert.True(machine.transform.GetChild(2).GetComponent<BoxCollider>().enabled);
        Assert.True(GameObject.Find("glass").activeSelf);
        Assert.Equal(1.9f, machine.transform.position.y, 3);

        GameObject hand = Make("hand");
        // The hand must exist beforehand because this click deactivates it.
        bottles.gameObject.SendMessage("OnClickOnFillingBtn");
        Assert.False(hand.activeSelf);
        Assert.True(GameObject.Find("drops").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(GameObject.Find("on").GetComponent<BoxCollider>().enabled);
        Assert.True(DOTween.playing.Contains("aquaClrCir"));
        Run(5);
        Assert.Equal(1, GameObject.Find("liquid").transform.localScale.y, 3);
        bottles.StopFillingParticle();
        Assert.False(GameObject.Find("drops").GetComponent<ParticleSystem>().isPlaying);
        Run(4);
        Assert.Equal(0, GameObject.Find("liquid").transform.localScale.y, 3);

        // GameObject.Find skips inactive objects, so a fresh active hand is made for the glitter
        // click.
        Make("hand");
        bottles.OnClickGlitterOnBTn();
        Assert.True(GameObject.Find("glitter").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(DOTween.playing.Contains("aqua_Shinner"));
        bottles.StopGliterParticle();
        Assert.False(GameObject.Find("glitter").GetComponent<ParticleSystem>().isPlaying);
        bottles.MoveObjectToCenter(Make("item"));
        Assert.True(GameObject.Find("btn").GetComponent<Button>().enabled);
        bottles.MoveCurrentMachine();
        bottles.Next();
        Run(2.1f);
        // 2.1 s after Next, the machine is back up at y 6.9 and the next button is at y 2.47.
        Assert.Equal(6.9f, machine.transform.position.y, 3);
        Assert.Equal(2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
    }

    [Fact]
    public void BothScriptsFillTheColourChainInOrderAndGlitterTheLastPlainColour()
    {
        // Tween ids in fill order; the last id is listed twice, so the eleventh click must still
        // start lipStickColor2.
        string[] chain = { "aquaClrCir", "blueClrCir", "redClrCir", "maroonClrCir", "greenClrCir", "orangeClrCir", "nailPolishClr1", "nailPolishClr2", "lipStickColor1", "lipStickColor2", "lipStickColor2" };
        // Glitter ids differ by controller: aqua_Shinner for FilltheBottles and plain aqua for
        // fillingBottles.
        foreach ((System.Type script, string fill, string glitter) in new[] { (typeof(FilltheBottles), "OnClickOnFillingBtn", "_Shinner"), (typeof(fillingBottles), "ClickOnBtn", "") })
        {
            GameObject bottles = Make("bottles", script);
            Run(0);
            for (int i = 0; i < chain.Length; i++)
            {
                // Pausing the id first means the assertion can only pass if this click started it.
                DOTween.Pause(chain[i]);
                // Every fill click deactivates a hand, so a new one is made each time.
                Make("hand");
                bottles.SendMessage(fill);
                Assert.True(DOTween.playing.Contains(chain[i]));
                // Glitter is tried only after the first fill, and it should start the aqua glitter
                // tween.
                if (i != 0) continue;
                Make("hand");
                bottles.SendMessage("OnClickGlitterOnBTn");
                Assert.True(DOTween.playing.Contains("aqua" + glitter));
            }
            Make("hand");
            // After the whole chain, glitter should pick orange, the last of the ClrCir colours.
            bottles.SendMessage("OnClickGlitterOnBTn");
            Assert.True(DOTween.playing.Contains("orange" + glitter));
            Object.Destroy(bottles);
        }
    }
}
