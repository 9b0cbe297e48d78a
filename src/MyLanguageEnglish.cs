/*
 * Supplies the English interface text by overriding MyLanguage, plus the font path and a font size
 * factor for drawing it. Most members return a fixed literal; the rest choose text from an
 * argument: a game, mode or difficulty key via a string switch, a pack or level name by whether it
 * parses as an integer, a completion title drawn at random from a star-count pool, and two-player
 * turn and winner text. Some literals carry leading or trailing spaces so they can be joined to
 * numbers. The letter list and the comma string hold the same 26 capitals in the same order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AllInOneWordGame {
    public class MyLanguageEnglish : MyLanguage {

        public MyLanguageEnglish () {
        }

        /// <summary>
        /// Returns the font path for this set; the Hindi and Marathi sets both return a different
        /// path from this one.
        /// </summary>
        public override string GetFontPath () {
            return "Fonts/english";
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "wordtrip" gives "WORD TRIP", but "WordTrip", an
        /// unknown key or null falls to the default branch.
        /// </summary>
        public override string GetGameTitle(string pGamePlayName) {
            string  title = string.Empty;
            switch (pGamePlayName){
                case "crossword":
                    title = "CROSSWORD";
                    break;
                case "wordsearch":
                    title = "WORD SEARCH";
                    break;
                case "sentencemaster":
                    title = "SENTENCE MASTER";
                    break;
                case "twopicsoneword":
                    title = "2 PICS 1 WORD";
                    break;
                case "wordtrip":
                    title = "WORD TRIP";
                    break;
                // Unknown keys reuse the crossword title, so every branch of this method returns a
                // non-empty title.
                default:
                    title = "CROSSWORD";
                    break;
            }

            return title;
        }

        /// <summary>
        /// Returns 1 as the font size factor; the Hindi and Marathi sets return 1.1.
        /// </summary>
        public override float GetFontSizePercentage () {
            return 1f;
        }

        public override string GetLanguageTitle () {
            return "ENGLISH";
        }

        public override string GetLanguagePanelTitle () {
            return "LANGUAGE";
        }

        public override string GetOkButtonText () {
            return "OK";
        }

        /// <summary>
        /// For a numeric name this returns only the prefix "Pack ", not the number; any other name
        /// is returned unchanged. Example: "3" gives "Pack ", "Animals" gives "Animals".
        /// </summary>
        public override string GetPackInitial (string packName) {
            try {
                // The parsed value is discarded; the call only tests whether the name is an
                // integer. Surrounding whitespace, as in " 7 ", still parses. Non-numeric text
                // throws FormatException, null throws ArgumentNullException and a value beyond int
                // range such as "99999999999" throws OverflowException, and all three take the
                // catch path.
                int.Parse (packName);
                return "Pack ";
            } catch (System.Exception) {
                // A null name comes back as null.
                return packName;
            }
        }

        public override string GetPackHeading () {
            return "PACKS";
        }

        /// <summary>
        /// Unlike GetGameTitle there is no default branch, so an unknown or null mode key yields an
        /// empty string.
        /// </summary>
        public override string GetModeName(string myMode) {
            string modeName = string.Empty;
            switch (myMode) {
                case "classic":
                    modeName = "CLASSIC";
                    break;
                case "theme":
                    modeName = "THEME";
                    break;
                case "paid":
                    modeName = "PAID";
                    break;
                case "twoplayer":
                    modeName = "TWO PLAYER";
                    break;
            }

            return modeName;
        }

        /// <summary>
        /// Keys are matched exactly; anything other than the five listed keys, including different
        /// casing, leaves the result empty.
        /// </summary>
        public override string GetDifficultyName(string myDiff) {
            string difficultyName = string.Empty;
            switch (myDiff){
                case "general":
                    difficultyName = "GENERAL";
                    break;
                case "easy":
                    difficultyName = "EASY";
                    break;
                case "medium":
                    difficultyName = "MEDIUM";
                    break;
                case "hard":
                    difficultyName = "HARD";
                    break;
                case "superhard":
                    difficultyName = "SUPER HARD";
                    break;
            }

            return difficultyName;
        }

        public override string GetTwoPlayerButtonName() {
            return "Let's Play";
        }

        /// <summary>
        /// Same integer test as GetPackInitial: "12" gives the prefix "Level " without the number,
        /// while a non-numeric or null name is returned as given.
        /// </summary>
        public override string GetLevelInitial (string levelName) {
            try {
                int.Parse (levelName);
                return "Level ";
            } catch (System.Exception) {
                return levelName;
            }
        }

        public override string GetLevelHeading () {
            return "LEVELS";
        }

        /// <summary>
        /// The trailing space lets a level number follow directly, e.g. "Level " + 5 reads "Level
        /// 5".
        /// </summary>
        public override string GetGamePlayLevelHeading () {
            return "Level ";
        }

        public override string GetPausePanelTitle () {
            return "PAUSE";
        }

        public override string GetHomeText () {
            return "Home";
        }

        public override string GetLevelSelectText () {
            return "Level";
        }

        public override string GetResumeText () {
            return "Resume";
        }

        /// <summary>
        /// Maps a star count to one of three word pools and returns a random entry from that pool.
        /// </summary>
        public override string GetLevelCompletedPanelTitle (int starCount) {
            // Pool sizes differ (7, 7 and 13 entries) and the arrays are rebuilt on every call;
            // each pick reads Length, so entries can be added or removed without touching the
            // index code.
            string[]    average = { "NICE", "WELL TRY", "GOOD JOB", "YOU CAN DO BETTER", "GOOD", "IT'S DONE", "FINE" };
            string[]    good = { "NICE", "ELEGANT", "GRACEFUL", "BINGO", "WELL DONE", "ADMIRABLE", "SPLENDID" };
            string[]    awesome = { "AWESOME", "GREAT", "MIND BLOWING", "CONGRATULATIONS", "LOVELY", "STUNNING", "OUT STANDING", "SUPERB", "BRAVO", "FANTASTIC", "EXCELLENT", "TREMENDOUS", "BRILLIANT" };

            string levelCompletedPanelTitle = string.Empty;
            // Only 1, 2 and 3 are handled; 0, a negative count or 4 and above skip every case and
            // return an empty string.
            switch (starCount) {
                //average
                case 1:
                    // UnityEngine.Random.Range with int arguments excludes the maximum, so
                    // Random.Range(0, 7) yields 0 to 6 and never indexes past the end.
                    levelCompletedPanelTitle = average [Random.Range (0, average.Length)];
                    break;
                //good
                case 2:
                    levelCompletedPanelTitle = good [Random.Range (0, good.Length)];
                    break;
                //awesome
                case 3:
                    levelCompletedPanelTitle = awesome [Random.Range (0, awesome.Length)];
                    break;
            }

            return levelCompletedPanelTitle;
        }

        public override string GetNextText () {
            return "Next";
        }

        public override string GetLevelFailPanelTitle () {
            return "LEVEL FAIL";
        }

        public override string GetReplayText() {
            return "Replay";
        }

        public override string GetHintPanelTitle () {
            return "HINT";
        }

        public override string GetRevealALetterText () {
            return "Reveal a letter";
        }

        public override string GetRevealFirstWordText () {
            return "Reveal first word";
        }

        public override string GetRevealSecondWordText () {
            return "Reveal second word";
        }

        public override string GetTodaysLevelText () {
            return "TODAY'S LEVEL";
        }

        public override string GetTodaysLevelGameText () {
            return "(Marathi Crossword)";
        }

        public override string GetStorePanelTitle () {
            return "STORE";
        }

        public override string GetDailyFreeCoinText () {
            return "Daily free coins";
        }

        public override string GetDailyFreeHintText () {
            return "Daily free hint";
        }

        public override string GetClaimText () {
            return "CLAIM";
        }

        /// <summary>
        /// Trailing space so a count can follow, e.g. "Buy " + 100 + " coins" gives "Buy 100
        /// coins".
        /// </summary>
        public override string GetBuyText () {
            return "Buy ";
        }

        /// <summary>
        /// Leading space so this follows a number directly; the earn variants below return the same
        /// text.
        /// </summary>
        public override string GetCoinsText () {
            return " coins";
        }

        public override string GetHintsText () {
            return " hints";
        }

        public override string GetEarnCoinsText () {
            return " coins";
        }

        public override string GetEarnHintsText () {
            return " hints";
        }
         
        /// <summary>
        /// Ends in a space so an amount and an earn suffix can be appended.
        /// </summary>
        public override string GetRateUsAndEarnText () {
            return "Rate us and earn ";
        }

        public override string GetReviewUsAndEarnText () {
            return "Review us and earn ";
        }

        public override string GetNoInternetPanelTitle () {
            return "No Internet Connection";
        }

        public override string GetPoorConnectionPanelTitle () {
            return "Poor connection, Please try again";
        }

        public override string GetInsufficientCoinPanelTitle () {
            return "Insufficient Hints";
        }

        public override string GetUpdatePanelTitle () {
            return "New version is available. Kindly Update.";
        }

        public override string GetUpdatePanelUpdateButtonText () {
            return "Update";
        }

        public override string GetExitPanelTitle () {
            return "Do you want to Exit?";
        }

        public override string GetYesText () {
            return "Yes";
        }

        public override string GetNoText () {
            return "No";
        }

        public override string GetThankYouText () {
            return "THANK YOU";
        }

        // Two player mode

        public override string GetPlayer1Text () {
            return "First Player";
        }

        public override string GetPlayer2Text () {
            return "Second Player";
        }

        /// <summary>
        /// A true argument yields the first player's text, and false yields the second player's
        /// text.
        /// </summary>
        public override string GetPlayersTurn (bool isPlayer1Turn) {
            string  result;
            if (isPlayer1Turn) {
                result = "First Player's Turn";
            } else {
                result = "Second Player's Turn";
            }

            return result;
        }

        /// <summary>
        /// Strict comparisons in both directions: scores 5 and 3 give the first player, 3 and 5 the
        /// second, and any equal pair, including 0 and 0, falls through to "Tie".
        /// </summary>
        public override string GetWinnerText (int player1Score, int player2Score) {
            string  winnerName;
            if (player1Score > player2Score) {
                winnerName = "First Player won";
            } else if (player1Score < player2Score) {
                winnerName = "Second Player won";
            } else {
                winnerName = "Tie";
            }

            return winnerName;
        }

        /// <summary>
        /// Splitting this on commas gives the same 26 entries, in the same order, as
        /// GetRandomLettersList.
        /// </summary>
        public override string GetRandomString () {
            return "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z";
        }

        /// <summary>
        /// Builds a new list on every call, so a caller may shuffle or remove entries without
        /// affecting later calls.
        /// </summary>
        public override List<string> GetRandomLettersList () {
            List<string>    randomLetters = new List<string> ();
            randomLetters.Add ("A");
            randomLetters.Add ("B");
            randomLetters.Add ("C");
            randomLetters.Add ("D");
            randomLetters.Add ("E");
            randomLetters.Add ("F");
            randomLetters.Add ("G");
            randomLetters.Add ("H");
            randomLetters.Add ("I");
            randomLetters.Add ("J");
            randomLetters.Add ("K");
            randomLetters.Add ("L");
            randomLetters.Add ("M");
            randomLetters.Add ("N");
            randomLetters.Add ("O");
            randomLetters.Add ("P");
            randomLetters.Add ("Q");
            randomLetters.Add ("R");
            randomLetters.Add ("S");
            randomLetters.Add ("T");
            randomLetters.Add ("U");
            randomLetters.Add ("V");
            randomLetters.Add ("W");
            randomLetters.Add ("X");
            randomLetters.Add ("Y");
            randomLetters.Add ("Z");

            return randomLetters;
        }
    }
}
