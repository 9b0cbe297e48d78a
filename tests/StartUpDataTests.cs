/*
 * Checks the first-launch step that converts what an install already holds: legacy PlayerPrefs
 * progress becomes pack status and user rows, old database and image files are removed, coins
 * become hints by band, launches in a day are counted as attempts, and the online version name is
 * fetched. Each test starts from Play.NewInstall, may seed prefs through LegacyInstall, then calls
 * Play.Launch and reads the outcome through PreferenceManager, Play.UserRows and Play.Events. The
 * network test answers the game's request from a loopback listener reached through the http_proxy
 * variable.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace AllInOneWordGame.Tests
{
    /// <summary>
    /// The start-up data step: legacy progress, coins to hints, attempts and the online version.
    /// </summary>
    public class StartUpDataTests
    {
        /// <summary>
        /// The pairs are written as int prefs after Play.NewInstall and saved before returning, so
        /// the following Play.Launch finds them as data already on the device.
        /// </summary>
        private static void LegacyInstall(params (string key, int value)[] prefs)
        {
            Play.NewInstall();
            foreach ((string key, int value) in prefs)
            {
                PlayerPrefs.SetInt(key, value);
            }
            PlayerPrefs.Save();
        }

        [Fact]
        public void LegacyProgressMovesIntoPackStatusAndDatabase()
        {
            // One key per game, each read differently. ETPOW_ClassicPack_1 at 5 yields status 5
            // and four rows, levels 1 to 4. SMEngEasyPack1 at 3 yields status 3 and two rows, one
            // fewer than the stored value in both cases.
            LegacyInstall(("coins", 130), ("Completedlevel", 50), ("Pack2", 50), ("Pack3", 20), ("ETPOW_ClassicPack_1", 5), ("SMEngEasyPack1", 3), ("EnglishPack1", 31));
            // The old database and pack image are created only so the assertions below can show
            // that launch deletes them.
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "CrosswordDB_v5.9.db"), "old");
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "Pack1Img.jpg"), "old");
            Play.Launch();

            for (int pack = 1; pack <= 4; pack++)
            {
                // Completedlevel at 50 marks the Marathi crossword classic easy packs 1 to 4 with
                // 31, the completed status, while pack 5 keeps the -1 default.
                Assert.Equal(31, PreferenceManager.GetPackStatus("marathi", "crossword", "classic", "easy", pack, -1));
            }
            Assert.Equal(-1, PreferenceManager.GetPackStatus("marathi", "crossword", "classic", "easy", 5, -1));
            Assert.Equal(5, PreferenceManager.GetPackStatus("english", "twopicsoneword", "classic", "general", 1, -1));
            // Each row reads mode/category/pack/level followed by the same ":3,60" suffix.
            Assert.Equal(new[] { "classic/general/1/1:3,60", "classic/general/1/2:3,60", "classic/general/1/3:3,60", "classic/general/1/4:3,60" }, Play.UserRows("twopicsoneword"));
            Assert.Equal(3, PreferenceManager.GetPackStatus("english", "sentencemaster", "classic", "easy", 1, -1));
            Assert.Equal(new[] { "classic/easy/1/1:3,60", "classic/easy/1/2:3,60" }, Play.UserRows("sentencemaster"));
            // A completed theme pack moves whole, level 1 under the pack's first theme.
            Assert.Equal(31, PreferenceManager.GetPackStatus("english", "crossword", "theme", "general", 1, -1));
            Assert.Contains("theme/general/1/Directions:3,60", Play.UserRows("crossword"));
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "CrosswordDB_v5.9.db")));
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "Pack1Img.jpg")));
            Assert.Equal(Application.version, PreferenceManager.GetBuildInfo());
            // The 130 coins are kept in full while hints are added on top.
            Assert.Equal(130, PreferenceManager.GetCoinsCount());
            // 130 coins at 25 per hint give 5, plus the 5 bonus, for 10 hints, the same figures
            // the dialogue text shows below.
            Assert.Equal(10, PreferenceManager.GetHintsCount());
            Assert.Contains("Your Existing coins - 130", UserDataMapping.hintDialogueText);
            Assert.Contains("Hints - 5 (According to 25 coins per hint and 5 as bonus)", UserDataMapping.hintDialogueText);
        }

        [Fact]
        public void CoinsTurnIntoHintsByBand()
        {
            Play.NewInstall();
            Play.Launch();
            // A fresh install gets the first-time coin amount, 10 hints and a coin-to-hint marker
            // equal to the running version.
            Assert.Equal(ConfigManager.FIRST_TIME_TAKE_AWAY_COINS, PreferenceManager.GetCoinsCount());
            Assert.Equal(10, PreferenceManager.GetHintsCount());
            Assert.Equal(Application.version, PreferenceManager.GetCoinToHint());
            Assert.Contains("Splash: First Time User", Play.Events);

            // 500 coins give 20 hints, 500 / 25 with no bonus, and the marker reads default1
            // instead of the version.
            LegacyInstall(("coins", 500));
            Play.Launch();
            Assert.Equal(20, PreferenceManager.GetHintsCount());
            Assert.Equal("default1", PreferenceManager.GetCoinToHint());

            // In the top band only 80% of the coins convert: 2000 × 0.8 = 1600, and 1600 / 25 = 64
            // hints.
            LegacyInstall(("coins", 2000));
            Play.Launch();
            Assert.Equal(64, PreferenceManager.GetHintsCount());
            Assert.Contains("80% of your coins", UserDataMapping.hintDialogueText);
        }

        [Fact]
        public void SecondLaunchOfTheDayCountsAttemptTwo()
        {
            Play.NewInstall();
            Play.Launch();
            Assert.Contains("AttemptNo: Attempt - 1", Play.Events);
            // The second launch on the same day raises the attempt to 2 without granting hints
            // again, so the count stays at 10.
            Play.Launch();
            Assert.Contains("AttemptNo: Attempt - 2", Play.Events);
            Assert.Equal(10, PreferenceManager.GetHintsCount());
        }

        /// <summary>
        /// The version text comes through the http_proxy setting, from a responder on this machine.
        /// </summary>
        [Fact]
        public void OnlineVersionIsStoredOnlyWithANetwork()
        {
            Play.NewInstall();
            Play.Launch();
            // With no network the stored name stays at its default.
            Assert.Equal("default", PreferenceManager.GetOnlineVersionName());

            // Port 0 lets the system choose a free port, which is then read back from
            // LocalEndpoint for the proxy address.
            TcpListener responder = new TcpListener(IPAddress.Loopback, 0);
            responder.Start();
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)responder.LocalEndpoint).Port);
            // Serves exactly one connection: it reads a single request of up to 4096 bytes and
            // writes a fixed 200 reply whose 3-byte body, 6.1, matches its Content-Length.
            Task serving = Task.Run(() =>
            {
                using (TcpClient client = responder.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] request = new byte[4096];
                    stream.Read(request, 0, request.Length);
                    byte[] response = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 3\r\nConnection: close\r\n\r\n6.1");
                    stream.Write(response, 0, response.Length);
                }
            });
            try
            {
                // Reachability must be set before Boot, or the game never makes the request.
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
                Host.Game.Boot();
                // The answer arrives in real time, while the splash screen's frames run.
                for (int i = 0; i < 100 && PreferenceManager.GetOnlineVersionName() != "6.1"; i++)
                {
                    // At most 100 rounds of 50 ms, about five seconds, before the assertions run.
                    Thread.Sleep(50);
                    Host.Game.Frames(Host.Game.FrameSeconds);
                }
                // A completed server task shows the request really went through the proxy to this
                // listener.
                Assert.True(serving.IsCompleted);
                Assert.Equal("6.1", PreferenceManager.GetOnlineVersionName());
            }
            finally
            {
                // Reachability is put back to NotReachable so later tests run without a network.
                responder.Stop();
                Application.internetReachability = NetworkReachability.NotReachable;
            }
        }
    }
}
