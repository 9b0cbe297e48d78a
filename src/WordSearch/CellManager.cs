/*
 * Handles drag selection of words on the letter grid: pressing a cell records the start, entering
 * other cells moves a shared preview line, and releasing checks the start and end pair against the
 * level's word placements. All cells share the drag endpoints, the preview line, the word-list
 * holder and the color index through static fields, so a press on one cell and an enter on another
 * meet in the same state. A found word gets a permanent colored line, is added to HintManager's
 * detected list, is marked yellow in the word list, clears a matching hint, scores in two-player
 * levels and plays a sound. When the last word is found, UpdatePreference saves progress and
 * rewards before LoadLevel.isLevelCleared is set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AllInOneWordGame.WordSearch
{
    public class CellManager : MonoBehaviour
    {
        /// <summary>
        /// Grid position of this cell as (x, y); IsWordDetected compares it exactly against each
        /// word's startX/startY and endX/endY, so it must use the same coordinate system as the
        /// level data.
        /// </summary>
        public Vector2 cellCoordinatesInGrid;
        /// <summary>
        /// Material given to every found-word line this cell creates, and to the shared preview
        /// line only if this cell's Start is the one that creates it.
        /// </summary>
        public Material lineRendererMaterial;
        /// <summary>
        /// Set in Start and used only by UpdatePreference after a level is cleared.
        /// </summary>
        private StarCoinTimeManager starCoinTimeManager;
        private DatabaseManager databaseManager;

        /// <summary>
        /// Static so that every cell sees the same drag: OnMouseDown on one cell sets startCell,
        /// OnMouseEnter on whichever cell the pointer reaches sets endCell, and OnMouseUp resets
        /// both to null.
        /// </summary>
        private static GameObject startCell;
        private static GameObject endCell;
        /// <summary>
        /// One preview line shared by all cells and reused for every drag instead of being created
        /// per drag.
        /// </summary>
        private static LineRenderer runTimeLineRenderer;
        private static GameObject wordToBeSearchedHolder;
        /// <summary>
        /// Index into colors for the next found word; static so the colors cycle across all cells,
        /// and advanced only when a word is found.
        /// </summary>
        private static int colorSelectedIndex;

        /// <summary>
        /// Ten opaque colors; the preview uses the same entry that the next found word's line gets,
        /// so the preview shows the color the word will be marked with.
        /// </summary>
        private Color[] colors = { new Color(137f / 255, 209f / 255, 189f / 255, 1),
                                    new Color(232f / 255, 34f / 255, 34f / 255, 1),
                                    new Color(65f / 255, 164f / 255, 201f / 255, 1),
                                    new Color(120f / 255, 84f / 255, 161f / 255, 1),
                                    new Color(250f / 255, 120f / 255, 47f / 255, 1),
                                    new Color(1f, 1f, 0f, 1),
                                    new Color(246f / 255, 138f / 255, 166f / 255, 1),
                                    new Color(125f / 255, 243f / 255, 52f / 255, 1),
                                    new Color(252f / 255, 184f / 255, 63f / 255, 1),
                                    new Color(242f / 255, 77f / 255, 144f / 255, 1)
                                    };
        // Start is called before the first frame update
        void Start()
        {
            starCoinTimeManager = new StarCoinTimeManager();
            // The scene must contain an object named DatabaseManager; GameObject.Find returns null
            // otherwise and this line throws.
            databaseManager = GameObject.Find("DatabaseManager").GetComponent<DatabaseManager>();
            // Only the first cell to start does the lookup and later cells reuse the static;
            // Unity's null check treats a destroyed object as null, so after the scene is reloaded
            // the lookup runs again.
            if (wordToBeSearchedHolder == null)
            {
                wordToBeSearchedHolder = GameObject.Find("WordToBeSearchedHolder");
            }
            if (runTimeLineRenderer == null)
            {
                // Created once for all cells; 20 corner and cap vertices round off the stroke
                // ends.
                runTimeLineRenderer = new GameObject("RunTimeLineRenderer").AddComponent<LineRenderer>();
                runTimeLineRenderer.material = lineRendererMaterial;
                runTimeLineRenderer.numCornerVertices = 20;
                runTimeLineRenderer.numCapVertices = 20;
            }
        }

        void OnMouseDown()
        {
            // Only records the start; a line is drawn when the pointer enters a cell while this is
            // still set.
            startCell = this.gameObject;
        }


        void OnMouseEnter()
        {
            // this is the end cell now
            endCell = this.gameObject;
            // endCell is set on every hover, but the preview only moves when a press is in
            // progress and the hovered cell lies on the same row, column or diagonal; otherwise
            // the preview keeps its last valid position. Hovering back over the start cell passes
            // the check and draws a zero-length line.
            if ((startCell != null) && (endCell != null) && IsDrawableEndCell(startCell.GetComponent<CellManager>().cellCoordinatesInGrid, endCell.GetComponent<CellManager>().cellCoordinatesInGrid))
            {
                float Z = -5.2f;
                // Width and offset scale with the start cell's local x scale: a scale of 1 gives a
                // 0.7-wide line whose ends sit 0.415 right of and 0.415 below each cell's
                // position, so a cell at (2, 3) maps to (2.415, 2.585, -5.2).
                Vector3 localScale = startCell.transform.localScale;
                float x = localScale.x;
                runTimeLineRenderer.startColor = colors[colorSelectedIndex];
                runTimeLineRenderer.endColor = colors[colorSelectedIndex];
                runTimeLineRenderer.startWidth = x * 0.7f;
                runTimeLineRenderer.endWidth = x * 0.7f;
                runTimeLineRenderer.alignment = LineAlignment.TransformZ;
                runTimeLineRenderer.SetPosition(0, new Vector3(startCell.transform.position.x + x * 0.415f,
                                                              startCell.transform.position.y - x * 0.415f,
                                                              Z));
                runTimeLineRenderer.SetPosition(1, new Vector3(endCell.transform.position.x + x * 0.415f,
                                                              endCell.transform.position.y - x * 0.415f,
                                                              Z));
            }
        }

        void OnMouseUp()
        {
            // Collapse the preview to a point at the origin; it is hidden this way rather than
            // destroyed so the next drag can reuse it.
            runTimeLineRenderer.SetPosition(0, Vector3.zero);
            runTimeLineRenderer.SetPosition(1, Vector3.zero);
            // Unity sends OnMouseUp to the cell that received OnMouseDown, so this runs on the
            // start cell. The checks short-circuit in order: IsWordDetected has side effects
            // (marking the word, sounds, score, level clear), so it runs only for a real drag
            // along a valid line, and a click without dragging or a misaligned release plays no
            // sound at all.
            if ((startCell != null) && (endCell != null) && (startCell != endCell) && IsDrawableEndCell(startCell.GetComponent<CellManager>().cellCoordinatesInGrid, endCell.GetComponent<CellManager>().cellCoordinatesInGrid) && IsWordDetected(startCell.GetComponent<CellManager>().cellCoordinatesInGrid, endCell.GetComponent<CellManager>().cellCoordinatesInGrid))
            {
                float X;
                Vector3 localScale = startCell.transform.localScale;
                X = localScale.x;
                float Z = -5.2f;
                // Create a game object with the line renderer and store all the start and end points
                LineRenderer lineRenderer = new GameObject("myLineRenderer").AddComponent<LineRenderer>();
                // Each found word gets its own LineRenderer object that stays in the scene; its
                // styling mirrors the preview so the line looks the same once it becomes
                // permanent.
                lineRenderer.startColor = colors[colorSelectedIndex];
                lineRenderer.endColor = colors[colorSelectedIndex];
                lineRenderer.material = lineRendererMaterial;
                lineRenderer.startWidth = X * 0.7f;
                lineRenderer.endWidth = X * 0.7f;
                lineRenderer.numCornerVertices = 20;
                lineRenderer.numCapVertices = 20;
                lineRenderer.alignment = LineAlignment.TransformZ;
                lineRenderer.SetPosition(0, new Vector3(startCell.transform.position.x + X * 0.415f,
                                                              startCell.transform.position.y - X * 0.415f,
                                                              Z));
                lineRenderer.SetPosition(1, new Vector3(endCell.transform.position.x + X * 0.415f,
                                                              endCell.transform.position.y - X * 0.415f,
                                                              Z));
                // The color advances only after a found word and wraps after the tenth: index 9
                // becomes 10, which equals colors.Length, so it resets to 0.
                colorSelectedIndex++;
                if (colorSelectedIndex >= colors.Length)
                    colorSelectedIndex = 0;
            }
            // With both ends cleared, hovering after release sets only endCell, and OnMouseEnter
            // draws nothing until a new press.
            startCell = null;
            endCell = null;
        }

        /// <summary>
        /// Accepts the pair when they share x, share y, or are diagonal with equal absolute
        /// differences; e.g. (1,1) to (4,4) gives 3 and 3 and passes, while (1,1) to (3,4) gives 2
        /// and 3 and fails. The same cell passes the first check, so OnMouseUp tests startCell !=
        /// endCell itself.
        /// </summary>
        bool IsDrawableEndCell(Vector2 startCellCoordinatesInGrid, Vector2 endCellCoordinatesInGrid)
        {
            if (startCellCoordinatesInGrid.x == endCellCoordinatesInGrid.x)
            {
                return true;
            }
            else if (startCellCoordinatesInGrid.y == endCellCoordinatesInGrid.y)
            {
                return true;
            }
            else if (Mathf.Abs(startCellCoordinatesInGrid.x - endCellCoordinatesInGrid.x) == Mathf.Abs(startCellCoordinatesInGrid.y - endCellCoordinatesInGrid.y))
            {
                return true;
            }

            return false;
        }

        bool IsWordDetected(Vector2 startCellCoordinatesInGrid, Vector2 endCellCoordinatesInGrid)
        {
            // The placement data is looked up through the LevelLoader object on every release.
            // Entries are matched by index: allWordsList[i] gives the placement and
            // LoadLevel.wordList[i] the word text, so both lists must be in the same order and
            // wordList at least as long.
            AllWords allWordsInstance = GameObject.Find("LevelLoader").GetComponent<LoadLevel>().allWordsData;
            for (int i = 0; i < allWordsInstance.allWordsList.Count; i++)
            {
                Debug.Log(LoadLevel.wordList[i]);
                Debug.Log(HintManager.detectedWordsList.Count);
                // The match is exact and directional: dragging from a word's last letter back to
                // its first gives swapped coordinates and is not accepted. A word already in
                // detectedWordsList also fails here, so finding it a second time falls through to
                // the incorrect-word sound.
                if ((allWordsInstance.allWordsList[i].startX == startCellCoordinatesInGrid.x) &&
                    (allWordsInstance.allWordsList[i].startY == startCellCoordinatesInGrid.y) &&
                    (allWordsInstance.allWordsList[i].endX == endCellCoordinatesInGrid.x) &&
                    (allWordsInstance.allWordsList[i].endY == endCellCoordinatesInGrid.y) &&
                    (HintManager.detectedWordsList.Contains(LoadLevel.wordList[i]) == false))
                {
                    HintManager.detectedWordsList.Add(LoadLevel.wordList[i]);

                    // loop through the word list holders to find the one which has detected
                    for (int j = 0; j < wordToBeSearchedHolder.transform.childCount; j++)
                    {
                        // Holder children are matched by GameObject name against the word text,
                        // and the first Text under the match turns yellow.
                        if (wordToBeSearchedHolder.transform.GetChild(j).name == LoadLevel.wordList[i])
                        {
                            wordToBeSearchedHolder.transform.GetChild(j).GetComponentInChildren<Text>().color = Color.yellow;
                        }
                    }
                    // If the shown hint belongs to this word (its start marker is named word +
                    // "_Start"), both markers are destroyed and the static slots cleared, which
                    // lets HintManager give a new hint.
                    if (Hint.hintStartGameObject != null)
                    {
                        if (Hint.hintStartGameObject.name == LoadLevel.wordList[i] + "_Start")
                        {
                            Destroy(Hint.hintStartGameObject);
                            Destroy(Hint.hintEndGameObject);
                            Hint.hintStartGameObject = null;
                            Hint.hintEndGameObject = null;
                        }
                    }
                    // In two-player levels the point goes to the player whose turn it is.
                    if (UIManager_LevelSelection.currentLevelSelected == "twoplayer")
                    {
                        if (UIManager.isPlayer1Turn) UIManager.player1Score++;
                        else UIManager.player2Score++;
                    }
                    // The level is cleared when the detected count reaches the number of
                    // placements; e.g. with 8 words, the eighth new match triggers it.
                    if (HintManager.detectedWordsList.Count == allWordsInstance.allWordsList.Count)
                    {
                        // All words have been detected, so. show that Level is cleared
                        StartCoroutine(AudioManager.Instance.PlayLevelCleard());
                        LevelCleared();
                    }
                    else
                    {
                        StartCoroutine(AudioManager.Instance.PlayCorrectWord());
                    }

                    return true;
                }
            }
            // Reached only when no placement matches the pair or the matching word was already
            // found.
            StartCoroutine(AudioManager.Instance.PlayInCorrectWord());
            return false;
        }

        /// <summary>
        /// The caller has already started the level-cleared sound.
        /// </summary>
        void LevelCleared()
        {
            // Two-player games save no progress and award nothing; UpdatePreference only shows
            // their interstitial and logs the clear.
            UpdatePreference();
            // Set only after UpdatePreference has handled stars, progress, rewards, ads and
            // logging.
            LoadLevel.isLevelCleared = true;
        }

        /// <summary>
        /// Computes stars, then in paid mode, or in any other mode except two-player levels,
        /// records progress and grants coins only when the cleared level is at or beyond the pack's
        /// stored status; e.g. with status 5, clearing level 5 stores 6 and pays out, while
        /// replaying level 3 leaves coins and hints at 0. Rewards, hint display, ads and the
        /// analytics log follow in every case.
        /// </summary>
        void UpdatePreference()
        {
            int hintCount = 0, coinsCount = 0;
            // Stars come from LoadLevel.time and are stored on LoadLevel before any branch, so
            // they are set even when nothing is saved.
            LoadLevel.starCount = starCoinTimeManager.GetStars(LoadLevel.time);
            if (UIManager_PackSelection.currentGameModeSelected == "paid")
            {
                if (UIManager_LevelSelection.currentLevelNumber >= PreferenceManager.GetPackStatus(UIManager_HomeScene.currentLanguageSelected,
                                                                                                    UIManager_HomeScene.currentGamePlaySelected,
                                                                                                    UIManager_PackSelection.currentGameModeSelected,
                                                                                                    UIManager_PackSelection.currentGameDifficultySelected,
                                                                                                    UIManager_PackSelection.currentPackSelectedInt,
                                                                                                    UIManager_PackSelection.currentPackStatusDefault))
                {
                    // Level Passed player has reached next level, if last level in a pack has been passed, increase pack also in the if condition of nextLevelReached
                    PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected,
                                                    UIManager_HomeScene.currentGamePlaySelected,
                                                    UIManager_PackSelection.currentGameModeSelected,
                                                    UIManager_PackSelection.currentGameDifficultySelected,
                                                    UIManager_PackSelection.currentPackSelectedInt,
                                                    UIManager_LevelSelection.currentLevelNumber + 1);
                    coinsCount = starCoinTimeManager.GetCoins();
                    databaseManager.PutUserDataInDB(UIManager_PackSelection.currentGameModeSelected,
                                                    UIManager_PackSelection.currentGameDifficultySelected,
                                                    UIManager_PackSelection.currentPackSelected,
                                                    UIManager_LevelSelection.currentLevelSelected,
                                                    LoadLevel.starCount,
                                                    LoadLevel.time);
                    // A hint is granted on levels whose number is a multiple of
                    // ConfigManager.HINT_LEVEL_NUMBER, and only together with the progress update
                    // above.
                    if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
                    {
                        hintCount = 1;
                    }
                }
            }
            else if (UIManager_LevelSelection.currentLevelSelected != "twoplayer")
            {
                // Last level of the pack: besides storing the next level number, the following
                // pack (currentPackSelectedInt + 1) is opened at level 1.
                if (UIManager_LevelSelection.currentLevelNumber == UIManager_LevelSelection.currentPackLevelsCount)
                {
                    if (UIManager_LevelSelection.currentLevelNumber >= PreferenceManager.GetPackStatus(UIManager_HomeScene.currentLanguageSelected,
                                                                                                        UIManager_HomeScene.currentGamePlaySelected,
                                                                                                        UIManager_PackSelection.currentGameModeSelected,
                                                                                                        UIManager_PackSelection.currentGameDifficultySelected,
                                                                                                        UIManager_PackSelection.currentPackSelectedInt,
                                                                                                         UIManager_PackSelection.currentPackStatusDefault))
                    {
                        // Level Passed player has reached next level, if last level in a pack has been passed, increase pack also in the if condition of nextLevelReached
                        PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected,
                                                        UIManager_HomeScene.currentGamePlaySelected,
                                                        UIManager_PackSelection.currentGameModeSelected,
                                                        UIManager_PackSelection.currentGameDifficultySelected,
                                                        UIManager_PackSelection.currentPackSelectedInt,
                                                        UIManager_LevelSelection.currentLevelNumber + 1);
                        PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected,
                                                        UIManager_HomeScene.currentGamePlaySelected,
                                                        UIManager_PackSelection.currentGameModeSelected,
                                                        UIManager_PackSelection.currentGameDifficultySelected,
                                                        UIManager_PackSelection.currentPackSelectedInt + 1,
                                                        1);
                        coinsCount = starCoinTimeManager.GetCoins();
                        Debug.Log(UIManager_PackSelection.currentGameModeSelected + ":" + UIManager_PackSelection.currentGameDifficultySelected + ":" + UIManager_PackSelection.currentPackSelected + ":" + UIManager_LevelSelection.currentLevelSelected + ":" + LoadLevel.starCount + ":" + LoadLevel.time);
                        databaseManager.PutUserDataInDB(UIManager_PackSelection.currentGameModeSelected,
                                                        UIManager_PackSelection.currentGameDifficultySelected,
                                                        UIManager_PackSelection.currentPackSelected,
                                                        UIManager_LevelSelection.currentLevelSelected,
                                                        LoadLevel.starCount,
                                                        LoadLevel.time);
                        if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
                        {
                            hintCount = 1;
                        }
                    }
                }
                else if (UIManager_LevelSelection.currentLevelNumber >= PreferenceManager.GetPackStatus(UIManager_HomeScene.currentLanguageSelected,
                                                                                                        UIManager_HomeScene.currentGamePlaySelected,
                                                                                                        UIManager_PackSelection.currentGameModeSelected,
                                                                                                        UIManager_PackSelection.currentGameDifficultySelected,
                                                                                                        UIManager_PackSelection.currentPackSelectedInt,
                                                                                                         UIManager_PackSelection.currentPackStatusDefault))
                {
                    // Level Passed player has reached next level, if last level in a pack has been passed, increase pack also in the if condition of nextLevelReached
                    PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected,
                                                    UIManager_HomeScene.currentGamePlaySelected,
                                                    UIManager_PackSelection.currentGameModeSelected,
                                                    UIManager_PackSelection.currentGameDifficultySelected,
                                                    UIManager_PackSelection.currentPackSelectedInt,
                                                    UIManager_LevelSelection.currentLevelNumber + 1);
                    coinsCount = starCoinTimeManager.GetCoins();
                    databaseManager.PutUserDataInDB(UIManager_PackSelection.currentGameModeSelected,
                                                    UIManager_PackSelection.currentGameDifficultySelected,
                                                    UIManager_PackSelection.currentPackSelected,
                                                    UIManager_LevelSelection.currentLevelSelected,
                                                    LoadLevel.starCount,
                                                    LoadLevel.time);
                    if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
                    {
                        hintCount = 1;
                    }
                }
            }
            // check if hint or coin to be given here

            PreferenceManager.SetCoinsCount(coinsCount);
            // Both setters are called on every clear, with 0 when nothing was granted above;
            // HintManager calls the same hint setter with -1 to spend a hint.
            PreferenceManager.SetHintsCount(hintCount);
            UIManager.UpdateHintDisplay();
            // Two-player levels always show an interstitial and log under a _TwoPlayer key; other
            // levels show one only when the level number is a multiple of
            // ConfigManager.INTERSTITIAL_AD_NUMBER.
            if (UIManager_LevelSelection.currentLevelSelected == "twoplayer")
            {
                AdMobManager.Instance.ShowInterstitial();
                MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected + "_TwoPlayer",
                                                "Level Completed");
            }
            else
            {
                if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.INTERSTITIAL_AD_NUMBER == 0)
                {
                    AdMobManager.Instance.ShowInterstitial();
                }
                // Logged under "<language>_<gameplay>" with the message
                // "<mode>_<difficulty>_Pack-<pack> : Level-<level> Completed".
                MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected,
                                                UIManager_PackSelection.currentGameModeSelected + "_" +
                                                UIManager_PackSelection.currentGameDifficultySelected + "_Pack-" +
                                                UIManager_PackSelection.currentPackSelected + " : Level-" +
                                                UIManager_LevelSelection.currentLevelSelected + " Completed");
            }
        }
    }
}
