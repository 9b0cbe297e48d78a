/*
 * Boots a new install and follows it through the splash screen, which gives way to onboarding
 * between 0.5 and 4 seconds. A Marathi choice then lands on a translated home screen and logs the
 * session events. Relaunching on the same data folder skips onboarding and opens home in Marathi.
 */
using UnityEngine;
using Xunit;

namespace AllInOneWordGame.Tests
{
    public class LaunchTests
    {
        [Fact]
        public void FirstRunOnboardsAndLaterRunsOpenHomeInTheStoredLanguage()
        {
            Play.NewInstall();
            Host.Game.Boot();
            Host.Game.Frames(0.5f);
            Assert.Equal("SplashScene", Play.Scene);
            Host.Game.Frames(3.5f);
            Assert.Equal("OnBoardingScene", Play.Scene);
            // At onboarding the banner ad is loaded but not shown.
            Assert.True(AdMobManager.Instance.isBannerLoaded);
            Assert.False(AdMobManager.Instance.isBannerVisible);
            Assert.NotNull(AudioManager.Instance.btnClick);
            Assert.NotNull(AudioManager.Instance.GetComponent<AudioSource>());
            Assert.True(Play.CanClick("Language_english") && Play.CanClick("Language_hindi"));

            Play.Run("click Language_marathi");
            Assert.Equal("HomeScene", Play.Scene);
            Assert.Equal("marathi", PreferenceManager.GetLanguageSelected());
            Assert.Equal(1, PreferenceManager.GetOnBoardingValue());
            Assert.Equal(new MyLanguageMarathi().GetGameTitle("crossword"), Play.TextOf("GamePlay_crossword"));
            Assert.Contains("Splash: Session Started", Play.Events);
            Assert.Contains("Splash: ver - " + Application.version, Play.Events);
            Assert.Contains("AttemptNo: Attempt - 1", Play.Events);
            Assert.Contains(Play.Events, e => e.StartsWith("GameStartHint: Hints - "));

            // Play.Launch keeps the data folder, so the stored choice survives.
            Play.Launch();
            Assert.Equal("HomeScene", Play.Scene);
            Assert.Equal("marathi", UIManager_HomeScene.currentLanguageSelected);
            Assert.Equal(new MyLanguageMarathi().GetTodaysLevelText(), Play.TextOf("TodaysLevel"));
        }
    }
}
