/*
 * Checks word search levels. Dragging from a word's start cell to its end cell marks it found, and
 * each word counts once whichever way it is dragged. A hint costs one and marks one word's ends
 * until that word is found, and it pauses the game when hints run out. Two-player mode alternates
 * turns and names the winner. Words reads the level data from LevelLoader, and Find performs the
 * press, enter and release gesture between a word's end cells.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AllInOneWordGame.Tests
{
    public class WordSearchTests
    {
        private static WordSearch.AllWords Words
        {
            get { return Play.Find("LevelLoader").GetComponent<WordSearch.LoadLevel>().allWordsData; }
        }

        private static void Find(WordSearch.Word word)
        {
            // Cells are named Cell_x_y, so a drag needs only a word's start and end coordinates.
            Play.Run("press Cell_" + word.startX + "_" + word.startY, "enter Cell_" + word.endX + "_" + word.endY, "release");
        }

        [Fact]
        public void FindingEveryWordClearsTheLevel()
        {
            Play.Home();
            Play.Level("wordsearch", "classic_general_1", 1);
            // The six cells from (0,1) to (0,6) spell BANANA, which turns yellow in the word list
            // and gets a drawn line.
            Play.Run("press Cell_0_1", "enter Cell_0_6", "release");
            Assert.Equal(new[] { "BANANA" }, WordSearch.HintManager.detectedWordsList);
            Assert.Equal(Color.yellow.ToString(), Play.Find("BANANA").GetComponentInChildren<Text>().color.ToString());
            Assert.NotNull(Play.Find("myLineRenderer"));

            // Dragging the same word backwards and then again adds no second entry.
            Play.Run("press Cell_0_6", "enter Cell_0_1", "release", "press Cell_0_1", "enter Cell_0_6", "release");
            Assert.Single(WordSearch.HintManager.detectedWordsList);

            // Finding every word, BANANA included, clears the level.
            foreach (WordSearch.Word word in Words.allWordsList)
            {
                Find(word);
            }
            Play.AssertFirstClear("wordsearch", "classic", "general", ConfigManager.WORDSEARCH_GENERAL_COINS, WordSearch.LoadLevel.time);
        }

        [Fact]
        public void HintMarksAWordOnceAndNeedsHints()
        {
            Play.Home();
            Play.Level("wordsearch", "classic_general_1", 1);
            Play.Run("click Button_Hint");
            // One hint is spent, taking the count from 10 to 9.
            Assert.Equal(9, PreferenceManager.GetHintsCount());
            Assert.Equal("9", Play.TextOf("HintsText"));
            GameObject start = WordSearch.Hint.hintStartGameObject;
            // The hint places a word's name with _Start and a matching _End marker.
            string hinted = start.name.Replace("_Start", string.Empty);
            Assert.NotNull(Play.Find(hinted + "_End"));
            // While a hint is showing, a second click spends nothing and keeps the same marker.
            Play.Run("click Button_Hint");
            Assert.Equal(9, PreferenceManager.GetHintsCount());
            Assert.Same(start, WordSearch.Hint.hintStartGameObject);

            // Finding the hinted word removes its markers and clears the stored hint.
            Find(Words.allWordsList[WordSearch.LoadLevel.wordList.IndexOf(hinted)]);
            Assert.Null(Play.Find(hinted + "_Start"));
            Assert.Null(WordSearch.Hint.hintStartGameObject);

            PreferenceManager.SetHintsCount(-9);
            Play.Run("click Button_Hint");
            Assert.True(Play.Find("InsufficientHintsPanel").activeSelf);
            // The insufficient-hints panel stops time, and its OK button restores it to 1.
            Assert.Equal(0, Time.timeScale);
            Play.Run("click InsufficientHintsOk");
            Assert.Null(Play.Find("InsufficientHintsPanel"));
            Assert.Equal(1, Time.timeScale);
        }

        [Fact]
        public void TwoPlayersTakeTurnsAndTheWinnerShows()
        {
            Play.Home();
            Play.Run("click GamePlay_wordsearch", "click TwoPlayer");
            // In two-player mode the hint button is moved to (1000, 730).
            Assert.Equal(new Vector3(1000f, 730f, 0).ToString(), Play.Find("Button_Hint").transform.localPosition.ToString());
            Find(Words.allWordsList[0]);
            Assert.Equal(1, UIManager.player1Score);
            Assert.Equal("Second Player's Turn", Play.TextOf("TurnText"));
            Find(Words.allWordsList[1]);
            Assert.Equal(1, UIManager.player2Score);
            Assert.Equal("First Player's Turn", Play.TextOf("TurnText"));
            Find(Words.allWordsList[2]);
            // The third word gives the first player two finds to one, which ends the round.
            Assert.Equal("First Player won", Play.TextOf("Title"));
            Assert.Equal(1, PreferenceManager.GetPackStatus("english", "wordsearch", "twoplayer", "general", 1, 1));
            Assert.Equal(100, PreferenceManager.GetCoinsCount());
            // A two-player win records pack status but adds no user rows.
            Assert.Empty(Play.UserRows("wordsearch"));
        }
    }
}
