/*
 * Exercises mould filling. The constructor sets GameManager.counter to 5, which start-up is
 * expected to reset to 0. It builds the bowl with its pour particles plus the grid, buttons and
 * effects. Mould adds a front-tagged fillingCollison whose sol child starts at zero scale and
 * shows the fill level. Tests choose a mould, touch it with the bowl and count filled moulds
 * through counter.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MouldTests : Scene
{
    fillingMoulds moulds;
    GameObject bowlBack;

    public MouldTests()
    {
        GameManager.Instance.counter = 5;
        moulds = Make("moulds", typeof(fillingMoulds), typeof(nextSceneScript)).GetComponent<fillingMoulds>();
        bowlBack = Make("bowl_back");
        Make("pour", bowlBack, typeof(ParticleSystem));
        Make("hand", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
        Many(typeof(ParticleSystem), "particle_solution", "CompltPartical", "Particle_1");
        Make("collisionSound", typeof(AudioSource));
        Make("mould_sqr_btn", typeof(Button)).GetComponent<Button>().enabled = false;
        Many(null, "GridBtn", "Grid", "nextBtn");
        Run(0);
    }

    GameObject Mould(string name)
    {
        GameObject mould = Make(name, typeof(fillingCollison), typeof(BoxCollider));
        mould.tag = "front";
        Make("sol", mould).transform.localScale = new Vector3();
        return mould;
    }

    [Fact]
    public void TwoFilledMouldsBringTheNextButton()
    {
        Assert.Equal(0, GameManager.Instance.counter);
        Assert.Contains("Banner: TOP", Host.log);
        GameObject circle = Mould("circleMould");
        moulds.OnClickGridBtn();
        moulds.OnclickMouldBtn(circle);
        Assert.True(Shown("hand"));
        Assert.NotNull(bowlBack.GetComponent<Drag>());
        // Choosing the circle mould shows the hand and lets the bowl be dragged; after 1.1 s the
        // mould is at x 1.48 and the Grid at 4.
        Run(1.1f);
        Assert.Equal(1.48f, circle.transform.position.x, 3);
        Assert.Equal(4, GameObject.Find("Grid").transform.position.x, 3);

        // Filling removes the bowl's Drag, disables the mould's collider and starts the pour. Over
        // three seconds sol reaches scale 1 while the bowl tilts to -30 degrees, and five more
        // seconds send the mould to x 9 and enable the square button.
        Touch(circle, bowlBack);
        Assert.Null(bowlBack.GetComponent<Drag>());
        Assert.False(circle.GetComponent<BoxCollider>().enabled);
        Assert.True(bowlBack.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
        Run(3);
        Assert.Equal(1, circle.transform.GetChild(0).localScale.x, 3);
        Assert.Equal(-30, bowlBack.transform.eulerAngles.z, 3);
        Run(5);
        Assert.Equal(9, circle.transform.position.x, 3);
        Assert.True(GameObject.Find("mould_sqr_btn").GetComponent<Button>().enabled);
        Assert.Equal(0, GameObject.Find("nextBtn").transform.position.y);

        GameObject square = Mould("squarMould");
        moulds.OnclickMouldBtn(square);
        Assert.False(Shown("hand"));
        // The second Touch is dropped because the first disabled the mould's collider, so counter
        // ends at 2, not 3.
        Touch(square, bowlBack);
        Touch(square, bowlBack);
        Assert.Equal(2, GameManager.Instance.counter);
        Run(3.1f);
        Assert.True(GameObject.Find("Particle_1").GetComponent<ParticleSystem>().isPlaying);
        Run(2);
        Assert.Equal(-2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
        Assert.Equal(7, GameObject.Find("Grid").transform.position.x, 3);
    }

    [Fact]
    public void OnlyTheBowlOnAFrontMouldFillsIt()
    {
        // An untagged mould, and a touch from anything other than bowl_back, must both leave
        // counter at 0 and the pour stopped.
        GameObject untagged = Mould("circleMould");
        untagged.tag = "Untagged";
        Touch(untagged, bowlBack);
        Touch(Mould("squarMould"), Make("spoon"));
        Assert.Equal(0, GameManager.Instance.counter);
        Assert.False(bowlBack.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
    }
}
