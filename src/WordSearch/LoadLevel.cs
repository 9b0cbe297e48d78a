/*
 * Builds a word-search board from level JSON fetched from DatabaseManager, picking the two-player
 * or the pack/difficulty/level query from the selection statics of the UI managers. Start runs
 * four steps in a fixed order: read and parse the level, lay out a grid of random letters,
 * overwrite the cells along each word's path with that word's letters, then list the words to
 * find. The steps share allWordsData, rowCount, columnCount and the static wordList. Cells are
 * found again by their "Cell_x_y" names, so the grid must exist before any letter is placed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace AllInOneWordGame.WordSearch
{
    public class LoadLevel : MonoBehaviour
    {
        public GameObject cellsGridHolder;
        public GameObject cellPrefab;

        public GameObject wordToBeSearchedHolder;
        public GameObject wordToBeSearchedPrefab;

        public GameObject hintButton;

        /// <summary>
        /// Pixel bounds the grid must fit inside; the cell side is the largest whole-number size
        /// that keeps both columnCount cells within the width and rowCount cells within the height.
        /// </summary>
        private int gridMaxWidth = 1000;
        private int gridMaxHeight = 1200;

        public AllWords allWordsData;

        /// <summary>
        /// Defaults only; ReadLevelJSONFromDB replaces both with the parsed level's counts before
        /// the grid is built.
        /// </summary>
        private int columnCount = 5;
        private int rowCount = 5;

        /// <summary>
        /// Word strings with the commas removed, in the same order as allWordsData.allWordsList, so
        /// index i in one list matches index i in the other. It is static and rebuilt on every
        /// Start.
        /// </summary>
        public static List<string> wordList;

        /// <summary>
        /// Reset to false on every Start; being static, its value outlives this instance.
        /// </summary>
        public static bool isLevelCleared;

        public static int time;
        public static int starCount;


        private int languageIndex;

        /// <summary>
        /// Sample level in the same shape as the database JSON; ReadLevelJSONFromDB assigns
        /// jsonString on both branches, so Start never parses this text.
        /// </summary>
        private string jsonString = "{\"rowCount\":10,\"columnCount\":10,\"allWordsList\":[{\"startX\":0,\"startY\":1,\"endX\":0,\"endY\":6,\"wordString\":\"B,A,N,A,N,A\"},{\"startX\":0,\"startY\":4,\"endX\":4,\"endY\":4,\"wordString\":\"A,P,P,L,E\"},{\"startX\":3,\"startY\":4,\"endX\":6,\"endY\":1,\"wordString\":\"L,I,M,E\"},{\"startX\":5,\"startY\":2,\"endX\":5,\"endY\":6,\"wordString\":\"M,A,N,G,O\"},{\"startX\":5,\"startY\":2,\"endX\":1,\"endY\":2,\"wordString\":\"M,E,L,O,N\"},{\"startX\":9,\"startY\":2,\"endX\":7,\"endY\":0,\"wordString\":\"F,I,G\"},{\"startX\":9,\"startY\":1,\"endX\":4,\"endY\":6,\"wordString\":\"O,R,A,N,G,E\"},{\"startX\":8,\"startY\":5,\"endX\":8,\"endY\":2,\"wordString\":\"P,E,A,R\"},{\"startX\":5,\"startY\":5,\"endX\":9,\"endY\":5,\"wordString\":\"G,R,A,P,E\"},{\"startX\":5,\"startY\":5,\"endX\":9,\"endY\":9,\"wordString\":\"G,U,A,V,A\"}]}";

        private DatabaseManager databaseManager;

        // Start is called before the first frame update
        void Start()
        {
            // Cleared first so a value left from an earlier level does not carry into this one.
            isLevelCleared = false;

            databaseManager = GameObject.Find("DatabaseManager").GetComponent<DatabaseManager>();

            languageIndex = ConfigManager.LANGUAGES_UI.IndexOf(UIManager_HomeScene.currentLanguageSelected);

            wordList = new List<string>();

            // Must run first: the grid size depends on the parsed rowCount and columnCount, and
            // the later steps read allWordsData and wordList.
            ReadLevelJSONFromDB();

            // Every cell gets a random letter here, and LoadCellsData then overwrites only the
            // cells on word paths, so this call must come first.
            GenerateCellsGrid();

            LoadCellsData();

            PopulateWordToBeSearched();
        }

        void ReadLevelJSONFromDB()
        {
            // Two-player levels always request an interstitial, move the hint button to a fixed
            // local position and load by game mode alone; other levels query by mode, difficulty,
            // pack and level.
            if (UIManager_LevelSelection.currentLevelSelected == "twoplayer")
            {
                AdMobManager.Instance.RequestInterstitial();
                hintButton.transform.localPosition = new Vector3(1000f, 730f, 0);
                jsonString = databaseManager.GetTwoPlayerLevelData(UIManager_PackSelection.currentGameModeSelected);
                MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected + "_TwoPlayer", "Level Loaded");
            }
            else
            {
                // An ad is requested only when the level number is a multiple of
                // INTERSTITIAL_AD_NUMBER; with a value of 3, levels 3, 6 and 9 request one.
                if ((UIManager_LevelSelection.currentLevelNumber % ConfigManager.INTERSTITIAL_AD_NUMBER) == 0)
                {
                    AdMobManager.Instance.RequestInterstitial();
                }
                jsonString = databaseManager.GetLevelData(UIManager_PackSelection.currentGameModeSelected, UIManager_PackSelection.currentGameDifficultySelected, UIManager_PackSelection.currentPackSelected, UIManager_LevelSelection.currentLevelSelected);
                MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected + "_" + UIManager_PackSelection.currentGameDifficultySelected + "_Pack-" + UIManager_PackSelection.currentPackSelected + " : Level-" + UIManager_LevelSelection.currentLevelSelected + " Loaded");
            }

            // JsonUtility maps the rowCount, columnCount and allWordsList fields onto AllWords;
            // the grid dimensions come from the level itself, not from the defaults.
            allWordsData = JsonUtility.FromJson<AllWords>(jsonString);
            rowCount = allWordsData.rowCount;
            columnCount = allWordsData.columnCount;

            for (var i = 0; i < allWordsData.allWordsList.Count; i++)
            {
                Word jsonParsedData = allWordsData.allWordsList[i];
                // Letters are stored comma-separated so one cell can hold a multi-character
                // letter; the commas are stripped here for the display list, so "B,A,N,A,N,A"
                // becomes "BANANA".
                var wordStr = jsonParsedData.wordString.Replace(",", string.Empty);
                wordList.Add(wordStr);
            }
        }

        void GenerateCellsGrid()
        {
            float gridDivisionFactor;

            // Integer division happens before the float conversion, so the result is truncated:
            // 1000 / 7 gives 142, not 142.86. A zero count throws DivideByZeroException.
            float widthGridDivisionFactor = gridMaxWidth / columnCount;
            float heightGridDivisionFactor = gridMaxHeight / rowCount;

            // Takes the smaller of the two sizes so the square cells fit both limits. With 10
            // columns and 10 rows, 100 and 120 give a cell side of 100 and a 1000 by 1000 grid.
            if (widthGridDivisionFactor == heightGridDivisionFactor)
            {
                gridDivisionFactor = widthGridDivisionFactor;
            }
            else if (widthGridDivisionFactor < heightGridDivisionFactor)
            {
                gridDivisionFactor = widthGridDivisionFactor;
            }
            else
            {
                gridDivisionFactor = heightGridDivisionFactor;
            }

            float cellsGridWidth = gridDivisionFactor * columnCount;
            float cellsGridHeight = gridDivisionFactor * rowCount;

            cellsGridHolder.GetComponent<RectTransform>().sizeDelta = new Vector2(cellsGridWidth, cellsGridHeight);

            // j is the row and i the column, so the name and the coordinates stored below are
            // (column, row).
            for (var j = 0; j < rowCount; j++)
            {
                for (var i = 0; i < columnCount; i++)
                {
                    var cell = Instantiate(cellPrefab, cellsGridHolder.transform);

                    if (UIManager_HomeScene.currentLanguageSelected != "english")
                    {
                        cell.transform.Find("Text").GetComponent<Text>().fontStyle = FontStyle.Normal;
                    }

                    // LoadCellsData finds cells by this exact name, so the format must stay
                    // "Cell_column_row".
                    cell.name = "Cell_" + i + "_" + j;
                    cell.GetComponent<CellManager>().cellCoordinatesInGrid = new Vector2(i, j);
                    // Rows go down the screen through the negative y offset, which is why a
                    // smaller row number means "north" in GetWordDirection.
                    cell.GetComponent<RectTransform>().anchoredPosition = new Vector3(i * gridDivisionFactor, -1 * j * gridDivisionFactor);

                    // Treats the prefab as 100 units on a side: a side of 100 gives scale 1 and a
                    // side of 120 gives scale 1.2.
                    var cellSideFactor = gridDivisionFactor / 100;
                    cell.transform.localScale = new Vector3(cellSideFactor, cellSideFactor, 1);
                    cell.GetComponentInChildren<Text>().font = (Font)Resources.Load(UIManager_HomeScene.myLanguage.GetFontPath());
                    // Filler letter; it stays only if no word passes through this cell.
                    cell.GetComponentInChildren<Text>().text = GetRandomChar();
                }
            }
        }

        string GetRandomChar()
        {
            var tempList = UIManager_HomeScene.myLanguage.GetRandomLettersList();
            // The int overload of Random.Range excludes its upper bound, so the index runs from 0
            // to Count - 1; an empty letter list would make tempList[0] throw.
            var randIndex = UnityEngine.Random.Range(0, tempList.Count);
            var randChar = tempList[randIndex];
            return randChar;
        }

        /// <summary>
        /// Writes each word's letters along its start-to-end path, one array element per cell.
        /// Words are processed in list order, so a cell shared by two words keeps the later word's
        /// letter; in the sample, MANGO and MELON both start at (5,2) with M.
        /// </summary>
        void LoadCellsData()
        {
            for (var i = 0; i < allWordsData.allWordsList.Count; i++)
            {
                Word jsonParsedData = allWordsData.allWordsList[i];
                // Each piece is one cell's text, so the number of pieces should equal the number
                // of cells on the path.
                var tempStrArr = jsonParsedData.wordString.Split(',');

                // The direction sets how x and y step on each iteration; index steps through the
                // letters in parallel.
                var wordDirection = GetWordDirection(jsonParsedData.startX, jsonParsedData.startY, jsonParsedData.endX, jsonParsedData.endY);

                switch (wordDirection)
                {
                    // Column fixed, row decreasing from startY down to endY.
                    case WordDirectionEnum.NORTH:
                        {
                            var j = jsonParsedData.startY;
                            var index = 0;
                            while (j >= jsonParsedData.endY)
                            {
                                var cellTobeUpdated = GameObject.Find("Cell_" + jsonParsedData.startX + "_" + j);
                                cellTobeUpdated.GetComponentInChildren<Text>().text = tempStrArr[index];
                                j--;
                                index++;
                            }
                            break;
                        }
                    // Row fixed, column increasing; APPLE from (0,4) to (4,4) fills Cell_0_4
                    // through Cell_4_4 with A, P, P, L, E.
                    case WordDirectionEnum.EAST:
                        {
                            var j = jsonParsedData.startX;
                            var index = 0;
                            while (j <= jsonParsedData.endX)
                            {
                                var cellTobeUpdated = GameObject.Find("Cell_" + j + "_" + jsonParsedData.startY);
                                cellTobeUpdated.GetComponentInChildren<Text>().text = tempStrArr[index];
                                j++;
                                index++;
                            }
                            break;
                        }
                    case WordDirectionEnum.SOUTH:
                        {
                            var j = jsonParsedData.startY;
                            var index = 0;
                            while (j <= jsonParsedData.endY)
                            {
                                var cellTobeUpdated = GameObject.Find("Cell_" + jsonParsedData.startX + "_" + j);
                                cellTobeUpdated.GetComponentInChildren<Text>().text = tempStrArr[index];
                                j++;
                                index++;
                            }
                            break;
                        }
                    case WordDirectionEnum.WEST:
                        {
                            var j = jsonParsedData.startX;
                            var index = 0;
                            while (j >= jsonParsedData.endX)
                            {
                                var cellTobeUpdated = GameObject.Find("Cell_" + j + "_" + jsonParsedData.startY);
                                cellTobeUpdated.GetComponentInChildren<Text>().text = tempStrArr[index];
                                j--;
                                index++;
                            }
                            break;
                        }
                    // The diagonal loops test only x against endX while y moves one step per x
                    // step, so the path length comes from the column distance alone.
                    case WordDirectionEnum.NORTHEAST:
                        {
                            var j = jsonParsedData.startX;
                            var k = jsonParsedData.startY;
                            var index = 0;
                            while (j <= jsonParsedData.endX)
                            {
                                var cellTobeUpdated = GameObject.Find("Cell_" + j + "_" + k);
                                cellTobeUpdated.GetComponentInChildren<Text>().text = tempStrArr[index];
                                j++;
                                k--;
                                index++;
                            }

                            break;
                        }
                    case WordDirectionEnum.SOUTHEAST:
                        {
                            var j = jsonParsedData.startX;
                            var k = jsonParsedData.startY;
                            var index = 0;
                            while (j <= jsonParsedData.endX)
                            {
                                var cellTobeUpdated = GameObject.Find("Cell_" + j + "_" + k);
                                cellTobeUpdated.GetComponentInChildren<Text>().text = tempStrArr[index];
                                j++;
                                k++;
                                index++;
                            }
                            break;
                        }
                    case WordDirectionEnum.SOUTHWEST:
                        {
                            var j = jsonParsedData.startX;
                            var k = jsonParsedData.startY;
                            var index = 0;
                            while (j >= jsonParsedData.endX)
                            {
                                var cellTobeUpdated = GameObject.Find("Cell_" + j + "_" + k);
                                cellTobeUpdated.GetComponentInChildren<Text>().text = tempStrArr[index];
                                j--;
                                k++;
                                index++;
                            }
                            break;
                        }
                    case WordDirectionEnum.NORTHWEST:
                        {
                            var j = jsonParsedData.startX;
                            var k = jsonParsedData.startY;
                            var index = 0;
                            while (j >= jsonParsedData.endX)
                            {
                                var cellTobeUpdated = GameObject.Find("Cell_" + j + "_" + k);
                                cellTobeUpdated.GetComponentInChildren<Text>().text = tempStrArr[index];
                                j--;
                                k--;
                                index++;
                            }
                            break;
                        }

                    // Same walk as EAST; GetWordDirection returns EAST when start and end are
                    // equal, so a one-cell word writes only its first letter here.
                    default:
                        {
                            var j = jsonParsedData.startX;
                            var index = 0;
                            while (j <= jsonParsedData.endX)
                            {
                                var cellTobeUpdated = GameObject.Find("Cell_" + j + "_" + jsonParsedData.startY);
                                cellTobeUpdated.GetComponentInChildren<Text>().text = tempStrArr[index];
                                j++;
                                index++;
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Compares start and end to pick one of eight directions, with y growing downward. Checks
        /// run in a fixed order, and identical start and end match none of them, leaving the EAST
        /// default.
        /// </summary>
        WordDirectionEnum GetWordDirection(int startX, int startY, int endX, int endY)
        {
            var wordDirectionEnum = WordDirectionEnum.EAST;

            if (startX == endX && startY < endY)
            {
                //direction - SOUTH
                wordDirectionEnum = WordDirectionEnum.SOUTH;
            }
            else if (startX == endX && startY > endY)
            {
                //direction - NORTH
                wordDirectionEnum = WordDirectionEnum.NORTH;
            }
            else if (startX < endX && startY == endY)
            {
                //direction - EAST
                wordDirectionEnum = WordDirectionEnum.EAST;
            }
            else if (startX > endX && startY == endY)
            {
                //direction - WEST
                wordDirectionEnum = WordDirectionEnum.WEST;
            }
            else if (startX < endX && startY > endY)
            {
                //direction - NORTH-EAST
                wordDirectionEnum = WordDirectionEnum.NORTHEAST;
            }
            else if (startX < endX && startY < endY)
            {
                //direction - SOUTH-EAST
                wordDirectionEnum = WordDirectionEnum.SOUTHEAST;
            }
            else if (startX > endX && startY < endY)
            {
                //direction - SOUTH-WEST
                wordDirectionEnum = WordDirectionEnum.SOUTHWEST;
            }
            else if (startX > endX && startY > endY)
            {
                //direction - NORTH-WEST
                wordDirectionEnum = WordDirectionEnum.NORTHWEST;
            }

            return wordDirectionEnum;
        }

        /// <summary>
        /// Adds one entry per word to the holder, in list order.
        /// </summary>
        void PopulateWordToBeSearched()
        {
            for (var i = 0; i < allWordsData.allWordsList.Count; i++)
            {
                var wordObject = Instantiate(wordToBeSearchedPrefab, wordToBeSearchedHolder.transform);
                // The object is named after the word, so with duplicate words several entries
                // share the same name.
                wordObject.name = wordList[i];
                wordObject.GetComponentInChildren<Text>().font = (Font)Resources.Load(UIManager_HomeScene.myLanguage.GetFontPath());
                // Scales the prefab's own font size by the language's percentage and rounds it; a
                // base of 40 at 0.8 becomes 32.
                wordObject.GetComponentInChildren<Text>().fontSize = Mathf.RoundToInt(wordObject.GetComponentInChildren<Text>().fontSize * UIManager_HomeScene.myLanguage.GetFontSizePercentage());
                wordObject.GetComponentInChildren<Text>().text = wordList[i];
            }
        }
    }
}
