// The engine's part: builds each scene's objects, as the editor's scenes would hold them, when
// the scene loads. Only the objects the scripts look up, by the names they use.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace AllInOneWordGame.Host
{
    /// <summary>
    /// Plays the editor's part for each scene. Build runs from the sceneLoaded handler that
    /// Game.Boot attaches; it creates the named objects and components and assigns the fields the
    /// scripts would get in the inspector. Panels that start closed are created inactive.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// The packs each language's games offer in pack selection: mode, difficulty, number,
        /// default status and, for a paid pack, its store id.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, (string mode, string difficulty, int number, int status, string inAppId)[]>> packs =
            new Dictionary<string, Dictionary<string, (string, string, int, int, string)[]>>
        {
            { "english", new Dictionary<string, (string, string, int, int, string)[]>
            {
                { "crossword", new[] { ("classic", "general", 1, 1, ""), ("classic", "general", 2, 0, ""), ("theme", "general", 1, 1, "") } },
                { "wordsearch", new[] { ("classic", "general", 1, 1, "") } },
                { "sentencemaster", new[] { ("classic", "easy", 1, 1, "") } },
                { "twopicsoneword", new[] { ("classic", "general", 1, 1, ""), ("paid", "general", 1, 1, "paidpack1") } }
            } },
            { "marathi", new Dictionary<string, (string, string, int, int, string)[]>
            {
                { "crossword", new[] { ("classic", "easy", 1, 1, ""), ("classic", "easy", 2, 0, "") } },
                { "wordsearch", new[] { ("classic", "general", 1, 1, "") } },
                { "sentencemaster", new[] { ("classic", "easy", 1, 1, "") } },
                { "twopicsoneword", new[] { ("classic", "general", 1, 1, "") } }
            } },
            { "hindi", new Dictionary<string, (string, string, int, int, string)[]>
            {
                { "crossword", new[] { ("classic", "general", 1, 1, "") } },
                { "wordsearch", new[] { ("classic", "general", 1, 1, "") } },
                { "sentencemaster", new[] { ("classic", "easy", 1, 1, "") } },
                { "twopicsoneword", new[] { ("classic", "general", 1, 1, "") } }
            } }
        };

        public static void Build(string sceneName)
        {
            // A scene name not listed builds nothing.
            switch (sceneName)
            {
                case "SplashScene":
                    // In the splash scene, UserDataMapping is added disabled and given the
                    // inactive SceneLoader before SplashScreenScript is attached to that loader.
                    Obj("CheckInternet").AddComponent<CheckInternet>();
                    // Created inactive, so components added to it do not run until something
                    // activates the object.
                    GameObject sceneLoader = Obj("SceneLoader", null, false);
                    UserDataMapping userDataMapping = Obj("UserDataMapping").AddComponent<UserDataMapping>();
                    userDataMapping.enabled = false;
                    userDataMapping.SceneLoader = sceneLoader;
                    Obj("DatabaseManager").AddComponent<DatabaseManager>();
                    sceneLoader.AddComponent<SplashScreenScript>();
                    break;
                case "OnBoardingScene":
                    // Onboarding reuses the home scene manager but builds only its language
                    // buttons.
                    LanguageButtons(Obj("UIManager").AddComponent<UIManager_HomeScene>());
                    break;
                case "HomeScene":
                    BuildHome();
                    break;
                case "PackSelectionScene":
                    BuildPackSelection();
                    break;
                case "LevelSelectionScene":
                    Obj("DatabaseManager").AddComponent<DatabaseManager>();
                    UIManager_LevelSelection levelSelection = Obj("UIManager").AddComponent<UIManager_LevelSelection>();
                    // The level button is built in the scene and given its credentials, then
                    // passed to Engine.MakePrefab; the returned object becomes levelButtonPrefab,
                    // with Levels as the parent for the buttons.
                    GameObject levelButton = Btn("LevelButton", null, string.Empty, null).gameObject;
                    levelButton.AddComponent<CredentialsLevelButton>();
                    levelSelection.levelButtonPrefab = Engine.MakePrefab(levelButton);
                    levelSelection.levelButtonsParent = Obj("Levels").transform;
                    break;
                case "GamePlayScene_crossword":
                    BuildCrossword();
                    break;
                case "GamePlayScene_wordsearch":
                    BuildWordSearch();
                    break;
                case "GamePlayScene_sentencemaster":
                    BuildSentenceMaster();
                    break;
                case "GamePlayScene_twopicsoneword":
                    BuildTwoPicsOneWord();
                    break;
            }
        }

        private static GameObject Obj(string name, Transform parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            // A null parent leaves the object at the root, where Game.Show starts its walk.
            go.transform.parent = parent;
            // Inactive objects stay hidden from GameObject.Find and from Game.Show until a script
            // activates them.
            go.SetActive(active);
            return go;
        }

        private static GameObject Prefab(string name)
        {
            // The bare object is passed to Engine.MakePrefab before any component is added, and
            // callers add components to the returned object.
            return Engine.MakePrefab(new GameObject(name));
        }

        private static Text Label(string name, Transform parent, string text)
        {
            Text label = Obj(name, parent).AddComponent<Text>();
            label.text = text;
            return label;
        }

        /// <summary>
        /// A button holding a Text, wired as the editor would wire its onClick.
        /// </summary>
        private static Button Btn(string name, Transform parent, string text, UnityAction onClick)
        {
            Button button = Obj(name, parent).AddComponent<Button>();
            // Every button gets a child named Text, which Game.Show reads as the button's label.
            Label("Text", button.transform, text);
            if (onClick != null)
            {
                // Without a listener, the button still passes the click command's checks but does
                // nothing.
                button.onClick.AddListener(onClick);
            }
            return button;
        }

        private static void LanguageButtons(UIManager_HomeScene home)
        {
            // MYLANGUAGE is read at the same index as LANGUAGES_UI, so the two lists must stay in
            // the same order. Because language is declared inside the loop, each lambda keeps its
            // own value: button Language_X calls OnLanguageButtonClick with X.
            for (int i = 0; i < ConfigManager.LANGUAGES_UI.Count; i++)
            {
                string language = ConfigManager.LANGUAGES_UI[i];
                Btn("Language_" + language, null, ConfigManager.MYLANGUAGE[i].GetLanguageTitle(), () => home.OnLanguageButtonClick(language));
            }
        }

        private static void BuildHome()
        {
            UIManager_HomeScene home = Obj("UIManager").AddComponent<UIManager_HomeScene>();
            LanguageButtons(home);
            List<CredentialsGamePlayButton> gamePlayButtons = new List<CredentialsGamePlayButton>();
            // Game buttons come from the english entry's keys, in its order, whatever language is
            // selected. Each gets the same handler and carries its game in gamePlayName, so
            // GamePlay_wordsearch carries wordsearch.
            foreach (string game in packs["english"].Keys)
            {
                CredentialsGamePlayButton gamePlayButton = Btn("GamePlay_" + game, null, string.Empty, home.OnGamePlayButtonClick).gameObject.AddComponent<CredentialsGamePlayButton>();
                gamePlayButton.gamePlayName = game;
                gamePlayButtons.Add(gamePlayButton);
            }
            home.gamePlayButtons = gamePlayButtons.ToArray();
            // The manager keeps only the TodaysLevel button's label, not the button.
            home.todaysLevelText = Btn("TodaysLevel", null, string.Empty, home.OnTodaysLevelButtonClick).GetComponentInChildren<Text>();
            Transform header = Obj("Header_Main", Obj("MainPanel").transform).transform;
            // The hint count label sits at MainPanel/Header_Main/TotalCoinsDisplay/Button/Text and
            // is also assigned to totalHintsText; Show prints it as Button/Text.
            home.totalHintsText = Label("Text", Obj("Button", Obj("TotalCoinsDisplay", header).transform).transform, string.Empty);

            // The store panel starts inactive, and the Store and StoreClose buttons only switch
            // its active flag.
            GameObject storePanel = Obj("StorePanel", null, false);
            Btn("Store", null, "STORE", () => storePanel.SetActive(true));
            StorePanelManager store = storePanel.AddComponent<StorePanelManager>();
            Transform storeHeader = Obj("Header", storePanel.transform).transform;
            // The store header gets its own coin label, which no field here holds.
            Label("Text", Obj("Button", Obj("TotalCoinsDisplay", storeHeader).transform).transform, string.Empty);
            Btn("StoreClose", storePanel.transform, "X", () => storePanel.SetActive(false));
            Transform content = Obj("Content", Obj("Viewport", Obj("Scroll View", storePanel.transform).transform).transform).transform;
            Btn("RateUs", content, "RATE US", store.OnRateButtonClick);
            Btn("ReviewUs", content, "REVIEW US", store.OnReviewButtonClick);
            // The daily hint button is built by hand, so its labels sit under an Image child.
            // Show's button line takes Image/Text as the label, and because neither label is a
            // direct child, Image/Text and Time_Text are also listed on their own lines.
            store.dailyFreeCoinButton = Obj("DailyFreeHint", content).AddComponent<Button>();
            store.dailyFreeCoinButton.onClick.AddListener(store.OnDailyFreeHintButtonClick);
            Transform dailyImage = Obj("Image", store.dailyFreeCoinButton.transform).transform;
            Label("Text", dailyImage, string.Empty);
            Label("Time_Text", dailyImage, string.Empty);
            // The no-internet panel starts inactive, and its OK button calls the store manager.
            store.noInternetPanel = Obj("NoInternetPanel", storePanel.transform, false);
            Btn("NoInternetOk", store.noInternetPanel.transform, "OK", store.OnInternetPanelOkayButtonClick);
        }

        private static void BuildPackSelection()
        {
            UIManager_PackSelection packSelection = Obj("UIManager").AddComponent<UIManager_PackSelection>();
            MyLanguage language = UIManager_HomeScene.myLanguage;
            // Both selections index the table, so a language or game missing from it throws
            // KeyNotFoundException.
            foreach ((string mode, string difficulty, int number, int status, string inAppId) in packs[UIManager_HomeScene.currentLanguageSelected][UIManager_HomeScene.currentGamePlaySelected])
            {
                bool isPaid = inAppId != string.Empty;
                // For ("classic","general",2,0,"") the button is Pack_classic_general_2, labelled
                // mode name, difficulty name, then the pack initial directly followed by 2. A paid
                // pack gets no click listener.
                Button packButton = Btn("Pack_" + mode + "_" + difficulty + "_" + number, null,
                    language.GetModeName(mode) + " " + language.GetDifficultyName(difficulty) + " " + language.GetPackInitial(string.Empty + number) + number,
                    isPaid ? null : packSelection.OnPackButtonClick);
                CredentialsPackButton credentials = packButton.gameObject.AddComponent<CredentialsPackButton>();
                credentials.packGameModeSelected = mode;
                credentials.packGameDifficultySelected = difficulty;
                credentials.packNumber = number;
                credentials.packStatusDefault = status;
                credentials.packInAppId = inAppId;
                // The lock shows on a pack that has to be bought.
                Obj("Image", packButton.transform, isPaid).AddComponent<Image>();
            }
            // Only word search offers the two-player button.
            if (UIManager_HomeScene.currentGamePlaySelected == "wordsearch")
            {
                Btn("TwoPlayer", null, language.GetTwoPlayerButtonName(), packSelection.OnTwoPlayerButtonClick);
            }
        }

        /// <summary>
        /// What every gameplay screen holds: the database, the UIManager with its hint count and
        /// its level-complete, level-fail and insufficient-hints panels.
        /// </summary>
        private static UIManager GamePlayScreen(Transform canvas)
        {
            // Each gameplay scene gets its own DatabaseManager and UIManager objects, and every
            // panel below starts inactive.
            Obj("DatabaseManager").AddComponent<DatabaseManager>();
            UIManager ui = Obj("UIManager").AddComponent<UIManager>();
            ui.hintsText = Label("HintsText", canvas, string.Empty);
            MyLanguage language = UIManager_HomeScene.myLanguage;

            // The level-complete panel's Bg holds an empty Title and Star_1 to Star_3, each with a
            // Fill image.
            ui.levelCompletePanel = Obj("LevelCompletePanel", canvas, false);
            Transform bg = Obj("Bg", ui.levelCompletePanel.transform).transform;
            Label("Title", bg, string.Empty);
            for (int i = 1; i <= 3; i++)
            {
                Obj("Fill", Obj("Star_" + i, bg).transform).AddComponent<Image>();
            }
            ui.levelFailPanel = Obj("LevelFailPanel", canvas, false);
            Label("Title", ui.levelFailPanel.transform, language.GetLevelFailPanelTitle());
            // Both end panels get Home and Level buttons wired to the same UIManager handlers.
            foreach (GameObject panel in new[] { ui.levelCompletePanel, ui.levelFailPanel })
            {
                Btn("Home", panel.transform, language.GetHomeText(), ui.OnHomeButtonClick);
                Btn("Level", panel.transform, language.GetLevelSelectText(), ui.OnLevelButtonClick);
            }
            ui.insufficientHintsPanel = Obj("InsufficientHintsPanel", canvas, false);
            Label("Title", ui.insufficientHintsPanel.transform, language.GetInsufficientCoinPanelTitle());
            Btn("InsufficientHintsOk", ui.insufficientHintsPanel.transform, language.GetOkButtonText(), ui.OnInsufficientHintsOkButtonClick);
            return ui;
        }

        private static void BuildCrossword()
        {
            // The meanings panel starts inactive, and Button_WordsMeanings flips its active flag,
            // so successive clicks show and hide it.
            Transform canvas = Obj("Canvas").transform;
            Transform layout = Obj("Buttons_VerticalLayout", Obj("MainPanel", canvas).transform).transform;
            GameObject meaningsPanel = Obj("MeaningsPanel", canvas, false);
            meaningsPanel.AddComponent<Crossword.MeaningsPanelManager>();
            Btn("Button_WordsMeanings", layout, "MEANINGS", () => meaningsPanel.SetActive(!meaningsPanel.activeSelf));
            UIManager ui = GamePlayScreen(canvas);

            GameObject mainCamera = Obj("Main Camera");
            mainCamera.transform.position = new Vector3(0, 0, -10);
            mainCamera.AddComponent<Camera>();
            mainCamera.AddComponent<Crossword.BackgroundManager>();

            Crossword.LoadLevel loadLevel = Obj("LevelLoader").AddComponent<Crossword.LoadLevel>();
            // There is one cell prefab per UI language, in LANGUAGES_UI order, named Cell_ plus
            // the language. Each has a TextMesh, so cells print in Show with positions, plus a
            // BoxCollider and a CellManager.
            loadLevel.CellPrefabsArray = new GameObject[ConfigManager.LANGUAGES_UI.Count];
            for (int i = 0; i < loadLevel.CellPrefabsArray.Length; i++)
            {
                GameObject cell = Prefab("Cell_" + ConfigManager.LANGUAGES_UI[i]);
                cell.AddComponent<TextMesh>();
                cell.AddComponent<BoxCollider>();
                cell.AddComponent<Crossword.CellManager>();
                loadLevel.CellPrefabsArray[i] = cell;
            }
            loadLevel.BlockPrefab = Prefab("Block");
            loadLevel.BlockPrefab.AddComponent<Crossword.BlockOverlapCheck>();
            loadLevel.CellGapFillHorizontalPrefab = Prefab("CellGapFillHorizontal");
            loadLevel.CellGapFillHorizontalPrefab.AddComponent<SpriteRenderer>();
            loadLevel.CellGapFillVerticlePrefab = Prefab("CellGapFillVerticle");
            loadLevel.CellGapFillVerticlePrefab.AddComponent<SpriteRenderer>();
            loadLevel.WordJoiningEffectPrefab = Prefab("WordJoiningEffect");
            loadLevel.StarEffectPrefab = Prefab("StarEffect");
            // The loader shares the same level-complete panel object that GamePlayScreen made for
            // the UIManager.
            loadLevel.LevelCompletePanel = ui.levelCompletePanel;
            loadLevel.MeaningsParent = Obj("Meanings", meaningsPanel.transform);
            loadLevel.MeaningPrefab = Prefab("Meaning");
            loadLevel.MeaningPrefab.AddComponent<Text>();
        }

        private static void BuildWordSearch()
        {
            Transform canvas = Obj("Canvas").transform;
            UIManager ui = GamePlayScreen(canvas);
            // TurnText exists only in word search, the one game with the two-player pack option.
            ui.turnText = Label("TurnText", canvas, string.Empty);

            // The cell and word prefabs each carry a child Text; CellsGrid and
            // WordToBeSearchedHolder are the holders handed to the loader.
            WordSearch.LoadLevel loadLevel = Obj("LevelLoader").AddComponent<WordSearch.LoadLevel>();
            loadLevel.cellsGridHolder = Obj("CellsGrid", canvas);
            loadLevel.cellPrefab = Prefab("Cell");
            loadLevel.cellPrefab.AddComponent<WordSearch.CellManager>();
            Label("Text", loadLevel.cellPrefab.transform, string.Empty);
            loadLevel.wordToBeSearchedHolder = Obj("WordToBeSearchedHolder", canvas);
            loadLevel.wordToBeSearchedPrefab = Prefab("WordToBeSearched");
            Label("Text", loadLevel.wordToBeSearchedPrefab.transform, string.Empty);

            // The hint manager holds the loader's object, the shared insufficient-hints panel and
            // an inactive HintText. Button_Hint calls GetHintWord and is also given to the loader.
            WordSearch.HintManager hintManager = Obj("HintManager").AddComponent<WordSearch.HintManager>();
            hintManager.LevelLoader = loadLevel.gameObject;
            hintManager.insufficientCoinsPanel = ui.insufficientHintsPanel;
            hintManager.hintText = Label("HintText", canvas, string.Empty).gameObject;
            hintManager.hintText.SetActive(false);
            loadLevel.hintButton = Btn("Button_Hint", canvas, "HINT", hintManager.GetHintWord).gameObject;
        }

        private static void BuildSentenceMaster()
        {
            Transform canvas = Obj("Canvas").transform;
            GamePlayScreen(canvas);
            // AnswerFlowLayout is held by no field; it exists under Canvas to be found by name.
            Obj("AnswerFlowLayout", canvas);

            SentenceMaster.LoadLevel loadLevel = Obj("LevelLoader").AddComponent<SentenceMaster.LoadLevel>();
            loadLevel.wordObjectManager = Obj("WordObjectManager").AddComponent<SentenceMaster.WordObjectManager>();
            loadLevel.wordTilesHolder = Obj("WordsLayout", canvas);
            // Each tile prefab holds an Animator and a child button named Word, with an empty
            // label and no listener.
            loadLevel.wordTilePrefab = Prefab("Tile");
            loadLevel.wordTilePrefab.AddComponent<Animator>();
            Btn("Word", loadLevel.wordTilePrefab.transform, string.Empty, null);
        }

        /// <summary>
        /// The HintManager is made before the LevelLoader, so that its Start, which clears the
        /// hint lists, runs before the LevelLoader's Start fills them.
        /// </summary>
        private static void BuildTwoPicsOneWord()
        {
            Transform canvas = Obj("Canvas").transform;
            UIManager ui = GamePlayScreen(canvas);
            // One StarEffect prefab is shared by the hint manager and the level loader.
            GameObject starEffect = Prefab("StarEffect");

            TwoPicsOneWord.HintManager hintManager = Obj("HintManager").AddComponent<TwoPicsOneWord.HintManager>();
            hintManager.levelCompletePanel = ui.levelCompletePanel;
            hintManager.insufficientCoinsPanel = ui.insufficientHintsPanel;
            hintManager.StarEffectPrefab = starEffect;
            hintManager.hintText = Label("HintText", canvas, string.Empty).gameObject;
            hintManager.hintText.SetActive(false);
            // HintPanel starts inactive. Button_Hints_CoinBased only opens it, and RevealLetter
            // inside it calls the letter hint.
            hintManager.hintPanel = Obj("HintPanel", canvas, false);
            Btn("RevealLetter", hintManager.hintPanel.transform, UIManager_HomeScene.myLanguage.GetRevealALetterText(), hintManager.OnHintButtonClick_ShowOneLetter);
            Btn("Button_Hints_CoinBased", canvas, "HINT", () => hintManager.hintPanel.SetActive(true)).gameObject.AddComponent<Animator>();
            Btn("Button_ShareLevelPic", canvas, "SHARE", null).gameObject.AddComponent<Animator>();

            Obj("AnswerPanel", canvas);
            // Twelve letter buttons, Letter_1 to Letter_12, are placed under Canvas without
            // listeners.
            for (int i = 1; i <= 12; i++)
            {
                Btn("Letter_" + i, canvas, string.Empty, null);
            }

            TwoPicsOneWord.LoadLevel loadLevel = Obj("LevelLoader").AddComponent<TwoPicsOneWord.LoadLevel>();
            // The answer letter is built as a scene button and turned into a prefab, then the
            // Animator is added to the returned object.
            loadLevel.answerLetterPrefab = Engine.MakePrefab(Btn("AnswerLetter", null, string.Empty, null).gameObject);
            loadLevel.answerLetterPrefab.AddComponent<Animator>();
            loadLevel.StarEffectPrefab = starEffect;
            loadLevel.levelCompletePanel = ui.levelCompletePanel;
            loadLevel.image1 = Obj("Image1", canvas).AddComponent<Image>();
            loadLevel.image2 = Obj("Image2", canvas).AddComponent<Image>();
            loadLevel.firstWordText = Label("FirstWord", canvas, string.Empty);
            loadLevel.secondWordText = Label("SecondWord", canvas, string.Empty);
        }
    }
}
