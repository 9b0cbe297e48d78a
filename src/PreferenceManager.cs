/*
 * Keeps the game's persistent state in Unity PlayerPrefs behind static getters and setters: coin
 * and hint totals, the chosen language, onboarding and rate/review flags, per-pack progress,
 * daily-level and coin-claim dates, version strings and a daily attempt counter. Most getters and
 * setters pair up on one key, the getter supplying a fallback when the key is absent. The coin and
 * hint setters add to the stored total instead of overwriting it. Pack and daily-level keys are
 * composed from their arguments, so identical arguments address the same entry. Some setters call
 * PlayerPrefs.Save at once; the rest leave the write pending.
 */
using UnityEngine;
using System;

namespace AllInOneWordGame {
    public static class PreferenceManager {

        /// <summary>
        /// PlayerPrefs key names; renaming one orphans values already saved on existing installs,
        /// since reads then fall back to their defaults.
        /// </summary>
        static readonly string languageSelectedPrefName = "language_selected";
        static readonly string totalCoinsPrefName = "total_coins";
        static readonly string lastCoinClaimedDatePrefName = "last_coin_claimed_date";
        static readonly string onBoardingLanguagePrefName = "onboarding_language";
        static readonly string buildVersionNamePrefName = "build_version_name";
        static readonly string buildDbVersionNamePrefName = "build_db_version_name";
        static readonly string hintVersionNamePrefName = "hint_version_name";
        static readonly string rateUsStatusPrefName = "rate_us_status";
        static readonly string reviewUsStatusPrefName = "review_us_status";
        static readonly string onlineVersionPrefName = "online_version";
        static readonly string totalHintPrefName = "total_hints";

        //Coin bank
        public static int GetCoinsCount () {
            // 0 when nothing has been saved yet.
            int result = PlayerPrefs.GetInt (PreferenceManager.totalCoinsPrefName, 0);

            return result;
        }

        /// <summary>
        /// Adds the argument to the stored total rather than replacing it: with 50 stored, passing
        /// 20 stores 70 and passing -20 stores 30. Saves immediately.
        /// </summary>
        public static void SetCoinsCount (int pCoinsCount) {
            PlayerPrefs.SetInt (PreferenceManager.totalCoinsPrefName, PreferenceManager.GetCoinsCount () + pCoinsCount);
            PlayerPrefs.Save ();
        }

        //Hints
        public static int GetHintsCount () {
            int result = PlayerPrefs.GetInt (PreferenceManager.totalHintPrefName, 0);

            return result;
        }

        /// <summary>
        /// Adds to the stored hint total the same way SetCoinsCount adds to coins, then saves.
        /// </summary>
        public static void SetHintsCount (int pHintsCount) {
            // Logs the new total and, on the next line, the amount added; the total equals what
            // the next line stores.
            Debug.Log (GetHintsCount() + pHintsCount + "\n" + pHintsCount);
            PlayerPrefs.SetInt (PreferenceManager.totalHintPrefName, PreferenceManager.GetHintsCount () + pHintsCount);
            PlayerPrefs.Save ();
        }

        //On_Boarding_Language
        public static int GetOnBoardingValue () {
            int result = PlayerPrefs.GetInt (PreferenceManager.onBoardingLanguagePrefName, 0);

            return result;
        }

        /// <summary>
        /// No Save call here, so the value reaches disk only at a later PlayerPrefs.Save, from
        /// another setter or when Unity saves on quit.
        /// </summary>
        public static void SetOnBoardingValue (int onBoardingStatus) {
            PlayerPrefs.SetInt (PreferenceManager.onBoardingLanguagePrefName, onBoardingStatus);
        }

        //Language
        public static string GetLanguageSelected () {
            // With no default argument, PlayerPrefs returns an empty string when no language has
            // been saved.
            string languageSelected = PlayerPrefs.GetString (PreferenceManager.languageSelectedPrefName);

            return languageSelected;
        }

        public static void SetLanguageSelected (string pLanguageSelected) {
            PlayerPrefs.SetString (PreferenceManager.languageSelectedPrefName, pLanguageSelected);
            PlayerPrefs.Save ();
        }

        /// <summary>
        /// The key joins all five parts with underscores: language "x", "crossword", "classic",
        /// "easy" and pack 3 give "x_crossword_classic_easy_pack_3". The caller supplies the
        /// fallback for packs never written.
        /// </summary>
        public static int GetPackStatus (string language, string game, string mode, string difficulty, int pack, int defaultValue) {
            string  packString = language + "_" + game + "_" + mode + "_" + difficulty + "_" + "pack_" + pack;
            int     result = PlayerPrefs.GetInt (packString, defaultValue);

            return result;
        }

        /// <summary>
        /// Must compose the key exactly as GetPackStatus does, or the two will address different
        /// entries.
        /// </summary>
        public static void SetPackStatus (string language, string game, string mode, string difficulty, int pack, int pLevelNumber) {
            string  packString = language + "_" + game + "_" + mode + "_" + difficulty + "_" + "pack_" + pack;
            Debug.Log (packString + " ----> " + pLevelNumber);
            PlayerPrefs.SetInt (packString, pLevelNumber);
            PlayerPrefs.Save ();
        }

        /// <summary>
        /// Returns whole days since the stored date. The stored date is a midnight value from
        /// DateTime.Today, so the result is 0 on the same day and 1 on the next. When nothing is
        /// stored, the fixed default date gives a large positive number. Parsing uses the current
        /// culture, just as writing does, and the default is written in it too.
        /// </summary>
        public static int GetDailyLevelStatus (string language, string game) {
            // The "temp_" prefix keeps this key apart from the pack keys; SetDailyLevelStatus
            // builds the identical string.
            string  packString = ("temp_" + language + "_" + game);
            DateTime    time = DateTime.Parse (PlayerPrefs.GetString (packString, new DateTime (2018, 12, 1).ToString ()));
            int         result = (DateTime.Today - time).Days;

            return result;
        }

        public static void SetDailyLevelStatus (string language, string game) {
            string  packString = ("temp_" + language + "_" + game);
            // DateTime.Today has no time part, so repeated calls on one day store the same text.
            PlayerPrefs.SetString (packString, DateTime.Today.ToString ());
            PlayerPrefs.Save ();
        }

        /// <summary>
        /// Takes a ready-made key; to touch an entry read by GetPackStatus the caller must pass the
        /// same underscore-joined string.
        /// </summary>
        public static void SetPackStatusIAP(string pref_name, int pLevelNumber) {
            Debug.Log(pref_name + " ----> " + pLevelNumber);
            PlayerPrefs.SetInt(pref_name, pLevelNumber);
            PlayerPrefs.Save();
        }
        //Last Coin Claimed Date
        public static string GetLastCoinClaimedDate () {
            // Returned as text, not a DateTime; the fallback is a fixed past date formatted with
            // the current culture, so callers parse it the way SetLastCoinClaimedDate wrote it.
            string lastCoinClaimedDate = PlayerPrefs.GetString (PreferenceManager.lastCoinClaimedDatePrefName, new DateTime (2018, 11, 13).ToString ());
            return lastCoinClaimedDate;
        }

        public static void SetLastCoinClaimedDate () {
            DateTime    presentDate = System.DateTime.Now;
            // Concatenation calls DateTime.ToString, giving current-culture text with the time of
            // day, unlike the midnight-only dates stored by the daily setters. No Save follows.
            string      timeStamp = string.Empty + presentDate;
            PlayerPrefs.SetString (PreferenceManager.lastCoinClaimedDatePrefName, timeStamp);
        }

        //Build Version
        public static string GetBuildInfo () {
            // "default" stands for no stored build version; the same fallback is used by the DB,
            // hint and online version getters.
            string buildVersionName = PlayerPrefs.GetString (PreferenceManager.buildVersionNamePrefName, "default");
            return buildVersionName;
        }

        public static void SetBuildInfo (string buildVersionName) {
            // Null or empty names are ignored, so the previous value or the "default" fallback
            // survives.
            if (!string.IsNullOrEmpty (buildVersionName)) {
                PlayerPrefs.SetString (PreferenceManager.buildVersionNamePrefName, buildVersionName);
                PlayerPrefs.Save ();
            }
        }

        //Build DB Version
        public static string GetDbBuildInfo () {
            string buildVersionName = PlayerPrefs.GetString (PreferenceManager.buildDbVersionNamePrefName, "default");
            return buildVersionName;
        }

        public static void SetDbBuildInfo (string buildVersionName) {
            if (!string.IsNullOrEmpty (buildVersionName)) {
                PlayerPrefs.SetString (PreferenceManager.buildDbVersionNamePrefName, buildVersionName);
                PlayerPrefs.Save ();
            }
        }

        //Hint Version
        public static string GetCoinToHint () {
            string hintVersionName = PlayerPrefs.GetString (PreferenceManager.hintVersionNamePrefName, "default");
            return hintVersionName;
        }

        /// <summary>
        /// Unlike the build setters, this stores its argument without a null-or-empty check.
        /// </summary>
        public static void SetCoinToHint (string hintVersionName) {
            PlayerPrefs.SetString (PreferenceManager.hintVersionNamePrefName, hintVersionName);
            PlayerPrefs.Save ();
        }

        //Rate Us Status
        public static int GetRateUsStatus () {
            int rateUsStatus = PlayerPrefs.GetInt (PreferenceManager.rateUsStatusPrefName, 0);

            return rateUsStatus;
        }

        public static void SetRateUsStatus (int rateUsStatus) {
            PlayerPrefs.SetInt (PreferenceManager.rateUsStatusPrefName, rateUsStatus);
            PlayerPrefs.Save ();
        }


        //Review Us Status
        public static int GetReviewUsStatus () {
            int reviewUsStatus = PlayerPrefs.GetInt (PreferenceManager.reviewUsStatusPrefName, 0);

            return reviewUsStatus;
        }

        /// <summary>
        /// Written without Save, unlike SetRateUsStatus.
        /// </summary>
        public static void SetReviewUsStatus (int reviewUsStatus) {
            PlayerPrefs.SetInt (PreferenceManager.reviewUsStatusPrefName, reviewUsStatus);
        }

        //Online Version
        public static string GetOnlineVersionName () {
            string versionName = PlayerPrefs.GetString (PreferenceManager.onlineVersionPrefName, "default");
            return versionName;
        }

        public static void SetOnlineVersionName (string versionName) {
            PlayerPrefs.SetString (PreferenceManager.onlineVersionPrefName, versionName);
            PlayerPrefs.Save ();
        }

        //Daily attempts
        public static string GetLastAttemptDate() {
            // The fallback is the four-letter text "null", not a null reference, so comparisons
            // must use that string.
            string lastAttemptDate = PlayerPrefs.GetString("Last_Attempt_Date", "null");
            return lastAttemptDate;
        }

        public static void SetLastAttemptDate() {
            // Now.Date drops the time, so every call on one day stores identical text.
            DateTime presentDate = System.DateTime.Now.Date;
            string timeStamp = string.Empty + presentDate;
            PlayerPrefs.SetString("Last_Attempt_Date", timeStamp);
        }

        public static int GetTodaysAttemptNumber() {
            int todaysAttemptNumber = PlayerPrefs.GetInt("Todays_Attempt_Number", 0);
            return todaysAttemptNumber;
        }

        /// <summary>
        /// Overwrites rather than adds, unlike the coin and hint setters; no Save follows.
        /// </summary>
        public static void SetTodaysAttemptNumber(int attemptNumber) {
            PlayerPrefs.SetInt("Todays_Attempt_Number", attemptNumber);
        }
    }
}
