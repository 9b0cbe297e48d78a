/*
 * Supplies the Hindi interface text by overriding MyLanguage, with the same method-by-method
 * selection logic as the English set: string switches for game, mode and difficulty keys, an
 * integer test for pack and level names, a random completion title per star count, and score
 * comparison for the winner. It shares its font path and its 1.1 size factor with the Marathi set,
 * and many literals are identical to that set's. The letter list and comma string hold 27 entries,
 * with two entries occurring twice.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AllInOneWordGame {
    public class MyLanguageHindi : MyLanguage {

        public MyLanguageHindi () {
        }

        /// <summary>
        /// Returns the same font path as the Marathi set.
        /// </summary>
        public override string GetFontPath () {
            return "Fonts/marathi";
        }

        /// <summary>
        /// Exact, case-sensitive matching as in the English set; an unknown or null key takes the
        /// default branch.
        /// </summary>
        public override string GetGameTitle(string pGamePlayName) {
            string title = string.Empty;

            switch (pGamePlayName) {
                case "crossword":
                    title = "xBdphelI";
                    break;
                case "wordsearch":
                    title = "xBdqoj";
                    break;
                case "sentencemaster":
                    title = "vaKygu=";
                    break;
                case "twopicsoneword":
                    title = "Ê ic5 É xBd";
                    break;
                case "wordtrip":
                    title = "xBd sfr";
                    break;
                // The default repeats the crossword literal, so a title is returned for any key.
                default:
                    title = "xBdphelI";
                    break;
            }
            return title;
        }

        /// <summary>
        /// A factor of 1.1 against the English set's 1, shared with the Marathi set.
        /// </summary>
        public override float GetFontSizePercentage () {
            return 1.1f;
        }

        public override string GetLanguageTitle () {
            return "ihNdI";
        }

        public override string GetLanguagePanelTitle () {
            return "wa8a";
        }

        public override string GetOkButtonText () {
            return "Aoke";
        }

        /// <summary>
        /// Same integer test as the other sets: a numeric name such as "4" gets the fixed prefix
        /// literal below with its trailing space, not the number; a name that fails to parse,
        /// including null or an out-of-range number, is returned as given.
        /// </summary>
        public override string GetPackInitial (string packName) {
            try {
                // The result is discarded; only whether Parse throws decides the branch.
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
        /// No default branch: a key outside the four listed returns an empty string.
        /// </summary>
        public override string GetModeName(string myMode) {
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
        /// Five difficulty keys are recognised; any other key, or a key in different case, returns
        /// an empty string.
        /// </summary>
        public override string GetDifficultyName(string myDiff) {
            string difficultyName = string.Empty;
            switch (myDiff){
                case "general":
                    difficultyName = "samaNy";
                    break;
                case "easy":
                    difficultyName = "srl";
                    break;
                case "medium":
                    difficultyName = "m@ym";
                    break;
                case "hard":
                    difficultyName = "ki#n";
                    break;
                case "superhard":
                    difficultyName = "Ai2k ki#n";
                    break;
            }

            return difficultyName;
        }

        public override string GetTwoPlayerButtonName() {
            return "clo qele";
        }

        /// <summary>
        /// Numeric names such as "10" get the prefix literal with its trailing space; others come
        /// back unchanged. Null reaches the catch through ArgumentNullException and is returned as
        /// null.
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
        /// Same literal as the level prefix, trailing space included, so a level number can be
        /// appended.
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
        /// Picks a random title from the pool for 1, 2 or 3 stars; any other count returns an empty
        /// string.
        /// </summary>
        public override string GetLevelCompletedPanelTitle (int starCount) {
            // Pools of 10, 7 and 12 entries, rebuilt on each call; the picks below read Length, so
            // resizing a pool needs no other change.
            string[]    average = { "su.dr", "Aiwn.dn", "Pyara", "b2a{ ho", "AC7a", "srahnIy", "b__i!_ya", "#Ik", "q_Ub", "AC7a p/yas" };
            string[]    good = { "Kya qUb", "p/itwaxalI", "ctur", "p/itwavan", "bhut qub", "vahva", "]%m" };
            string[]    awesome = { "mSt", "xabax", "ATyu%m", "Anupm", "xandar", "AwUtpUvR", "Ap/itm", "bhut b!_iya", "zkas", "]T¡®", "jbrdSt", "&e*#" };

            string levelCompletedPanelTitle = string.Empty;
            switch (starCount) {
                //average
                case 1:
                    // Random.Range(0, 10) returns 0 through 9 because the integer overload
                    // excludes its maximum, so the index stays inside the pool.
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
            return "É A9r idqa0";
        }

        public override string GetRevealFirstWordText () {
            return "phla xBd idqa0";
        }

        public override string GetRevealSecondWordText () {
            return "dUsra xBd idqa0";
        }

        public override string GetTodaysLevelText () {
            return "Aaj kI leVhl";
        }

        public override string GetTodaysLevelGameText () {
            return "Ümra#I xBdphelIÝ";
        }

        public override string GetStorePanelTitle () {
            return "S3oAr";
        }

        public override string GetDailyFreeCoinText () {
            return "dEink muFt mud/a";
        }

        public override string GetDailyFreeHintText () {
            return "dEink muFt ih.3";
        }

        public override string GetClaimText () {
            return "Klem";
        }

        public override string GetBuyText () {
            return "";
        }

        /// <summary>
        /// Leading space so the text follows a number, as in the English set.
        /// </summary>
        public override string GetCoinsText () {
            return " mud/a qrIde.";
        }

        public override string GetHintsText () {
            return " ih.3 qrIde.";
        }

        /// <summary>
        /// The earn suffixes differ from the purchase suffixes above, unlike the English set where
        /// both pairs match.
        /// </summary>
        public override string GetEarnCoinsText () {
            return " mud/a kma0.";
        }

        public override string GetEarnHintsText () {
            return " ih.3 kma0.";
        }

        /// <summary>
        /// Trailing space lets an amount and an earn suffix be appended.
        /// </summary>
        public override string GetRateUsAndEarnText () {
            return "re3 kre. AOr ";
        }

        public override string GetReviewUsAndEarnText () {
            return "irVhU ilqe AOr ";
        }

        public override string GetNoInternetPanelTitle () {
            return "[.3rne3 kneKxn nhI. hE";
        }

        public override string GetPoorConnectionPanelTitle () {
            return "2Ima [.3rne3 kneKxn, k<pya pun: p/yas kre.";
        }

        public override string GetInsufficientCoinPanelTitle () {
            return "ApyaRPt ih.3";
        }

        public override string GetUpdatePanelTitle () {
            return "nya VhjRn ]plB2 hE› k<pya ApDe3 kre.›";
        }

        public override string GetUpdatePanelUpdateButtonText () {
            return "ApDe3 kre.";
        }

        public override string GetExitPanelTitle () {
            return "Aap bahr pDna cahte ho?";
        }

        public override string GetYesText () {
            return "ha>";
        }

        public override string GetNoText () {
            return "nhI.";
        }

        public override string GetThankYouText () {
            return "2Nyvad";
        }


        public override string GetPlayer1Text () {
            return "phla Pleyr";
        }

        public override string GetPlayer2Text () {
            return "dUsra Pleyr";
        }

        /// <summary>
        /// A true argument yields the first player's text, mirroring the English set.
        /// </summary>
        public override string GetPlayersTurn (bool isPlayer1Turn) {
            string  playersTurn;
            if (isPlayer1Turn) {
                playersTurn = "phle Pleyr ka 3nR";
            } else {
                playersTurn = "dUsre Pleyr ka 3nR";
            }

            return playersTurn;
        }

        /// <summary>
        /// Scores compare strictly: 2 and 7 give the second-player text, 7 and 2 the first, and
        /// equal scores the third literal.
        /// </summary>
        public override string GetWinnerText (int player1Score, int player2Score) {
            string  winnerText;
            if (player1Score > player2Score) {
                winnerText = "phla Pleyr jIta";
            } else if (player1Score < player2Score) {
                winnerText = "dUsra Pleyr jIta";
            } else {
                winnerText = "3ay";
            }

            return winnerText;
        }

        /// <summary>
        /// Splitting on commas gives the same 27 entries in the same order as GetRandomLettersList.
        /// </summary>
        public override string GetRandomString () {
            return "ik,la,A,ma,d,D,id,ih,na,in,ja,ij,ir,ra,pa,ip,wa,iw,in,na,il,ga,ig,fa,if,ib,b";
        }

        /// <summary>
        /// New list per call with 27 entries; two entries each appear twice, so a uniform pick over
        /// the list returns those two about twice as often as the others (2 in 27 against 1 in 27).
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
