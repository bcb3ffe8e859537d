/*
 * Walks the freezer scene end to end in one test. Three freezCream objects act as the freezer
 * trigger, the exit trigger and the door. Clicks, Touch calls and timed Run steps move the bowl
 * between them. Assertions follow the door's sorting order and collider, the bowl's Drag, the dots
 * and hands, the freeze button, the fading-in frozen cream and GameManager.isToMove.
 */
using UnityEngine;
using Xunit;

public class FreezingTests : Scene
{
    [Fact]
    public void TheBowlIsFrozenBehindTheDoorAndTakenOutForTheNextButton()
    {
        GameObject freezer = Make("freezerCollider", typeof(freezCream), typeof(BoxCollider));
        GameObject exit = Make("FreezCreamCollider", typeof(freezCream), typeof(BoxCollider));
        GameObject door = Make("door", typeof(freezCream), typeof(BoxCollider), typeof(SpriteRenderer));
        exit.GetComponent<BoxCollider>().enabled = false;
        door.GetComponent<SpriteRenderer>().sortingOrder = 5;
        GameObject bowl = Make("bowl_back_", typeof(BoxCollider));
        Many(typeof(SpriteRenderer), "dot (1)", "dot (2)", "dot (3)", "hand", "hand (1)", "hand (2)", "hand (3)");
        GameObject.Find("hand (3)").GetComponent<SpriteRenderer>().enabled = false;
        Make("freezedCream", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        Make("button_freez", typeof(tk2dButton)).GetComponent<tk2dButton>().enabled = false;
        Many(typeof(ParticleSystem), "freezParticle", "CompltPartical");
        Many(typeof(AudioSource), "collisionSound", "doorSound", "Machine- frreez");
        Make("next", typeof(nextSceneScript));
        Make("nextBtn");
        // dot (2) is expected shown at 0.5 s while dot (1) is hidden, and dot (2) is shown again
        // at 1.7 s.
        Run(0.5f);
        Assert.True(Shown("dot (2)"));
        Assert.False(Shown("dot (1)"));
        Run(1.2f);
        Assert.True(Shown("dot (2)"));

        // Opening the door turns off its collider and gives the bowl a Drag; after 0.6 s the door
        // drops to sorting order 0.
        Click(door);
        Assert.False(door.GetComponent<BoxCollider>().enabled);
        Assert.NotNull(bowl.GetComponent<Drag>());
        Run(0.6f);
        Assert.Equal(0, door.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.False(Shown("hand (3)"));
        // Dropping the bowl in the freezer removes its Drag and disables the freezer trigger, so
        // further Touch calls on it do nothing.
        Touch(freezer, bowl);
        Assert.Null(bowl.GetComponent<Drag>());
        Assert.False(freezer.GetComponent<BoxCollider>().enabled);
        Run(1);
        Assert.Equal(-2.13f, bowl.transform.position.x, 3);
        Assert.Equal(0.5f, bowl.transform.localScale.x, 3);
        Click(door);
        Assert.Equal(5, door.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(GameObject.Find("button_freez").GetComponent<tk2dButton>().enabled);

        freezer.SendMessage("OnClickButtonFreezer");
        Assert.False(GameObject.Find("button_freez").GetComponent<tk2dButton>().enabled);
        // The frozen cream stays transparent 1.5 s into freezing and reaches full alpha by 1.5 +
        // 5.8 + 0.3 = 7.6 s; the door is still closed to taps at 7.3 s and clickable at 7.6 s.
        Run(1.5f);
        Assert.Equal(0, GameObject.Find("freezedCream").GetComponent<SpriteRenderer>().color.a);
        Run(5.8f);
        Assert.False(door.GetComponent<BoxCollider>().enabled);
        Run(0.3f);
        Assert.True(GameObject.Find("freezedCream").GetComponent<SpriteRenderer>().color.a >= 1);
        Assert.True(door.GetComponent<BoxCollider>().enabled);
        Assert.True(GameManager.Instance.isToMove);

        // Opening the door a second time lets the bowl be dragged to the exit trigger; four
        // seconds later the bowl is at x 6.6 and the next button has come down.
        Click(door);
        Assert.True(Shown("hand (3)"));
        Assert.NotNull(bowl.GetComponent<Drag>());
        Touch(exit, bowl);
        Run(4);
        Assert.Equal(6.6f, bowl.transform.position.x, 3);
        Assert.Equal(-2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
        Assert.False(Shown("hand (3)"));
    }
}
