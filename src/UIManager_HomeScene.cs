/*
 * Sets the UI language and routes the player from the onboarding and home screens into a game.
 * Start and every language choice go through SetLanguage. SetLanguage stores the name in a static
 * field, picks the MyLanguage at that name's index in ConfigManager.LANGUAGES_UI, and restyles the
 * game buttons and whichever texts are present. Choices are written to static fields before the
 * next scene loads, and the pack, level and gameplay screens read them from there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

namespace AllInOneWordGame
{
    /// <summary>
    /// Onboarding and home screens: the UI language, the game choice and today's level.
    /// </summary>
    public class UIManager_HomeScene : MonoBehaviour
    {
        public static string currentLanguageSelected;
        public static string currentGamePlaySelected;
        public static MyLanguage myLanguage;

        public CredentialsGamePlayButton[] gamePlayButtons = new CredentialsGamePlayButton[0];
        public Text todaysLevelText;
        public Text totalHintsText;

        /// <summary>
        /// Restores the stored language, English when none is stored yet.
        /// </summary>
        void Start()
        {
            string language = PreferenceManager.GetLanguageSelected();
            SetLanguage(language == string.Empty ? "english" : language);
        }

        private void SetLanguage(string language)
        {
            currentLanguageSelected = language;
            // IndexOf gives -1 for a name missing from LANGUAGES_UI, and indexing with it throws,
            // so only names in that list work.
            myLanguage = ConfigManager.MYLANGUAGE[ConfigManager.LANGUAGES_UI.IndexOf(language)];
            Font font = (Font)Resources.Load(myLanguage.GetFontPath());

            foreach (CredentialsGamePlayButton gamePlayButton in gamePlayButtons)
            {
                Text title = gamePlayButton.GetComponentInChildren<Text>();
                title.font = font;
                title.text = myLanguage.GetGameTitle(gamePlayButton.gamePlayName);
            }
            // These texts may be absent from a scene, hence the null checks; the game buttons
            // default to an empty array.
            if (todaysLevelText != null)
            {
                todaysLevelText.font = font;
                todaysLevelText.text = myLanguage.GetTodaysLevelText();
            }
            if (totalHintsText != null)
            {
                totalHintsText.text = string.Empty + PreferenceManager.GetHintsCount();
            }
        }

        public void OnLanguageButtonClick(string language)
        {
            AudioManager.Instance.PlayBtnClick();
            // Any language choice marks onboarding as done, so the same handler serves both the
            // onboarding and home screens.
            PreferenceManager.SetOnBoardingValue(1);
            PreferenceManager.SetLanguageSelected(language);
            SetLanguage(language);

            if (SceneManager.GetActiveScene().name == "OnBoardingScene")
            {
                SceneManager.LoadScene("HomeScene");
            }
        }

        public void OnGamePlayButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();
            // The clicked button is taken from the event system's selected object, which must
            // carry CredentialsGamePlayButton. Its gamePlayName later forms the gameplay scene
            // name.
            currentGamePlaySelected = EventSystem.current.currentSelectedGameObject.GetComponent<CredentialsGamePlayButton>().gamePlayName;
            SceneManager.LoadScene("PackSelectionScene");
        }

        /// <summary>
        /// The daily level is the Marathi crossword in every UI language; the home screen's Start
        /// restores the stored language afterwards.
        /// </summary>
        public void OnTodaysLevelButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();
            // SetLanguage saves nothing to preferences, so the stored language stays as it was.
            SetLanguage("marathi");
            currentGamePlaySelected = "crossword";
            // Only the mode is set; difficulty, pack and level keep whatever earlier choices left
            // in them.
            UIManager_PackSelection.currentGameModeSelected = "today";
            SceneManager.LoadScene("GamePlayScene_crossword");
        }
    }
}
