/*
 * Declares, as abstract getters, the UI strings a language must supply, and each language subclass
 * implements them. Scenes reads the active set through UIManager_HomeScene.myLanguage for panel
 * titles, button labels and pack names. It reads ConfigManager.MYLANGUAGE by index for the
 * language buttons' titles. Some getters take arguments, such as a star count, a turn flag or two
 * scores, so the text can vary with them.
 */
using System.Collections.Generic;

namespace AllInOneWordGame {
    /// <summary>
    /// The text set of one UI language; ConfigManager.MYLANGUAGE holds one per entry of
    /// LANGUAGES_UI.
    /// </summary>
    public abstract class MyLanguage {

        public abstract string GetFontPath();
        public abstract string GetGameTitle(string pGamePlayName);
        public abstract float GetFontSizePercentage();
        public abstract string GetLanguageTitle();
        public abstract string GetLanguagePanelTitle();
        public abstract string GetOkButtonText();
        /// <summary>
        /// Scenes passes the pack number as text and appends the same number after the result, so
        /// pack 2 reads as this initial followed by 2.
        /// </summary>
        public abstract string GetPackInitial(string packName);
        public abstract string GetPackHeading();
        /// <summary>
        /// Scenes passes the table's mode keys, classic, theme or paid, and difficulty keys,
        /// general or easy, and joins both results with spaces in the pack label.
        /// </summary>
        public abstract string GetModeName(string myMode);
        public abstract string GetDifficultyName(string myDiff);
        public abstract string GetTwoPlayerButtonName();
        public abstract string GetLevelInitial(string levelName);
        public abstract string GetLevelHeading();
        public abstract string GetGamePlayLevelHeading();
        public abstract string GetPausePanelTitle();
        public abstract string GetHomeText();
        public abstract string GetLevelSelectText();
        public abstract string GetResumeText();
        public abstract string GetLevelCompletedPanelTitle(int starCount);
        public abstract string GetNextText();
        public abstract string GetLevelFailPanelTitle();
        public abstract string GetReplayText();
        public abstract string GetHintPanelTitle();
        public abstract string GetRevealALetterText();
        public abstract string GetRevealFirstWordText();
        public abstract string GetRevealSecondWordText();
        public abstract string GetTodaysLevelText();
        public abstract string GetTodaysLevelGameText();
        public abstract string GetStorePanelTitle();
        public abstract string GetDailyFreeCoinText();
        public abstract string GetDailyFreeHintText();
        public abstract string GetClaimText();
        public abstract string GetBuyText();
        public abstract string GetCoinsText();
        public abstract string GetHintsText();
        public abstract string GetEarnCoinsText();
        public abstract string GetEarnHintsText();
        public abstract string GetRateUsAndEarnText();
        public abstract string GetReviewUsAndEarnText();
        public abstract string GetNoInternetPanelTitle();
        public abstract string GetPoorConnectionPanelTitle();
        public abstract string GetInsufficientCoinPanelTitle();
        public abstract string GetUpdatePanelTitle();
        public abstract string GetUpdatePanelUpdateButtonText();
        public abstract string GetExitPanelTitle();
        public abstract string GetYesText();
        public abstract string GetNoText();
        public abstract string GetThankYouText();
        /// <summary>
        /// Player names and the turn and winner texts serve two-player play, which Scenes offers
        /// only for word search.
        /// </summary>
        public abstract string GetPlayer1Text();
        public abstract string GetPlayer2Text();
        public abstract string GetPlayersTurn(bool isPlayer1Turn);
        public abstract string GetWinnerText(int player1Score, int player2Score);
        public abstract string GetRandomString();
        public abstract List<string> GetRandomLettersList();
    }
}
