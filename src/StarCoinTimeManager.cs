/*
 * Turns the current game selection into level rewards: a star rating from the completion time, a
 * coin amount, and the time limit for sentence-master levels. Only the time is passed in; game
 * type and difficulty are read at call time from static fields of UIManager_HomeScene and
 * UIManager_PackSelection, so those must be set before any call. Each method switches on game type
 * and then on difficulty to pick a ConfigManager constant, falling back to 1 when no case matches.
 * Threshold arrays hold the three-star limit at index 0 and the two-star limit at index 1.
 */
using UnityEngine;

namespace AllInOneWordGame
{
    /// <summary>
    /// Star coin time manager.
    /// Star star coin and time is calculated based on gaame play and difficulty(pack is not consdiered as a part of difficulty)
    /// </summary>
    public class StarCoinTimeManager
    {
        /// <summary>
        /// Holds no fields, so an instance can be created per use or reused freely.
        /// </summary>
        public StarCoinTimeManager()
        {
        }

        /// <summary>
        /// Unknown game types or difficulties keep the one-star default; e.g. game type
        /// "wordsearch" with difficulty "expert" returns 1 whatever the time.
        /// </summary>
        public int GetStars(int pTime)
        {
            //Definitely the Level Completed, So set 1 as Default value
            int cStar = 1;
            // Game type and difficulty must match these lowercase names exactly, since a switch on
            // string compares ordinally; "Crossword" would fall to the default.
            switch (UIManager_HomeScene.currentGamePlaySelected)
            {
                case "crossword":
                    // For crossword in "today" mode the general thresholds are applied first, but
                    // the difficulty switch below replaces that result whenever the difficulty is
                    // one of its five names; the general rating stands only if none matches.
                    if (UIManager_PackSelection.currentGameModeSelected == "today")
                    {
                        Debug.Log("here");
                        cStar = CalculateStar(ConfigManager.CROSSWORD_GENERAL_TIME_THRESHOLDS[0], ConfigManager.CROSSWORD_GENERAL_TIME_THRESHOLDS[1], pTime);
                    }
                    switch (UIManager_PackSelection.currentGameDifficultySelected)
                    {
                        case "general":
                            cStar = CalculateStar(ConfigManager.CROSSWORD_GENERAL_TIME_THRESHOLDS[0], ConfigManager.CROSSWORD_GENERAL_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "easy":
                            cStar = CalculateStar(ConfigManager.CROSSWORD_EASY_TIME_THRESHOLDS[0], ConfigManager.CROSSWORD_EASY_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "medium":
                            cStar = CalculateStar(ConfigManager.CROSSWORD_MEDIUM_TIME_THRESHOLDS[0], ConfigManager.CROSSWORD_MEDIUM_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "hard":
                            cStar = CalculateStar(ConfigManager.CROSSWORD_HARD_TIME_THRESHOLDS[0], ConfigManager.CROSSWORD_HARD_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "superhard":
                            cStar = CalculateStar(ConfigManager.CROSSWORD_SUPERHARD_TIME_THRESHOLDS[0], ConfigManager.CROSSWORD_SUPERHARD_TIME_THRESHOLDS[1], pTime);
                            break;
                        default:
                            //Do nothing
                            break;
                    }
                    break;
                case "wordsearch":
                    switch (UIManager_PackSelection.currentGameDifficultySelected)
                    {
                        case "general":
                            cStar = CalculateStar(ConfigManager.WORDSEARCH_GENERAL_TIME_THRESHOLDS[0], ConfigManager.WORDSEARCH_GENERAL_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "easy":
                            cStar = CalculateStar(ConfigManager.WORDSEARCH_EASY_TIME_THRESHOLDS[0], ConfigManager.WORDSEARCH_EASY_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "medium":
                            cStar = CalculateStar(ConfigManager.WORDSEARCH_MEDIUM_TIME_THRESHOLDS[0], ConfigManager.WORDSEARCH_MEDIUM_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "hard":
                            cStar = CalculateStar(ConfigManager.WORDSEARCH_HARD_TIME_THRESHOLDS[0], ConfigManager.WORDSEARCH_HARD_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "superhard":
                            cStar = CalculateStar(ConfigManager.WORDSEARCH_SUPERHARD_TIME_THRESHOLDS[0], ConfigManager.WORDSEARCH_SUPERHARD_TIME_THRESHOLDS[1], pTime);
                            break;
                        default:
                            //Do nothing
                            break;
                    }
                    break;
                // WordObjectManager passes LoadLevel.time here when a sentence is completed, so
                // this branch rates sentence-master levels.
                case "sentencemaster":
                    switch (UIManager_PackSelection.currentGameDifficultySelected)
                    {
                        case "general":
                            cStar = CalculateStar(ConfigManager.SENTENCEMASTER_GENERAL_TIME_THRESHOLDS[0], ConfigManager.SENTENCEMASTER_GENERAL_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "easy":
                            cStar = CalculateStar(ConfigManager.SENTENCEMASTER_EASY_TIME_THRESHOLDS[0], ConfigManager.SENTENCEMASTER_EASY_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "medium":
                            cStar = CalculateStar(ConfigManager.SENTENCEMASTER_MEDIUM_TIME_THRESHOLDS[0], ConfigManager.SENTENCEMASTER_MEDIUM_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "hard":
                            cStar = CalculateStar(ConfigManager.SENTENCEMASTER_HARD_TIME_THRESHOLDS[0], ConfigManager.SENTENCEMASTER_HARD_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "superhard":
                            cStar = CalculateStar(ConfigManager.SENTENCEMASTER_SUPERHARD_TIME_THRESHOLDS[0], ConfigManager.SENTENCEMASTER_SUPERHARD_TIME_THRESHOLDS[1], pTime);
                            break;
                        default:
                            //Do nothing
                            break;
                    }
                    break;
                case "twopicsoneword":
                    switch (UIManager_PackSelection.currentGameDifficultySelected)
                    {
                        case "general":
                            cStar = CalculateStar(ConfigManager.TWOPICSONEWORD_GENERAL_TIME_THRESHOLDS[0], ConfigManager.TWOPICSONEWORD_GENERAL_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "easy":
                            cStar = CalculateStar(ConfigManager.TWOPICSONEWORD_EASY_TIME_THRESHOLDS[0], ConfigManager.TWOPICSONEWORD_EASY_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "medium":
                            cStar = CalculateStar(ConfigManager.TWOPICSONEWORD_MEDIUM_TIME_THRESHOLDS[0], ConfigManager.TWOPICSONEWORD_MEDIUM_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "hard":
                            cStar = CalculateStar(ConfigManager.TWOPICSONEWORD_HARD_TIME_THRESHOLDS[0], ConfigManager.TWOPICSONEWORD_HARD_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "superhard":
                            cStar = CalculateStar(ConfigManager.TWOPICSONEWORD_SUPERHARD_TIME_THRESHOLDS[0], ConfigManager.TWOPICSONEWORD_SUPERHARD_TIME_THRESHOLDS[1], pTime);
                            break;
                        default:
                            //Do nothing
                            break;
                    }
                    break;
                case "wordtrip":
                    switch (UIManager_PackSelection.currentGameDifficultySelected)
                    {
                        case "general":
                            cStar = CalculateStar(ConfigManager.WORDTRIP_GENERAL_TIME_THRESHOLDS[0], ConfigManager.WORDTRIP_GENERAL_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "easy":
                            cStar = CalculateStar(ConfigManager.WORDTRIP_EASY_TIME_THRESHOLDS[0], ConfigManager.WORDTRIP_EASY_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "medium":
                            cStar = CalculateStar(ConfigManager.WORDTRIP_MEDIUM_TIME_THRESHOLDS[0], ConfigManager.WORDTRIP_MEDIUM_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "hard":
                            cStar = CalculateStar(ConfigManager.WORDTRIP_HARD_TIME_THRESHOLDS[0], ConfigManager.WORDTRIP_HARD_TIME_THRESHOLDS[1], pTime);
                            break;
                        case "superhard":
                            cStar = CalculateStar(ConfigManager.WORDTRIP_SUPERHARD_TIME_THRESHOLDS[0], ConfigManager.WORDTRIP_SUPERHARD_TIME_THRESHOLDS[1], pTime);
                            break;
                        default:
                            //Do nothing
                            break;
                    }
                    break;

                default:
                    //Dont do anything
                    break;
            }
            // cStar is always 1, 2 or 3, because CalculateStar returns only those values and the
            // default is 1.
            return cStar;
        }

        /// <summary>
        /// Both limits are inclusive: with threeStarTime 30 and twoStarTime 60, a time of 30 gives
        /// 3 stars, 31 to 60 give 2, and 61 or more give 1. If threeStarTime exceeds twoStarTime, 2
        /// is never returned.
        /// </summary>
        private int CalculateStar(int threeStarTime, int twoStarTime, int pTime)
        {
            if (pTime <= threeStarTime)
                return 3;
            else if (pTime <= twoStarTime)
                return 2;
            return 1;
        }

        /// <summary>
        /// Returns the coin reward for the current game type and difficulty, independent of time;
        /// unknown selections give 1 coin.
        /// </summary>
        public int GetCoins()
        {
            //Definitely the Level Completed, So set 1 as Default value
            int cCoin = 1;
            switch (UIManager_HomeScene.currentGamePlaySelected)
            {
                case "crossword":
                    // Same pattern as GetStars: the "today" value is overwritten by the difficulty
                    // switch for any of the five listed difficulties.
                    if (UIManager_PackSelection.currentGameModeSelected == "today")
                    {
                        Debug.Log("here coins");
                        cCoin = ConfigManager.CROSSWORD_GENERAL_COINS;
                    }
                    switch (UIManager_PackSelection.currentGameDifficultySelected)
                    {
                        case "general":
                            cCoin = ConfigManager.CROSSWORD_GENERAL_COINS;
                            break;
                        case "easy":
                            cCoin = ConfigManager.CROSSWORD_EASY_COINS;
                            break;
                        case "medium":
                            cCoin = ConfigManager.CROSSWORD_MEDIUM_COINS;
                            break;
                        case "hard":
                            cCoin = ConfigManager.CROSSWORD_HARD_COINS;
                            break;
                        case "superhard":
                            cCoin = ConfigManager.CROSSWORD_SUPERHARD_COINS;
                            break;
                        default:
                            //Do nothing
                            break;
                    }
                    break;
                case "wordsearch":
                    switch (UIManager_PackSelection.currentGameDifficultySelected)
                    {
                        case "general":
                            cCoin = ConfigManager.WORDSEARCH_GENERAL_COINS;
                            break;
                        case "easy":
                            cCoin = ConfigManager.WORDSEARCH_EASY_COINS;
                            break;
                        case "medium":
                            cCoin = ConfigManager.WORDSEARCH_MEDIUM_COINS;
                            break;
                        case "hard":
                            cCoin = ConfigManager.WORDSEARCH_HARD_COINS;
                            break;
                        case "superhard":
                            cCoin = ConfigManager.WORDSEARCH_SUPERHARD_COINS;
                            break;
                        default:
                            //Do nothing
                            break;
                    }
                    break;
                case "sentencemaster":
                    switch (UIManager_PackSelection.currentGameDifficultySelected)
                    {
                        case "general":
                            cCoin = ConfigManager.SENTENCEMASTER_GENERAL_COINS;
                            break;
                        case "easy":
                            cCoin = ConfigManager.SENTENCEMASTER_EASY_COINS;
                            break;
                        case "medium":
                            cCoin = ConfigManager.SENTENCEMASTER_MEDIUM_COINS;
                            break;
                        case "hard":
                            cCoin = ConfigManager.SENTENCEMASTER_HARD_COINS;
                            break;
                        case "superhard":
                            cCoin = ConfigManager.SENTENCEMASTER_SUPERHARD_COINS;
                            break;
                        default:
                            //Do nothing
                            break;
                    }
                    break;
                case "twopicsoneword":
                    switch (UIManager_PackSelection.currentGameDifficultySelected)
                    {
                        case "general":
                            cCoin = ConfigManager.TWOPICSONEWORD_GENERAL_COINS;
                            break;
                        case "easy":
                            cCoin = ConfigManager.TWOPICSONEWORD_EASY_COINS;
                            break;
                        case "medium":
                            cCoin = ConfigManager.TWOPICSONEWORD_MEDIUM_COINS;
                            break;
                        case "hard":
                            cCoin = ConfigManager.TWOPICSONEWORD_HARD_COINS;
                            break;
                        case "superhard":
                            cCoin = ConfigManager.TWOPICSONEWORD_SUPERHARD_COINS;
                            break;
                        default:
                            //Do nothing
                            break;
                    }
                    break;
                case "wordtrip":
                    switch (UIManager_PackSelection.currentGameDifficultySelected)
                    {
                        case "general":
                            cCoin = ConfigManager.WORDTRIP_GENERAL_COINS;
                            break;
                        case "easy":
                            cCoin = ConfigManager.WORDTRIP_EASY_COINS;
                            break;
                        case "medium":
                            cCoin = ConfigManager.WORDTRIP_MEDIUM_COINS;
                            break;
                        case "hard":
                            cCoin = ConfigManager.WORDTRIP_HARD_COINS;
                            break;
                        case "superhard":
                            cCoin = ConfigManager.WORDTRIP_SUPERHARD_COINS;
                            break;
                        default:
                            //Do nothing
                            break;
                    }
                    break;
                default:
                    //Dont do anything
                    break;
            }
            // The value comes straight from ConfigManager, with no scaling by stars or time.
            return cCoin;
        }

        /// <summary>
        /// Unlike the other two methods this ignores the game type and switches only on difficulty;
        /// an unrecognized difficulty returns 1.0f.
        /// </summary>
        public float GetSentenceMasterTime()
        {
            float cTime = 1.0f;
            switch (UIManager_PackSelection.currentGameDifficultySelected)
            {
                case "general":
                    // The difficulty names match those in GetStars and GetCoins, so one selection
                    // drives the time limit, the star thresholds and the coin reward together.
                    cTime = ConfigManager.SENTENCEMASTER_GENERAL_TIME;
                    break;
                case "easy":
                    cTime = ConfigManager.SENTENCEMASTER_EASY_TIME;
                    break;
                case "medium":
                    cTime = ConfigManager.SENTENCEMASTER_MEDIUM_TIME;
                    break;
                case "hard":
                    cTime = ConfigManager.SENTENCEMASTER_HARD_TIME;
                    break;
                case "superhard":
                    cTime = ConfigManager.SENTENCEMASTER_SUPERHARD_TIME;
                    break;
                default:
                    //Do nothing
                    break;
            }
            return cTime;
        }
    }
}
