/*
 * Plays the first easy sentence level by tapping word buttons. Each right tap moves a tile into
 * the answer row and disables the word, and five right taps clear the level. A wrong tap costs
 * time, moves the word off its place for under half a second and plays the wrong sound.
 */
using UnityEngine;
using Xunit;

namespace AllInOneWordGame.Tests
{
    public class SentenceMasterTests
    {
        [Fact]
        public void TappingTheWordsInOrderClearsTheLevel()
        {
            Play.Home();
            Play.Level("sentencemaster", "classic_easy_1", 1);
            Assert.Equal(new[] { "I", "love", "to", "read", "books" }, SentenceMaster.LoadLevel.levelWordsArray);
            Play.Run("click Word_I", "click Word_love");
            Transform answer = Play.Find("AnswerFlowLayout").transform;
            Assert.Equal("Tile_love", answer.GetChild(1).name);
            Assert.False(Play.CanClick("Word_I"));

            Play.Run("click Word_to", "click Word_read", "click Word_books");
            Assert.Equal(5, answer.childCount);
            Play.AssertFirstClear("sentencemaster", "classic", "easy", ConfigManager.SENTENCEMASTER_EASY_COINS, SentenceMaster.LoadLevel.time);
        }

        [Fact]
        public void WrongTapsCostTimeAndTimeRunsOut()
        {
            Play.Home();
            Play.Level("sentencemaster", "classic_easy_1", 1);
            float remaining = UIManager.remianingTime;
            float time = UIManager.time;
            Vector2 tilePosition = Play.Find("Word_books").GetComponent<RectTransform>().anchoredPosition;
            Play.Run("click Word_books");
            // The click takes two frames, so on top of the deduction the clock ticks twice:
            // remaining time falls and elapsed time rises by the deduction plus 2 * FrameSeconds.
            Assert.Equal(remaining - ConfigManager.SENTENCEMASTER_TIME_DEDUCTION - 2 * Host.Game.FrameSeconds, UIManager.remianingTime, 3);
            Assert.Equal(time + ConfigManager.SENTENCEMASTER_TIME_DEDUCTION + 2 * Host.Game.FrameSeconds, UIManager.time, 3);
            Assert.NotEqual(tilePosition.x, Play.Find("Word_books").GetComponent<RectTransform>().anchoredPosition.x);
            Assert.Same(AudioManager.Instance.incorrectWord, AudioManager.Instance.GetComponent<AudioSource>().clip);
            // No tile reaches the answer row after the wrong tap.
            Assert.Equal(0, SentenceMaster.WordObjectManager.numberOfWordsInAnswerFlowLayout);
            Play.Run("wait 0.5");
            Assert.Equal(tilePosition.x, Play.Find("Word_books").GetComponent<RectTransform>().anchoredPosition.x);
            Assert.True(Play.CanClick("Word_books"));

            // The fail panel shows before the full easy time has been waited from here, and the
            // level stays uncleared.
            Play.Run("wait " + (ConfigManager.SENTENCEMASTER_EASY_TIME - 5));
            Assert.True(Play.Find("LevelFailPanel").activeSelf);
            Assert.Same(AudioManager.Instance.levelFail, AudioManager.Instance.GetComponent<AudioSource>().clip);
            Assert.False(SentenceMaster.LoadLevel.isLevelCleared);
        }
    }
}
