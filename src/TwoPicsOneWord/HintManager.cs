/*
 * Spends one hint to place a correct letter in the answer slots of the two-pictures-one-word
 * level, keeps the slots and letter tiles in LoadLevel's shared lists consistent, then checks the
 * answer and rewards a solved level. A hint click picks a random slot from hintGivableAnsBtnList.
 * It then runs one of four placement routines, chosen by whether the slot is blank and whether a
 * free tile with the right letter exists, deducts the hint, and runs ValidateAnswer once no slot
 * is blank. ValidateAnswer compares the slot texts with LoadLevel.myAnswer. On a match it locks
 * the board, UpdatePreference saves progress and rewards, and LevelSuccess shows the completion
 * panel with a timed star animation. The placement routines depend on LoadLevel.usedLetterList
 * staying parallel to LoadLevel.filledAnswerList, so the tile at index i sits in the slot at index
 * i.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace AllInOneWordGame.TwoPicsOneWord
{
    /// <summary>
    /// A MonoBehaviour wired to the hint button and the level-complete UI. Start and the coroutines
    /// dereference its serialized GameObject fields directly, so each must be assigned in the
    /// scene.
    /// </summary>
    public class HintManager : MonoBehaviour
    {
        /// <summary>
        /// Answer slot buttons a hint may still target. A random index into this list picks the
        /// next slot, and the hint handler removes each slot it fills. The list is static, so it
        /// outlives this component, which is why Start clears it.
        /// </summary>
        public static List<Button> hintGivableAnsBtnList = new List<Button>();
        /// <summary>
        /// Slots already revealed by a hint. They are locked, and they are excluded both from
        /// random selection and from the searches that take a letter out of another slot, so a
        /// revealed letter is never moved again.
        /// </summary>
        public static List<Button> ansListOfGivenHint = new List<Button>();


        public GameObject levelCompletePanel;
        public GameObject hintPanel;
        public GameObject insufficientCoinsPanel;
        public GameObject StarEffectPrefab;
        /// <summary>
        /// Floating label that shows the hint change, e.g. "-1", for 1.2 seconds in HintAnimation.
        /// </summary>
        public GameObject hintText;

        private StarCoinTimeManager starCoinTimeManager;
        private DatabaseManager databaseManager;
        /// <summary>
        /// Stars earned by the cleared level. ValidateAnswer sets it from UpdatePreference before
        /// LevelSuccess reads it.
        /// </summary>
        private int starCount;

        private int revealLetterRate = ConfigManager.TWOPICSONEWORD_LETTER_HINT_RATE;
        private int revealWordRate = ConfigManager.TWOPICSONEWORD_WORD_HINT_RATE;

        /// <summary>
        /// The Fill children of the three star slots on the level-complete panel. Start hides them
        /// and playStarAnimation switches them on one by one.
        /// </summary>
        private GameObject star1, star2, star3;

        void Start()
        {
            // Looked up by object name, so the scene must contain an active object called
            // DatabaseManager; if GameObject.Find returns null, this line throws.
            databaseManager = GameObject.Find("DatabaseManager").GetComponent<DatabaseManager>();
            starCoinTimeManager = new StarCoinTimeManager();

            // Cleared here because static lists would otherwise still hold the previous level's
            // buttons.
            hintGivableAnsBtnList.Clear();
            ansListOfGivenHint.Clear();
            star1 = levelCompletePanel.transform.Find("Bg").Find("Star_1").Find("Fill").gameObject;
            star2 = levelCompletePanel.transform.Find("Bg").Find("Star_2").Find("Fill").gameObject;
            star3 = levelCompletePanel.transform.Find("Bg").Find("Star_3").Find("Fill").gameObject;
            // Hidden so that only the stars actually earned appear when the panel opens.
            star1.SetActive(false);
            star2.SetActive(false);
            star3.SetActive(false);
        }

        /// <summary>
        /// With at least one hint, places the correct letter in a random slot, deducts one hint and
        /// validates once the answer is full. With none, it opens the insufficient-coins panel and
        /// sets Time.timeScale to 0, which pauses scaled time until something sets it back.
        /// </summary>
        public void OnHintButtonClick_ShowOneLetter()
        {
            AudioManager.Instance.PlayBtnClick();
            if (PreferenceManager.GetHintsCount() >= 1)
            {
                MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected, "Hint Btn - Hint Deducted");

                int tempAnsIndex;
                // Draws again until the slot is not already hinted; the draw range is the current
                // Count of hintGivableAnsBtnList.
                do
                {
                    tempAnsIndex = UnityEngine.Random.Range(0, hintGivableAnsBtnList.Count);
                } while (ansListOfGivenHint.Contains(hintGivableAnsBtnList[tempAnsIndex]));
                // TrimStart strips every leading character that is in the set
                // A,n,s,w,e,r,L,e,t,t,e,r,_ (a character set, not a prefix string) and stops at
                // the first digit. For example, "AnswerLetter_12" becomes "12", giving index 12.
                // Int32.Parse throws if anything other than digits remains.
                int hintAnsActualIndex = Int32.Parse(hintGivableAnsBtnList[tempAnsIndex].name.TrimStart(new char[] { 'A','n','s','w','e','r','L','e','t','t','e','r','_' }));

                // The correct letter for that slot. levelAnswer holds one letter per slot and is
                // compared directly with tile and slot texts.
                string hintText = levelAnswer[hintAnsActualIndex];
                bool presentInUnUsed = false;

                // Runs before any tile is inspected or any slot changes. DisableUnUsedLetters is
                // called again below if this hint completes the answer.
                LoadLevel.EnableUnUsedLetters();

                // Only checks whether some free tile shows the letter; each placement routine
                // searches for the actual tile itself.
                for (int i = 0; i < LoadLevel.unUsedLetterList.Count; i++)
                {
                    if (LoadLevel.unUsedLetterList[i].GetComponentInChildren<Text>().text == hintText)
                    {
                        presentInUnUsed = true;
                        break;
                    }
                }

                // Four cases: the slot is blank or filled, and the correct letter is either on a
                // free tile or held in another slot. Example: answer CAT, slot 2 blank, and the T
                // tile sitting in slot 0. The slot is blank and T is not free, so
                // LetterBlank_NotPresentInUnUsed moves the T from slot 0 into slot 2.
                if (hintGivableAnsBtnList[tempAnsIndex].GetComponentInChildren<Text>().text == string.Empty)
                {
                    if (presentInUnUsed)
                    {
                        LetterBlank_PresentInUnUsed(tempAnsIndex);
                    }
                    else
                    {
                        LetterBlank_NotPresentInUnUsed(hintText, hintAnsActualIndex);
                    }
                    // Removed by the index drawn from hintGivableAnsBtnList. The routines received
                    // that index by value, so their remapping to answerList positions does not
                    // change it.
                    hintGivableAnsBtnList.Remove(hintGivableAnsBtnList[tempAnsIndex]);
                }
                else
                {
                    if (presentInUnUsed)
                    {
                        LetterFilled_PresentInUnUsed(tempAnsIndex, hintAnsActualIndex);
                    }
                    else
                    {
                        LetterFilled_NotPresentInUnUsed(hintAnsActualIndex, hintText);
                    }

                    hintGivableAnsBtnList.Remove(hintGivableAnsBtnList[tempAnsIndex]);
                }

                // Passes -1, which HintAnimation shows as text and SetHintsCount receives.
                DeductCoin(-1);
                CheckAnswerListForDisablingQuestion();

                // -1 means no blank slot remains, so the unused tiles are disabled before the
                // answer is checked.
                if (LoadLevel.FindFirstAnswerBlockBlankSpace() == -1)
                {
                    LoadLevel.DisableUnUsedLetters();
                    StartCoroutine(ValidateAnswer());
                }
                hintPanel.SetActive(false);
            }
            else
            {
                MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected, "Hint Btn - Insufficient Hints");

                ShowInsufficientCoinsPanel();
                // Freezes scaled time, so WaitForSeconds in any running coroutine stops advancing
                // until the scale is restored.
                Time.timeScale = 0f;
            }
        }

        /// <summary>
        /// The correct answer split into one string per slot, indexed by the slot numbers parsed
        /// from button names. It must be set before a hint is used.
        /// CheckAnswerListForDisablingQuestion compares its Count with the number of filled slots.
        /// </summary>
        static public List<string> levelAnswer;

        /// <summary>
        /// Acts on the hint count: it starts the deduct sound and the floating label, passes
        /// hintAmount to PreferenceManager.SetHintsCount, then refreshes the hint display.
        /// </summary>
        private void DeductCoin(int hintAmount)
        {
            StartCoroutine(AudioManager.Instance.PlayHintDeduct());
            StartCoroutine(HintAnimation(hintAmount));
            PreferenceManager.SetHintsCount(hintAmount);
            UIManager.UpdateHintDisplay();
        }

        /// <summary>
        /// Concatenating with a string formats the float, so -1 shows as "-1".
        /// </summary>
        IEnumerator HintAnimation(float hintAmount)
        {
            hintText.GetComponent<Text>().text = string.Empty + hintAmount;
            hintText.SetActive(true);
            yield return new WaitForSeconds(1.2f);
            hintText.SetActive(false);
        }

        private void ShowInsufficientCoinsPanel()
        {
            insufficientCoinsPanel.SetActive(true);
        }

        /// <summary>
        /// Joins the text of every slot in order and compares the result with LoadLevel.myAnswer.
        /// On a match it locks the board, waits, saves progress and starts LevelSuccess. Otherwise
        /// it plays the wrong-word sound and effect and leaves the slots as they are.
        /// </summary>
        IEnumerator ValidateAnswer()
        {
            string finalInputedAnswer = string.Empty;

            for (int i = 0; i < LoadLevel.answerList.Length; i++)
            {
                finalInputedAnswer += LoadLevel.answerList[i].GetComponentInChildren<Text>().text;
            }

            if (LoadLevel.myAnswer == finalInputedAnswer)
            {
                LoadLevel.ChangeTextColor(new Color(1, 1, 0, 1));
                // GameObject.Find only returns active objects, so both named buttons must be
                // active here. Each is disabled, has its Animator stopped, and is moved to the
                // same local position.
                GameObject MyButton = GameObject.Find("Button_Hints_CoinBased");
                MyButton.GetComponent<Button>().interactable = false;
                MyButton.GetComponent<Animator>().enabled = false;
                MyButton.transform.localPosition = new Vector3(420f, -70f, 0.0f);

                MyButton = GameObject.Find("Button_ShareLevelPic");
                MyButton.GetComponent<Button>().interactable = false;
                MyButton.GetComponent<Animator>().enabled = false;
                MyButton.transform.localPosition = new Vector3(420f, -70f, 0.0f);

                // Every slot stops taking clicks, and its Animator is enabled.
                for (int i = 0; i < LoadLevel.answerList.Length; i++)
                {
                    LoadLevel.answerList[i].interactable = false;
                    LoadLevel.answerList[i].GetComponent<Animator>().enabled = true;
                }
                StartCoroutine(AudioManager.Instance.PlayLevelCleard());
                // The 1.5 second wait uses scaled time. Progress is saved only after it, and
                // isLevelCleared is set only after the preferences are written.
                yield return new WaitForSeconds(1.5f);

                starCount = UpdatePreference();
                LoadLevel.isLevelCleared = true;

                // The title text is chosen by the star count UpdatePreference just returned.
                levelCompletePanel.transform.Find("Bg").Find("Title").GetComponent<Text>().text = UIManager_HomeScene.myLanguage.GetLevelCompletedPanelTitle(starCount);
                StartCoroutine(LevelSuccess());
            }
            else
            {
                StartCoroutine(AudioManager.Instance.PlayTwoPicOneWordInCorrectWord());
                StartCoroutine(LoadLevel.WrongAnswerEffect());
            }
            yield return null;
        }

        /// <summary>
        /// Opens the panel, starts the star animation without waiting for it, and shows an
        /// interstitial on every level whose number is a multiple of INTERSTITIAL_AD_NUMBER. For
        /// example, if that constant were 5, levels 5, 10 and 15 would show an ad.
        /// </summary>
        IEnumerator LevelSuccess()
        {
            levelCompletePanel.SetActive(true);
            
            StartCoroutine(playStarAnimation(starCount));

            if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.INTERSTITIAL_AD_NUMBER == 0)
            {
                AdMobManager.Instance.ShowInterstitial();
            }

            yield return null;
        }

        /// <summary>
        /// The parameter shadows the starCount field. The sequence waits 0.2 s, then for each star
        /// shows the fill, waits 0.1 s, spawns the effect at the star slot (the fill's parent) and
        /// waits 0.4 s. Three stars therefore take 1.7 s, and any value outside 1 to 3 shows no
        /// star.
        /// </summary>
        IEnumerator playStarAnimation(int starCount)
        {
            
            switch (starCount)
            {
                case 1: {
                        yield return new WaitForSeconds(0.2f);
                        star1.SetActive(true);
                        yield return new WaitForSeconds(0.1f); Instantiate(StarEffectPrefab, star1.transform.parent.position, Quaternion.identity);
                        yield return new WaitForSeconds(0.4f);
                        break;
                    }
                case 2: {
                        yield return new WaitForSeconds(0.2f);
                        star1.SetActive(true);
                        yield return new WaitForSeconds(0.1f); Instantiate(StarEffectPrefab, star1.transform.parent.position, Quaternion.identity);
                        yield return new WaitForSeconds(0.4f);
                        star2.SetActive(true);
                        yield return new WaitForSeconds(0.1f); Instantiate(StarEffectPrefab, star2.transform.parent.position, Quaternion.identity);
                        yield return new WaitForSeconds(0.4f);
                        break;
                    }
                case 3: {
                        yield return new WaitForSeconds(0.2f);
                        star1.SetActive(true);
                        yield return new WaitForSeconds(0.1f); Instantiate(StarEffectPrefab, star1.transform.parent.position, Quaternion.identity);
                        yield return new WaitForSeconds(0.4f);
                        star2.SetActive(true);
                        yield return new WaitForSeconds(0.1f); Instantiate(StarEffectPrefab, star2.transform.parent.position, Quaternion.identity);
                        yield return new WaitForSeconds(0.4f);
                        star3.SetActive(true);
                        yield return new WaitForSeconds(0.1f); Instantiate(StarEffectPrefab, star3.transform.parent.position, Quaternion.identity);
                        yield return new WaitForSeconds(0.4f);
                        break;
                    }
                default: {
                        yield return null;
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns the star count from LoadLevel.time. Pack progress, a database record, coins and
        /// a possible bonus hint are granted only on a first clear. SetCoinsCount and SetHintsCount
        /// run on every clear, receiving 0 when nothing was earned.
        /// </summary>
        private int UpdatePreference()
        {
            int starCount,coinCount=0, hintCount = 0;

            starCount = starCoinTimeManager.GetStars(LoadLevel.time);

            if (UIManager_PackSelection.currentGameModeSelected == "paid")
            {
                // The stored value is raised to level + 1 below, so it marks the first level not
                // yet cleared. Replaying level 3 while it holds 6 fails this test, and coinCount
                // and hintCount stay 0.
                if (UIManager_LevelSelection.currentLevelNumber >= PreferenceManager.GetPackStatus(UIManager_HomeScene.currentLanguageSelected,
                    UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected,
                    UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelectedInt, UIManager_PackSelection.currentPackStatusDefault))
                {
                    PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelectedInt, UIManager_LevelSelection.currentLevelNumber + 1);
                    coinCount = starCoinTimeManager.GetCoins();

                    databaseManager.PutUserDataInDB(UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelected, UIManager_LevelSelection.currentLevelSelected, starCount, LoadLevel.time);

                    // One bonus hint every HINT_LEVEL_NUMBER levels, counted by level number.
                    if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
                    {
                        hintCount = 1;
                    }
                }
            }
            else
            {
                // In non-paid modes, clearing the last level of a pack also opens the next pack;
                // the paid branch above never does this.
                if (UIManager_LevelSelection.currentLevelNumber == UIManager_LevelSelection.currentPackLevelsCount)
                {
                    if (UIManager_LevelSelection.currentLevelNumber >= PreferenceManager.GetPackStatus(UIManager_HomeScene.currentLanguageSelected,
                    UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected,
                    UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelectedInt, UIManager_PackSelection.currentPackStatusDefault))
                    {
                        PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected,
                            UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected,
                            UIManager_PackSelection.currentPackSelectedInt, UIManager_LevelSelection.currentLevelNumber + 1);
                        // Sets the next pack (currentPackSelectedInt + 1) to start at level 1.
                        PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected,
                            UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected,
                            UIManager_PackSelection.currentPackSelectedInt + 1, 1);
                        coinCount = starCoinTimeManager.GetCoins();

                        databaseManager.PutUserDataInDB(UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelected, UIManager_LevelSelection.currentLevelSelected, starCount, LoadLevel.time);

                        if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
                        {
                            hintCount = 1;
                        }
                    }
                }
                else
                {
                    // Same first-clear test and rewards as the paid branch.
                    if (UIManager_LevelSelection.currentLevelNumber >= PreferenceManager.GetPackStatus(UIManager_HomeScene.currentLanguageSelected,
                    UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected,
                    UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelectedInt, UIManager_PackSelection.currentPackStatusDefault))
                    {
                        PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected,
                            UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected,
                            UIManager_PackSelection.currentPackSelectedInt, UIManager_LevelSelection.currentLevelNumber + 1);
                        coinCount = starCoinTimeManager.GetCoins();

                        databaseManager.PutUserDataInDB(UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelected, UIManager_LevelSelection.currentLevelSelected, starCount, LoadLevel.time);

                        if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
                        {
                            hintCount = 1;
                        }
                    }
                }
            }

            // Called on every clear, with 0 on a replay.
            PreferenceManager.SetCoinsCount(coinCount);

            PreferenceManager.SetHintsCount(hintCount);
            UIManager.UpdateHintDisplay();

            MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected + "_" + UIManager_PackSelection.currentGameDifficultySelected + "_Pack-" + UIManager_PackSelection.currentPackSelected + " : Level-" + UIManager_LevelSelection.currentLevelSelected + " Completed");
            return starCount;

        }
        /// <summary>
        /// When every slot is in filledAnswerList (its Count equals levelAnswer.Count), the free
        /// tiles are disabled so no further letter can be added.
        /// </summary>
        private void CheckAnswerListForDisablingQuestion()
        {
            if (LoadLevel.filledAnswerList.Count == levelAnswer.Count)
            {
                LoadLevel.DisableUnUsedLetters();
            }
        }

        /// <summary>
        /// The target slot is blank and no free tile has the letter, so the letter is taken from
        /// the first other slot that shows it and is not hinted. That slot is emptied and locked,
        /// and its tile is re-paired with the target slot.
        /// </summary>
        private void LetterBlank_NotPresentInUnUsed(string hintText, int hintAnsActualIndex)
        {
            // Stays 0 if no such slot is found.
            int sourceAnsActualIndex = 0;
            for (int i = 0; i < LoadLevel.answerList.Length; i++)
            {
                if ((LoadLevel.answerList[i].GetComponentInChildren<Text>().text == hintText)
                && (!ansListOfGivenHint.Contains(LoadLevel.answerList[i])))
                {
                    sourceAnsActualIndex = i;
                    break;
                }
            }
            // usedLetterList is parallel to filledAnswerList, so the source slot's position there
            // identifies the tile it holds.
            int _filledAnsAIndex = LoadLevel.filledAnswerList.IndexOf(LoadLevel.answerList[sourceAnsActualIndex]);
            LoadLevel.answerList[sourceAnsActualIndex].GetComponent<Button>().interactable = false;
            LoadLevel.answerList[sourceAnsActualIndex].GetComponentInChildren<Text>().text = string.Empty;
            LoadLevel.filledAnswerList.Remove(LoadLevel.answerList[sourceAnsActualIndex]);

            // The tile's name is kept before its entry is removed. The tile is then found again by
            // that name and appended to usedLetterList just after the target slot is appended to
            // filledAnswerList, which keeps the two lists paired.
            string _usedLetterAName = LoadLevel.usedLetterList[_filledAnsAIndex].name;
            LoadLevel.usedLetterList.Remove(LoadLevel.usedLetterList[_filledAnsAIndex]);
            LoadLevel.filledAnswerList.Add(LoadLevel.answerList[hintAnsActualIndex]);
            LoadLevel.usedLetterList.Add(GameObject.Find(_usedLetterAName).GetComponent<Button>());
            // Hinted letters are locked and coloured yellow, the same colour ValidateAnswer
            // applies to a solved word.
            LoadLevel.answerList[hintAnsActualIndex].GetComponentInChildren<Text>().text = hintText;
            LoadLevel.answerList[hintAnsActualIndex].interactable = false;
            LoadLevel.answerList[hintAnsActualIndex].GetComponentInChildren<Text>().color = new Color(1, 1, 0, 1);
            ansListOfGivenHint.Add(LoadLevel.answerList[hintAnsActualIndex]);
        }

        /// <summary>
        /// The target slot is blank and a free tile has the letter: the slot is written, and that
        /// tile is hidden and moved into the used list.
        /// </summary>
        private void LetterBlank_PresentInUnUsed(int tempAnsIndex)
        {
            // tempAnsIndex arrives as an index into hintGivableAnsBtnList. Matching the button
            // reference turns it into the slot's position in answerList, which is also the
            // position read from levelAnswer.
            for (int i = 0; i < LoadLevel.answerList.Length; i++)
            {
                if (hintGivableAnsBtnList[tempAnsIndex] == LoadLevel.answerList[i])
                {
                    tempAnsIndex = i;
                    break;
                }
            }

            LoadLevel.answerList[tempAnsIndex].GetComponentInChildren<Text>().text = levelAnswer[tempAnsIndex];
            LoadLevel.answerList[tempAnsIndex].GetComponentInChildren<Text>().color = new Color(1, 1, 0, 1);

            // Appended to filledAnswerList here; the matching tile is appended to usedLetterList
            // below so the pair lines up.
            LoadLevel.filledAnswerList.Add(LoadLevel.answerList[tempAnsIndex]);
            ansListOfGivenHint.Add(LoadLevel.answerList[tempAnsIndex]);

            int checkletterListIndex = 0;

            // Takes the first unused tile with the matching letter; with duplicate letters a tile
            // already placed in another slot must stay where it is.
            for (int i = 0; i < LoadLevel.letterList.Length; i++)
            {
                if(LoadLevel.unUsedLetterList.Contains(LoadLevel.letterList[i]) && LoadLevel.letterList[i].GetComponentInChildren<Text>().text == levelAnswer[tempAnsIndex])
                {
                    checkletterListIndex = i;
                    break;
                }
            }

            // The tile is disabled and made invisible by setting its text alpha to 0, keeping its
            // RGB, instead of being deactivated.
            LoadLevel.letterList[checkletterListIndex].interactable = false;
            Color color = LoadLevel.letterList[checkletterListIndex].GetComponentInChildren<Text>().color;
            LoadLevel.letterList[checkletterListIndex].GetComponentInChildren<Text>().color = new Color(color.r, color.g, color.b, 0);

            // Removing before adding moves the tile to the end of usedLetterList, level with the
            // slot just appended to filledAnswerList.
            if (LoadLevel.usedLetterList.Contains(LoadLevel.letterList[checkletterListIndex]))
            {
                LoadLevel.usedLetterList.Remove(LoadLevel.letterList[checkletterListIndex]);
            }
            LoadLevel.usedLetterList.Add(LoadLevel.letterList[checkletterListIndex]);

            if (LoadLevel.unUsedLetterList.Contains(LoadLevel.letterList[checkletterListIndex]))
            {
                LoadLevel.unUsedLetterList.Remove(LoadLevel.letterList[checkletterListIndex]);
            }
        }

        /// <summary>
        /// The slot holds a letter and a free tile has the correct letter. First the slot's current
        /// tile is released: re-enabled, made opaque and returned to unUsedLetterList. Then the
        /// slot is filled as in LetterBlank_PresentInUnUsed. If the slot already showed the correct
        /// letter, the released tile may itself be picked again by the search below.
        /// </summary>
        private void LetterFilled_PresentInUnUsed(int tempAnsIndex, int hintAnsActualIndex)
        {
            int _filledAnsAIndex = LoadLevel.filledAnswerList.IndexOf(LoadLevel.answerList[hintAnsActualIndex]);
            LoadLevel.filledAnswerList.Remove(LoadLevel.answerList[hintAnsActualIndex]);

            // The slot has already left filledAnswerList, but usedLetterList is not yet changed,
            // so the earlier index still points at the slot's tile.
            Button _usedLetter = LoadLevel.usedLetterList[_filledAnsAIndex];
            LoadLevel.usedLetterList.Remove(_usedLetter);
            _usedLetter.interactable = true;
            Color _color = _usedLetter.GetComponentInChildren<Text>().color;
            _usedLetter.GetComponentInChildren<Text>().color = new Color(_color.r, _color.g, _color.b, 1);
            LoadLevel.unUsedLetterList.Add(_usedLetter);

            // Same remapping from a hintGivableAnsBtnList index to an answerList position as in
            // LetterBlank_PresentInUnUsed.
            for (int i = 0; i < LoadLevel.answerList.Length; i++)
            {
                if (hintGivableAnsBtnList[tempAnsIndex] == LoadLevel.answerList[i])
                {
                    tempAnsIndex = i;
                    break;
                }
            }

            LoadLevel.answerList[tempAnsIndex].GetComponentInChildren<Text>().text = levelAnswer[tempAnsIndex];
            LoadLevel.answerList[hintAnsActualIndex].interactable = false;
            LoadLevel.answerList[hintAnsActualIndex].GetComponentInChildren<Text>().color = new Color(1, 1, 0, 1);

            LoadLevel.filledAnswerList.Add(LoadLevel.answerList[tempAnsIndex]);
            ansListOfGivenHint.Add(LoadLevel.answerList[tempAnsIndex]);

            int checkletterListIndex = 0;
            // Takes the first free tile in letterList order with the correct letter, then hides it
            // and re-pairs it exactly as in LetterBlank_PresentInUnUsed.
            for (int i = 0; i < LoadLevel.letterList.Length; i++)
            {
                if (LoadLevel.unUsedLetterList.Contains(LoadLevel.letterList[i]) && LoadLevel.letterList[i].GetComponentInChildren<Text>().text == levelAnswer[tempAnsIndex])
                {
                    checkletterListIndex = i;
                    break;
                }
            }
            LoadLevel.letterList[checkletterListIndex].interactable = false;
            _color = LoadLevel.letterList[checkletterListIndex].GetComponentInChildren<Text>().color;
            LoadLevel.letterList[checkletterListIndex].GetComponentInChildren<Text>().color = new Color(_color.r, _color.g, _color.b, 0);

            if (LoadLevel.usedLetterList.Contains(LoadLevel.letterList[checkletterListIndex]))
            {
                LoadLevel.usedLetterList.Remove(LoadLevel.letterList[checkletterListIndex]);
            }
            LoadLevel.usedLetterList.Add(LoadLevel.letterList[checkletterListIndex]);

            if (LoadLevel.unUsedLetterList.Contains(LoadLevel.letterList[checkletterListIndex]))
            {
                LoadLevel.unUsedLetterList.Remove(LoadLevel.letterList[checkletterListIndex]);
            }
        }

        /// <summary>
        /// The slot holds a letter and no free tile has the correct one.
        /// </summary>
        private void LetterFilled_NotPresentInUnUsed(int hintAnsActualIndex, string hintText)
        {
            // The slot already shows the right letter, so it is only locked and marked as hinted;
            // it stays in filledAnswerList with its tile.
            if (LoadLevel.answerList[hintAnsActualIndex].GetComponentInChildren<Text>().text == hintText)
            {
                LoadLevel.answerList[hintAnsActualIndex].GetComponentInChildren<Text>().text = hintText;
                LoadLevel.answerList[hintAnsActualIndex].interactable = false;
                LoadLevel.answerList[hintAnsActualIndex].GetComponentInChildren<Text>().color = new Color(1, 1, 0, 1);
                ansListOfGivenHint.Add(LoadLevel.answerList[hintAnsActualIndex]);
            }
            else
            {

                // Otherwise the wrong tile is released: the slot leaves filledAnswerList and its
                // paired tile returns to the free tiles, enabled and opaque.
                int _filledAnsAIndex = LoadLevel.filledAnswerList.IndexOf(LoadLevel.answerList[hintAnsActualIndex]);
                LoadLevel.filledAnswerList.Remove(LoadLevel.answerList[hintAnsActualIndex]);

                // The tile is added to unUsedLetterList before it is removed from usedLetterList
                // because it is addressed by index, and the removal would shift that index.
                LoadLevel.unUsedLetterList.Add(LoadLevel.usedLetterList[_filledAnsAIndex]);
                LoadLevel.usedLetterList[_filledAnsAIndex].interactable = true;
                Color _color = LoadLevel.usedLetterList[_filledAnsAIndex].GetComponentInChildren<Text>().color;
                LoadLevel.usedLetterList[_filledAnsAIndex].GetComponentInChildren<Text>().color = new Color(_color.r, _color.g, _color.b, 1);
                LoadLevel.usedLetterList.Remove(LoadLevel.usedLetterList[_filledAnsAIndex]);

                // Emptying the slot keeps it from matching itself in the search below. The
                // released tile had a different letter, so the correct letter is still not on a
                // free tile, and the search looks for it in the other slots.
                LoadLevel.answerList[hintAnsActualIndex].GetComponentInChildren<Text>().text = string.Empty;


                int sourceAnsActualIndex = 0;
                for (int i = 0; i < LoadLevel.answerList.Length; i++)
                {
                    if ((LoadLevel.answerList[i].GetComponentInChildren<Text>().text == hintText)
                    && (!ansListOfGivenHint.Contains(LoadLevel.answerList[i])))
                    {
                        sourceAnsActualIndex = i;
                        break;
                    }
                }
                // From here the letter moves out of its source slot exactly as in
                // LetterBlank_NotPresentInUnUsed.
                _filledAnsAIndex = LoadLevel.filledAnswerList.IndexOf(LoadLevel.answerList[sourceAnsActualIndex]);
                LoadLevel.answerList[sourceAnsActualIndex].GetComponent<Button>().interactable = false;
                LoadLevel.answerList[sourceAnsActualIndex].GetComponentInChildren<Text>().text = string.Empty;
                LoadLevel.filledAnswerList.Remove(LoadLevel.answerList[sourceAnsActualIndex]);

                string _usedLetterAName = LoadLevel.usedLetterList[_filledAnsAIndex].name;
                LoadLevel.usedLetterList.Remove(LoadLevel.usedLetterList[_filledAnsAIndex]);
                LoadLevel.filledAnswerList.Add(LoadLevel.answerList[hintAnsActualIndex]);
                LoadLevel.usedLetterList.Add(GameObject.Find(_usedLetterAName).GetComponent<Button>());
                LoadLevel.answerList[hintAnsActualIndex].GetComponentInChildren<Text>().text = hintText;
                LoadLevel.answerList[hintAnsActualIndex].interactable = false;
                LoadLevel.answerList[hintAnsActualIndex].GetComponentInChildren<Text>().color = new Color(1, 1, 0, 1);
                ansListOfGivenHint.Add(LoadLevel.answerList[hintAnsActualIndex]);
            }
        }

    }

    /// <summary>
    /// A plain data holder for an answer word and two other words. Marked serializable so Unity's
    /// serializer can read and write its public string fields.
    /// </summary>
    [System.Serializable]
    public class LevelData
    {
        public string answerWord;
        public string firstWord;
        public string secondWord;
    }
}
