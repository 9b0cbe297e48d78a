/*
 * Checks the two-pictures-one-word level. Tapping letter tiles fills the answer slots, and a right
 * answer clears the level with a yellow first slot. A wrong answer turns the slots red and leaves
 * them editable. The reveal hint spends one hint per slot and puts the correct letter in it, even
 * where the answer repeats a letter. Tap picks tiles by letter or as decoys, and Slots reads the
 * three slots as one string.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AllInOneWordGame.Tests
{
    public class TwoPicsOneWordTests
    {
        /// <summary>
        /// Taps a clickable letter tile showing that letter, or, with null, one not in the answer.
        /// </summary>
        private static void Tap(string letter)
        {
            // The level shows twelve tiles, Letter_1 to Letter_12, and the first clickable match
            // is tapped.
            for (int i = 1; i <= 12; i++)
            {
                string text = Play.TextOf("Letter_" + i);
                if (Play.CanClick("Letter_" + i) && (letter == null ? !TwoPicsOneWord.LoadLevel.myAnswer.Contains(text) : text == letter))
                {
                    Play.Run("click Letter_" + i);
                    return;
                }
            }
            // Fails the test when no clickable tile fits, so a tap never passes silently.
            Assert.Fail("no letter " + letter);
        }

        private static string Slots()
        {
            return Play.TextOf("AnswerLetter_0") + Play.TextOf("AnswerLetter_1") + Play.TextOf("AnswerLetter_2");
        }

        [Fact]
        public void SpellingTheAnswerClearsTheLevel()
        {
            Play.Home();
            Play.Level("twopicsoneword", "classic_general_1", 1);
            Image image1 = Play.Find("Image1").GetComponent<Image>();
            // Both pictures are 200×200 regions of one sheet, side by side at y 1000.
            Assert.Equal(new Rect(0, 1000, 200, 200), image1.sprite.rect);
            Assert.Equal(new Rect(200, 1000, 200, 200), Play.Find("Image2").GetComponent<Image>().sprite.rect);
            Assert.Equal("KEYBOARD", Play.TextOf("FirstWord"));
            // The answer KEY has three slots, so no fourth slot exists.
            Assert.Null(Play.Find("AnswerLetter_3"));

            Tap("K");
            Tap("E");
            Assert.Equal("KE", Slots());
            Tap("Y");
            // The 3.5 s wait covers the clear sequence before the colour and the disabled buttons
            // are checked.
            Play.Run("wait 3.5");
            Assert.Equal(new Color(1, 1, 0, 1).ToString(), Play.Find("AnswerLetter_0").GetComponentInChildren<Text>().color.ToString());
            Assert.False(Play.CanClick("Button_Hints_CoinBased") || Play.CanClick("Button_ShareLevelPic"));
            Play.AssertFirstClear("twopicsoneword", "classic", "general", ConfigManager.TWOPICSONEWORD_GENERAL_COINS, TwoPicsOneWord.LoadLevel.time);
        }

        [Fact]
        public void WrongAnswersStayOpenAndRevealedLettersComplete()
        {
            Play.Home();
            Play.Level("twopicsoneword", "classic_general_1", 1);
            // With the hints set this low, the reveal shows InsufficientHintsPanel; the count is
            // then restored to 10 for the reveals below.
            PreferenceManager.SetHintsCount(-10);
            Play.Run("click Button_Hints_CoinBased", "click RevealLetter");
            Assert.True(Play.Find("InsufficientHintsPanel").activeSelf);
            Play.Run("click InsufficientHintsOk");
            PreferenceManager.SetHintsCount(10);

            // Three decoys fill every slot with a wrong answer, which turns red but does not clear
            // the level.
            Tap(null);
            Tap(null);
            Tap(null);
            Play.Run("wait 1");
            Assert.Equal(Color.red.ToString(), Play.Find("AnswerLetter_2").GetComponentInChildren<Text>().color.ToString());
            Assert.False(TwoPicsOneWord.LoadLevel.isLevelCleared);
            string returned = Play.TextOf("AnswerLetter_0");
            // Clicking a filled slot empties it and makes the letter tappable again, so the same
            // letter is tapped back and removed once more, leaving slot 0 blank.
            Play.Run("click AnswerLetter_0");
            Assert.Equal(string.Empty, Play.TextOf("AnswerLetter_0"));
            Tap(returned);
            Play.Run("click AnswerLetter_0");

            // One blank slot and two holding wrong letters: three reveals fill them all.
            for (int reveal = 1; reveal <= 3; reveal++)
            {
                Play.Run("click Button_Hints_CoinBased", "click RevealLetter");
                Assert.Equal(10 - reveal, PreferenceManager.GetHintsCount());
                Assert.Equal(reveal, TwoPicsOneWord.HintManager.ansListOfGivenHint.Count);
                foreach (Button slot in TwoPicsOneWord.HintManager.ansListOfGivenHint)
                {
                    // Slot names start with the 13-character "AnswerLetter_", so "AnswerLetter_2"
                    // gives index 2 into the answer.
                    Assert.Equal(TwoPicsOneWord.LoadLevel.myAnswer[int.Parse(slot.name.Substring(13))].ToString(), slot.GetComponentInChildren<Text>().text);
                }
            }
            Assert.Equal("KEY", Slots());
            // The level clears only after the 2 s wait, once the last reveal completes the word.
            Play.Run("wait 2");
            Assert.True(TwoPicsOneWord.LoadLevel.isLevelCleared);
            Assert.True(Play.Find("LevelCompletePanel").activeSelf);
        }

        /// <summary>
        /// The answer O,O with the first O tile in slot 0: whichever slot the first reveal takes,
        /// the blank slot 1 is revealed last and must take the O tile that is still unused.
        /// </summary>
        [Fact]
        public void RevealingARepeatedLetterTakesAnUnusedTile()
        {
            Play.Home();
            Play.Run("click GamePlay_twopicsoneword", "click Pack_classic_general_1");
            // The level answer K,E,Y is replaced by O,O before the level is opened.
            Play.EditLevels("twopicsoneword", "\"K,E,Y\"", "\"O,O\"");
            Play.Run("click Level_1");
            Tap("O");
            // Stops as soon as slot 1 holds a letter, after at most two reveals.
            for (int reveal = 1; reveal <= 2 && Play.TextOf("AnswerLetter_1") == string.Empty; reveal++)
            {
                Play.Run("click Button_Hints_CoinBased", "click RevealLetter");
            }
            // Two distinct tiles are used, one per filled slot, so the reveal did not reuse the O
            // already placed.
            Assert.Equal(2, TwoPicsOneWord.LoadLevel.usedLetterList.Count);
            Assert.Equal(TwoPicsOneWord.LoadLevel.filledAnswerList.Count, TwoPicsOneWord.LoadLevel.usedLetterList.Count);
        }
    }
}
