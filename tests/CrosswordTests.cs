/*
 * Plays crossword levels through scripted drags and touches and checks what follows: sounds and
 * fills, clearing, the completion panel, stored pack progress, coins and result rows, the
 * once-a-day reward of today's level, snapping of dropped blocks and the camera's zoom and pan
 * limits. Each test begins with a new English install on the home screen.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AllInOneWordGame.Tests
{
    public class CrosswordTests
    {
        /// <summary>
        /// NORTH, then EAST.
        /// </summary>
        private static readonly string[] solveNorthEast = { "drag 104 3 1", "drag 106 3 2" };

        private static Camera MainCamera
        {
            get { return Play.Find("Main Camera").GetComponent<Camera>(); }
        }

        [Fact]
        public void PlayingLevelOneClearsIt()
        {
            Play.Home();
            Play.Level("crossword", "classic_general_1", 1);
            // Solving NORTH alone plays the correct-word clip, shows block 102's vertical fill and
            // puts block 103 under object 1, without clearing the level.
            Play.Run(solveNorthEast[0]);
            Assert.Same(AudioManager.Instance.correctWord, AudioManager.Instance.GetComponent<AudioSource>().clip);
            Assert.True(Play.Find("102_Fill_Vert").GetComponent<SpriteRenderer>().enabled);
            Assert.Equal("1", Play.Find("103").transform.parent.name);
            Assert.False(Crossword.LoadLevel.isLevelCleared);

            Play.Run(solveNorthEast[1]);
            Assert.True(Crossword.LoadLevel.isLevelCleared);
            // Once the level is cleared the blocks stop taking touches and the camera is at size
            // 8, but the panel only appears after a wait.
            Assert.False(Play.Find("100").GetComponent<BoxCollider>().enabled);
            Assert.Equal(8, MainCamera.orthographicSize);
            Assert.Null(Play.Find("LevelCompletePanel"));
            Play.Run("wait 2.5");
            Play.AssertFirstClear("crossword", "classic", "general", ConfigManager.CROSSWORD_GENERAL_COINS, Crossword.LoadLevel.time);

            // Replaying the level shows the panel after 1.5 seconds, yet the pack status stays at
            // 2 and no coins are added.
            Play.Run("click Level", "click Level_1", solveNorthEast[0], solveNorthEast[1], "wait 1.5");
            Assert.True(Play.Find("LevelCompletePanel").activeSelf);
            Assert.Equal(2, PreferenceManager.GetPackStatus("english", "crossword", "classic", "general", 1, 1));
            Assert.Equal(100 + ConfigManager.CROSSWORD_GENERAL_COINS, PreferenceManager.GetCoinsCount());
        }

        /// <summary>
        /// Only EAST has a meaning: finding NORTH colours none, finding EAST its own.
        /// </summary>
        [Fact]
        public void FoundWordColoursOnlyItsOwnMeaning()
        {
            Play.Home();
            Play.Run("click GamePlay_crossword", "click Pack_classic_general_1");
            // Gives EAST a hint in the stored data; it has to run after the pack is opened,
            // because that is when the database is made.
            Play.EditLevels("crossword", "{\"word\":\"EAST\",", "{\"word\":\"EAST\",\"hint\":\"compass point\",");
            Play.Run("click Level_1", solveNorthEast[0]);
            Text meaning = Play.Find("LevelLoader").GetComponent<Crossword.LoadLevel>().MeaningsParent.transform.Find("EAST_MeaningText").GetComponent<Text>();
            Assert.NotEqual(Color.yellow.ToString(), meaning.color.ToString());
            Play.Run(solveNorthEast[1]);
            Assert.Equal(Color.yellow.ToString(), meaning.color.ToString());
            Assert.True(Crossword.LoadLevel.isLevelCleared);
        }

        [Fact]
        public void TodaysLevelRewardsOnceADay()
        {
            // Whole days since a fixed start: day 1 gives (1 - 1) % 2 = 0 and the three-move
            // solve, while day 2 gives 1 and NORTH then EAST.
            int day = (DateTime.Today - DateTime.Parse("4/18/2019 12:00:00 AM", CultureInfo.InvariantCulture)).Days;
            // The two daily levels take turns: the built-in one, then NORTH and EAST with hints.
            string[] solve = (day - 1) % 2 == 0 ? new[] { "drag 103 2 0", "drag 105 1 2", "drag 107 3 2" } : solveNorthEast;
            Play.Home();
            Play.Run("click TodaysLevel");
            Transform meanings = Play.Find("LevelLoader").GetComponent<Crossword.LoadLevel>().MeaningsParent.transform;
            Assert.Equal(Crossword.LoadLevel.AnswerWordsList.Count, meanings.childCount);
            // There is one meaning line per answer word, each starting with a dash and then the
            // hint without quotes.
            Assert.StartsWith("- " + Crossword.LoadLevel.AnswerWordsList[0].Hint.Replace("\"", string.Empty), meanings.GetChild(0).GetComponent<Text>().text);

            Play.Run(solve);
            Play.Run("wait 1.5");
            Assert.True(Crossword.LoadLevel.isLevelCleared);
            Assert.Equal(105, PreferenceManager.GetCoinsCount());
            Assert.Equal(11, PreferenceManager.GetHintsCount());
            Assert.Equal(0, PreferenceManager.GetDailyLevelStatus("marathi", "crossword"));

            // The Home button keeps the stored state, unlike Play.Home, so this second clear shows
            // the panel but leaves coins at 105 and hints at 11.
            Play.Run("click Home", "click TodaysLevel");
            Play.Run(solve);
            Play.Run("wait 1.5");
            Assert.True(Play.Find("LevelCompletePanel").activeSelf);
            Assert.Equal(105, PreferenceManager.GetCoinsCount());
            Assert.Equal(11, PreferenceManager.GetHintsCount());
        }

        [Fact]
        public void BlocksSnapAndReturnFromOverlaps()
        {
            Play.Home();
            Play.Level("crossword", "classic_general_1", 1);
            Play.Run("drag 104 1 1");
            // Block 104 dropped at 1,1 leaves object 2 at 3,1; dropped at 6.4,5.3 it puts object 2
            // on whole numbers at 6,4.
            Assert.Equal(new Vector3(3, 1, 0).ToString(), Play.Find("2").transform.position.ToString());
            Play.Run("drag 104 6.4 5.3");
            Assert.Equal(new Vector3(6, 4, 0).ToString(), Play.Find("2").transform.position.ToString());
        }

        [Fact]
        public void ClearingTheLastLevelUnlocksTheNextPack()
        {
            Play.Home();
            PreferenceManager.SetPackStatus("english", "crossword", "classic", "general", 1, 2);
            Play.Level("crossword", "classic_general_1", 2);
            Play.Run(solveNorthEast);
            // Clearing the last of the pack's two levels moves pack 1 from 2 to 3 and stores 1 for
            // pack 2, whose getter would otherwise return its default of 0.
            Assert.Equal(3, PreferenceManager.GetPackStatus("english", "crossword", "classic", "general", 1, 1));
            Assert.Equal(1, PreferenceManager.GetPackStatus("english", "crossword", "classic", "general", 2, 0));
        }

        /// <summary>
        /// Today's level, whose words have meanings to hold.
        /// </summary>
        [Fact]
        public void CameraZoomsAndPansWithinLimits()
        {
            Play.Home();
            Play.Run("click TodaysLevel");
            Play.Run("touch 0 0 0 0 10 0 -5 0");
            // Zoom eases in: the size is about 8.3 just after the pinch and 9 after another 0.1
            // seconds, and the large pinches below stop it at 18 and at 8.
            Assert.Equal(8.3f, MainCamera.orthographicSize, 3);
            Play.Run("wait 0.1");
            Assert.Equal(9, MainCamera.orthographicSize);
            Play.Run("touch 0 0 0 0 1000 0 -1000 0");
            Assert.Equal(18, MainCamera.orthographicSize);
            Play.Run("touch 0 0 0 0 1000 0 1000 0");
            Assert.Equal(8, MainCamera.orthographicSize);

            Play.Run("touch 5 5 100 0");
            // A 100-unit move along x pans the camera by 1 the other way; a huge move stops at -(4
            // * 3.75 - 8 * 0.5) = -(15 - 4) = -11.
            Assert.Equal(-1, MainCamera.transform.position.x, 3);
            Play.Run("touch 5 5 100000 0");
            Assert.Equal(-(4 * 3.75f - 8 * 0.5f), MainCamera.transform.position.x, 3);

            Play.Run("click Button_WordsMeanings", "press MeaningsPanel", "touch 5 5 -100 0");
            // A pressed meanings panel blocks panning; after release the same move takes x from
            // -11 to -10, and a block drag leaves it there.
            Assert.Equal(-11, MainCamera.transform.position.x, 3);
            Play.Run("release MeaningsPanel", "touch 5 5 -100 0");
            Assert.Equal(-10, MainCamera.transform.position.x, 3);
            Play.Run("drag 104 6 6");
            Assert.Equal(-10, MainCamera.transform.position.x, 3);
        }
    }
}
