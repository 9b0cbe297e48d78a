/*
 * Central table of fixed game settings, held as static readonly fields that other code reads
 * directly. It holds the UI languages, gameplay types, combined game keys, modes, difficulties,
 * language objects and store ids. It also holds per-gameplay and per-difficulty threshold pairs,
 * timers, coin rewards, hint rates and bonus amounts. Nothing is computed or loaded; every value
 * is set when the class is first used. readonly fixes only each list reference, so list contents
 * can still be changed, and any change is seen by every reader.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AllInOneWordGame
{
    public static class ConfigManager
    {
        /// <summary>
        /// Order matters to anyone matching by index: GAMES and MYLANGUAGE follow this english,
        /// marathi, hindi sequence.
        /// </summary>
        public static readonly List<string> LANGUAGES_UI = new List<string>()
        {
            "english",
            "marathi",
            "hindi"
        };

        public static readonly List<string> GAMEPLAYS = new List<string>()
        {
            "crossword",
            "wordsearch",
            "sentencemaster",
            "twopicsoneword",
            "wordtrip"
        };

        /// <summary>
        /// Fifteen keys, each joining a UI language and a gameplay with an underscore. They are
        /// grouped by language in LANGUAGES_UI order, with gameplays in GAMEPLAYS order. So
        /// language index L with gameplay index G sits at L * 5 + G; for example marathi (1) with
        /// sentencemaster (2) is at index 7.
        /// </summary>
        public static readonly List<string> GAMES = new List<string>()
        {
            "english_crossword",
            "english_wordsearch",
            "english_sentencemaster",
            "english_twopicsoneword",
            "english_wordtrip",

            "marathi_crossword",
            "marathi_wordsearch",
            "marathi_sentencemaster",
            "marathi_twopicsoneword",
            "marathi_wordtrip",

            "hindi_crossword",
            "hindi_wordsearch",
            "hindi_sentencemaster",
            "hindi_twopicsoneword",
            "hindi_wordtrip"
        };

        public static readonly List<string> MODES = new List<string>()
        {
            "classic",
            "theme",
            "paid",
            "twoplayer"
        };

        /// <summary>
        /// Every per-difficulty field group below follows this same general, easy, medium, hard,
        /// superhard sequence.
        /// </summary>
        public static readonly List<string> DIFFICULTIES = new List<string>()
        {
            "general",
            "easy",
            "medium",
            "hard",
            "superhard"
        };

        /// <summary>
        /// One language object per UI language, created once here and shared by every reader, in
        /// the same order as LANGUAGES_UI.
        /// </summary>
        public static readonly List<MyLanguage> MYLANGUAGE = new List<MyLanguage>()
        {
            new MyLanguageEnglish(),
            new MyLanguageMarathi(),
            new MyLanguageHindi()
        };

        /// <summary>
        /// Eleven store ids: four coin packages first, then seven hint packages whose names grow
        /// from 10 to 1000.
        /// </summary>
        public static readonly List<string> IAP_STORE_IDS_LIST = new List<string>()
        {
            "buycoins1",
            "buycoins2",
            "buycoins3",
            "buycoins4",

            "buyhintsfor10",
            "buyhintsfor30",
            "buyhintsfor50",
            "buyhintsfor100",
            "buyhintsfor200",
            "buyhintsfor500",
            "buyhintsfor1000"
        };

        public static readonly int FIRST_TIME_TAKE_AWAY_COINS = 100;
        public static readonly int INTERSTITIAL_AD_NUMBER = 3;
        public static readonly int HINT_LEVEL_NUMBER = 5;

        /// <summary>
        /// Each threshold list holds exactly two ascending values. Crossword and word search share
        /// identical pairs, rising from 45 and 60 for general and easy to 75 and 120 for superhard.
        /// </summary>
        public static readonly List<int> CROSSWORD_GENERAL_TIME_THRESHOLDS = new List<int>() { 45, 60 };
        public static readonly List<int> CROSSWORD_EASY_TIME_THRESHOLDS = new List<int>() { 45, 60 };
        public static readonly List<int> CROSSWORD_MEDIUM_TIME_THRESHOLDS = new List<int>() { 60, 80 };
        public static readonly List<int> CROSSWORD_HARD_TIME_THRESHOLDS = new List<int>() { 60, 100 };
        public static readonly List<int> CROSSWORD_SUPERHARD_TIME_THRESHOLDS = new List<int>() { 75, 120 };

        public static readonly List<int> WORDSEARCH_GENERAL_TIME_THRESHOLDS = new List<int>() { 45, 60 };
        public static readonly List<int> WORDSEARCH_EASY_TIME_THRESHOLDS = new List<int>() { 45, 60 };
        public static readonly List<int> WORDSEARCH_MEDIUM_TIME_THRESHOLDS = new List<int>() { 60, 80 };
        public static readonly List<int> WORDSEARCH_HARD_TIME_THRESHOLDS = new List<int>() { 60, 100 };
        public static readonly List<int> WORDSEARCH_SUPERHARD_TIME_THRESHOLDS = new List<int>() { 75, 120 };

        /// <summary>
        /// Sentence master and word trip share smaller pairs, where easy (15, 25) sits below
        /// general (25, 35).
        /// </summary>
        public static readonly List<int> SENTENCEMASTER_GENERAL_TIME_THRESHOLDS = new List<int>() { 25, 35 };
        public static readonly List<int> SENTENCEMASTER_EASY_TIME_THRESHOLDS = new List<int>() { 15, 25 };
        public static readonly List<int> SENTENCEMASTER_MEDIUM_TIME_THRESHOLDS = new List<int>() { 20, 30 };
        public static readonly List<int> SENTENCEMASTER_HARD_TIME_THRESHOLDS = new List<int>() { 30, 45 };
        public static readonly List<int> SENTENCEMASTER_SUPERHARD_TIME_THRESHOLDS = new List<int>() { 40, 60 };

        public static readonly List<int> WORDTRIP_GENERAL_TIME_THRESHOLDS = new List<int>() { 25, 35 };
        public static readonly List<int> WORDTRIP_EASY_TIME_THRESHOLDS = new List<int>() { 15, 25 };
        public static readonly List<int> WORDTRIP_MEDIUM_TIME_THRESHOLDS = new List<int>() { 20, 30 };
        public static readonly List<int> WORDTRIP_HARD_TIME_THRESHOLDS = new List<int>() { 30, 45 };
        public static readonly List<int> WORDTRIP_SUPERHARD_TIME_THRESHOLDS = new List<int>() { 40, 60 };

        /// <summary>
        /// Only sentence master has a fixed time per difficulty, and both of its threshold values
        /// stay below that time. For example, easy has 15 and 25 against 30, and superhard has 40
        /// and 60 against 75.
        /// </summary>
        public static readonly float SENTENCEMASTER_GENERAL_TIME = 50;
        public static readonly float SENTENCEMASTER_EASY_TIME = 30;
        public static readonly float SENTENCEMASTER_MEDIUM_TIME = 45;
        public static readonly float SENTENCEMASTER_HARD_TIME = 60;
        public static readonly float SENTENCEMASTER_SUPERHARD_TIME = 75;
        public static readonly float SENTENCEMASTER_TIME_DEDUCTION = 5;

        /// <summary>
        /// Two pics one word uses the same 45 and 60 pair for all five difficulties.
        /// </summary>
        public static readonly List<int> TWOPICSONEWORD_GENERAL_TIME_THRESHOLDS = new List<int>() { 45, 60 };
        public static readonly List<int> TWOPICSONEWORD_EASY_TIME_THRESHOLDS = new List<int>() { 45, 60 };
        public static readonly List<int> TWOPICSONEWORD_MEDIUM_TIME_THRESHOLDS = new List<int>() { 45, 60 };
        public static readonly List<int> TWOPICSONEWORD_HARD_TIME_THRESHOLDS = new List<int>() { 45, 60 };
        public static readonly List<int> TWOPICSONEWORD_SUPERHARD_TIME_THRESHOLDS = new List<int>() { 45, 60 };

        /// <summary>
        /// Coin amounts follow the same 5, 5, 7, 10, 12 progression from general to superhard in
        /// each of the five gameplay groups.
        /// </summary>
        public static readonly int CROSSWORD_GENERAL_COINS = 5;
        public static readonly int CROSSWORD_EASY_COINS = 5;
        public static readonly int CROSSWORD_MEDIUM_COINS = 7;
        public static readonly int CROSSWORD_HARD_COINS = 10;
        public static readonly int CROSSWORD_SUPERHARD_COINS = 12;

        public static readonly int WORDSEARCH_GENERAL_COINS = 5;
        public static readonly int WORDSEARCH_EASY_COINS = 5;
        public static readonly int WORDSEARCH_MEDIUM_COINS = 7;
        public static readonly int WORDSEARCH_HARD_COINS = 10;
        public static readonly int WORDSEARCH_SUPERHARD_COINS = 12;

        public static readonly int SENTENCEMASTER_GENERAL_COINS = 5;
        public static readonly int SENTENCEMASTER_EASY_COINS = 5;
        public static readonly int SENTENCEMASTER_MEDIUM_COINS = 7;
        public static readonly int SENTENCEMASTER_HARD_COINS = 10;
        public static readonly int SENTENCEMASTER_SUPERHARD_COINS = 12;

        public static readonly int TWOPICSONEWORD_GENERAL_COINS = 5;
        public static readonly int TWOPICSONEWORD_EASY_COINS = 5;
        public static readonly int TWOPICSONEWORD_MEDIUM_COINS = 7;
        public static readonly int TWOPICSONEWORD_HARD_COINS = 10;
        public static readonly int TWOPICSONEWORD_SUPERHARD_COINS = 12;

        public static readonly int WORDTRIP_GENERAL_COINS = 5;
        public static readonly int WORDTRIP_EASY_COINS = 5;
        public static readonly int WORDTRIP_MEDIUM_COINS = 7;
        public static readonly int WORDTRIP_HARD_COINS = 10;
        public static readonly int WORDTRIP_SUPERHARD_COINS = 12;

        /// <summary>
        /// The three rates shown here are all 25, while two pics one word splits into a smaller
        /// letter rate (15) and a larger word rate (40).
        /// </summary>
        public static readonly int CROSSWORD_HINT_RATE = 25;
        public static readonly int WORDSEARCH_HINT_RATE = 25;
        public static readonly int SENTENCEMASTER_HINT_RATE = 25;
        public static readonly int TWOPICSONEWORD_LETTER_HINT_RATE = 15;
        public static readonly int TWOPICSONEWORD_WORD_HINT_RATE = 40;

        /// <summary>
        /// Review (25) is set above rate (10), which equals the daily amount; the hint bonuses
        /// below keep the same ranking.
        /// </summary>
        public static readonly int DAILY_FREE_COINS = 10;
        public static readonly int RATE_US_COINS = 10;
        public static readonly int REVIEW_US_COINS = 25;

        public static readonly int DAILY_FREE_HINTS = 1;
        public static readonly int RATE_US_HINTS = 5;
        public static readonly int REVIEW_US_HINTS = 10;
    }
}
