/*
 * Handles taps on word tiles in the sentence-building game: each tap is checked against the next
 * expected word of the level, and a matching tile is moved into the answer panel while a wrong one
 * costs time and shakes. OnWordObjectClick drives the flow. It uses the static count of placed
 * words as the index into LoadLevel.levelWordsArray and counts the answer panel's children to
 * detect completion. On completion UpdatePreference computes stars, advances the unlocked level,
 * stores the result and grants coins and hints through static fields of the UI and preference
 * classes. Start must run before any click, since it finds the scene objects the click handler
 * uses.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace AllInOneWordGame.SentenceMaster
{
    public class WordObjectManager : MonoBehaviour
    {
        /// <summary>
        /// Index of the next expected word in LoadLevel.levelWordsArray, equal to the number of
        /// correct tiles placed so far; being static it is shared by every instance, and Start
        /// resets it to 0.
        /// </summary>
        public static int numberOfWordsInAnswerFlowLayout;
        /// <summary>
        /// A plain object, not a component; used only for the star and coin lookups when the level
        /// is cleared.
        /// </summary>
        private StarCoinTimeManager starCoinTimeManager;
        //Answer Flow Layout
        private GameObject answerFlowLayout;
        private DatabaseManager databaseManager;
        /// <summary>
        /// Start this instance.
        /// </summary>
        private void Start()
        {
            // GameObject.Find looks up active objects by name, so the scene needs active objects
            // named DatabaseManager and AnswerFlowLayout when this component starts; otherwise
            // these fields stay null and the click handler and UpdatePreference fail on first use.
            databaseManager = GameObject.Find("DatabaseManager").GetComponent<DatabaseManager>();
            starCoinTimeManager = new StarCoinTimeManager();
            // Reset here so matching starts from the first word instead of continuing from a count
            // left by an earlier level.
            numberOfWordsInAnswerFlowLayout = 0;
            answerFlowLayout = GameObject.Find("AnswerFlowLayout");
        }

        /// <summary>
        /// Clickking on any word tile, thsi function will be called.
        /// </summary>
        public void OnWordObjectClick()
        {
            // The clicked button; its label is read from a Text in its children, while the object
            // that gets moved is its parent, which must carry an Animator.
            GameObject cGameObject = EventSystem.current.currentSelectedGameObject;

            // Check if word is correct
            if (cGameObject.GetComponentInChildren<Text>().text.Equals(LoadLevel.levelWordsArray[numberOfWordsInAnswerFlowLayout]))
            {
                // Reached only when the label exactly equals the expected word (string.Equals is
                // ordinal and case-sensitive); e.g. with words ["I","am","here"] and two tiles
                // placed, only a tile reading "here" matches.
                StartCoroutine(AudioManager.Instance.PlayCorrectWord());

                //Increase the numberOfWordInslot
                numberOfWordsInAnswerFlowLayout++;

                //To avoid the click effect animation
                cGameObject.transform.parent.GetComponent<Animator>().enabled = false;
                //Do the Scale Change to normal ExpandedScale
                cGameObject.transform.parent.localScale = new Vector3(1f, 1f, 1f);
                //Now move the clicked object to Answer Flow Layout Panel
                cGameObject.transform.parent.parent = answerFlowLayout.transform;

                //Now Disable the Buttton when clicked
                cGameObject.GetComponent<Button>().enabled = false;
            }
            else
            {
                // Wrong tile: the counter does not move, so the same word stays expected. The same
                // deduction is taken off the remaining time and added to UIManager.time; e.g. a
                // deduction of 5 takes 60 remaining to 55 and adds 5 to the time.
                StartCoroutine(AudioManager.Instance.PlayInCorrectWord());

                //Time Deduction
                UIManager.remianingTime -= ConfigManager.SENTENCEMASTER_TIME_DEDUCTION;
                //To update Finish UI
                UIManager.time += ConfigManager.SENTENCEMASTER_TIME_DEDUCTION;

                //Shake Effect
                WrongWordClicked(cGameObject);

                Debug.Log("Wrong Click....");
            }

            // Check if level completed
            if (answerFlowLayout.transform.childCount == LoadLevel.levelWordsArray.Length)
            {
                // Level Cleared
                StartCoroutine(AudioManager.Instance.PlayLevelCleard());

                // The completion check above runs after every click, right or wrong; it relies on
                // the answer panel starting empty, so its child count equals the number of correct
                // tiles, e.g. 3 children for a 3-word sentence.
                Debug.Log("Level Cleared");

                //Record the Level Score
                UpdatePreference();

                // Raised only after UpdatePreference, so stars, unlocks and rewards are already
                // stored when this flag is set.
                LoadLevel.isLevelCleared = true;
            }
        }

        /// <summary>
        /// Wrongs the word clicked.
        /// </summary>
        /// <param name="wrongWordObject">Wrong word object.</param>
        private void WrongWordClicked(GameObject wrongWordObject)
        {
            // Runs the shake as a coroutine so the click handler returns at once while the tile
            // moves over the following frames.
            StartCoroutine(MoveEffect(wrongWordObject));
        }

        /// <summary>
        /// Moves the effect.
        /// </summary>
        /// <returns>The effect.</returns>
        /// <param name="wrongWordObject">Wrong word object.</param>
        private IEnumerator MoveEffect(GameObject wrongWordObject)
        {
            // Every offset is taken from this saved start position, so the tile swings between -7
            // and +7 units and, after six steps of 0.05 s (about 0.3 s), returns exactly where it
            // began.
            Vector2 originalPosition = wrongWordObject.GetComponent<RectTransform>().anchoredPosition;
            wrongWordObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(originalPosition.x + 3.5f, originalPosition.y);
            yield return new WaitForSeconds(0.05f);
            wrongWordObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(originalPosition.x - 7f, originalPosition.y);
            yield return new WaitForSeconds(0.05f);
            wrongWordObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(originalPosition.x + 7f, originalPosition.y);
            yield return new WaitForSeconds(0.05f);
            wrongWordObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(originalPosition.x - 7f, originalPosition.y);
            yield return new WaitForSeconds(0.05f);
            wrongWordObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(originalPosition.x + 7f, originalPosition.y);
            yield return new WaitForSeconds(0.05f);
            wrongWordObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(originalPosition.x - 7f, originalPosition.y);
            yield return new WaitForSeconds(0.05f);
            // Restores the saved position so the layout is unchanged once the shake ends.
            wrongWordObject.GetComponent<RectTransform>().anchoredPosition = originalPosition;

        }

        /// <summary>
        /// Updates the preference. Persitent data saved as well.
        /// </summary>
        private void UpdatePreference()
        {
            // Both stay 0 unless this level advances the stored pack status, so replaying an
            // earlier level grants no coins or hints.
            int cHintsCount = 0, cCoinsCount = 0;
            // Stars are computed from LoadLevel.time and kept on LoadLevel, where the database
            // write below reads them.
            LoadLevel.starCount = starCoinTimeManager.GetStars(LoadLevel.time);
            // Paid packs only advance within the current pack; the other modes also treat the
            // pack's last level specially below.
            if (UIManager_PackSelection.currentGameModeSelected == "paid")
            {
                // Rewards and the database write happen only when the finished level is at or past
                // the stored pack status; e.g. with status 5, finishing level 5 sets it to 6 and
                // pays out, while replaying level 3 changes nothing.
                if (UIManager_LevelSelection.currentLevelNumber >=
                    PreferenceManager.GetPackStatus(
                        UIManager_HomeScene.currentLanguageSelected,
                        UIManager_HomeScene.currentGamePlaySelected,
                        UIManager_PackSelection.currentGameModeSelected,
                        UIManager_PackSelection.currentGameDifficultySelected,
                        UIManager_PackSelection.currentPackSelectedInt,
                        UIManager_PackSelection.currentPackStatusDefault
                    )
                )
                {
                    PreferenceManager.SetPackStatus(
                        UIManager_HomeScene.currentLanguageSelected,
                        UIManager_HomeScene.currentGamePlaySelected,
                        UIManager_PackSelection.currentGameModeSelected,
                        UIManager_PackSelection.currentGameDifficultySelected,
                        UIManager_PackSelection.currentPackSelectedInt,
                        UIManager_LevelSelection.currentLevelNumber + 1
                    );
                    cCoinsCount = starCoinTimeManager.GetCoins();
                    // Saves the star count and time for this level through the database manager
                    // found in Start.
                    databaseManager.PutUserDataInDB(
                        UIManager_PackSelection.currentGameModeSelected,
                        UIManager_PackSelection.currentGameDifficultySelected,
                        UIManager_PackSelection.currentPackSelected,
                        UIManager_LevelSelection.currentLevelSelected,
                        LoadLevel.starCount, LoadLevel.time
                    );
                    //Hints Here
                    if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
                    {
                        // One hint on each level that is a multiple of HINT_LEVEL_NUMBER, which
                        // must not be 0; e.g. with 5, levels 5, 10 and 15 each give one hint.
                        cHintsCount = 1;
                    }
                }

                //JSON Log
                MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected + "_" + UIManager_PackSelection.currentGameDifficultySelected +
                    "_Pack-" + UIManager_PackSelection.currentPackSelected + " : Level-" + UIManager_LevelSelection.currentLevelSelected + " Completed");
            }
            else// unlock levels for todays and tommorrow games
            {
                // The pack's last level, where currentLevelNumber equals the pack's level count,
                // also unlocks level 1 of the following pack.
                if (UIManager_LevelSelection.currentLevelNumber == UIManager_LevelSelection.currentPackLevelsCount)

                {
                    if (UIManager_LevelSelection.currentLevelNumber >=
                        PreferenceManager.GetPackStatus(
                            UIManager_HomeScene.currentLanguageSelected,
                            UIManager_HomeScene.currentGamePlaySelected,
                            UIManager_PackSelection.currentGameModeSelected,
                            UIManager_PackSelection.currentGameDifficultySelected,
                            UIManager_PackSelection.currentPackSelectedInt,
                            UIManager_PackSelection.currentPackStatusDefault
                        )
                    )
                    {
                        PreferenceManager.SetPackStatus(
                            UIManager_HomeScene.currentLanguageSelected,
                            UIManager_HomeScene.currentGamePlaySelected,
                            UIManager_PackSelection.currentGameModeSelected,
                            UIManager_PackSelection.currentGameDifficultySelected,
                            UIManager_PackSelection.currentPackSelectedInt,
                            UIManager_LevelSelection.currentLevelNumber + 1
                        );

                        //Feature: Unlock 1st level of the next pack.
                        PreferenceManager.SetPackStatus(
                            UIManager_HomeScene.currentLanguageSelected,
                            UIManager_HomeScene.currentGamePlaySelected,
                            UIManager_PackSelection.currentGameModeSelected,
                            UIManager_PackSelection.currentGameDifficultySelected,
                            UIManager_PackSelection.currentPackSelectedInt + 1,
                            1
                        );
                        cCoinsCount = starCoinTimeManager.GetCoins();
                        databaseManager.PutUserDataInDB(
                            UIManager_PackSelection.currentGameModeSelected,
                            UIManager_PackSelection.currentGameDifficultySelected,
                            UIManager_PackSelection.currentPackSelected,
                            UIManager_LevelSelection.currentLevelSelected,
                            LoadLevel.starCount, LoadLevel.time
                        );

                        //Hints Here
                        if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
                        {
                            cHintsCount = 1;
                        }
                    }
                }
                else
                {
                    // Any other level in these modes follows the same rule as the paid branch.
                    if (UIManager_LevelSelection.currentLevelNumber >=
                        PreferenceManager.GetPackStatus(
                            UIManager_HomeScene.currentLanguageSelected,
                            UIManager_HomeScene.currentGamePlaySelected,
                            UIManager_PackSelection.currentGameModeSelected,
                            UIManager_PackSelection.currentGameDifficultySelected,
                            UIManager_PackSelection.currentPackSelectedInt,
                            UIManager_PackSelection.currentPackStatusDefault
                        )
                    )
                    {
                        PreferenceManager.SetPackStatus(
                            UIManager_HomeScene.currentLanguageSelected,
                            UIManager_HomeScene.currentGamePlaySelected,
                            UIManager_PackSelection.currentGameModeSelected,
                            UIManager_PackSelection.currentGameDifficultySelected,
                            UIManager_PackSelection.currentPackSelectedInt,
                            UIManager_LevelSelection.currentLevelNumber + 1
                        );
                        cCoinsCount = starCoinTimeManager.GetCoins();
                        databaseManager.PutUserDataInDB(
                            UIManager_PackSelection.currentGameModeSelected,
                            UIManager_PackSelection.currentGameDifficultySelected,
                            UIManager_PackSelection.currentPackSelected,
                            UIManager_LevelSelection.currentLevelSelected,
                            LoadLevel.starCount, LoadLevel.time
                        );
                        //Hints Here
                        if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
                        {
                            cHintsCount = 1;
                        }
                    }
                }
                //JSON Log
                MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected + "_" + UIManager_PackSelection.currentGameDifficultySelected +
                    "_Pack-" + UIManager_PackSelection.currentPackSelected + " : Level-" + UIManager_LevelSelection.currentLevelSelected + " Completed");
            }
            // These are called even when the counts are zero; they add to the stored totals, so
            // zero changes nothing.
            PreferenceManager.SetCoinsCount(cCoinsCount);
            PreferenceManager.SetHintsCount(cHintsCount);
            // Refreshes the on-screen hint count after the stored total changes.
            UIManager.UpdateHintDisplay();
        }
    }
}
