/*
 * Exercises sheet cutting with KnifeNumber and SheetNo both set to 3, and KnifeNumber is expected
 * back at 0 after start-up. Build makes an inactive fruit sheet of eight parts at x 9, knife0
 * carrying cuttingSheet, the 0 and 1 shape lines, the 0line sprite, the sounds and the Marker.
 * Tests touch the knife to the shape line and send OnAnimaitonComplete1 with a part index. They
 * then let parts fall and objects slide, and wipe the sheet with mask touches from the Marker's
 * tip. Build is a separate method so one test can rebuild the scene after going home.
 */
using UnityEngine;
using Xunit;

public class SheetTests : Scene
{
    cuttingSheet sheet;
    GameObject knife;

    public SheetTests() => Build();

    void Build()
    {
        GameManager.Instance.KnifeNumber = GameManager.Instance.SheetNo = 3;
        GameObject fruitSheet = Make("fruit sheet");
        fruitSheet.SetActive(false);
        // Every part starts at x 9, so a part moved by OnAnimaitonComplete1 shows up by its
        // position.
        for (int i = 0; i < 8; i++) Make("part" + i, fruitSheet).transform.position = new Vector3(9, 0);
        knife = Tagged("knife", "knife0", typeof(cuttingSheet), typeof(BoxCollider), typeof(Animator), typeof(Drag));
        knife.GetComponent<Animator>().enabled = false;
        sheet = knife.GetComponent<cuttingSheet>();
        sheet.Sheet_fruit = new[] { fruitSheet };
        Tagged("shapeInLine", "0shapeInLine", typeof(BoxCollider));
        // 1shapeInLine starts disabled and is expected to be enabled once the marker finishes the
        // first sheet.
        Make("1shapeInLine", typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
        for (int i = 1; i <= 4; i++) Make("0part" + i);
        Make("0line", typeof(SpriteRenderer));
        Many(typeof(AudioSource), "cutting sheet sound", "MarkerSound");
        Make("CompltPartical", typeof(ParticleSystem));
        Make("hand", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
        Make("next", typeof(nextSceneScript));
        Many(null, "Marker", "knife1", "nextBtn");
        Run(0);
    }

    [Fact]
    public void TheKnifeCutsThePartsFallAndTheMarkerClearsTheSheetForTheNextKnife()
    {
        Assert.True(sheet.Sheet_fruit[0].activeSelf);
        Assert.Equal(0, GameManager.Instance.KnifeNumber);
        // Touching the shape line starts the knife animation, removes the knife's Drag and plays
        // the cutting sound.
        Touch(knife, GameObject.Find("0shapeInLine"));
        Assert.True(knife.GetComponent<Animator>().enabled);
        Assert.Null(knife.GetComponent<Drag>());
        Assert.True(GameObject.Find("cutting sheet sound").GetComponent<AudioSource>().isPlaying);

        // Index 6 drops 0part2 at once and 0part3 by 0.3 s, while 0part1 has no Rigidbody at 0.3
        // s. By 1.3 s 0part4 has a BoxCollider instead of a Rigidbody, 0line is hidden and partNo
        // is 1.
        knife.SendMessage("OnAnimaitonComplete1", 6);
        Assert.NotNull(GameObject.Find("0part2").GetComponent<Rigidbody>());
        Assert.Null(GameObject.Find("0part3").GetComponent<Rigidbody>());
        Run(0.3f);
        Assert.NotNull(GameObject.Find("0part3").GetComponent<Rigidbody>());
        Assert.Null(GameObject.Find("0part1").GetComponent<Rigidbody>());
        Run(0.8f);
        Assert.Null(GameObject.Find("0part4").GetComponent<Rigidbody>());
        Run(0.2f);
        Assert.NotNull(GameObject.Find("0part4").GetComponent<BoxCollider>());
        Assert.False(Shown("0line"));
        Assert.Equal(1, GameManager.Instance.partNo);
        // Six seconds later the shape line is at x 9.6, part 6 is at x 0 and the Marker is at x
        // 3.23 with the hand shown, while the next button has not moved.
        Run(6);
        Assert.Equal(9.6f, GameObject.Find("0shapeInLine").transform.position.x, 3);
        Assert.Equal(0, sheet.Sheet_fruit[0].transform.GetChild(6).position.x, 3);
        Assert.Equal(3.23f, GameObject.Find("Marker").transform.position.x, 3);
        Assert.True(Shown("hand"));
        Assert.Equal(0, GameObject.Find("nextBtn").transform.position.y);

        GameObject tip = Make("tip", GameObject.Find("Marker"), typeof(MaskDestroy_sheet));
        Click(GameObject.Find("Marker"));
        Assert.True(GameObject.Find("MarkerSound").GetComponent<AudioSource>().isPlaying);
        // Twenty-two msk touches finish the sheet: KnifeNumber rises to 1, 1shapeInLine becomes
        // collidable and the marker sound stops; five seconds later knife1 and the Marker have
        // slid to their positions.
        for (int i = 0; i < 22; i++) Touch(tip, Tagged("msk", "mask"));
        Assert.Equal(1, GameManager.Instance.KnifeNumber);
        Assert.True(GameObject.Find("1shapeInLine").GetComponent<BoxCollider>().enabled);
        Assert.False(GameObject.Find("MarkerSound").GetComponent<AudioSource>().isPlaying);
        Run(5);
        Assert.Equal(-2.8f, GameObject.Find("knife1").transform.position.x, 3);
        Assert.Equal(6.55f, GameObject.Find("Marker").transform.position.x, 3);
    }

    [Fact]
    public void APartOtherThanSixOrSevenEndsTheScene()
    {
        // Index 2 leaves part 2 at x 9, brings the next button down and leaves the Marker without
        // a Drag.
        knife.SendMessage("OnAnimaitonComplete1", 2);
        Run(6);
        Assert.Equal(-2.47f, GameObject.Find("nextBtn").transform.position.y, 3);
        Assert.Null(GameObject.Find("Marker").GetComponent<Drag>());
        Assert.Equal(9, sheet.Sheet_fruit[0].transform.GetChild(2).position.x);
    }

    [Fact]
    public void HomeStartsTheNextCakeFromTheFirstCut()
    {
        knife.SendMessage("OnAnimaitonComplete1", 2);
        Run(6);
        // Going home and rebuilding must reset the cutting state, so index 6 again drops 0part2 of
        // the first cut.
        Object.FindObjectOfType<nextSceneScript>().OnClickHomeBtn();
        Run(1);
        Make("Main Camera", typeof(Camera));
        Build();
        knife.SendMessage("OnAnimaitonComplete1", 6);
        Assert.NotNull(GameObject.Find("0part2").GetComponent<Rigidbody>());
    }

    [Fact]
    public void TheMarkerFinishesASheetAtItsTwentySecondMaskPiece()
    {
        GameObject tip = Make("tip", GameObject.Find("Marker"), typeof(MaskDestroy_sheet));
        // The untagged crumb is not counted: after 21 msk touches KnifeNumber is still 0 and every
        // mask is gone, and the twenty-second touch sets KnifeNumber and SheetNo to 1.
        Touch(tip, Make("crumb"));
        for (int i = 0; i < 21; i++) Touch(tip, Tagged("msk", "mask"));
        Assert.Null(GameObject.Find("mask"));
        Assert.Equal(0, GameManager.Instance.KnifeNumber);
        Touch(tip, Tagged("msk", "mask"));
        Assert.Equal(1, GameManager.Instance.KnifeNumber);
        Assert.Equal(1, GameManager.Instance.SheetNo);
    }
}
