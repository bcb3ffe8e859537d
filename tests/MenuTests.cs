/*
 * Covers the menu-level scripts MainScene, ExitPopUp, nextSceneScript and LoadingScene. Each test
 * builds only the objects a script reads, then calls its public methods or holds a key through the
 * fake Input. Results are read from Host: opened addresses, loaded scene names, log lines and
 * whether the app quit. Scene changes run through two steps: nextSceneScript loads LoadingScene,
 * and LoadingScene's start-up then loads the stored scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
    [Fact]
    public void MainMenuKeepsTheMusicAndOpensTheStore()
    {
        GameObject bgsound = Make("bgsound", typeof(AudioSource));
        MainScene menu = Make("menu", typeof(MainScene)).GetComponent<MainScene>();
        Run(0);
        // MainScene's start-up is expected to set the camera aspect to 1.5 and request a TOP_LEFT
        // banner.
        Assert.Equal(1.5f, Camera.main.aspect);
        Assert.Contains("Banner: TOP_LEFT", Host.log);

        menu.OnclickMoreGames();
        menu.OnclickRateUsGames();
        Assert.StartsWith("https://play.google.com/store/search?", Host.opened[0]);
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Host.opened[1]);

        // Loading scene 1 destroys the menu object but keeps bgsound alive.
        SceneManager.LoadScene(1);
        Assert.True(bgsound);
        Assert.False(menu);
    }

    /// <summary>
    /// Builds the popup with two colours and short store strings, which the tests compare with
    /// Host.opened.
    /// </summary>
    ExitPopUp ExitScene()
    {
        ExitPopUp popup = Make("popup", typeof(ExitPopUp), typeof(AudioSource)).GetComponent<ExitPopUp>();
        popup.ExitPopBg = Make("ExitPopBg", typeof(Image));
        popup.playOfMainPage = Make("play");
        popup.rateOfMainPage = Make("rate");
        popup.buttonAudioSource = popup.GetComponent<AudioSource>();
        popup.arrayOfColors = new[] { new Color(1, 0, 0), new Color(0, 1, 0) };
        popup.RateUs_Android = "rate-android";
        popup.MoreFun_Android = "more-android";
        popup.RateUs_iOS = "rate-ios";
        Run(0);
        return popup;
    }

    [Fact]
    public void EscapeShowsThePromptInOneOfItsColoursAndNoHidesIt()
    {
        ExitPopUp popup = ExitScene();
        Assert.False(popup.ExitPopBg.activeSelf);

        // Holding Escape for 0.1 s shows the background in one of arrayOfColors and hides play and
        // rate; NoButton reverses this, resets the colour to white and plays the click.
        Input.held.Add(KeyCode.Escape);
        Run(0.1f);
        Assert.True(popup.ExitPopBg.activeSelf);
        Assert.Contains(popup.ExitPopBg.GetComponent<Image>().color, popup.arrayOfColors);
        Assert.False(popup.playOfMainPage.activeSelf);
        Assert.False(popup.rateOfMainPage.activeSelf);

        Input.held.Clear();
        popup.NoButton();
        Assert.False(popup.ExitPopBg.activeSelf);
        Assert.Equal(Color.white, popup.ExitPopBg.GetComponent<Image>().color);
        Assert.True(popup.playOfMainPage.activeSelf);
        Assert.True(popup.rateOfMainPage.activeSelf);
        Assert.True(popup.buttonAudioSource.isPlaying);
    }

    [Fact]
    public void YesQuitsWithTheClickAndRateAndMoreOpenTheAndroidAddresses()
    {
        ExitPopUp popup = ExitScene();
        popup.rateButton();
        popup.moreFunButton();
        Assert.Equal(new[] { "rate-android", "more-android" }, Host.opened);
        Assert.False(Host.quit);

        // YesButton quits and plays the click; the rate and more buttons before it opened the two
        // Android strings in order without quitting.
        popup.YesButton();
        Assert.True(Host.quit);
        Assert.True(popup.buttonAudioSource.isPlaying);
    }

    [Fact]
    public void NextStoresTheSceneAndLoadingSceneLoadsIt()
    {
        nextSceneScript next = Make("next", typeof(nextSceneScript)).GetComponent<nextSceneScript>();
        // OnClickNextBtn(5) loads LoadingScene somewhere between 0.6 and 0.8 s, after which the
        // script's object is gone; LoadingScene's start-up then loads "5".
        next.OnClickNextBtn(5);
        Run(0.6f);
        Assert.Empty(Host.scenes);
        Run(0.2f);
        Assert.Equal(new[] { "LoadingScene" }, Host.scenes);
        Assert.False(next);

        Make("loader", typeof(LoadingScene));
        Run(0);
        Assert.Equal(new[] { "LoadingScene", "5" }, Host.scenes);
    }

    [Fact]
    public void HomeDropsTheMusicAndTheCakeAtOnceAndGoesToSceneSeventeen()
    {
        GameObject bgsound = Make("bgsound", typeof(AudioSource));
        GameObject cake = Make("FinalCake");
        Object.DontDestroyOnLoad(bgsound);
        Object.DontDestroyOnLoad(cake);
        // OnClickHomeBtn destroys bgsound and FinalCake at once even though both were kept across
        // loads, and the loading scene that follows goes to 17.
        Make("home", typeof(nextSceneScript)).GetComponent<nextSceneScript>().OnClickHomeBtn();
        Assert.False(bgsound);
        Assert.False(cake);

        Run(0.8f);
        Make("loader", typeof(LoadingScene));
        Run(0);
        Assert.Equal(new[] { "LoadingScene", "17" }, Host.scenes);
    }

    [Fact]
    public void MoveNextButtonSlidesAfterASecond()
    {
        GameObject button = Make("nextBtn");
        nextSceneScript next = Make("next", typeof(nextSceneScript)).GetComponent<nextSceneScript>();
        // MoveNextButton(true) leaves the button at y 0 for 0.9 s and has it at 2.47 by 2.1 s;
        // false then takes it to -2.47 within 2.1 s.
        next.MoveNextButton(true);
        Run(0.9f);
        Assert.Equal(0, button.transform.position.y);
        Run(1.2f);
        Assert.Equal(2.47f, button.transform.position.y, 3);

        next.MoveNextButton(false);
        Run(2.1f);
        Assert.Equal(-2.47f, button.transform.position.y, 3);
    }
}
