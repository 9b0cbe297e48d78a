/*
 * Supplies the Marathi interface text by overriding MyLanguage, following the same selection logic
 * as the English and Hindi sets. Game, mode and difficulty keys go through exact string switches,
 * pack and level names through an integer parse test, completion titles through a random pick from
 * a star-count pool, and two-player results through a score comparison. Font path, size factor,
 * the letter list and many literals match the Hindi set, while the game titles, pools and phrasing
 * differ in places.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AllInOneWordGame {
    public class MyLanguageMarathi : MyLanguage {

        /// <summary>
        /// Holds no state; every member computes its result from constants and arguments.
        /// </summary>
        public MyLanguageMarathi () {

        }

        /// <summary>
        /// Same path as the Hindi set; the English set uses a different one.
        /// </summary>
        public override string GetFontPath () {
            return "Fonts/marathi";
        }

        /// <summary>
        /// Case-sensitive exact matching; "wordsearch" selects its own branch, while "WordSearch",
        /// an unknown key or null goes to the default.
        /// </summary>
        public override string GetGameTitle(string pGamePlayName) {
            string title = string.Empty;

            switch (pGamePlayName) {
                case "crossword":
                    title = "xBdkoDe";
                    break;
                case "wordsearch":
                    title = "xBdxo2";
                    break;
                case "sentencemaster":
                    title = "vaKygu=";
                    break;
                case "twopicsoneword":
                    title = "Ê ic5 É xBd"; 
                    break;
                case "wordtrip":
                    title = "xBd p/vas";
                    break;
                // Falls back to the crossword title, so no key yields an empty result.
                default:
                    title = "xBdkoDe";
                    break;
            }

            return title;
        }

        /// <summary>
        /// 1.1, the same factor as the Hindi set and 10 percent above the English 1.
        /// </summary>
        public override float GetFontSizePercentage () {
            return 1.1f;
        }

        public override string GetLanguageTitle () {
            return "mra#I";
        }

        public override string GetLanguagePanelTitle () {
            return "wa8a";
        }

        public override string GetOkButtonText () {
            return "Aoke";
        }

        /// <summary>
        /// "7" parses, so the fixed prefix literal is returned without the number; "Fruits" fails
        /// to parse and is returned unchanged.
        /// </summary>
        public override string GetPackInitial (string packName) {
            try {
                // Only the throw matters: FormatException, OverflowException for values past int
                // range, or ArgumentNullException for null all take the catch path.
                int.Parse (packName);
                return "pšk ";
            } catch (System.Exception) {
                return packName;
            }
        }

        public override string GetPackHeading () {
            return "pšKs";
        }

        /// <summary>
        /// Four mode keys; any other value, null included, leaves the result empty.
        /// </summary>
        public override string GetModeName(string myMode) {
            // Stays empty when no case matches, since the switch has no default.
            string modeName = string.Empty;
            switch (myMode) {
                case "classic":
                    modeName = "Klaisk";
                    break;
                case "theme":
                    modeName = "4Im";
                    break;
                case "paid":
                    modeName = "peD";
                    break;
                case "twoplayer":
                    modeName = "Ê PleAr"; 
                    break;
            }

            return modeName;
        }

        /// <summary>
        /// Five difficulty keys, matched exactly; anything else returns an empty string.
        /// </summary>
        public override string GetDifficultyName(string myDiff) {
            string difficultyName = string.Empty;
            switch (myDiff){
                case "general":
                    difficultyName = "samaNy";
                    break;
                case "easy":
                    difficultyName = "sope"; 
                    break;
                case "medium":
                    difficultyName = "m@ym";
                    break;
                case "hard":
                    difficultyName = "k#I`";
                    break;
                case "superhard":
                    difficultyName = "qUp k#I`";
                    break;
            }

            return difficultyName;
        }

        public override string GetTwoPlayerButtonName() {
            return "cla qe;Uya";
        }

        /// <summary>
        /// Integer test as in GetPackInitial; the returned prefix ends in a space so a number can
        /// follow it.
        /// </summary>
        public override string GetLevelInitial (string levelName) {
            try {
                int.Parse (levelName);
                return "leVhl ";
            } catch (System.Exception) {
                return levelName;
            }
        }

        public override string GetLevelHeading () {
            return "leVhLs";
        }

        /// <summary>
        /// Identical to the level prefix above, trailing space included.
        /// </summary>
        public override string GetGamePlayLevelHeading () {
            return "leVhl ";
        }

        public override string GetPausePanelTitle () {
            return "pašz";
        }

        public override string GetHomeText () {
            return "hom";
        }

        public override string GetLevelSelectText () {
            return "leVhLs";
        }

        public override string GetResumeText () {
            return "irZyUm";
        }

        /// <summary>
        /// Chooses a pool by star count and returns one random entry; counts other than 1, 2 and 3
        /// return an empty string.
        /// </summary>
        public override string GetLevelCompletedPanelTitle (int starCount) {
            // Pool sizes are 6, 6 and 11 and the arrays are rebuilt per call; indexing uses
            // Length, so pools can be resized freely.
            string[]    average = { "7an", "su.dr", "Aiwn.dn", "#Ik", "ca.gla p/yTn", "ASsl" };
            string[]    good = { "mSt", "sureq", "Are va", "vahva", "xaBbs", "huxar" };
            string[]    awesome = { "kDk", "]T¡®", "Ap/itm", "]Ttm", "zkas", "tUc re", "jbrdSt", "ly warI", "0kc n.br", "qtrnak", "p/x.snIy" };

            string levelCompletedPanelTitle = string.Empty;
            switch (starCount) {
                //average
                case 1:
                    // With six entries, Random.Range(0, 6) gives 0 through 5; the integer overload
                    // never returns its upper bound.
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
            return "neKS3";
        }

        public override string GetLevelFailPanelTitle () {
            return "leVhl fel";
        }

        public override string GetReplayText () {
            return "irPle";
        }

        public override string GetHintPanelTitle () {
            return "ih.3";
        }

        public override string GetRevealALetterText () {
            return "É A9r daqva";
        }

        public override string GetRevealFirstWordText () {
            return "pihla xBd daqva";
        }

        public override string GetRevealSecondWordText () {
            return "dusra xBd daqva";
        }

        public override string GetTodaysLevelText () {
            return "AajcI leVhl";
        }

        public override string GetTodaysLevelGameText () {
            return "Ümra#I xBdkoDeÝ";
        }

        public override string GetStorePanelTitle () {
            return "S3oAr";
        }

        public override string GetDailyFreeCoinText () {
            return "dEink moft mud/a";
        }

        public override string GetDailyFreeHintText () {
            return "dEink moft ih.3";
        }

        public override string GetClaimText () {
            return "Klem";
        }

        public override string GetBuyText () {
            return "";
        }

        /// <summary>
        /// Leading space so the suffix attaches to a number.
        /// </summary>
        public override string GetCoinsText () {
            return " mud/a qredI kra";
        }

        public override string GetHintsText () {
            return " ih.3 qredI kra";
        }

        /// <summary>
        /// Earn suffixes differ from the purchase suffixes above, as in the Hindi set.
        /// </summary>
        public override string GetEarnCoinsText () {
            return " mud/a kmva";
        }

        public override string GetEarnHintsText () {
            return " ih.3 kmva";
        }

        /// <summary>
        /// Trailing space for an appended amount and suffix.
        /// </summary>
        public override string GetRateUsAndEarnText () {
            return "re3 kra Aai` ";
        }

        public override string GetReviewUsAndEarnText () {
            return "irVhU ilha Aai` ";
        }

        public override string GetNoInternetPanelTitle () {
            return "[.3rne3 kneKxn nahI Aahe";
        }

        public override string GetPoorConnectionPanelTitle () {
            return "Apure [.3rne3 kneKxn, k<pya puNha p/yTn kra";
        }

        public override string GetInsufficientCoinPanelTitle () {
            return "ApyaRPt ih.3";
        }

        public override string GetUpdatePanelTitle () {
            return "nve VhjRn ]plB2 Aahe| k<pya ApDe3 kra|";
        }

        public override string GetUpdatePanelUpdateButtonText () {
            return "ApDe3 kra";
        }

        public override string GetExitPanelTitle () {
            return "tuMhI baher pDU [iC7ta ka?";
        }

        public override string GetYesText () {
            return "hoy";
        }

        public override string GetNoText () {
            return "nahI";
        }

        public override string GetThankYouText () {
            return "2Nyvad";
        }

        public override string GetPlayer1Text () {
            return "pihla Pleyr";
        }

        public override string GetPlayer2Text () {
            return "dusra Pleyr";
        }

        /// <summary>
        /// A true argument yields the first player's text, as in the other languages.
        /// </summary>
        public override string GetPlayersTurn (bool isPlayer1Turn) {
            string  playersTurn;
            if (isPlayer1Turn) {
                playersTurn = "pihLya Pleyr ca 3nR";
            } else {
                playersTurn = "dus–ya Pleyr ca 3nR";
            }

            return playersTurn;
        }

        /// <summary>
        /// Strict greater-than and less-than checks; only equal scores, e.g. 4 and 4, reach the
        /// last literal.
        /// </summary>
        public override string GetWinnerText (int player1Score, int player2Score) {
            string  winnerText;
            if (player1Score > player2Score) {
                winnerText = "pihla Pleyr ij.kla";
            } else if (player1Score < player2Score) {
                winnerText = "dusra Pleyr ij.kla";
            } else {
                winnerText = "3ay";
            }

            return winnerText;
        }

        /// <summary>
        /// Comma-separated form of GetRandomLettersList, entry for entry, and identical to the
        /// Hindi set's string.
        /// </summary>
        public override string GetRandomString () {
            return "ik,la,A,ma,d,D,id,ih,na,in,ja,ij,ir,ra,pa,ip,wa,iw,in,na,il,ga,ig,fa,if,ib,b";
        }

        /// <summary>
        /// Returns a fresh 27-entry list each call, so callers may change it; two entries are
        /// listed twice, doubling their chance in a uniform pick.
        /// </summary>
        public override List<string> GetRandomLettersList () {
            List<string>    randomLetters = new List<string> ();
            randomLetters.Add ("ik");
            randomLetters.Add ("la");
            randomLetters.Add ("A");
            randomLetters.Add ("ma");
            randomLetters.Add ("d");
            randomLetters.Add ("D");
            randomLetters.Add ("id");
            randomLetters.Add ("ih");
            randomLetters.Add ("na");
            randomLetters.Add ("in");
            randomLetters.Add ("ja");
            randomLetters.Add ("ij");
            randomLetters.Add ("ir");
            randomLetters.Add ("ra");
            randomLetters.Add ("pa");
            randomLetters.Add ("ip");
            randomLetters.Add ("wa");
            randomLetters.Add ("iw");
            randomLetters.Add ("in");
            randomLetters.Add ("na");
            randomLetters.Add ("il");
            randomLetters.Add ("ga");
            randomLetters.Add ("ig");
            randomLetters.Add ("fa");
            randomLetters.Add ("if");
            randomLetters.Add ("ib");
            randomLetters.Add ("b");

            return randomLetters;
        }
    }
}
