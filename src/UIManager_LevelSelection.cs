/*
 * Lists the levels of the chosen pack and starts the one tapped. Start gets the pack's level names
 * from the DatabaseManager and the unlocked count from PreferenceManager. It then makes one button
 * per name, numbered from 1 and enabled up to that count. A click maps the button's number back to
 * a name through the same list and records name, number and pack size before loading the game's
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

namespace AllInOneWordGame
{
    /// <summary>
    /// One button per level of the chosen pack; levels up to the pack's stored status can be
    /// played.
    /// </summary>
    public class UIManager_LevelSelection : MonoBehaviour
    {
        public static int currentLevelNumber;
        /// <summary>
        /// The level's name: a number, or a theme name in theme packs.
        /// </summary>
        public static string currentLevelSelected;
        public static int currentPackLevelsCount;

        public GameObject levelButtonPrefab;
        public Transform levelButtonsParent;

        private List<string> levelNames;

        void Start()
        {
            levelNames = GameObject.Find("DatabaseManager").GetComponent<DatabaseManager>().GetLevelNames(
                UIManager_PackSelection.currentGameModeSelected,
                UIManager_PackSelection.currentGameDifficultySelected,
                UIManager_PackSelection.currentPackSelected);

            // The result is used as the highest playable level number, with the pack button's
            // packStatusDefault passed along.
            int packStatus = PreferenceManager.GetPackStatus(UIManager_HomeScene.currentLanguageSelected,
                                                             UIManager_HomeScene.currentGamePlaySelected,
                                                             UIManager_PackSelection.currentGameModeSelected,
                                                             UIManager_PackSelection.currentGameDifficultySelected,
                                                             UIManager_PackSelection.currentPackSelectedInt,
                                                             UIManager_PackSelection.currentPackStatusDefault);

            for (int i = 0; i < levelNames.Count; i++)
            {
                GameObject levelButton = Instantiate(levelButtonPrefab, levelButtonsParent);
                // Buttons carry their number rather than their name, so theme names that repeat
                // still map back by index.
                levelButton.name = "Level_" + (i + 1);
                levelButton.GetComponent<CredentialsLevelButton>().levelNumber = i + 1;
                levelButton.GetComponentInChildren<Text>().text = levelNames[i];
                // For example, status 3 with 5 levels enables buttons 1 to 3 and disables 4 and 5;
                // a status of 0 disables all.
                levelButton.GetComponent<Button>().interactable = i + 1 <= packStatus;
                levelButton.GetComponent<Button>().onClick.AddListener(OnLevelButtonClick);
            }
        }

        public void OnLevelButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();
            currentLevelNumber = EventSystem.current.currentSelectedGameObject.GetComponent<CredentialsLevelButton>().levelNumber;
            // Level numbers start at 1, hence the minus one.
            currentLevelSelected = levelNames[currentLevelNumber - 1];
            currentPackLevelsCount = levelNames.Count;
            SceneManager.LoadScene("GamePlayScene_" + UIManager_HomeScene.currentGamePlaySelected);
        }
    }
}
