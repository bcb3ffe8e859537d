/*
 * Exercises mould removal. Two addRigidbody moulds each hold a tin and a cake. The lid's front
 * part is tapped first to enable the lid's collider. Tapping a mould adds a Rigidbody, moves a
 * cake under Main and plays the removal sound; after both moulds, the next button comes down.
 */
using UnityEngine;
using Xunit;

public class MouldRemovalTests : Scene
{
    [Fact]
    public void BothMouldsAreTappedOffAndTheNextButtonComes()
    {
        Make("Main");
        Make("next", typeof(nextSceneScript));
        Many(typeof(SpriteRenderer), "hand", "hand (1)");
        Make("CompltPartical", typeof(ParticleSystem));
        Make("mouldRemoveSound", typeof(AudioSource));
        Make("nextBtn");
        GameObject circ = Make("mould_circ", typeof(addRigidbody));
        GameObject sqr = Make("mould_sqr", typeof(addRigidbody));
        foreach (GameObject mould in new[] { circ, sqr })
        {
            Make("tin", mould);
            Make("cake", mould);
        }
        GameObject lid = Make("lid", typeof(BoxCollider));
        lid.GetComponent<BoxCollider>().enabled = false;
        GameObject front = Make("front part", lid, typeof(addRigidbody));
        front.tag = "front";
        // Two seconds in, the circle mould has slid to x -2.38 and a BOTTOM banner was requested.
        Run(2);
        Assert.Equal(-2.38f, circ.transform.position.x, 3);
        Assert.Contains("Banner: BOTTOM", Host.log);

        front.SendMessage("OnMouseDown");
        Assert.True(lid.GetComponent<BoxCollider>().enabled);
        Assert.False(Shown("hand"));

        circ.SendMessage("OnMouseDown");
        Assert.NotNull(circ.GetComponent<Rigidbody>());
        Assert.Equal("Main", GameObject.Find("cake").transform.parent.name);
        Assert.True(GameObject.Find("mouldRemoveSound").GetComponent<AudioSource>().isPlaying);
        Run(2);
        Assert.Equal(2.28f, sqr.transform.position.x, 3);
        Assert.Equal(0, GameObject.Find("nextBtn").transform.position.y);

        // After the tap only one of the square mould's two children remains under it.
        sqr.SendMessage("OnMouseDown");
        Assert.Equal(1, sqr.transform.childCount);
        Run(2.5f);
        Assert.Equal(-2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
    }
}
