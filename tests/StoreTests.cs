/*
 * Checks the store panel through Play's scripted clicks. The daily free hint can be claimed once a
 * day and then shows a countdown until the day changes. Rate us and review us each grant hints
 * only while a network is reachable, open one URL each and stay disabled afterwards, even after a
 * restart.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

namespace AllInOneWordGame.Tests
{
    /// <summary>
    /// The store panel: the daily free hint, rate us and review us.
    /// </summary>
    public class StoreTests
    {
        private static string HintsShown()
        {
            // Walks the main panel header down to the hint count label. A missing level makes the
            // next Find call run on null and throw.
            return Play.Find("MainPanel").transform.Find("Header_Main").Find("TotalCoinsDisplay").Find("Button").Find("Text").GetComponent<UnityEngine.UI.Text>().text;
        }

        /// <summary>
        /// In a culture that writes the day first, as many phones in India do.
        /// </summary>
        [Fact]
        public void DailyHintIsClaimedOnceADay()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The culture is switched before any dates are written and restored in finally, so
            // other tests keep their culture.
            CultureInfo.CurrentCulture = new CultureInfo("hi-IN");
            try
            {
                Play.Home();
                Play.Run("click Store");
                Assert.True(Play.CanClick("DailyFreeHint"));
                Play.Run("click DailyFreeHint");
                // One claim raises the hints from 10 to 11, and both the main header and the store
                // header show the new count.
                Assert.Equal(11, PreferenceManager.GetHintsCount());
                Assert.Equal("11", HintsShown());
                Assert.Equal("11", Play.Find("Header").GetComponentInChildren<UnityEngine.UI.Text>().text);
                Assert.False(Play.CanClick("DailyFreeHint"));
                // After a claim the button shows a countdown in hh:mm:ss form, and a second click
                // changes nothing.
                Assert.Matches(@"^\d\d:\d\d:\d\d$", Play.Find("DailyFreeHint").transform.Find("Image").Find("Text").GetComponent<UnityEngine.UI.Text>().text);
                Play.Run("click DailyFreeHint");
                Assert.Equal(11, PreferenceManager.GetHintsCount());

                // The next day the claim is open again.
                PlayerPrefs.SetString("last_coin_claimed_date", (DateTime.Now.Date.AddDays(-1)).ToString());
                PlayerPrefs.Save();
                Play.Launch();
                Play.Run("click Store");
                Assert.True(Play.CanClick("DailyFreeHint"));
                Assert.Equal(UIManager_HomeScene.myLanguage.GetClaimText(), Play.Find("Time_Text").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void RateAndReviewRewardOnceWithANetwork()
        {
            Play.Home();
            Play.Run("click Store", "click RateUs");
            // Without a network the click opens NoInternetPanel and grants nothing, and no URL is
            // opened.
            Assert.True(Play.Find("NoInternetPanel").activeSelf);
            Assert.Equal(10, PreferenceManager.GetHintsCount());
            Assert.Empty(Application.openedURLs);
            Play.Run("click NoInternetOk");
            // The OK button destroys the panel rather than hiding it, so Find returns null.
            Assert.Null(Play.Find("NoInternetPanel"));

            Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
            // The 0.1 s wait lets the reachability change take effect before the clicks.
            Play.Run("wait 0.1", "click RateUs", "click ReviewUs");
            Assert.Equal(10 + ConfigManager.RATE_US_HINTS + ConfigManager.REVIEW_US_HINTS, PreferenceManager.GetHintsCount());
            Assert.Equal(2, Application.openedURLs.Count);
            Assert.False(Play.CanClick("RateUs") || Play.CanClick("ReviewUs"));

            // After a quit and relaunch with no network, both buttons stay disabled, so the
            // granted state is persisted.
            Application.Quit();
            Application.internetReachability = NetworkReachability.NotReachable;
            Play.Launch();
            Play.Run("click Store");
            Assert.False(Play.CanClick("RateUs") || Play.CanClick("ReviewUs"));
        }
    }
}
