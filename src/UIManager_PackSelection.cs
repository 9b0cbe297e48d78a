/*
 * Records the tapped pack's mode, difficulty, number and default status in static fields for the
 * level selection and gameplay scenes, then loads the next scene. The number is kept both as an
 * int, which the pack status lookup takes, and as a decimal string, which the database lookups
 * take.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

namespace AllInOneWordGame
{
    /// <summary>
    /// Pack selection: the chosen pack's mode, difficulty, number and default status.
    /// </summary>
    public class UIManager_PackSelection : MonoBehaviour
    {
        public static string currentGameModeSelected;
        public static string currentGameDifficultySelected;
        public static string currentPackSelected;
        public static int currentPackSelectedInt;
        public static int currentPackStatusDefault;

        public void OnPackButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();
            CredentialsPackButton pack = EventSystem.current.currentSelectedGameObject.GetComponent<CredentialsPackButton>();
            currentGameModeSelected = pack.packGameModeSelected;
            currentGameDifficultySelected = pack.packGameDifficultySelected;
            currentPackSelectedInt = pack.packNumber;
            currentPackSelected = string.Empty + pack.packNumber;
            currentPackStatusDefault = pack.packStatusDefault;
            SceneManager.LoadScene("LevelSelectionScene");
        }

        public void OnTwoPlayerButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();
            currentGameModeSelected = "twoplayer";
            // Two player mode skips level selection, so the level name is set to the marker
            // UIManager checks before showing the winner.
            UIManager_LevelSelection.currentLevelSelected = "twoplayer";
            SceneManager.LoadScene("GamePlayScene_" + UIManager_HomeScene.currentGamePlaySelected);
        }
    }
}
