/*
 * Builds and runs one level of a two-picture word puzzle. On start it reads the level's JSON from
 * the DatabaseManager scene object and splits the comma-separated answer into tokens. It then
 * creates one answer slot per token, fills twelve letter buttons with the answer tokens plus
 * random fillers in shuffled order, and cuts two image tiles out of the pack's downloaded sheet.
 * Clicking a letter moves its text into the first blank slot, and clicking a filled slot sends it
 * back; the static usedLetterList and filledAnswerList stay index-paired to make that undo work.
 * When no blank remains, the answer is checked, and a correct one records progress and shows the
 * star panel. Start's order matters: levelAnswer must exist before the answer slots and letters
 * are built, and letterList before the letters are labelled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace AllInOneWordGame.TwoPicsOneWord
{
    public class LoadLevel : MonoBehaviour
    {
        /// <summary>
        /// Number of letter buttons in the scene (Letter_1 to Letter_12); GenerateLetterList fills
        /// whatever the answer does not use with random filler tokens.
        /// </summary>
        int totalLetterButtonCount = 12;
        /// <summary>
        /// Edge length in pixels of one square picture tile that ImageLoader cuts from the sheet.
        /// </summary>
        int imgSize = 200;
        /// <summary>
        /// Levels per row of the image sheet; each level uses two adjacent tiles, so one row holds
        /// ten tiles. ImageLoader also uses it as the row count when computing the vertical offset.
        /// </summary>
        int noLevelPerRow = 5;

        public GameObject answerLetterPrefab;
        public GameObject StarEffectPrefab;
        public GameObject levelCompletePanel;


        public Image image1;
        public Image image2;

        public Text firstWordText;
        public Text secondWordText;

        /// <summary>
        /// Static and public, so they outlive a scene reload; Start clears the three lists before
        /// anything adds to them.
        /// </summary>
        public static Button[] letterList;
        public static Button[] answerList;
        /// <summary>
        /// usedLetterList and filledAnswerList are appended and removed together, so entry i of one
        /// is the letter button whose text sits in answer slot entry i of the other.
        /// </summary>
        public static List<Button> usedLetterList = new List<Button>();
        public static List<Button> unUsedLetterList = new List<Button>();
        public static List<Button> filledAnswerList = new List<Button>();
        /// <summary>
        /// Taken from the level data; Start shows them on screen for only one specific level.
        /// </summary>
        public static string firstWord;
        public static string secondWord;

        /// <summary>
        /// Set true only after a correct answer has been scored in ValidateAnswer.
        /// </summary>
        public static bool isLevelCleared;

        /// <summary>
        /// This class only reads it, passing it to GetStars for the star count and to
        /// PutUserDataInDB.
        /// </summary>
        public static int time;
        /// <summary>
        /// Answer tokens joined without commas; ValidateAnswer compares it to the slot texts joined
        /// in slot order.
        /// </summary>
        public static string myAnswer;

        StarCoinTimeManager starCoinTimeManager;

        GameObject star1, star2, star3;
        int starCount;
        /// <summary>
        /// Answer split on commas, one entry per answer slot; an entry may hold more than one
        /// character.
        /// </summary>
        List<string> levelAnswer;
        List<string> eligibleAlphabets;




        DatabaseManager databaseManager;
        /// <summary>
        /// Statics are cleared before PrepareLetterList and CreateAnswerBlock fill them again, so
        /// buttons from an earlier level never stay in the lists.
        /// </summary>
        private void Start()
        {
            starCoinTimeManager = new StarCoinTimeManager();
            isLevelCleared = false;
            databaseManager = GameObject.Find("DatabaseManager").GetComponent<DatabaseManager>();
            ReadLevelJSONFromDB();
            usedLetterList.Clear();
            unUsedLetterList.Clear();
            filledAnswerList.Clear();
            CreateAnswerBlock();
            PrepareLetterList();
            GenerateLetterList();
            ImageLoader();
            // Looks up the fill image of each star by its path under the level-complete panel and
            // hides it; playStarAnimation reveals them later.
            star1 = levelCompletePanel.transform.Find("Bg").Find("Star_1").Find("Fill").gameObject;
            star2 = levelCompletePanel.transform.Find("Bg").Find("Star_2").Find("Fill").gameObject;
            star3 = levelCompletePanel.transform.Find("Bg").Find("Star_3").Find("Fill").gameObject;
            star1.SetActive(false);
            star2.SetActive(false);
            star3.SetActive(false);

            // Only for classic, general, pack 1, level 1 are the two word texts given the language
            // font and filled in; every other level leaves them as they are.
            if (UIManager_PackSelection.currentGameModeSelected == "classic" &&
                UIManager_PackSelection.currentGameDifficultySelected == "general" &&
                UIManager_PackSelection.currentPackSelected == "1" &&
                UIManager_LevelSelection.currentLevelSelected == "1")
            {
                Debug.Log("if");
                firstWordText.font = (Font)Resources.Load(UIManager_HomeScene.myLanguage.GetFontPath());
                // Scales the existing size by the language percentage and rounds, e.g. 40 * 0.9
                // gives 36.
                firstWordText.fontSize = Mathf.RoundToInt(firstWordText.fontSize * UIManager_HomeScene.myLanguage.GetFontSizePercentage());
                firstWordText.text = (string.Empty + firstWord);


                secondWordText.font = (Font)Resources.Load(UIManager_HomeScene.myLanguage.GetFontPath());
                secondWordText.fontSize = Mathf.RoundToInt(secondWordText.fontSize * UIManager_HomeScene.myLanguage.GetFontSizePercentage());
                secondWordText.text = (string.Empty + secondWord);
                Debug.Log("if --> " + firstWordText.text + "  --> " + secondWordText.text);
            }
            else
            {
                Debug.Log("else");
            }
        }

        /// <summary>
        /// Reads JSON from DB.
        /// </summary>
        private void ReadLevelJSONFromDB()
        {
            // Requests the interstitial ahead of time on every level number that is a multiple of
            // INTERSTITIAL_AD_NUMBER; LevelSuccess shows it under the same test.
            if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.INTERSTITIAL_AD_NUMBER == 0)
            {
                AdMobManager.Instance.RequestInterstitial();
            }

            // A level is keyed by mode, difficulty, pack and level; the JSON must carry
            // answerWord, firstWord and secondWord for LevelData.
            string levelJSON = databaseManager.GetLevelData(UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelected, UIManager_LevelSelection.currentLevelSelected);
            LevelData mydata = JsonUtility.FromJson<LevelData>(levelJSON);

            string tempAnswer = mydata.answerWord;
            myAnswer = FillListAndReturnString(tempAnswer);
            firstWord = mydata.firstWord;
            secondWord = mydata.secondWord;

            // HintManager gets the same list object, not a copy, so it sees the tokens this level
            // uses.
            HintManager.levelAnswer = levelAnswer;

            MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected + "_" + UIManager_PackSelection.currentGameDifficultySelected + "_Pack-" + UIManager_PackSelection.currentPackSelected + " : Level-" + UIManager_LevelSelection.currentLevelSelected + " Loaded");
        }

        /// <summary>
        /// Splits the comma-separated answer into levelAnswer and returns the tokens joined. For
        /// example "C,A,T" gives levelAnswer [C, A, T] and returns "CAT". An empty answer still
        /// yields one empty token, so one answer slot is created.
        /// </summary>
        private string FillListAndReturnString(string tempAnswer)
        {
            string answerString = string.Empty;
            levelAnswer = new List<string>();

            string[] chArr = tempAnswer.Split(',');
            for (int i = 0; i < chArr.Length; i++)
            {
                answerString = answerString + chArr[i];
                levelAnswer.Add(chArr[i]);
            }

            return answerString;
        }

        /// <summary>
        /// Prepares 12 letter buttons for the level.
        /// </summary>
        private void PrepareLetterList()
        {
            letterList = new Button[totalLetterButtonCount];
            for (int i = 0; i < letterList.Length; i++)
            {
                // GameObject.Find returns null when a Letter_n object is missing, which throws
                // here; all twelve must exist and be active.
                letterList[i] = GameObject.Find("Letter_" + (i + 1)).GetComponent<Button>();
                letterList[i].onClick.AddListener(TaskOnLetterBlockClick);

                // Every letter starts unused; TaskOnLetterBlockClick moves buttons from this list
                // to usedLetterList and TaskOnAnswerBlockClick moves them back.
                unUsedLetterList.Add(GameObject.Find("Letter_" + (i + 1)).GetComponent<Button>());
            }
        }

        /// <summary>
        /// Creates the answer letter block based upon length of answer.
        /// </summary>
        private void CreateAnswerBlock()
        {
            // One slot per token. A slot starts non-interactable and with empty text, and that
            // empty text is what FindFirstAnswerBlockBlankSpace reads as a blank slot.
            answerList = new Button[levelAnswer.Count];
            for (int i = 0; i < levelAnswer.Count; i++)
            {
                GameObject letterButton = Instantiate(answerLetterPrefab, GameObject.Find("AnswerPanel").transform);
                letterButton.name = "AnswerLetter_" + i;
                letterButton.GetComponent<Button>().interactable = false;
                letterButton.GetComponentInChildren<Text>().font = (Font)Resources.Load(UIManager_HomeScene.myLanguage.GetFontPath());
                letterButton.GetComponentInChildren<Text>().fontSize = Mathf.RoundToInt(letterButton.GetComponentInChildren<Text>().fontSize * UIManager_HomeScene.myLanguage.GetFontSizePercentage());
                letterButton.GetComponentInChildren<Text>().text = string.Empty;


                answerList[i] = letterButton.GetComponent<Button>();
                answerList[i].onClick.AddListener(TaskOnAnswerBlockClick);
                // Each slot is also offered to HintManager as a place a hint may fill.
                HintManager.hintGivableAnsBtnList.Add(answerList[i]);
            }
        }

        /// <summary>
        /// Randomly fill eligibleAlphabets list.
        /// </summary>
        private void GenerateLetterList()
        {
            List<string> alphabets = new List<string>();
            // The language supplies the pool of possible letters as one comma-separated string.
            string[] alphabetsArr = UIManager_HomeScene.myLanguage.GetRandomString().Split(',');
            for (int i = 0; i < alphabetsArr.Length; i++)
            {
                alphabets.Add(alphabetsArr[i]);
            }


            eligibleAlphabets = new List<string>();
            List<string> tempList = new List<string>();


            // Takes out the first pool entry matching each answer token, so those tokens are not
            // drawn as fillers; a token the pool lacks is simply skipped.
            for (int i = 0; i < levelAnswer.Count; i++)
            {
                if (alphabets.Contains(levelAnswer[i]))
                {
                    alphabets.Remove(levelAnswer[i]);
                }
            }

            // Draws 12 minus the answer length distinct pool entries at random; Random.Range with
            // ints excludes its upper bound. For the answer C,A,T that is nine fillers, and an
            // answer of twelve or more tokens draws none.
            for (int i = 1; i <= totalLetterButtonCount - levelAnswer.Count; i++)
            {
                int ranIndex = Random.Range(0, alphabets.Count);
                tempList.Add(alphabets[ranIndex]);
                alphabets.RemoveAt(ranIndex);
            }

            // Adding the answer tokens after the fillers brings the total to twelve when the
            // answer fits, e.g. nine fillers plus three tokens.
            for (int i = 0; i < levelAnswer.Count; i++)
            {
                tempList.Add(levelAnswer[i]);
            }

            // The count is saved first because tempList shrinks on every pass of the shuffle
            // below.
            int tempListCount = tempList.Count;
            alphabets.Clear();
            // Shuffles by moving a random remaining entry into alphabets each time. Remove by
            // value drops the first equal string, which leaves the same multiset as removing the
            // chosen index.
            for (int i = 1; i <= tempListCount; i++)
            {
                int ranIndex = Random.Range(0, tempList.Count);
                alphabets.Add(tempList[ranIndex]);
                tempList.Remove(tempList[ranIndex]);
            }

            eligibleAlphabets = alphabets;


            // The token at index i is written into letterList[i], so the shuffled order becomes
            // the on-screen order.
            for (int i = 0; i < eligibleAlphabets.Count; i++)
            {
                GameObject btnObj = GameObject.Find(letterList[i].name);
                btnObj.GetComponentInChildren<Text>().font = (Font)Resources.Load(UIManager_HomeScene.myLanguage.GetFontPath());
                btnObj.GetComponentInChildren<Text>().fontSize = Mathf.RoundToInt(btnObj.GetComponentInChildren<Text>().fontSize * UIManager_HomeScene.myLanguage.GetFontSizePercentage());
                btnObj.GetComponentInChildren<Text>().text = eligibleAlphabets[i];
            }
        }

        /// <summary>
        /// Handles click operation of Letter Block.
        /// </summary>
        private void TaskOnLetterBlockClick()
        {
            AudioManager.Instance.PlayBtnClick();
            // The clicked button is the EventSystem's current selection, found again by name, so
            // button names must be unique in the scene.
            GameObject myLetter = GameObject.Find(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
            // Once every slot is full the remaining letters are disabled, so a click here normally
            // finds a blank slot.
            int availableAnswerBlockIndex = FindFirstAnswerBlockBlankSpace();
            string selectedLetter = myLetter.GetComponentInChildren<Text>().text;

            // The letter and the slot it fills are appended together, keeping usedLetterList and
            // filledAnswerList index-paired for the undo in TaskOnAnswerBlockClick.
            usedLetterList.Add(myLetter.GetComponent<Button>());
            unUsedLetterList.Remove(myLetter.GetComponent<Button>());
            myLetter.GetComponent<Button>().interactable = false;
            Color colors = myLetter.GetComponentInChildren<Text>().color;
            // Setting text alpha to 0 hides the letter while the button keeps its place in the
            // layout; the undo sets alpha back to 1.
            myLetter.GetComponentInChildren<Text>().color = new Color(colors.r, colors.g, colors.b, 0f);


            filledAnswerList.Add(answerList[availableAnswerBlockIndex]);
            // A filled slot becomes clickable so the player can send its letter back.
            answerList[availableAnswerBlockIndex].interactable = true;
            GameObject.Find(answerList[availableAnswerBlockIndex].name).GetComponentInChildren<Text>().text = selectedLetter;

            // Checks again after filling; -1 means this letter completed the answer.
            availableAnswerBlockIndex = FindFirstAnswerBlockBlankSpace();

            HighlightingIssueFixer(myLetter);

            if (availableAnswerBlockIndex == -1)
            {
                //Disable moving
                DisableUnUsedLetters();
                StartCoroutine(ValidateAnswer());
            }
        }

        /// <summary>
        /// Handles click operation of Answer Block.
        /// </summary>
        private void TaskOnAnswerBlockClick()
        {
            AudioManager.Instance.PlayBtnClick();
            GameObject myLetter = GameObject.Find(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);

            // Because the two lists are filled in step, the slot's index in filledAnswerList is
            // also its source letter's index in usedLetterList. For example, if Letter_5 then
            // Letter_2 were clicked, clicking the first filled slot gives index 0 and restores
            // Letter_5.
            int usedButtonIndex = filledAnswerList.IndexOf(myLetter.GetComponent<Button>());
            usedLetterList[usedButtonIndex].interactable = true;
            Color colors = usedLetterList[usedButtonIndex].GetComponentInChildren<Text>().color;
            usedLetterList[usedButtonIndex].GetComponentInChildren<Text>().color = new Color(colors.r, colors.g, colors.b, 1f);

            // The restored letter is appended to the end of unUsedLetterList, so that list's order
            // need not match the board.
            unUsedLetterList.Add(usedLetterList[usedButtonIndex]);

            // Both entries are removed at the same index so the pairing holds for later clicks.
            filledAnswerList.RemoveAt(usedButtonIndex);
            usedLetterList.RemoveAt(usedButtonIndex);
            myLetter.GetComponent<Button>().interactable = false;
            // Empty text marks the slot blank again, so the next letter click may fill this slot
            // before later ones.
            myLetter.GetComponentInChildren<Text>().text = string.Empty;
            HighlightingIssueFixer(myLetter);

            // A blank now exists, so letters locked when the answer was full are enabled again,
            // and a red wrong-answer tint goes back to white on slots not filled by a hint.
            EnableUnUsedLetters();
            ChangeTextColor(Color.white);
        }

        /// <summary>
        /// Fixes Highlighting Issue on Buttons.
        /// </summary>
        /// <param name="btnClicked"></param>
        private void HighlightingIssueFixer(GameObject btnClicked)
        {
            btnClicked.GetComponent<Button>().enabled = false;
            btnClicked.GetComponent<Button>().enabled = true;
        }

        /// <summary>
        /// Finds First Blank index in Answer Letter Block.
        /// </summary>
        /// <returns></returns>
        public static int FindFirstAnswerBlockBlankSpace()
        {
            int answerIndex = -1;
            for (int i = 0; i < answerList.Length; i++)
            {
                if (GameObject.Find(answerList[i].name).GetComponentInChildren<Text>().text == string.Empty)
                {
                    answerIndex = i;
                    break;
                }
            }
            return answerIndex;
        }

        /// <summary>
        /// Disables UnUsed Letters.
        /// </summary>
        public static void DisableUnUsedLetters()
        {
            for (int i = 0; i < unUsedLetterList.Count; i++)
            {
                ColorBlock tempBlock = unUsedLetterList[i].colors;
                Color tempColor = tempBlock.disabledColor;
                tempBlock.disabledColor = new Color(tempColor.r, tempBlock.disabledColor.g, tempBlock.disabledColor.b, 1f);
                unUsedLetterList[i].colors = tempBlock;
                unUsedLetterList[i].interactable = false;
            }
        }

        /// <summary>
        /// Enables UnUsed Letters.
        /// </summary>
        public static void EnableUnUsedLetters()
        {
            for (int i = 0; i < unUsedLetterList.Count; i++)
            {
                ColorBlock tempBlock = unUsedLetterList[i].colors;
                Color tempColor = tempBlock.disabledColor;
                tempBlock.disabledColor = new Color(tempColor.r, tempBlock.disabledColor.g, tempBlock.disabledColor.b, 0.3f);
                unUsedLetterList[i].colors = tempBlock;
                unUsedLetterList[i].interactable = true;
            }
        }

        /// <summary>
        /// Validates for Correct or Incorrect Answer.
        /// </summary>
        /// <returns></returns>
        IEnumerator ValidateAnswer()
        {
            string finalInputedAnswer = string.Empty;
            for (int i = 0; i < answerList.Length; i++)
            {
                finalInputedAnswer = finalInputedAnswer + answerList[i].GetComponentInChildren<Text>().text;
            }

            if (myAnswer == finalInputedAnswer)
            {
                yield return new WaitForSeconds(0.2f);
                // After a short pause the answer turns yellow, except in slots HintManager lists
                // as hint slots.
                ChangeTextColor(new Color(1f, 1f, 0f, 1f));

                //Moving the buttons and disabling them.
                GameObject MyButton = GameObject.Find("Button_Hints_CoinBased");
                MyButton.GetComponent<Button>().interactable = false;
                // Each button's Animator is stopped before the button is moved to a fixed local
                // position, so the animation does not keep driving its transform.
                MyButton.GetComponent<Animator>().enabled = false;
                MyButton.transform.localPosition = new Vector3(420f, -70f, 0f);

                MyButton = GameObject.Find("Button_ShareLevelPic");
                MyButton.GetComponent<Button>().interactable = false;
                MyButton.GetComponent<Animator>().enabled = false;
                MyButton.transform.localPosition = new Vector3(420f, -70f, 0f);

                // Every slot is locked and its Animator started, so no undo is possible after a
                // correct answer.
                for (int i = 0; i < answerList.Length; i++)
                {
                    answerList[i].interactable = false;
                    answerList[i].GetComponent<Animator>().enabled = true;
                }

                StartCoroutine(AudioManager.Instance.PlayLevelCleard());
                // The 1.5 s wait lets the cleared effects play before progress is saved and the
                // panel opens.
                yield return new WaitForSeconds(1.5f);

                // Progress is saved and the star count is known before the title is set and the
                // panel is shown.
                starCount = UpdatePreference();
                isLevelCleared = true;

                levelCompletePanel.transform.Find("Bg").Find("Title").GetComponent<Text>().text = UIManager_HomeScene.myLanguage.GetLevelCompletedPanelTitle(starCount);

                StartCoroutine(LevelSuccess());
            }
            else
            {
                StartCoroutine(AudioManager.Instance.PlayTwoPicOneWordInCorrectWord());
                // Both run as separate coroutines; the letters stay locked until a filled slot is
                // clicked, which re-enables them.
                StartCoroutine(WrongAnswerEffect());
            }
            yield return null;
        }

        /// <summary>
        /// Controls the UI Panel for level success.
        /// </summary>
        /// <returns></returns>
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
        /// Plays the starting animation on Level cleared success.
        /// </summary>
        /// <param name="starCount"></param>
        /// <returns></returns>
        IEnumerator playStarAnimation(int starCount)
        {
            switch (starCount)
            {
                case 1:
                    {
                        yield return new WaitForSeconds(0.2f);
                        star1.SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Instantiate(StarEffectPrefab, star1.transform.parent.position, Quaternion.identity);
                        yield return new WaitForSeconds(0.4f);
                        break;
                    }
                case 2:
                    {
                        yield return new WaitForSeconds(0.2f);
                        star1.SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Instantiate(StarEffectPrefab, star1.transform.parent.position, Quaternion.identity);
                        yield return new WaitForSeconds(0.4f);
                        star2.SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Instantiate(StarEffectPrefab, star2.transform.parent.position, Quaternion.identity);
                        yield return new WaitForSeconds(0.4f);
                        break;
                    }
                case 3:
                    {
                        yield return new WaitForSeconds(0.2f);
                        star1.SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Instantiate(StarEffectPrefab, star1.transform.parent.position, Quaternion.identity);
                        yield return new WaitForSeconds(0.4f);
                        star2.SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Instantiate(StarEffectPrefab, star2.transform.parent.position, Quaternion.identity);
                        yield return new WaitForSeconds(0.4f);
                        star3.SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        Instantiate(StarEffectPrefab, star3.transform.parent.position, Quaternion.identity);
                        yield return new WaitForSeconds(0.4f);
                        break;
                    }
                default:
                    {
                        yield return null;
                        break;
                    }
            }
        }


        /// <summary>
        /// Updates Player's Preferences according to level, pack, mode and difficulty.
        /// </summary>
        /// <returns></returns>
        private int UpdatePreference()
        {
            int starCount;
            int hintsCount = 0;
            int coinsCount = 0;

            starCount = starCoinTimeManager.GetStars(time);

            // The "paid" mode advances within its pack and has no special step for the pack's last
            // level.
            if (UIManager_PackSelection.currentGameModeSelected == "paid")
            {
                if (UIManager_LevelSelection.currentLevelNumber >= PreferenceManager.GetPackStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelectedInt, UIManager_PackSelection.currentPackStatusDefault))
                {
                    PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelectedInt, UIManager_LevelSelection.currentLevelNumber + 1);

                    coinsCount = starCoinTimeManager.GetCoins();

                    databaseManager.PutUserDataInDB(UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelected, UIManager_LevelSelection.currentLevelSelected, starCount, time);

                    // One hint is earned on each level number that is a multiple of
                    // HINT_LEVEL_NUMBER, and only on that first clear.
                    if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
                    {
                        hintsCount = 1;

                    }
                }
            }
            else
            {
                // In other modes, clearing the pack's last level also sets the next pack's status
                // to 1.
                if (UIManager_LevelSelection.currentLevelNumber == UIManager_LevelSelection.currentPackLevelsCount)
                {
                    if (UIManager_LevelSelection.currentLevelNumber >= PreferenceManager.GetPackStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelectedInt, UIManager_PackSelection.currentPackStatusDefault))
                    {
                        PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelectedInt, UIManager_LevelSelection.currentLevelNumber + 1);
                        PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelectedInt + 1, 1);

                        coinsCount = starCoinTimeManager.GetCoins();

                        databaseManager.PutUserDataInDB(UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelected, UIManager_LevelSelection.currentLevelSelected, starCount, time);

                        if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
                        {
                            hintsCount = 1;

                        }
                    }
                }
                else
                {
                    if (UIManager_LevelSelection.currentLevelNumber >= PreferenceManager.GetPackStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelectedInt, UIManager_PackSelection.currentPackStatusDefault))
                    {
                        PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelectedInt, UIManager_LevelSelection.currentLevelNumber + 1);
                        coinsCount = starCoinTimeManager.GetCoins();

                        databaseManager.PutUserDataInDB(UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelected, UIManager_LevelSelection.currentLevelSelected, starCount, time);

                        if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
                        {
                            hintsCount = 1;

                        }
                    }
                }
            }

            // Both setters run on every clear, with zero when nothing was earned, and the hint
            // display is refreshed afterwards.
            PreferenceManager.SetCoinsCount(coinsCount);
            PreferenceManager.SetHintsCount(hintsCount);
            UIManager.UpdateHintDisplay();




            MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected + "_" + UIManager_PackSelection.currentGameDifficultySelected + "_Pack-" + UIManager_PackSelection.currentPackSelected + " : Level-" + UIManager_LevelSelection.currentLevelSelected + " Completed");

            return starCount;


        }

        /// <summary>
        /// Changes Answer Block Let Color on Inaccurate Answer
        /// </summary>
        /// <returns></returns>
        public static IEnumerator WrongAnswerEffect()
        {
            float waitingTime = 0.12f;


            ChangeTextColor(Color.red);
            yield return new WaitForSeconds(waitingTime);
            ChangeTextColor(Color.white);
            yield return new WaitForSeconds(waitingTime);
            ChangeTextColor(Color.red);
            yield return new WaitForSeconds(waitingTime);
            ChangeTextColor(Color.white);
            yield return new WaitForSeconds(waitingTime);
            ChangeTextColor(Color.red);

        }

        /// <summary>
        /// Recolours every answer slot's text except the slots in HintManager.ansListOfGivenHint,
        /// so hint letters keep their own colour through flashes and success.
        /// </summary>
        public static void ChangeTextColor(Color myColor)
        {
            for (int i = 0; i < answerList.Length; i++)
            {
                if (!HintManager.ansListOfGivenHint.Contains(answerList[i]))
                {
                    answerList[i].GetComponentInChildren<Text>().color = myColor;
                }
            }
        }

        private void ImageLoader()
        {
            // There is one sheet per language, mode, difficulty and pack, stored under
            // persistentDataPath/Images2P1W; ReadAllBytes throws if the file has not been saved
            // there.
            string get_image_name = PreferenceManager.GetLanguageSelected() + "_" + UIManager_PackSelection.currentGameModeSelected + "_" + UIManager_PackSelection.currentGameDifficultySelected + "_" + UIManager_PackSelection.currentPackSelected + ".jpg";

            string filePath = Application.persistentDataPath + "/Images2P1W/" + get_image_name;
            byte[] bytes = System.IO.File.ReadAllBytes(filePath);
            // LoadImage replaces the starting size with the decoded image's own size.
            Texture2D tex = new Texture2D(2000, 1000);
            tex.LoadImage(bytes);

            int level_number = UIManager_LevelSelection.currentLevelNumber;

            int row_number;

            int img_x;
            int img_y;

            int piece_low_val;

            // Rows are zero-based: levels 1 to 5 are row 0 and 6 to 10 are row 1, so a multiple of
            // 5 is moved back to the row before it.
            if (level_number % noLevelPerRow == 0)
            {
                row_number = (level_number / noLevelPerRow);
                row_number--;

            }
            else
            {
                row_number = (level_number / noLevelPerRow);
            }

            // Position within the row runs 1 to 5, with 5 for multiples, and *2-1 turns it into
            // the first of the level's two tile columns, counting from 1: 1, 3, 5, 7 or 9.
            piece_low_val = (level_number % noLevelPerRow);
            if (level_number % noLevelPerRow == 0)
            {
                piece_low_val = noLevelPerRow;
            }
            piece_low_val = (piece_low_val * 2) - 1;


            for (int i = 0; i < 2; i++)
            {
                // Level 7 gives row 1 and first column 3, so x is 400 for image1 and 600 for
                // image2, and y is (5-1)*200 = 800. Sprite rects are measured from the texture's
                // bottom-left corner and must fit inside it.
                img_x = (piece_low_val - 1) * imgSize;
                img_y = (noLevelPerRow - row_number) * imgSize;

                if (i == 0)
                {
                    Sprite newSprite = Sprite.Create(tex, new Rect(img_x, img_y, imgSize, imgSize), new Vector2(0.5f, 0.5f));
                    image1.sprite = newSprite;

                }
                else
                {
                    Sprite newSprite = Sprite.Create(tex, new Rect(img_x, img_y, imgSize, imgSize), new Vector2(0.5f, 0.5f));
                    image2.sprite = newSprite;
                }
                piece_low_val++;
            }
        }

    }
}
