/*
 * Builds a crossword level from JSON and watches for the player forming its answer words. Start
 * resets the shared state and then calls LoadLevelData. LoadLevelData picks the JSON by game mode,
 * using either a day-indexed daily level or a pack level from the database, and passes it to
 * ParseJSONCrossword. ParseJSONCrossword spawns a block object per block and a cell object per
 * cell, records the ray-emitting cells and fills the static answer lists and hint texts. Each
 * frame, EmitRay records which expected cell-to-cell rays hit, and WordJoinChecking marks answers
 * solved, lights their joins and merges the joined blocks. When the last answer is solved,
 * UpdatePreference saves progress and rewards, and LevelClearedMethod shows the complete panel
 * with its stars.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace AllInOneWordGame.Crossword
{
	/// <summary>
	/// Scene objects are found by name, so the scene needs an object named DatabaseManager and a
	/// Main Camera. LevelCompletePanel needs Bg/Star_n/Fill and Bg/Title children, and its parent
	/// needs a MainPanel/Buttons_VerticalLayout/Button_WordsMeanings path.
	/// </summary>
	public class LoadLevel : MonoBehaviour 
	{
		/// <summary>
		/// Indexed by languageIndex, so it needs a prefab at the position the selected language has
		/// in ConfigManager.LANGUAGES_UI; each prefab needs a TextMesh.
		/// </summary>
		public GameObject[] CellPrefabsArray;
		public GameObject BlockPrefab;
		/// <summary>
		/// Placed half a unit below its cell and named with the suffix _Fill_Hori; WordJoinChecking
		/// finds it by that name to show it when a downward join is solved.
		/// </summary>
		public GameObject CellGapFillHorizontalPrefab;
		/// <summary>
		/// Placed half a unit to the right of its cell and named with the suffix _Fill_Vert;
		/// WordJoinChecking shows it when a rightward join is solved.
		/// </summary>
		public GameObject CellGapFillVerticlePrefab;
		/// <summary>
		/// Spawned at a gap filler's position each time a join is revealed.
		/// </summary>
		public GameObject WordJoiningEffectPrefab;
		/// <summary>
		/// Spawned at each star's position as the star fills in playStarAnimation.
		/// </summary>
		public GameObject StarEffectPrefab;
		public GameObject LevelCompletePanel;

		/// <summary>
		/// Receives one MeaningPrefab instance per answer with a non-empty hint; WordJoinChecking
		/// looks these up by name under this object.
		/// </summary>
		public GameObject MeaningsParent;
		public GameObject MeaningPrefab;

		/// <summary>
		/// Holds the displayed hint lines, each written as "- " plus the hint, in answer order;
		/// answers without a hint add nothing.
		/// </summary>
		public List<string> myList;

		/// <summary>
		/// Static, so the list outlives this component; Start replaces it before parsing. An index
		/// here refers to the same answer in AnswerWordsBoolList.
		/// </summary>
		public static List<CrosswordAnswer> AnswerWordsList;
		/// <summary>
		/// Solved flag per answer, parallel to AnswerWordsList; each starts false and is set true
		/// once its rays are all detected.
		/// </summary>
		public static List<bool> AnswerWordsBoolList;
		/// <summary>
		/// Reset to false in Start and set true in WordJoinChecking when every answer is solved.
		/// </summary>
		public static bool isLevelCleared;
		/// <summary>
		/// This class reads the value but never writes it; it is passed to GetStars and saved with
		/// the result in PutUserDataInDB.
		/// </summary>
		public static int time;

		/// <summary>
		/// A cell is added once per ray it owns, so a cell with two rays is listed twice; EmitRay's
		/// Contains check keeps each detected ray only once.
		/// </summary>
		private List<Cell> EmitterList = new List<Cell>();
		/// <summary>
		/// Holds the most recent raycast hit in EmitRay.
		/// </summary>
		private RaycastHit hitG;

		private List<string> AnswerText = new List<string>();
		/// <summary>
		/// Rebuilt every frame by EmitRay. Each entry is the emitter's id followed by the hit
		/// cell's name, and is kept parallel to detectedRaysDirectionList.
		/// </summary>
		private List<String> detectedRaysList = new List<String>();
		private List<int> detectedRaysDirectionList = new List<int>();
		private string str = String.Empty;

		private int languageIndex;

		/// <summary>
		/// The daily level index is the number of whole days from this fixed date to today.
		/// </summary>
		private DateTime dailyStartDate = DateTime.Parse("4/18/2019 12:00:00 AM", CultureInfo.InvariantCulture);
		private DatabaseManager databaseManager;

		private string tempJSON = "{\"blocks\":[{\"blockName\":1,\"blockX\":0,\"blockY\":0,\"cellArray\":[{\"cellName\":100,\"cellText\":\"N\",\"cellX\":0,\"cellY\":0,\"isLast\":false,\"loopMovement\":0,\"orientation\":0,\"isRayEmitter\":false,\"cellsGapFillArray\":[1,0]},{\"cellName\":101,\"cellText\":\"O\",\"cellX\":1,\"cellY\":0,\"isLast\":false,\"loopMovement\":0,\"orientation\":0,\"isRayEmitter\":false,\"cellsGapFillArray\":[1,0]},{\"cellName\":102,\"cellText\":\"R\",\"cellX\":2,\"cellY\":0,\"isLast\":true,\"loopMovement\":0,\"orientation\":0,\"isRayEmitter\":true,\"rayArray\":[{\"rayName\":102103,\"direction\":1,\"collisionWith\":103}],\"cellsGapFillArray\":[0,0]}]},{\"blockName\":2,\"blockX\":3,\"blockY\":1,\"cellArray\":[{\"cellName\":104,\"cellText\":\"S\",\"cellX\":0,\"cellY\":1,\"isLast\":true,\"loopMovement\":1,\"orientation\":1,\"isRayEmitter\":false,\"cellsGapFillArray\":[0,1]},{\"cellName\":103,\"cellText\":\"T\",\"cellX\":0,\"cellY\":0,\"isLast\":false,\"loopMovement\":0,\"orientation\":0,\"isRayEmitter\":false,\"cellsGapFillArray\":[1,0]},{\"cellName\":105,\"cellText\":\"H\",\"cellX\":1,\"cellY\":0,\"isLast\":true,\"loopMovement\":0,\"orientation\":0,\"isRayEmitter\":false,\"cellsGapFillArray\":[0,0]}]},{\"blockName\":3,\"blockX\":-2,\"blockY\":0,\"cellArray\":[{\"cellName\":106,\"cellText\":\"A\",\"cellX\":0,\"cellY\":0,\"isLast\":false,\"loopMovement\":1,\"orientation\":1,\"isRayEmitter\":true,\"rayArray\":[{\"rayName\":106104,\"direction\":2,\"collisionWith\":104}],\"cellsGapFillArray\":[0,0]},{\"cellName\":107,\"cellText\":\"E\",\"cellX\":0,\"cellY\":1,\"isLast\":true,\"loopMovement\":1,\"orientation\":1,\"isRayEmitter\":false,\"cellsGapFillArray\":[0,1]}]}],\"crosswordAnswer\":[{\"word\":\"NORTH\",\"reqRayArray\":[102103]},{\"word\":\"EAST\",\"reqRayArray\":[106104]}]}";

		/// <summary>
		/// Turns the value in time into a star count and supplies the coin reward in
		/// UpdatePreference.
		/// </summary>
		private StarCoinTimeManager starCoinTimeManager;

		/// <summary>
		/// Star fill images from the complete panel; they are hidden in Start and switched on one
		/// at a time by playStarAnimation.
		/// </summary>
		private GameObject star1;
		private GameObject star2;
		private GameObject star3;

		/// <summary>
		/// Static lists survive scene reloads, so they are replaced here before LoadLevelData fills
		/// them. The panel lookups also have to come first, because parsing and later steps use
		/// them.
		/// </summary>
		void Start()
		{
			myList = new List<string>();

			starCoinTimeManager = new StarCoinTimeManager();

			// IndexOf gives -1 when the selected language is missing from the list, which leaves
			// no valid CellPrefabsArray slot.
			languageIndex = ConfigManager.LANGUAGES_UI.IndexOf(UIManager_HomeScene.currentLanguageSelected);

			isLevelCleared = false;

			EmitterList = new List<Cell>();

			AnswerWordsList = new List<CrosswordAnswer>();
			AnswerWordsBoolList = new List<bool>();
			AnswerText = new List<string>();
			detectedRaysList = new List<string>();
			detectedRaysDirectionList = new List<int>();

			databaseManager = GameObject.Find("DatabaseManager").GetComponent<DatabaseManager>();

			star1 = LevelCompletePanel.transform.Find("Bg").Find("Star_1").Find("Fill").gameObject;
			star2 = LevelCompletePanel.transform.Find("Bg").Find("Star_2").Find("Fill").gameObject;
			star3 = LevelCompletePanel.transform.Find("Bg").Find("Star_3").Find("Fill").gameObject;

			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);

			LoadLevelData();
		}

		/// <summary>
		/// Chooses the level JSON for the current mode, logs the load, requests an interstitial
		/// when one will later be shown, and hands the parsed JSON to ParseJSONCrossword.
		/// </summary>
		private void LoadLevelData()
		{
			string loadedString;

			// Daily mode always requests an interstitial, because LevelSuccess always shows one in
			// this mode.
			if (UIManager_PackSelection.currentGameModeSelected == "today")
			{
				AdMobManager.Instance.RequestInterstitial();

				TimeSpan timeSinceDailyStart = DateTime.Today - dailyStartDate;

				Debug.Log(DateTime.Today + "\n" + dailyStartDate + "\n" + timeSinceDailyStart);

				// Whole days since dailyStartDate; for example, five days after that date this
				// gives level 5.
				int index = timeSinceDailyStart.Days;
				Debug.Log("Level Index : " + index);

				// On or before the start date there is no positive index, so the built-in JSON
				// below is used in place of a database read.
				if(index <= 0)
				{
					loadedString = "{\"blocks\":[{\"blockName\":1,\"blockX\":0,\"blockY\":0,\"cellArray\":[{\"cellName\":100,\"cellText\":\"s\",\"cellX\":0,\"cellY\":0,\"isLast\":false,\"loopMovement\":0,\"orientation\":0,\"isRayEmitter\":false,\"cellsGapFillArray\":[1,0]},{\"cellName\":102,\"cellText\":\"g\",\"cellX\":1,\"cellY\":1,\"isLast\":true,\"loopMovement\":1,\"orientation\":1,\"isRayEmitter\":false,\"cellsGapFillArray\":[0,1]},{\"cellName\":101,\"cellText\":\"r\",\"cellX\":1,\"cellY\":0,\"isLast\":true,\"loopMovement\":0,\"orientation\":0,\"isRayEmitter\":true,\"rayArray\":[{\"rayName\":101103,\"direction\":1,\"collisionWith\":103}],\"cellsGapFillArray\":[0,0]}]},{\"blockName\":2,\"blockX\":3,\"blockY\":-2,\"cellArray\":[{\"cellName\":103,\"cellText\":\"ka\",\"cellX\":0,\"cellY\":0,\"isLast\":false,\"loopMovement\":0,\"orientation\":0,\"isRayEmitter\":false,\"cellsGapFillArray\":[1,0]},{\"cellName\":104,\"cellText\":\"r\",\"cellX\":1,\"cellY\":0,\"isLast\":true,\"loopMovement\":0,\"orientation\":0,\"isRayEmitter\":false,\"cellsGapFillArray\":[0,0]}]},{\"blockName\":3,\"blockX\":-2,\"blockY\":0,\"cellArray\":[{\"cellName\":106,\"cellText\":\"ha\",\"cellX\":1,\"cellY\":0,\"isLast\":true,\"loopMovement\":0,\"orientation\":0,\"isRayEmitter\":true,\"rayArray\":[{\"rayName\":106107,\"direction\":1,\"collisionWith\":107}],\"cellsGapFillArray\":[0,0]},{\"cellName\":105,\"cellText\":\"m\",\"cellX\":0,\"cellY\":0,\"isLast\":true,\"loopMovement\":1,\"orientation\":1,\"isRayEmitter\":true,\"rayArray\":[{\"rayName\":105102,\"direction\":2,\"collisionWith\":102}],\"cellsGapFillArray\":[1,0]}]},{\"blockName\":4,\"blockX\":-2,\"blockY\":1,\"cellArray\":[{\"cellName\":107,\"cellText\":\"l\",\"cellX\":0,\"cellY\":0,\"isLast\":true,\"loopMovement\":0,\"orientation\":0,\"isRayEmitter\":false,\"cellsGapFillArray\":[0,0]}]}],\"crosswordAnswer\":[{\"word\":\"srkar\",\"hint\":\"xask\",\"reqRayArray\":[101103]},{\"word\":\"mhal\",\"hint\":\"wVy p/asad\",\"reqRayArray\":[106107]},{\"word\":\"mgr\",\"hint\":\"0k ]wycr p/a`I\",\"reqRayArray\":[105102]}]}";
				}
				else
				{
					loadedString = databaseManager.GetTodayLevelData(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected, index);
					Debug.Log(index + " --> Data from database : " + loadedString);
				}

                MyJSONCalls.Instance.JSONCallLog("DailyLevel", "Today's Level - " + UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected + " : Level Loaded");
            }
			else
			{
				// Pack levels request an ad only on multiples of INTERSTITIAL_AD_NUMBER; for
				// example, with 5, levels 5, 10 and so on. LevelSuccess shows it under the same
				// test.
				if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.INTERSTITIAL_AD_NUMBER == 0)
				{
					AdMobManager.Instance.RequestInterstitial();
				}

				loadedString = databaseManager.GetLevelData(UIManager_PackSelection.currentGameModeSelected, 
					UIManager_PackSelection.currentGameDifficultySelected, 
					UIManager_PackSelection.currentPackSelected, 
					UIManager_LevelSelection.currentLevelSelected);

				Debug.Log("Data from database : " + loadedString);


				MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected,
					UIManager_PackSelection.currentGameModeSelected + "_" + UIManager_PackSelection.currentGameDifficultySelected + "_Pack-" + UIManager_PackSelection.currentPackSelected + " : Level-" + UIManager_LevelSelection.currentLevelSelected + " Loaded");
            }

			Debug.Log("JSON Read from DB : " + loadedString);
			JSONObject j = JSONObject.Create(loadedString, 100, false, false);
			
			// The returned block list is discarded; the level lives on in the spawned scene
			// objects, EmitterList and the static answer lists.
			ParseJSONCrossword(j);
		}

		/// <summary>
		/// Top-level fields are taken by position, not by key. The first field must be the block
		/// array and the second the answer array, and any further fields are skipped.
		/// </summary>
		private List<Block> ParseJSONCrossword(JSONObject mJSONObject)
		{
			List<Block> allBlocks = new List<Block>();

			int count = 0;
			foreach (var item in mJSONObject.list)
			{

				count++;

				if (count == 1)
				{
					foreach (var subItem in item.list) 
					{
						Block block = new Block();

						// ToString of a numeric JSON field gives its digits, which int.Parse
						// reads; a non-numeric field throws here.
						block.X = int.Parse(subItem.GetField("blockX").ToString());
						block.Y = int.Parse(subItem.GetField("blockY").ToString());
						block.BlockId = int.Parse(subItem.GetField("blockName").ToString());

						// Each block object sits at its world position and is named by its id, so
						// a later GameObject.Find on that id returns the block. For example, block
						// 2 is placed at (3,1).
						GameObject blockGo = Instantiate(BlockPrefab, new Vector3(block.X, block.Y, 0), Quaternion.identity);
						blockGo.name = block.BlockId.ToString();

						List<Cell> tempCells = new List<Cell>();

						foreach (var cellItem in subItem.GetField("cellArray").list)
						{
							Cell cell = new Cell();
							// ToString keeps a string field's JSON quotes; they are removed before
							// display, while CellText itself keeps them.
							cell.CellText = cellItem.GetField("cellText").ToString();
							cell.X = int.Parse(cellItem.GetField("cellX").ToString());
							cell.Y = int.Parse(cellItem.GetField("cellY").ToString());
							cell.CellId = int.Parse(cellItem.GetField("cellName").ToString());
							cell.IsEmitter = bool.Parse(cellItem.GetField("isRayEmitter").ToString());


							tempCells.Add(cell);

							// Each cell object is named by its cell id and placed at its local
							// position under its block. EmitRay compares hit names with these ids,
							// and WordJoinChecking takes a cell's parent as its block.
							GameObject cellTextGo = Instantiate(CellPrefabsArray[languageIndex]);
							string tempString = cell.CellText;
							tempString = tempString.Replace("\"", string.Empty);
							cellTextGo.GetComponent<TextMesh>().text = tempString;
							
							
							cellTextGo.name = cell.CellId.ToString();
							cell.cellGameObject = cellTextGo;

							cellTextGo.transform.parent = blockGo.transform;
							cellTextGo.transform.localPosition = new Vector3(cell.X, cell.Y, 0);
							
							// Index 0 places a vertical filler at the right edge and index 1 a
							// horizontal filler at the bottom edge. A value of 1 shows the filler,
							// 0 creates it hidden for a later join, and any other value creates
							// nothing. For example, [1,0] gives a visible right filler and a
							// hidden bottom one.
							JSONObject tempJSONObj = cellItem.GetField("cellsGapFillArray");

							for (int i = 0; i < tempJSONObj.list.Count; i++)
							{
								if(i == 0)
								{
									int n = int.Parse(tempJSONObj[i].ToString());

									if(n == 0)
									{
										// Do not Enable Renderer
										GameObject gm = Instantiate(CellGapFillVerticlePrefab);
										gm.transform.parent = cellTextGo.transform;
										gm.transform.name = gm.transform.parent.name + "_Fill_Vert";
										gm.transform.localPosition = new Vector3(0.5f, 0, 0);
										gm.GetComponent<SpriteRenderer>().enabled = false;
									}
									else if(n == 1)
									{
										// Enable Renderer
										GameObject gm = Instantiate(CellGapFillVerticlePrefab);
										gm.transform.parent = cellTextGo.transform;
										gm.transform.name = gm.transform.parent.name + "_Fill_Vert";
										gm.transform.localPosition = new Vector3(0.5f, 0, 0);
										gm.GetComponent<SpriteRenderer>().enabled = true;
									}
								}
								else if(i == 1)
								{
									int n = int.Parse(tempJSONObj[i].ToString());
									
									if(n == 0)
									{
										// Do not Enable Renderer
										GameObject gm = Instantiate(CellGapFillHorizontalPrefab);
										gm.transform.parent = cellTextGo.transform;
										gm.transform.name = gm.transform.parent.name + "_Fill_Hori";
										gm.transform.localPosition = new Vector3(0, -0.5f, 0);
										gm.GetComponent<SpriteRenderer>().enabled = false;
									}
									else if(n == 1)
									{
										// Enable Renderer
										GameObject gm = Instantiate(CellGapFillHorizontalPrefab);
										gm.transform.parent = cellTextGo.transform;
										gm.transform.name = gm.transform.parent.name + "_Fill_Hori";
										gm.transform.localPosition = new Vector3(0, -0.5f, 0);
										gm.GetComponent<SpriteRenderer>().enabled = true;
									}
								}
							}
							

							// rayArray is read only for cells whose isRayEmitter is true; each ray
							// stores its direction and the id of the cell it must hit.
							if (cell.IsEmitter)
							{
								foreach (var raysItem in cellItem.GetField("rayArray").list)
								{
									EmitterList.Add(cell);

									CustomRay cr = new CustomRay();

									cr.Dir = int.Parse(raysItem.GetField("direction").ToString());
									cr.CollideWith = int.Parse(raysItem.GetField("collisionWith").ToString());

									cell.raysList.Add(cr);
								}
							}
						}

						block.cellsList = tempCells;
						allBlocks.Add(block);
					}
				}
				else if (count == 2)
				{
					foreach (var subItem in item.list)
					{
						JSONObject tempJSONObj = subItem.GetField("reqRayArray");

						string word = subItem.GetField("word").ToString();

						string meaning;

						// A single answer without a hint hides the words-meanings button for the
						// whole level.
						if(subItem.GetField("hint") == null)
						{
							meaning = string.Empty;

							LevelCompletePanel.transform.parent.Find("MainPanel").Find("Buttons_VerticalLayout").Find("Button_WordsMeanings").gameObject.SetActive(false);
						}
						else
						{
							meaning = subItem.GetField("hint").ToString();
						}

						Debug.Log("word----------> " + subItem.GetField("word") + "  =  " + subItem.GetField("hint"));

						List<string> reqRayList = new List<string>();

						// Numeric ray names become plain digit strings; for example, 102103
						// becomes "102103", the same form EmitRay builds.
						foreach (var reqRay in tempJSONObj.list)
						{
							string tempReq = reqRay.ToString();
							tempReq = tempReq.Replace("\"", string.Empty);

							reqRayList.Add(tempReq);
						}

						CrosswordAnswer ca = new CrosswordAnswer();
						word = word.Replace("\"", string.Empty);
						ca.Word = word;
						ca.Hint = meaning;
						ca.ReqRayList = reqRayList;

						AnswerWordsList.Add(ca);
						AnswerWordsBoolList.Add(false);
						AnswerText.Add(word);
					}

					// This runs after all answers are read. Each meaning text is named after its
					// word so WordJoinChecking can find it, and its size is scaled by the language
					// percentage; for example, size 40 at 0.8 becomes 32.
					for (int i = 0; i < AnswerWordsList.Count; i++)
					{
						string tempString = AnswerWordsList[i].Hint;
						tempString = tempString.Replace("\"", string.Empty);

						if(tempString != string.Empty)
						{
							string s = "- " + tempString;
							myList.Add(s);
							
							GameObject go = Instantiate(MeaningPrefab, MeaningsParent.transform);
							go.name = AnswerWordsList[i].Word + "_MeaningText";
							go.GetComponent<Text>().font = (Font)Resources.Load(UIManager_HomeScene.myLanguage.GetFontPath());
							go.GetComponent<Text>().fontSize = Mathf.RoundToInt(go.GetComponent<Text>().fontSize * UIManager_HomeScene.myLanguage.GetFontSizePercentage());
							go.GetComponent<Text>().text = s;
						}
					}
				}

			}

			return allBlocks;
		}

		/// <summary>
		/// Each ReqRayList entry is an emitting cell id followed by the id of the cell its ray must
		/// hit; an answer counts as formed when all of them are detected in one frame.
		/// </summary>
		public class CrosswordAnswer
		{
			private string word;
			private string hint;
			private List<string> reqRayList;

			public string Word
			{
				get
				{
					return word;
				}
				set
				{
					word = value;
				}
			}

			public string Hint
			{
				get
				{
					return hint;
				}
				set
				{
					hint = value;
				}
			}

			public List<string> ReqRayList
			{
				get
				{
					return reqRayList;
				}
				set
				{
					reqRayList = value;
				}
			}
		}

		/// <summary>
		/// A movable group of cells whose X and Y are its spawn position and whose BlockId is also
		/// its scene object's name.
		/// </summary>
		private class Block
		{
			private int x;
			private int y;
			private int blockId;

			public List<Cell> cellsList; 

			public int X
			{
				get
				{
					return x;
				}
				set
				{
					x = value;
				}
			}

			public int Y
			{
				get
				{
					return y;
				}
				set
				{
					y = value;
				}
			}

			public int BlockId
			{
				get
				{
					return blockId;
				}
				set
				{
					blockId = value;
				}
			}
		}

		/// <summary>
		/// Parsed cell data plus the spawned text object; raysList holds its rays when it is an
		/// emitter.
		/// </summary>
		private class Cell
		{
			public GameObject cellGameObject;
			private string cellText;
			private int x;
			private int y;
			private bool isEmitter;
			private int cellId;

			public List<CustomRay> raysList = new List<CustomRay>();
			
			public int X
			{
				get
				{
					return x;
				}
				set
				{
					x = value;
				}
			}
			
			public int Y
			{
				get
				{
					return y;
				}
				set
				{
					y = value;
				}
			}
			
			public bool IsEmitter
			{
				get
				{
					return isEmitter;
				}
				set
				{
					isEmitter = value;
				}
			}
			
			public int CellId
			{
				get
				{
					return cellId;
				}
				set
				{
					cellId = value;
				}
			}

			public string CellText
			{
				get
				{
					return cellText;
				}
				set
				{
					cellText = value;
				}
			}
		}

		/// <summary>
		/// Dir 1 casts right and 2 casts down; other values give a zero direction. CollideWith is
		/// the id of the cell the ray must hit.
		/// </summary>
		private class CustomRay
		{
			private int dir;
			private int collideWith;
			private bool jointName;

			public int Dir
			{
				get
				{
					return dir;
				}
				set
				{
					dir = value;
				}
			}

			public int CollideWith
			{
				get
				{
					return collideWith;
				}
				set
				{
					collideWith = value;
				}
			}

			public bool JointName
			{
				get
				{
					return jointName;
				}
				set
				{
					jointName = value;
				}
			}
			
		}

		/// <summary>
		/// EmitRay must run before WordJoinChecking, because the check reads the ray list built
		/// this same frame. CellManager.allowToCheck is cleared after both have run.
		/// </summary>
		void Update()
		{
			EmitRay();
			WordJoinChecking();

			if (CellManager.allowToCheck)
			{
				CellManager.allowToCheck = false;
			}
		}

		/// <summary>
		/// The lists are replaced every call, so a ray counts only while its two cells are still in
		/// place this frame.
		/// </summary>
		private void EmitRay()
		{
			detectedRaysList = new List<string>();
			detectedRaysDirectionList = new List<int>();

			for (int i = 0; i < EmitterList.Count; i++)
			{
				List<CustomRay> crList = EmitterList[i].raysList;

				if (crList.Count > 0)
				{
					for (int j = 0; j < crList.Count; j++)
					{
						CustomRay cr = crList[j];
						
						Vector3 tempD = Vector3.zero;

						if (cr.Dir == 1)
						{
							tempD = Vector3.right;
						}
						else if (cr.Dir == 2)
						{
							tempD = Vector3.down;
						}
						
						// The ray reaches 0.65 units from the emitter's centre, which covers a
						// neighbouring cell one unit away. For example, cell 102 at (2,0) detects
						// cell 103 once block 2 is moved so that 103 sits at (3,0).
						bool detected = Physics.Raycast(new Ray(EmitterList[i].cellGameObject.transform.position, tempD), out hitG, 0.65f);

						if (detected)
						{
							// Only a hit on the expected cell counts, matched by the collider's
							// object name against CollideWith.
							if (cr.CollideWith.ToString() == hitG.collider.transform.name)
							{
								// For example, emitter 102 hitting 103 gives "102103", the name
								// listed in reqRayArray.
								str = EmitterList[i].CellId.ToString() + hitG.collider.transform.name;
								if (!detectedRaysList.Contains(str))
								{
									detectedRaysList.Add(str);
									detectedRaysDirectionList.Add(cr.Dir);
								}
							}
						}
						
						// Draws the ray in the editor view only, at the same length as the cast.
						Debug.DrawRay(EmitterList[i].cellGameObject.transform.position, tempD*0.65f, Color.red);
					}
				}
			}	
		}

		/// <summary>
		/// An unsolved answer becomes solved when all of its required rays are in this frame's
		/// list; an answer with no required rays is solved on the first check. Solving reveals its
		/// fillers, colours its meaning text, and moves the cells of every other block it touches
		/// under the lowest-numbered block.
		/// </summary>
		private void WordJoinChecking()
		{
            for (int i = 0; i < AnswerWordsList.Count; i++)
            {
                if (!AnswerWordsBoolList[i])
                {
                    List<string> reqRaysList = AnswerWordsList[i].ReqRayList;

                    bool isAllRaysPresent = true;

                    for (int j = 0; j < reqRaysList.Count; j++)
                    {
                        isAllRaysPresent = isAllRaysPresent && detectedRaysList.Contains(reqRaysList[j]);
                    }

                    if (isAllRaysPresent)
                    {
                        Debug.Log(" ##############   word detected : [" + i + "] th   :  " + AnswerWordsList[i].Word);

                        // Meaning texts are only made for non-empty hints, so the answer's text is
                        // found by its name; an answer without a hint has none to colour.
                        Transform meaningText = MeaningsParent.transform.Find(AnswerWordsList[i].Word + "_MeaningText");
                        if (meaningText != null)
                        {
                            meaningText.GetComponent<Text>().color = Color.yellow;
                        }

                        // The flag is set before the scan below, so solving the last answer makes
                        // every flag true and ends the level.
                        AnswerWordsBoolList[i] = true;
                        bool allWordsDetected = true;

                        for (int m = 0; m < AnswerWordsBoolList.Count; m++)
                        {
                            allWordsDetected = allWordsDetected && AnswerWordsBoolList[m];
                        }

                        Debug.Log("==============  LevelCompleteBool : " + allWordsDetected + "================");

                        int starCount;

                        if (allWordsDetected)
                        {
                            // The star count must come first, because LevelClearedMethod passes it
                            // on to the star animation.
                            starCount = UpdatePreference();

                            // Show Level Complete Panel
                            isLevelCleared = true;

                            LevelClearedMethod(starCount);
                        }
                        else
                        {
                            StartCoroutine(AudioManager.Instance.PlayCorrectWord());
                        }

                        // Starts at 99, so only block ids below 99 can replace it.
                        int lowestBlockId = 99;

                        for (int k = 0; k < reqRaysList.Count; k++)
                        {
                            string str = reqRaysList[k];
                            // Both cell ids are taken as three characters each; for example,
                            // "106104" splits into "106" and "104". Each cell's parent gives its
                            // block.
                            string c1 = str.Substring(0, 3);
                            string c2 = str.Substring(3, 3);

                            GameObject go1 = GameObject.Find(c1).transform.parent.gameObject;
                            GameObject go2 = GameObject.Find(c2).transform.parent.gameObject;

                            int tempInt1 = int.Parse(go1.name);
                            int tempInt2 = int.Parse(go2.name);

                            if (tempInt1 < lowestBlockId)
                            {
                                lowestBlockId = tempInt1;
                            }

                            if (tempInt2 < lowestBlockId)
                            {
                                lowestBlockId = tempInt2;
                            }

                            // A required ray is only found here when EmitRay saw it in this same
                            // frame. detectedRaysList and detectedRaysDirectionList are filled
                            // together, so the same index gives that ray's direction.
                            int index = detectedRaysList.IndexOf(reqRaysList[k]);
                            int dir = detectedRaysDirectionList[index];

                            // Reveals the filler on the emitting cell c1: its right-edge filler
                            // for a rightward ray and its bottom-edge filler for a downward ray.
                            if (dir == 1)
                            {
                                GameObject g11 = GameObject.Find(c1 + "_Fill_Vert");
                                g11.GetComponent<SpriteRenderer>().enabled = true;

                                Instantiate(WordJoiningEffectPrefab, g11.transform.position, Quaternion.identity);
                            }
                            else if (dir == 2)
                            {
                                GameObject g11 = GameObject.Find(c1 + "_Fill_Hori");
                                g11.GetComponent<SpriteRenderer>().enabled = true;

                                Instantiate(WordJoiningEffectPrefab, g11.transform.position, Quaternion.identity);
                            }
                        }

                        // Merges the blocks so they move as one. For example, ray 102103 joins
                        // blocks 1 and 2, so cells 103, 104 and 105 move under block 1.
                        GameObject tempParent = GameObject.Find(lowestBlockId.ToString());

                        // Children are collected first and reparented afterwards, because moving a
                        // child during the childCount loop would shift the indices being walked.
                        List<GameObject> cellList = new List<GameObject>();

                        for (int p = 0; p < reqRaysList.Count; p++)
                        {
                            string str = reqRaysList[p];
                            string c1 = str.Substring(0, 3);
                            string c2 = str.Substring(3, 3);

                            GameObject go1 = GameObject.Find(c1).transform.parent.gameObject;
                            GameObject go2 = GameObject.Find(c2).transform.parent.gameObject;

                            if (tempParent.name != go1.name)
                            {
                                for (int q = 0; q < go1.transform.childCount; q++)
                                {
                                    GameObject tempGo = go1.transform.GetChild(q).gameObject;

                                    if (!cellList.Contains(tempGo))
                                    {
                                        cellList.Add(tempGo);
                                    }
                                }
                            }

                            if (tempParent.name != go2.name)
                            {
                                for (int q = 0; q < go2.transform.childCount; q++)
                                {
                                    GameObject tempGo = go2.transform.GetChild(q).gameObject;

                                    if (!cellList.Contains(tempGo))
                                    {
                                        cellList.Add(tempGo);
                                    }
                                }
                            }
                        }

                        for (int r = 0; r < cellList.Count; r++)
                        {
                            // Setting parent this way keeps each cell's world position, so the
                            // cells do not jump when they change block.
                            cellList[r].transform.parent = tempParent.transform;
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Plays the clear sound and stops BackgroundManager. It disables colliders under the
		/// object named 1, including inactive ones, so those cells no longer register hits. It then
		/// resets the camera to size 8 at the origin and starts LevelSuccess.
		/// </summary>
		private void LevelClearedMethod(int starCount)
		{
			StartCoroutine(AudioManager.Instance.PlayLevelCleard());
			
			GameObject.Find("Main Camera").GetComponent<BackgroundManager>().enabled = false;
			
			GameObject cellsParent = GameObject.Find("1");
			
			for (int i = 0; i < cellsParent.transform.childCount; i++)
			{				
				Collider[] colls = cellsParent.GetComponentsInChildren<Collider>(true);

				foreach (Collider coll in colls)
				{
					coll.enabled = false;
				}
			}
			
			GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 8;
			GameObject.Find("Main Camera").transform.position = new Vector3(0, 0, -10);
			
			StartCoroutine(LevelSuccess(starCount));
		}
		/// <summary>
		/// After a one-second wait, shows the panel and stars, then shows an interstitial under the
		/// same rule that requested one in LoadLevelData.
		/// </summary>
		private IEnumerator LevelSuccess(int starCount)
		{
			yield return new WaitForSeconds(1f);
			LevelCompletePanel.SetActive(true);

			StartCoroutine(playStarAnimation(starCount));

			if (UIManager_PackSelection.currentGameModeSelected == "today")
			{
				AdMobManager.Instance.ShowInterstitial();
			}
			else
			{
				if (UIManager_LevelSelection.currentLevelNumber % ConfigManager.INTERSTITIAL_AD_NUMBER == 0)
				{
					AdMobManager.Instance.ShowInterstitial();
				}
			}
		}

		/// <summary>
		/// Each star waits 0.2 or 0.4 seconds, switches on its fill, waits 0.1 seconds, spawns the
		/// effect at the star's own position, then waits 0.4 seconds. For example, two stars take
		/// 1.2 seconds. Counts outside 1 to 3 show no stars.
		/// </summary>
		private IEnumerator playStarAnimation(int starCount)
		{
			switch (starCount)
			{
				case 1:
					yield return new WaitForSeconds(0.2f);

					star1.SetActive(true);
					yield return new WaitForSeconds(0.1f);
					Instantiate(StarEffectPrefab, star1.transform.parent.position, Quaternion.identity);

					yield return new WaitForSeconds(0.4f);

					break;
				case 2:
					yield return new WaitForSeconds(0.2f);

					star1.SetActive(true);
					yield return new WaitForSeconds(0.1f);
					Instantiate(StarEffectPrefab, star1.transform.parent.position, Quaternion.identity);

					yield return new WaitForSeconds(0.4f);
					
					star2.SetActive(true);
					yield return new WaitForSeconds(0.1f);
					Instantiate(StarEffectPrefab, star2.transform.parent.position, Quaternion.identity);

					yield return new WaitForSeconds(0.4f);

					break;
				case 3:
					yield return new WaitForSeconds(0.2f);

					star1.SetActive(true);
					yield return new WaitForSeconds(0.1f);
					Instantiate(StarEffectPrefab, star1.transform.parent.position, Quaternion.identity);

					yield return new WaitForSeconds(0.4f);
					
					star2.SetActive(true);
					yield return new WaitForSeconds(0.1f);
					Instantiate(StarEffectPrefab, star2.transform.parent.position, Quaternion.identity);

					yield return new WaitForSeconds(0.4f);
					
					star3.SetActive(true);
					yield return new WaitForSeconds(0.1f);
					Instantiate(StarEffectPrefab, star3.transform.parent.position, Quaternion.identity);

					yield return new WaitForSeconds(0.4f);

					break;
				default:
					yield return null;
					break;
			}
		}

		/// <summary>
		/// Stars always come from time. Coins, the hint and the database save happen only when the
		/// level is at or past the stored unlocked level, which is the first clear. A replay, such
		/// as level 3 when the pack status is 7, leaves coins and hints at zero.
		/// </summary>
		private int UpdatePreference()
		{
			int tempCoins = 0;
			int tempHint = 0;
			
			int tempStarCount = starCoinTimeManager.GetStars(time);

			if(UIManager_PackSelection.currentGameModeSelected == "paid")
			{
				// For example, with the stored status 4, finishing level 4 passes 4 >= 4 and the
				// status becomes 5.
				if (UIManager_LevelSelection.currentLevelNumber >= PreferenceManager.GetPackStatus(
					    UIManager_HomeScene.currentLanguageSelected,
					    UIManager_HomeScene.currentGamePlaySelected,
					    UIManager_PackSelection.currentGameModeSelected, 
					    UIManager_PackSelection.currentGameDifficultySelected, 
					    UIManager_PackSelection.currentPackSelectedInt, 
					    UIManager_PackSelection.currentPackStatusDefault))
				{
					// Change Pref
					PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected,
					                                UIManager_HomeScene.currentGamePlaySelected,
					                                UIManager_PackSelection.currentGameModeSelected, 
					                                UIManager_PackSelection.currentGameDifficultySelected, 
					                                UIManager_PackSelection.currentPackSelectedInt, UIManager_LevelSelection.currentLevelNumber + 1);

					tempCoins = starCoinTimeManager.GetCoins();

					databaseManager.PutUserDataInDB(UIManager_PackSelection.currentGameModeSelected, 
					                                UIManager_PackSelection.currentGameDifficultySelected, 
					                                UIManager_PackSelection.currentPackSelected, 
					                                UIManager_LevelSelection.currentLevelSelected, 
					                                tempStarCount, time);

					// A hint is given every HINT_LEVEL_NUMBER-th level; for example, with 5, level
					// 10 gives one and level 11 does not.
					if(UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
					{
						tempHint = 1;
					}
				}

                MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected,
                UIManager_PackSelection.currentGameModeSelected + "_" + UIManager_PackSelection.currentGameDifficultySelected +
                "_Pack-" + UIManager_PackSelection.currentPackSelected + " : Level-" + UIManager_LevelSelection.currentLevelSelected + " Completed");
            }
			else if(UIManager_PackSelection.currentGameModeSelected == "today")
			{
				// The daily reward is given only while the stored daily status is above zero;
				// SetDailyLevelStatus is then called with no value argument.
				if (PreferenceManager.GetDailyLevelStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected) > 0)
				{
					tempCoins = starCoinTimeManager.GetCoins();

					PreferenceManager.SetDailyLevelStatus(UIManager_HomeScene.currentLanguageSelected, UIManager_HomeScene.currentGamePlaySelected);
					
					tempHint = 1;
				}

                MyJSONCalls.Instance.JSONCallLog("DailyLevel", "Today's Level - " + UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected + " : Level Completed");
			}
			else
			{
				// On the pack's last level, a first clear also sets the next pack's status to 1.
				if(UIManager_LevelSelection.currentLevelNumber == UIManager_LevelSelection.currentPackLevelsCount)
				{
					// Change for next Package which have to be Locked
					if (UIManager_LevelSelection.currentLevelNumber >= PreferenceManager.GetPackStatus(
						    UIManager_HomeScene.currentLanguageSelected,
						    UIManager_HomeScene.currentGamePlaySelected,
						    UIManager_PackSelection.currentGameModeSelected, 
						    UIManager_PackSelection.currentGameDifficultySelected, 
						    UIManager_PackSelection.currentPackSelectedInt, 
						    UIManager_PackSelection.currentPackStatusDefault))
					{
						// Change Pref
						PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected,
						                                UIManager_HomeScene.currentGamePlaySelected,
						                                UIManager_PackSelection.currentGameModeSelected, 
						                                UIManager_PackSelection.currentGameDifficultySelected, 
						                                UIManager_PackSelection.currentPackSelectedInt, UIManager_LevelSelection.currentLevelNumber + 1);

						PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected,
						                                UIManager_HomeScene.currentGamePlaySelected,
						                                UIManager_PackSelection.currentGameModeSelected, 
						                                UIManager_PackSelection.currentGameDifficultySelected,
						                                UIManager_PackSelection.currentPackSelectedInt + 1, 1);


						tempCoins = starCoinTimeManager.GetCoins();

						databaseManager.PutUserDataInDB(UIManager_PackSelection.currentGameModeSelected, 
						                                UIManager_PackSelection.currentGameDifficultySelected, 
						                                UIManager_PackSelection.currentPackSelected, 
						                                UIManager_LevelSelection.currentLevelSelected, 
						                                tempStarCount, time);

						if(UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
						{
							tempHint = 1;
						}
					}
				}
				else
				{
					// Change for next level within a Pack
					if (UIManager_LevelSelection.currentLevelNumber >= PreferenceManager.GetPackStatus(
						    UIManager_HomeScene.currentLanguageSelected,
						    UIManager_HomeScene.currentGamePlaySelected,
						    UIManager_PackSelection.currentGameModeSelected, 
						    UIManager_PackSelection.currentGameDifficultySelected, 
						    UIManager_PackSelection.currentPackSelectedInt, 
						    UIManager_PackSelection.currentPackStatusDefault))
					{
						// Change Pref
						PreferenceManager.SetPackStatus(UIManager_HomeScene.currentLanguageSelected,
						                                UIManager_HomeScene.currentGamePlaySelected,
						                                UIManager_PackSelection.currentGameModeSelected, 
						                                UIManager_PackSelection.currentGameDifficultySelected, 
						                                UIManager_PackSelection.currentPackSelectedInt, UIManager_LevelSelection.currentLevelNumber + 1);

						tempCoins = starCoinTimeManager.GetCoins();

						databaseManager.PutUserDataInDB(UIManager_PackSelection.currentGameModeSelected, 
						                                UIManager_PackSelection.currentGameDifficultySelected, 
						                                UIManager_PackSelection.currentPackSelected, 
						                                UIManager_LevelSelection.currentLevelSelected, 
						                                tempStarCount, time);

						if(UIManager_LevelSelection.currentLevelNumber % ConfigManager.HINT_LEVEL_NUMBER == 0)
						{
							tempHint = 1;
						}
					}
				}

                MyJSONCalls.Instance.JSONCallLog(UIManager_HomeScene.currentLanguageSelected + "_" + UIManager_HomeScene.currentGamePlaySelected,
                UIManager_PackSelection.currentGameModeSelected + "_" + UIManager_PackSelection.currentGameDifficultySelected +
                "_Pack-" + UIManager_PackSelection.currentPackSelected + " : Level-" + UIManager_LevelSelection.currentLevelSelected + " Completed");
            }
			
			// Called with zero when nothing was earned, as on a replay.
			PreferenceManager.SetCoinsCount(tempCoins);
			PreferenceManager.SetHintsCount(tempHint);
			UIManager.UpdateHintDisplay();

			// The title text is chosen from the star count.
			LevelCompletePanel.transform.Find("Bg").Find("Title").GetComponent<Text>().text = UIManager_HomeScene.myLanguage.GetLevelCompletedPanelTitle(tempStarCount);

			// The returned count drives the star animation in LevelSuccess.
			return tempStarCount;
		}
	}
}
