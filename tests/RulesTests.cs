/*
 * Checks the rules below the scenes without playing levels. Select writes the static language,
 * game, mode and difficulty that the star, coin and time manager reads, and the preference helpers
 * are called directly. A database manager is built on a reset engine over a new data folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace AllInOneWordGame.Tests
{
    /// <summary>
    /// The rules every game rests on: stars, coins and times, stored progress, the level database.
    /// </summary>
    public class RulesTests
    {
        /// <summary>
        /// Sets the static choices that the menus would set, so the managers can be tested without
        /// scenes.
        /// </summary>
        private static void Select(string game, string mode, string difficulty)
        {
            UIManager_HomeScene.currentLanguageSelected = "english";
            UIManager_HomeScene.currentGamePlaySelected = game;
            UIManager_PackSelection.currentGameModeSelected = mode;
            UIManager_PackSelection.currentGameDifficultySelected = difficulty;
        }

        [Fact]
        public void StarsCoinsAndTimesFollowGameAndDifficulty()
        {
            StarCoinTimeManager manager = new StarCoinTimeManager();
            Select("crossword", "classic", "medium");
            // Medium crossword thresholds: 60 seconds or less gives 3 stars, 61 to 80 gives 2, and
            // 81 gives 1.
            Assert.Equal(new[] { 3, 2, 2, 1 }, new[] { manager.GetStars(60), manager.GetStars(61), manager.GetStars(80), manager.GetStars(81) });
            Assert.Equal(ConfigManager.CROSSWORD_MEDIUM_COINS, manager.GetCoins());

            // Today's crossword uses the general thresholds when its difficulty is unknown.
            Select("crossword", "today", "none");
            Assert.Equal(3, manager.GetStars(45));
            Assert.Equal(2, manager.GetStars(46));
            Assert.Equal(ConfigManager.CROSSWORD_GENERAL_COINS, manager.GetCoins());

            Select("sentencemaster", "classic", "hard");
            Assert.Equal(ConfigManager.SENTENCEMASTER_HARD_TIME, manager.GetSentenceMasterTime());
            // In hard sentencemaster, 45 seconds earns only 2 stars.
            Assert.Equal(2, manager.GetStars(45));

            Select("wordsearch", "classic", "none");
            Assert.Equal(1, manager.GetStars(1));
            Assert.Equal(1, manager.GetCoins());
            // Wordsearch with difficulty none gives 1 star, 1 coin and a time of 1; an unknown
            // game also gives 1 star and 1 coin.
            Assert.Equal(1f, manager.GetSentenceMasterTime());
            Select("unknown", "classic", "easy");
            Assert.Equal(1, manager.GetStars(1));
            Assert.Equal(1, manager.GetCoins());
        }

        [Fact]
        public void PreferencesAddCountsAndKeepPackAndDailyStatus()
        {
            Play.NewInstall();
            PreferenceManager.SetCoinsCount(100);
            PreferenceManager.SetCoinsCount(-30);
            PreferenceManager.SetHintsCount(5);
            PreferenceManager.SetHintsCount(-1);
            // The setters add to the stored count: 100 then -30 leaves 70, and 5 then -1 leaves 4.
            Assert.Equal(70, PreferenceManager.GetCoinsCount());
            Assert.Equal(4, PreferenceManager.GetHintsCount());

            // An unset pack status returns the last argument as its default, here 7; once set, it
            // is stored under a key built from the language, game, mode, difficulty and pack.
            Assert.Equal(7, PreferenceManager.GetPackStatus("english", "crossword", "classic", "easy", 2, 7));
            PreferenceManager.SetPackStatus("english", "crossword", "classic", "easy", 2, 3);
            Assert.Equal(3, PlayerPrefs.GetInt("english_crossword_classic_easy_pack_2"));
            Assert.Equal(3, PreferenceManager.GetPackStatus("english", "crossword", "classic", "easy", 2, 7));

            // Today's level is open on a new install and drops to 0 once marked.
            Assert.True(PreferenceManager.GetDailyLevelStatus("marathi", "crossword") > 0);
            PreferenceManager.SetDailyLevelStatus("marathi", "crossword");
            Assert.Equal(0, PreferenceManager.GetDailyLevelStatus("marathi", "crossword"));
        }

        [Fact]
        public void DatabaseFindsLevelsByNameAndKeepsOneResultPerLevel()
        {
            Play.NewInstall();
            Engine.Reset();
            DatabaseManager database = new GameObject("DatabaseManager").AddComponent<DatabaseManager>();
            Select("crossword", "theme", "general");

            Assert.Contains("NORTH", database.GetLevelData("theme", "general", "1", "Directions"));
            // An unknown level name gives null.
            Assert.Null(database.GetLevelData("theme", "general", "1", "Colors"));
            Assert.Equal(new[] { "Directions", "Fruits" }, database.GetLevelNames("theme", "general", "1"));

            database.PutUserDataInDB("theme", "general", "1", "Directions", 3, 20);
            database.PutUserDataInDB("theme", "general", "1", "Directions", 1, 90);
            // A second result for the same level replaces the first, even with fewer stars and a
            // longer time.
            Assert.Equal(new[] { "theme/general/1/Directions:1,90" }, Play.UserRows("crossword"));

            // Two daily levels: day 3 is day 1 again.
            string day1 = database.GetTodayLevelData("marathi", "crossword", 1);
            Assert.Equal(day1, database.GetTodayLevelData("marathi", "crossword", 3));
            Assert.NotEqual(day1, database.GetTodayLevelData("marathi", "crossword", 2));

            Select("wordsearch", "twoplayer", "general");
            Assert.Contains("\"C,O,W\"", database.GetTwoPlayerLevelData("twoplayer"));
            // By this point the level image has been written to the data folder.
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Images2P1W", "english_classic_general_1.jpg")));
        }
    }
}
