using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

namespace AllInOneWordGame
{
    public class StorePanelManager : MonoBehaviour
    {
        public GameObject noInternetPanel;
        public Button dailyFreeCoinButton;

        private Text coinCountText;
        private Text coinCountTextScore;

        private DateTime PastCoinDate;
        private TimeSpan dayGap;
        public Font english, myFont;
        private string RATE_US_MARKET_LINK = "market://details?id=com.example.crossword_marathi&hl=en";

        void Start()
        {
            coinCountText = GameObject.Find("MainPanel").transform.Find("Header_Main").Find("TotalCoinsDisplay").Find("Button").Find("Text").GetComponent<Text>();
            coinCountTextScore = this.gameObject.transform.Find("Header").Find("TotalCoinsDisplay").Find("Button").Find("Text").GetComponent<Text>();

            PastCoinDate = DateTime.Parse(PreferenceManager.GetLastCoinClaimedDate());
            if(DateTime.Compare(DateTime.Now.Date, PastCoinDate.Date) != 1)
            {
                dailyFreeCoinButton.interactable = false;
                dailyFreeCoinButton.transform.Find("Image").Find("Text").GetComponent<Text>().text = string.Empty;
            }

            if (PreferenceManager.GetRateUsStatus() != 0)
            {
                transform.Find("Scroll View").Find("Viewport").Find("Content").Find("RateUs").GetComponent<Button>().interactable = false;
            }
            if (PreferenceManager.GetReviewUsStatus() != 0)
            {
                transform.Find("Scroll View").Find("Viewport").Find("Content").Find("ReviewUs").GetComponent<Button>().interactable = false;
            }
        }

        void FixedUpdate()
        {
            DateTime timetoday = DateTime.Now;
            if (DateTime.Compare(timetoday.Date, PastCoinDate.Date) != 1)
            {
                dayGap = PastCoinDate.Date.AddDays(1) - DateTime.Now;
                var timedispStr = "";
                if (dayGap.Days > 0)
                    timedispStr = string.Format("{0:00}:{1:00}:{2:00}:{3:00}", dayGap.Days, dayGap.Hours, dayGap.Minutes, dayGap.Seconds);
                else
                    timedispStr = string.Format("{0:00}:{1:00}:{2:00}", dayGap.Hours, dayGap.Minutes, dayGap.Seconds);

                dailyFreeCoinButton.transform.Find("Image").Find("Text").GetComponent<Text>().font = (Font)Resources.Load("Fonts/english");
                dailyFreeCoinButton.transform.Find("Image").Find("Text").GetComponent<Text>().text = timedispStr;
                dailyFreeCoinButton.transform.Find("Image").Find("Time_Text").GetComponent<Text>().text = string.Empty;
            }
            else
            {
                dailyFreeCoinButton.transform.Find("Image").Find("Text").GetComponent<Text>().text = string.Empty;
                dailyFreeCoinButton.transform.Find("Image").Find("Time_Text").GetComponent<Text>().font = (Font)Resources.Load(UIManager_HomeScene.myLanguage.GetFontPath());

                dailyFreeCoinButton.transform.Find("Image").Find("Time_Text").GetComponent<Text>().fontSize = Mathf.RoundToInt(dailyFreeCoinButton.transform.Find("Image").Find("Text").GetComponent<Text>().fontSize * UIManager_HomeScene.myLanguage.GetFontSizePercentage());
                dailyFreeCoinButton.transform.Find("Image").Find("Time_Text").GetComponent<Text>().text = UIManager_HomeScene.myLanguage.GetClaimText();
            }
        }


        public void OnRateButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();
            if (CheckInternet.isInternetOn)
            {
                MyJSONCalls.Instance.JSONCallLog(GetGameName(), "StoreDialogue - Rate Us Btn");

                Application.OpenURL(RATE_US_MARKET_LINK);
                EventSystem.current.currentSelectedGameObject.GetComponent<Button>().interactable = false;
                PreferenceManager.SetHintsCount(ConfigManager.RATE_US_HINTS);
                coinCountText.text = string.Empty + PreferenceManager.GetHintsCount();
                coinCountTextScore.text = string.Empty + PreferenceManager.GetHintsCount();
                PreferenceManager.SetRateUsStatus(1);
            }
            else
            {
                noInternetPanel.SetActive(true);
            }
        }

        public void OnReviewButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();
            if (CheckInternet.isInternetOn)
            {
                MyJSONCalls.Instance.JSONCallLog(GetGameName(), "StoreDialogue - Review Us Btn");

                Application.OpenURL(RATE_US_MARKET_LINK);
#if UNITY_IOS

                //To rate with in app
                UnityEngine.iOS.Device.RequestStoreReview();
#endif
                EventSystem.current.currentSelectedGameObject.GetComponent<Button>().interactable = false;
                PreferenceManager.SetHintsCount(ConfigManager.REVIEW_US_HINTS);
                coinCountText.text = string.Empty + PreferenceManager.GetHintsCount();
                coinCountTextScore.text = string.Empty + PreferenceManager.GetHintsCount();
                PreferenceManager.SetReviewUsStatus(1);
            }
            else
            {
                noInternetPanel.SetActive(true);
            }
        }

        public void OnInternetPanelOkayButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();
            noInternetPanel.SetActive(false);
        }

        public void OnDailyFreeCoinButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();

            if (DateTime.Compare(System.DateTime.Now.Date, PastCoinDate.Date) == 1)
            {
                MyJSONCalls.Instance.JSONCallLog(GetGameName(), "StoreDialogue - Daily Hint Btn");
                PreferenceManager.SetCoinsCount(ConfigManager.DAILY_FREE_COINS);
                coinCountText.text = string.Empty + PreferenceManager.GetCoinsCount();
                coinCountTextScore.text = string.Empty + PreferenceManager.GetCoinsCount();
                dailyFreeCoinButton.interactable = false;
                dailyFreeCoinButton.transform.Find("Image").Find("Text").GetComponent<Text>().text = string.Empty;
                PreferenceManager.SetLastCoinClaimedDate();
                PastCoinDate = DateTime.Parse(PreferenceManager.GetLastCoinClaimedDate());
            }
        }

        public void OnDailyFreeHintButtonClick()
        {
            AudioManager.Instance.PlayBtnClick();

            if (DateTime.Compare(System.DateTime.Now.Date, PastCoinDate.Date) == 1)
            {
                MyJSONCalls.Instance.JSONCallLog(GetGameName(), "StoreDialogue - Daily Hint Btn");
                PreferenceManager.SetHintsCount(ConfigManager.DAILY_FREE_HINTS);
                coinCountText.text = string.Empty + PreferenceManager.GetHintsCount();
                coinCountTextScore.text = string.Empty + PreferenceManager.GetHintsCount();
                dailyFreeCoinButton.interactable = false;
                dailyFreeCoinButton.transform.Find("Image").Find("Text").GetComponent<Text>().text = string.Empty;
                PreferenceManager.SetLastCoinClaimedDate();
                PastCoinDate = DateTime.Parse(PreferenceManager.GetLastCoinClaimedDate());
            }
        }

        private string GetGameName()
        {
            var tempName = string.Empty;
            Scene scene = SceneManager.GetActiveScene();
            if (scene.name != null)
                switch (scene.name)
                {
                        case "HomeScene": tempName = "HomeScene";
                        break;
                        case "PackSelectionScene": tempName = "PackSelectionScene";
                        break;
                        case "LevelSelectionScene": tempName = "LevelSelectionScene";
                        break;
                        case "GamePlayScene_crossword":
                        tempName = UIManager_HomeScene.currentLanguageSelected + "_crossword";
                        break;
                        case "GamePlayScene_twopicsoneword":
                        tempName = UIManager_HomeScene.currentLanguageSelected + "_twopicsoneword";
                        break;
                        case "GamePlayScene_wordsearch":
                        tempName = UIManager_HomeScene.currentLanguageSelected + "_wordsearch";
                        break;
                        case "GamePlayScene_sentencemaster":
                        tempName = UIManager_HomeScene.currentLanguageSelected + "_sentencemaster";
                        break;
                }

            return tempName;
        }
    }
}
