/*
 * Drives the game from the home screen through language, game, pack and level choices and checks
 * where each path ends: the active scene, the static selections the UI managers keep, the stored
 * language, which level buttons are clickable and the logged events. Each test starts from a fresh
 * install through Play.Home or Play.NewInstall, so progress from one test does not reach the next.
 */
using UnityEngine;
using Xunit;

namespace AllInOneWordGame.Tests
{
    /// <summary>
    /// Choosing the language, game, pack and level.
    /// </summary>
    public class ChoosingTests
    {
        [Fact]
        public void HomeToPackToLevelLoadsTheChosenLevel()
        {
            Play.Home();
            Play.Run("click Language_hindi");
            Assert.Equal("HomeScene", Play.Scene);
            Assert.Equal("hindi", PreferenceManager.GetLanguageSelected());
            // Choosing Hindi stays on the home screen; the selected language is the third entry of
            // MYLANGUAGE and uses the same font path as Marathi.
            Assert.Same(ConfigManager.MYLANGUAGE[2], UIManager_HomeScene.myLanguage);
            Assert.Equal(new MyLanguageMarathi().GetFontPath(), UIManager_HomeScene.myLanguage.GetFontPath());

            Play.Run("click Language_english", "click GamePlay_crossword");
            Assert.Equal("PackSelectionScene", Play.Scene);
            Play.Run("click Pack_theme_general_1");
            Assert.Equal("LevelSelectionScene", Play.Scene);
            // Theme packs name their levels, so the level 2 button shows Fruits.
            Assert.Equal("Fruits", Play.TextOf("Level_2"));
            Play.Run("click Level_1");

            Assert.Equal("GamePlayScene_crossword", Play.Scene);
            Assert.Equal(1, UIManager_LevelSelection.currentLevelNumber);
            Assert.Equal("Directions", UIManager_LevelSelection.currentLevelSelected);
            Assert.Equal(2, UIManager_LevelSelection.currentPackLevelsCount);
            Assert.Equal("theme", UIManager_PackSelection.currentGameModeSelected);
            // Block 100 of the loaded Directions level shows N in its text mesh.
            Assert.Equal("N", Play.Find("100").GetComponent<TextMesh>().text);
            Assert.Contains("english_crossword: theme_general_Pack-1 : Level-Directions Loaded", Play.Events);
        }

        [Fact]
        public void LevelsOpenUpToThePackStatus()
        {
            Play.Home();
            Play.Run("click GamePlay_crossword", "click Pack_classic_general_1");
            // On a fresh install only the first level of the first pack is open.
            Assert.True(Play.CanClick("Level_1"));
            Assert.False(Play.CanClick("Level_2"));

            // Solving level 1 and going back after the completion delay opens level 2.
            Play.Run("click Level_1", "drag 104 3 1", "drag 106 3 2", "wait 1.5", "click Level");
            Assert.Equal("LevelSelectionScene", Play.Scene);
            Assert.True(Play.CanClick("Level_2"));

            Play.Home();
            Play.Run("click GamePlay_crossword", "click Pack_classic_general_2");
            // Pack 2 is locked on a fresh install, so even its first level cannot be clicked.
            Assert.False(Play.CanClick("Level_1"));
        }

        [Fact]
        public void TwoPlayerAndTodaysLevelOpenTheirGames()
        {
            Play.Home();
            // The two-player button skips level selection and sets both the mode and the level to
            // twoplayer.
            Play.Run("click GamePlay_wordsearch", "click TwoPlayer");
            Assert.Equal("GamePlayScene_wordsearch", Play.Scene);
            Assert.Equal("twoplayer", UIManager_PackSelection.currentGameModeSelected);
            Assert.Equal("twoplayer", UIManager_LevelSelection.currentLevelSelected);
            Assert.NotNull(Play.Find("Cell_5_5"));

            Play.Home();
            // Play.Home chose English, yet today's level opens in Marathi.
            Play.Run("click TodaysLevel");
            Assert.Equal("GamePlayScene_crossword", Play.Scene);
            Assert.Equal("marathi", UIManager_HomeScene.currentLanguageSelected);
            Assert.Equal("today", UIManager_PackSelection.currentGameModeSelected);
            Assert.Contains("DailyLevel: Today's Level - marathi_crossword : Level Loaded", Play.Events);
        }

        [Fact]
        public void MarathiAndHindiOfferTheirOwnPacks()
        {
            Play.NewInstall();
            // Set before launch, a stored Completedlevel count of 50 leaves level 2 of the Marathi
            // easy pack open as well.
            PlayerPrefs.SetInt("Completedlevel", 50);
            PlayerPrefs.Save();
            Play.Launch();
            Play.Run("click Language_marathi", "click GamePlay_crossword", "click Pack_classic_easy_1");
            Assert.True(Play.CanClick("Level_1"));
            Assert.True(Play.CanClick("Level_2"));
            Play.Run("click Level_2");
            Assert.Contains("marathi_crossword: classic_easy_Pack-1 : Level-2 Loaded", Play.Events);

            Play.Home();
            Play.Run("click Language_hindi");
            // Play.Home made a new English install; the Hindi choice made afterwards is the
            // language the sentence level loads in.
            Play.Level("sentencemaster", "classic_easy_1", 1);
            Assert.Equal("hindi", UIManager_HomeScene.currentLanguageSelected);
            Assert.NotNull(Play.Find("Word_BOOKS"));
        }
    }
}
