/*
 * Exercises RewardedButton and onOffScript. Unlockable builds a button named cherry cake with a
 * video icon and a lock sprite. The fake Advertisement's ready flag and result decide what the
 * button shows and whether a finished ad unlocks it. A separate test times the hint's blinking.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class RewardTests : Scene
{
    Sprite video = new Sprite();

    RewardedButton Unlockable()
    {
        RewardedButton reward = Make("cherry cake", typeof(RewardedButton)).GetComponent<RewardedButton>();
        reward.videoIcon = Make("icon", typeof(Image));
        reward.videoIcon.GetComponent<Image>().sprite = video;
        reward.lockIcon = new Sprite();
        Run(0);
        return reward;
    }

    [Fact]
    public void AFinishedAdUnlocksTheButtonForGood()
    {
        RewardedButton reward = Unlockable();
        Button button = reward.GetComponent<Button>();
        Assert.False(button.interactable);
        Assert.Same(reward.lockIcon, reward.videoIcon.GetComponent<Image>().sprite);
        // While no ad is ready the button is locked and shows lockIcon; once an ad is ready, the
        // next step makes it interactable and puts the video sprite back.
        Advertisement.ready = true;
        Run(0);
        Assert.True(button.interactable);
        Assert.Same(video, reward.videoIcon.GetComponent<Image>().sprite);

        // A finished ad destroys the script and its icon, and the button stays usable when ads are
        // no longer ready; a RewardedButton built again on the same name is removed at once.
        Advertisement.result = ShowResult.Finished;
        button.onClick.Invoke();
        Assert.False(reward);
        Assert.False(reward.videoIcon);
        Advertisement.ready = false;
        Run(0);
        Assert.True(button.interactable);

        RewardedButton again = Unlockable();
        Assert.False(again);
        Assert.True(again.GetComponent<Button>().interactable);
    }

    [Fact]
    public void ASkippedOrFailedAdLeavesItLocked()
    {
        // Skipped and failed results both keep the button locked and the cherry cake pref at 0;
        // each pass destroys its button so the next pass starts fresh.
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.ready = true;
            Advertisement.result = result;
            RewardedButton reward = Unlockable();
            reward.GetComponent<Button>().onClick.Invoke();
            Advertisement.ready = false;
            Run(0);
            Assert.True(reward);
            Assert.False(reward.GetComponent<Button>().interactable);
            Assert.Equal(0, PlayerPrefs.GetInt("cherry cake"));
            Object.Destroy(reward.gameObject);
        }
    }

    [Fact]
    public void TheHintBlinksOnceItsWaitIsOver()
    {
        GameObject hint = Make("hint", typeof(SpriteRenderer), typeof(onOffScript));
        hint.GetComponent<SpriteRenderer>().enabled = false;
        hint.GetComponent<onOffScript>().waitTime = 1;
        // With waitTime 1 the hint is hidden at 0.9 s, shown at 1.1 s, then toggles every 0.5 s.
        Run(0.9f);
        Assert.False(Shown("hint"));
        Run(0.2f);
        foreach (bool shown in new[] { true, false, true, false, true })
        {
            Assert.Equal(shown, Shown("hint"));
            Run(0.5f);
        }
    }
}
