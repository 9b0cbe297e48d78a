/*
 * Runs the gameplay screen of whichever game is chosen, reading the game name from
 * UIManager_HomeScene every frame. Until the level is over, Update does three things in order. It
 * flips the turn when the two scores' sum passes the points already credited. It checks that
 * game's LoadLevel cleared flag. Otherwise it adds the frame time and copies the whole seconds
 * into that LoadLevel. For sentence master it also counts down and shows the fail panel at zero.
 * Scores, turn and timers are static fields that Start resets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace AllInOneWordGame
{
    /// <summary>
    /// Manager of the gameplay screens: counts the level time into the game's LoadLevel, shows the
    /// hint count, the sentence master countdown, the two-player turns, and the level-complete
    /// panel of the word search and sentence master (the other two games show their own).
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        public static float time;
        /// <summary>
        /// Seconds left in sentence master, started from StarCoinTimeManager; it is decreased for
        /// no other game.
        /// </summary>
        public static float remianingTime;
        public static bool isPlayer1Turn;
        public static int player1Score;
        public static int player2Score;

        public Text hintsText;
        public Text turnText;
        public GameObject levelCompletePanel;
        public GameObject levelFailPanel;
        public GameObject insufficientHintsPanel;

        /// <summary>
        /// Set once the level is cleared or the countdown ends. After that Update returns at once,
        /// so timers freeze and no panel is shown twice.
        /// </summary>
        private bool isLevelOver;
        /// <summary>
        /// Score points that have already flipped the turn; the sum of the scores is compared
        /// against it.
        /// </summary>
        private int wordsCredited;

        void Start()
        {
            time = 0;
            remianingTime = new StarCoinTimeManager().GetSentenceMasterTime();
            isPlayer1Turn = true;
            player1Score = 0;
            player2Score = 0;
            UpdateHintDisplay();
        }

        void Update()
        {
            if (isLevelOver)
            {
                return;
            }

            // In two players mode each credited word passes the turn.
            if (player1Score + player2Score > wordsCredited)
            {
                // Only one point is credited per frame. If the sum jumps from 0 to 2, the turn
                // flips on two frames in a row and ends with player 1 again.
                wordsCredited++;
                isPlayer1Turn = !isPlayer1Turn;
                turnText.text = UIManager_HomeScene.myLanguage.GetPlayersTurn(isPlayer1Turn);
            }

            string game = UIManager_HomeScene.currentGamePlaySelected;
            // Checked before time is added, so the frame that clears the level adds no time.
            if (IsLevelCleared(game))
            {
                isLevelOver = true;
                if (game == "wordsearch")
                {
                    ShowLevelCompletePanel(WordSearch.LoadLevel.starCount);
                }
                else if (game == "sentencemaster")
                {
                    ShowLevelCompletePanel(SentenceMaster.LoadLevel.starCount);
                }
                return;
            }

            time += Time.deltaTime;
            // The cast truncates: 2.9 seconds is stored as 2.
            SetLevelTime(game, (int)time);

            if (game == "sentencemaster")
            {
                remianingTime -= Time.deltaTime;
                // Uses <= because a frame can step past zero, for example 0.01 left minus a 0.02
                // frame gives -0.01.
                if (remianingTime <= 0)
                {
                    isLevelOver = true;
                    levelFailPanel.SetActive(true);
                    // The coroutine runs on this component, so it stops if this object is
                    // destroyed.
                    StartCoroutine(AudioManager.Instance.PlayLevelFailed());
                }
            }
        }

        /// <summary>
        /// Any name other than the three listed, null included, is treated as two pics one word.
        /// </summary>
        private static bool IsLevelCleared(string game)
        {
            switch (game)
            {
                case "crossword":
                    return Crossword.LoadLevel.isLevelCleared;
                case "wordsearch":
                    return WordSearch.LoadLevel.isLevelCleared;
                case "sentencemaster":
                    return SentenceMaster.LoadLevel.isLevelCleared;
                default:
                    return TwoPicsOneWord.LoadLevel.isLevelCleared;
            }
        }

        /// <summary>
        /// The game's LoadLevel takes the time in whole seconds.
        /// </summary>
        private static void SetLevelTime(string game, int seconds)
        {
            switch (game)
            {
                case "crossword":
                    Crossword.LoadLevel.time = seconds;
                    break;
                case "wordsearch":
                    WordSearch.LoadLevel.time = seconds;
                    break;
                case "sentencemaster":
                    SentenceMaster.LoadLevel.time = seconds;
                    break;
                default:
                    TwoPicsOneWord.LoadLevel.time = seconds;
                    break;
            }
        }

        private void ShowLevelCompletePanel(int starCount)
        {
            Transform bg = levelCompletePanel.transform.Find("Bg");
            // Two player games are marked by this level name, which
            // UIManager_PackSelection.OnTwoPlayerButtonClick sets. The star count is then zeroed,
            // so no star is filled.
            if (UIManager_LevelSelection.currentLevelSelected == "twoplayer")
            {
                bg.Find("Title").GetComponent<Text>().text = UIManager_HomeScene.myLanguage.GetWinnerText(player1Score, player2Score);
                starCount = 0;
            }
            else
            {
                bg.Find("Title").GetComponent<Text>().text = UIManager_HomeScene.myLanguage.GetLevelCompletedPanelTitle(starCount);
            }
            // Stars fill up to starCount. For example, 2 fills Star_1 and Star_2, a count above 3
            // fills all three, and 0 fills none.
            for (int i = 1; i <= 3; i++)
            {
                bg.Find("Star_" + i).Find("Fill").gameObject.SetActive(i <= starCount);
            }
            levelCompletePanel.SetActive(true);
        }

        /// <summary>
        /// Writes the hint count into the screen's hint text.
        /// </summary>
        public static void UpdateHintDisplay()
        {
            // Static, so it finds the instance by the object name UIManager and throws when no
            // such active object with this component exists.
            GameObject.Find("UIManager").GetComponent<UIManager>().hintsText.text = string.Empty + PreferenceManager.GetHintsCount();
        }

        public void OnInsufficientHintsOkButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();
            insufficientHintsPanel.SetActive(false);
            // A time scale of 1 makes scaled frame time, and so this class's timers, advance
            // again.
            Time.timeScale = 1;
        }

        public void OnHomeButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();
            SceneManager.LoadScene("HomeScene");
        }

        public void OnLevelButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();
            SceneManager.LoadScene("LevelSelectionScene");
        }
    }
}
