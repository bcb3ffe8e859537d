/*
 * Exercises the dough-rolling scene with fruit 1 chosen. Each fruit set holds four shapes and
 * starts inactive, with only shape1 visible and collidable. The ball and the roller share the same
 * sets array. Tests click the wheel to drop the ball and touch it onto shape1. They then click the
 * roller, move it with Roll and send OnTriggerStay to each shape, advancing time to watch scale
 * and visibility change.
 */
using UnityEngine;
using Xunit;

public class DoughTests : Scene
{
    GameObject ball, roller;

    public DoughTests()
    {
        // fruitSelected = 1 picks the second set, which the first test expects to be active after
        // start-up.
        GameManager.Instance.fruitSelected = 1;
        GameObject[] sets = { Make("apple shapes"), Make("mango shapes") };
        foreach (GameObject set in sets)
        {
            set.SetActive(false);
            for (int i = 1; i <= 4; i++)
            {
                GameObject shape = Make("shape" + i, set, typeof(SpriteRenderer), typeof(BoxCollider));
                shape.tag = "shapes";
                shape.GetComponent<SpriteRenderer>().sprite = new Sprite();
                // Only shape1 of each set starts shown and able to collide; the other shapes start
                // hidden with their colliders off.
                shape.GetComponent<SpriteRenderer>().enabled = shape.GetComponent<BoxCollider>().enabled = i == 1;
            }
        }
        ball = Make("round_shape", typeof(Rolling), typeof(SpriteRenderer), typeof(BoxCollider));
        ball.GetComponent<BoxCollider>().enabled = false;
        roller = Make("roller", typeof(Rolling), typeof(Drag_Generic), typeof(Animator));
        roller.GetComponent<Drag_Generic>().max_x = roller.GetComponent<Drag_Generic>().max_y = 9;
        roller.GetComponent<Drag_Generic>().min_x = roller.GetComponent<Drag_Generic>().min_y = -9;
        ball.GetComponent<Rolling>().shapes = roller.GetComponent<Rolling>().shapes = sets;
        Many(typeof(SpriteRenderer), "hand", "hand (1)", "hand (2)");
        Many(typeof(AudioSource), "collideSound", "drag-roll");
        Make("CompltPartical", typeof(ParticleSystem));
        Make("next", typeof(nextSceneScript));
        Make("wheel_Btn");
        Make("nextBtn");
        Run(0);
    }

    /// <summary>
    /// Roll moves the fake mouse to x = to and sends one drag; the stretch test expects a move to
    /// 0.1 to leave the shape unstretched and a move to 1 to stretch it.
    /// </summary>
    void Roll(float to)
    {
        Input.mousePosition = new Vector3(to, 0);
        roller.SendMessage("OnMouseDrag");
    }

    GameObject Shape(int number) => GameObject.Find("shape" + number);

    [Fact]
    public void TheBallIsDroppedAndTheRollerStretchesEachShapeUntilTheNextButton()
    {
        Assert.True(GameObject.Find("mango shapes").activeSelf);
        Assert.Same(Shape(1).GetComponent<SpriteRenderer>().sprite, ball.GetComponent<SpriteRenderer>().sprite);
        roller.SendMessage("OnclickWheel");
        // The ball's collider is expected to stay off for 1.7 s and be on by 1.9 s, by which time
        // the ball has landed at local y -4.
        Run(1.7f);
        Assert.False(ball.GetComponent<BoxCollider>().enabled);
        Run(0.2f);
        Assert.True(ball.GetComponent<BoxCollider>().enabled);
        Assert.Equal(-4, ball.transform.localPosition.y, 3);

        // Touching shape1 with the ball destroys the ball and shows hand (2).
        Touch(ball, Shape(1));
        Assert.False(ball);
        Assert.True(Shown("hand (2)"));
        Run(2);
        Click(roller);
        Assert.True(GameObject.Find("drag-roll").GetComponent<AudioSource>().isPlaying);
        Roll(1);
        // Each shape gets OnTriggerStay and 3.1 s; by the end shape3 is at (1.2, 0.8, 1) and
        // hidden, and shape4 has x scale 0.8; two more seconds bring the next button down.
        for (int i = 1; i <= 4; i++)
        {
            Touch(roller, Shape(i), "OnTriggerStay");
            Run(3.1f);
        }
        Assert.Equal(new Vector3(1.2f, 0.8f, 1), Shape(3).transform.localScale);
        Assert.False(Shape(3).GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(0.8f, Shape(4).transform.localScale.x, 3);
        Run(2);
        Assert.Equal(-2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
    }

    [Fact]
    public void TheRollerStretchesOnlyWhileMovedAndLettingGoPausesIt()
    {
        roller.SendMessage("OnclickWheel");
        Run(2);
        Touch(ball, Shape(1));
        Run(2);
        Click(roller);
        Roll(0.1f);
        Touch(roller, Shape(1), "OnTriggerStay");
        Run(1);
        Assert.Equal(1, Shape(1).transform.localScale.x);

        Roll(1);
        Touch(roller, Shape(1), "OnTriggerStay");
        Run(1);
        // OnMouseUp pauses stretching: the scale read here must stay the same over the next three
        // seconds, and shape2 is still hidden.
        roller.SendMessage("OnMouseUp");
        float stretched = Shape(1).transform.localScale.x;
        Assert.InRange(stretched, 1.05f, 1.1f);
        Run(3);
        Assert.Equal(stretched, Shape(1).transform.localScale.x);
        Assert.False(Shape(2).GetComponent<SpriteRenderer>().enabled);
    }
}
