/*
 * Builds a sentence master level when the scene starts. Start resets the shared cleared flag and
 * timer, fetches the level JSON through the scene's DatabaseManager using the mode, difficulty,
 * pack and level chosen on the earlier selection screens, and splits its sentence into
 * levelWordsArray. A shuffled copy of those words then gets one tile each, in the current
 * language's font, so the tiles appear in random order while levelWordsArray keeps the sentence
 * order. The static fields hold the level state shared with UIManager, which reads isLevelCleared
 * and starCount and writes time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace AllInOneWordGame.SentenceMaster
{
    /// <summary>
    /// Reads the level's sentence and lays out one shuffled tile per word; tapping a tile calls
    /// WordObjectManager.OnWordObjectClick.
    /// </summary>
    public class LoadLevel : MonoBehaviour
    {
        /// <summary>
        /// Tile root with an Animator, holding a Button that holds the word's Text.
        /// </summary>
        public GameObject wordTilePrefab;
        public GameObject wordTilesHolder;
        public WordObjectManager wordObjectManager;

        /// <summary>
        /// The sentence's words in order; static, so they are replaced on each level load.
        /// </summary>
        public static string[] levelWordsArray;
        public static bool isLevelCleared;
        /// <summary>
        /// Whole seconds since the level started, overwritten each frame by UIManager while the
        /// level runs.
        /// </summary>
        public static int time;
        public static int starCount;

        void Start()
        {
            isLevelCleared = false;
            time = 0;

            // GameObject.Find gives null when no active object has this name, and the GetComponent
            // call on it then throws, so the scene needs a DatabaseManager object.
            string levelJSON = GameObject.Find("DatabaseManager").GetComponent<DatabaseManager>().GetLevelData(
                UIManager_PackSelection.currentGameModeSelected,
                UIManager_PackSelection.currentGameDifficultySelected,
                UIManager_PackSelection.currentPackSelected,
                UIManager_LevelSelection.currentLevelSelected);
            // Splits on single spaces only. Two spaces in a row, or a leading or trailing space,
            // give an empty word, and that empty word still gets a tile.
            levelWordsArray = JsonUtility.FromJson<SentenceData>(levelJSON).sentence.Split(' ');

            List<string> shuffledWords = new List<string>(levelWordsArray);
            // A Fisher-Yates shuffle on a copy, so levelWordsArray stays in sentence order. With 3
            // words, i=2 swaps with a j from 0 to 2, then i=1 swaps with a j from 0 to 1.
            for (int i = shuffledWords.Count - 1; i > 0; i--)
            {
                // The integer Random.Range excludes its upper bound, so i + 1 lets j equal i and
                // the word may stay where it is.
                int j = Random.Range(0, i + 1);
                string word = shuffledWords[i];
                shuffledWords[i] = shuffledWords[j];
                shuffledWords[j] = word;
            }

            // A direct cast: an asset of another type at this path throws, while a missing one
            // gives null.
            Font font = (Font)Resources.Load(UIManager_HomeScene.myLanguage.GetFontPath());
            foreach (string word in shuffledWords)
            {
                GameObject tile = Instantiate(wordTilePrefab, wordTilesHolder.transform);
                // Repeated words give tiles and buttons with the same name, so the names don't
                // single out one tile.
                tile.name = "Tile_" + word;
                Button wordButton = tile.GetComponentInChildren<Button>();
                wordButton.name = "Word_" + word;
                wordButton.GetComponentInChildren<Text>().font = font;
                wordButton.GetComponentInChildren<Text>().text = word;
                wordButton.onClick.AddListener(wordObjectManager.OnWordObjectClick);
            }

            MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected, UIManager_PackSelection.currentGameModeSelected + "_" + UIManager_PackSelection.currentGameDifficultySelected + "_Pack-" + UIManager_PackSelection.currentPackSelected + " : Level-" + UIManager_LevelSelection.currentLevelSelected + " Loaded");
        }
    }

    /// <summary>
    /// The expected level JSON is an object whose sentence field holds the words separated by
    /// single spaces.
    /// </summary>
    [System.Serializable]
    public class SentenceData
    {
        public string sentence;
    }
}
