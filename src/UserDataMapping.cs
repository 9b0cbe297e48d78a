/*
 * Runs at startup to move a player's saved progress from an older PlayerPrefs layout into the
 * current storage, then starts the scene loader. When the stored build info is still "default",
 * PreferenceMapping reads every legacy counter into locals, wipes PlayerPrefs, and writes each
 * started pack back through PreferenceManager and DatabaseManager; DeleteAllOldDB then removes the
 * listed legacy files and the app version is recorded. Two delayed coroutines follow on both
 * paths: LoadHomeScene restores coins and the daily attempt count after 0.2 s, and
 * ConvertCoinToHint turns coins into hints after 1 s. The delays fix their order, so the
 * conversion sees the coin count and the hintDialogueText marker that LoadHomeScene wrote. A
 * further coroutine fetches an online version name.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using System.Collections.Generic;

namespace AllInOneWordGame
{
	/// <summary>
	/// Needs a scene object named "DatabaseManager" when the migration runs, and a SceneLoader
	/// assigned in the inspector on every launch.
	/// </summary>
	public class UserDataMapping : MonoBehaviour
	{
		/// <summary>
		/// Looked up by name only on the migration path in Start; DatabaseMapping and its theme
		/// variant call it, so neither may run before that lookup.
		/// </summary>
		private DatabaseManager databaseManager;
		/// <summary>
		/// Activated as the last step of Start on both paths, after the synchronous part of any
		/// migration has finished.
		/// </summary>
		public GameObject SceneLoader;

		/// <summary>
		/// Star and time values given to every migrated level of a pack numbered 1; packs numbered
		/// 2 and up get stars2 and time2 instead, so pack 1 rows get 3 stars and 60 while later
		/// packs get 2 and 45.
		/// </summary>
		private int stars1 = 3;
		private int stars2 = 2;
		private int time1 = 60;
		private int time2 = 45;

		/// <summary>
		/// Fetched by OnlineVersion; the whole response body is stored as the online version name.
		/// </summary>
		string url = "http://www.wordstudio.example/mc/originalMarathiVersion.txt";
	
		/// <summary>
		/// File names under Application.persistentDataPath that DeleteAllOldDB removes on the
		/// migration path; MyFinal.json is among them, and LoadHomeScene later checks whether that
		/// file exists.
		/// </summary>
		string[] dbName = new string[]{"CrosswordDB.db",
			"CrosswordDB_v3.1.0.db",
			"CrosswordDB_v3.2.0.db",
			"CrosswordDB_v3.3.0.db",
			"CrosswordDB_v3.5.0.db",
			"CrosswordDB_v3.6.0.db",
			"CrosswordDB_v3.8.0.db",
			"CrosswordDB_v3.9.0.db",
			"CrosswordDB_v4.0.0.db",
			"CrosswordDB_v4.0.1.db",
			"CrosswordDB_v4.2.db",
			"CrosswordDB_v4.3.db",
			"CrosswordDB_v4.4.db",
			"CrosswordDB_v4.5.db",
			"CrosswordDB_v5.0.db",
			"CrosswordDB_v5.1.db",
			"CrosswordDB_v5.3.db",
			"CrosswordDB_v5.4.db",
			"CrosswordDB_v5.6.db",
			"CrosswordDB_v5.9.db",
			"SentenceDB_v5.1.db",
			"SentenceDB_v5.3.db",
			"SentenceDB_v5.4.db",
			"SentenceDB_v5.6.db",
			"SentenceDB_v5.9.db",
			"WordSearchDB_5.0.db",
			"WordSearchDB_5.1.db",
			"WordSearchDB_5.3.db",
			"WordSearchDB_5.4.db",
			"WordSearchDB_5.6.db",
			"WordSearchDB_5.9.db",
			"TwoPicOneWord_v5.5.db",
			"TwoPicOneWord_v5.6.db",
			"TwoPicOneWord_v5.7.db",
			"TwoPicOneWord_v5.9.db",
			"MyFinal.json",
			"Pack1Img.jpg",
			"Pack2Img.jpg",
			"Pack3Img.jpg",
			"PaidPack1Img.jpg",
			"PaidPack2Img.jpg",
			"PaidPack3Img.jpg"};

		/// <summary>
		/// Static, so other code can read it and it keeps its value across scene loads. It holds
		/// one of three values: empty, "new" once LoadHomeScene marks a first-time user with zero
		/// coins, or a conversion message written by ConvertCoinToHint.
		/// </summary>
		public static string hintDialogueText = string.Empty;

		// Use this for initialization
		void Start ()
		{
			// Cleared on each Start because a static keeps the previous session's text across
			// scene loads.
			hintDialogueText = string.Empty;
		
			PreferenceManager.SetOnlineVersionName("default");
			// StartCoroutine runs OnlineVersion up to its first yield right here, so the request
			// is sent before the migration begins; the fetched name is stored only later, after
			// the response arrives.
			StartCoroutine(OnlineVersion());

			// Build info equal to "default" selects the one-time migration. SetBuildInfo then
			// stores Application.version, so later launches take the else branch for as long as
			// the stored value differs from "default".
			if (PreferenceManager.GetBuildInfo ().Equals ("default")) { 
			
				databaseManager = GameObject.Find ("DatabaseManager").GetComponent<DatabaseManager> ();	
			
				// Finishes synchronously, including its PlayerPrefs.DeleteAll and every pack
				// write; the LoadHomeScene coroutine it starts resumes only after its 0.2 s wait,
				// by which time the next two lines have also run.
				PreferenceMapping ();
				DeleteAllOldDB ();
				// Written after PreferenceMapping, so the PlayerPrefs.DeleteAll inside it has
				// already happened before this value is stored.
				PreferenceManager.SetBuildInfo (Application.version);
			}
			else{
				MyJSONCalls.Instance.Start();
				// Passes zero coins and false, so on this path LoadHomeScene never grants the
				// first-time coins and never sets hintDialogueText to "new".
				StartCoroutine(LoadHomeScene(0,false));
				PreferenceManager.SetBuildInfo (Application.version);
			}
			
			//CoinToHint
			if (PreferenceManager.GetCoinToHint ().Equals ("default")) {
				// The one-second wait inside ConvertCoinToHint lets LoadHomeScene, which waits 0.2
				// s, store the coin count and any "new" marker before the conversion reads them.
				// On the migration path this check runs after the PlayerPrefs wipe.
				StartCoroutine (ConvertCoinToHint ());
			}

			Debug.Log("Coint to hint --> "+PreferenceManager.GetCoinToHint());

			SceneLoader.SetActive(true);
		}	

		/// <summary>
		/// Downloads text from url only when CheckInternet reports a connection, and stores it as
		/// the online version name only when WWW reports no error.
		/// </summary>
		private IEnumerator OnlineVersion()
		{
			// When offline, or when the request fails, the "default" set in Start stays.
			if(CheckInternet.isInternetOn)
			{
			    WWW w = new WWW (url);
			    yield return w;
			    string data = w.text;
			    if (string.IsNullOrEmpty(w.error))
			    {
			        PreferenceManager.SetOnlineVersionName(data);
			    }
			}
			// Both the online and the offline paths end here, one frame later.
			yield return null;
		}

		/// <summary>
		/// Reads every legacy counter into a local first, because PlayerPrefs.DeleteAll erases them
		/// further down; PlayerPrefs.GetInt gives 0 for a missing key, and any counter of 0 is
		/// skipped in the write-back. Each counter above 0 is written twice: as pack status through
		/// PreferenceManager, and as one database row per level through DatabaseMapping or its
		/// theme variant.
		/// </summary>
		private void PreferenceMapping ()
		{
			// Held across the wipe and passed to LoadHomeScene, which writes it back as the coin
			// count.
			int coins = PlayerPrefs.GetInt ("coins");

			// Two-pics-one-word English counters, the classic packs here and the paid packs below,
			// each mapped to the pack of the same number.
			int packEnglish_1 = PlayerPrefs.GetInt ("ETPOW_ClassicPack_1");
			int packEnglish_2 = PlayerPrefs.GetInt ("ETPOW_ClassicPack_2");
			int packEnglish_3 = PlayerPrefs.GetInt ("ETPOW_ClassicPack_3");

			int packEnglish_paid_1 = PlayerPrefs.GetInt ("ETPOW_PaidPack_1");
			int packEnglish_paid_2 = PlayerPrefs.GetInt ("ETPOW_PaidPack_2");
			int packEnglish_paid_3 = PlayerPrefs.GetInt ("ETPOW_PaidPack_3");

			// Sentence master counters per language and difficulty; each goes to the classic pack
			// of the same number, and the two paid counters each go to paid pack 1.
			int smEngEasyPack1 = PlayerPrefs.GetInt ("SMEngEasyPack1");
			int smEngEasyPack2 = PlayerPrefs.GetInt ("SMEngEasyPack2");

			int smEngMediumPack1 = PlayerPrefs.GetInt ("SMEngMediumPack1");
			int smEngMediumPack2 = PlayerPrefs.GetInt ("SMEngMediumPack2");
			int smEngMediumPack3 = PlayerPrefs.GetInt ("SMEngMediumPack3");

			int smEngHardPack1 = PlayerPrefs.GetInt ("SMEngHardPack1");
			int smEngHardPack2 = PlayerPrefs.GetInt ("SMEngHardPack2");


			int smHinEasyPack1 = PlayerPrefs.GetInt ("SMHinEasyPack1");
			int smHinEasyPack2 = PlayerPrefs.GetInt ("SMHinEasyPack2");
			int smHinEasyPack3 = PlayerPrefs.GetInt ("SMHinEasyPack3");

			int smHinHardPack1 = PlayerPrefs.GetInt ("SMHinHardPack1");
			int smHinHardPack2 = PlayerPrefs.GetInt ("SMHinHardPack2");
			int smHinHardPack3 = PlayerPrefs.GetInt ("SMHinHardPack3");
			int smHinHardPack4 = PlayerPrefs.GetInt ("SMHinHardPack4");

			int smMarEasyPack1 = PlayerPrefs.GetInt ("SMMarEasyPack1");
			int smMarEasyPack2 = PlayerPrefs.GetInt ("SMMarEasyPack2");
			int smMarEasyPack3 = PlayerPrefs.GetInt ("SMMarEasyPack3");
			int smMarEasyPack4 = PlayerPrefs.GetInt ("SMMarEasyPack4");
			int smMarEasyPack5 = PlayerPrefs.GetInt ("SMMarEasyPack5");

			int smMarHardPack1 = PlayerPrefs.GetInt ("SMMarHardPack1");
			int smMarHardPack2 = PlayerPrefs.GetInt ("SMMarHardPack2");

			int smMarEasyPaid1 = PlayerPrefs.GetInt ("SMMarEasyPaid1");
			int smMarHardPaid1 = PlayerPrefs.GetInt ("SMMarHardPaid1");

			//Crossword English
			int crosswordES_1 = PlayerPrefs.GetInt ("EnglishPack1");
			int crosswordES_2 = PlayerPrefs.GetInt ("EnglishPack2");
			int crosswordES_3 = PlayerPrefs.GetInt ("EnglishPack3");
			int crosswordES_4 = PlayerPrefs.GetInt ("EnglishPack4");

			//Crossword Marathi
			int crosswordMP_1 = PlayerPrefs.GetInt ("PaidPack1");
			int crosswordMP_2 = PlayerPrefs.GetInt ("PaidPack2");
			int crosswordMP_3 = PlayerPrefs.GetInt ("PaidPack3");
			int crosswordMP_4 = PlayerPrefs.GetInt ("PaidPack4");

			// Single medium and hard counters, both mapped to pack 1 of paid Marathi crossword.
			int crosswordMM = PlayerPrefs.GetInt ("MediumPack1");
			int crosswordMH = PlayerPrefs.GetInt ("HardPack1");
			
			//Crossword
			int fullPackCount = 0;
			int newTotalLevel;
			// Each old pack holds 50 levels and counts only once the one before it is full.
			// Example: Completedlevel 50, Pack2 50, Pack3 20 gives fullPackCount 2 and a total of
			// 2*50+20 = 120.
			if (PlayerPrefs.GetInt ("Completedlevel") >= 50) {
				// The chain stops at the first pack below 50, and that pack's own count becomes
				// the remainder added to the full packs.
				fullPackCount = 1;
				if (PlayerPrefs.GetInt ("Pack2") >= 50) {
					fullPackCount = 2;
					if (PlayerPrefs.GetInt ("Pack3") >= 50) {
						fullPackCount = 3;
						if (PlayerPrefs.GetInt ("Pack4") >= 50) {
							fullPackCount = 4;
							if (PlayerPrefs.GetInt ("Pack5") >= 50) {
								fullPackCount = 5;
								if (PlayerPrefs.GetInt ("Pack6") >= 50) {
									fullPackCount = 6;
									if (PlayerPrefs.GetInt ("Pack7") >= 50) {
										fullPackCount = 7;
										if (PlayerPrefs.GetInt ("Pack8") >= 50) {
											fullPackCount = 8;
											if (PlayerPrefs.GetInt ("Pack9") >= 50) {
												fullPackCount = 9;
												if (PlayerPrefs.GetInt ("Pack10") >= 50) {
													// With nine full packs, both branches add Pack10 to
													// 450, so a Pack10 of 30 gives 480.
													newTotalLevel = fullPackCount * 50 + PlayerPrefs.GetInt ("Pack10");
												} else {
													newTotalLevel = fullPackCount * 50 + PlayerPrefs.GetInt ("Pack10");
												}
											} else {
												newTotalLevel = fullPackCount * 50 + PlayerPrefs.GetInt ("Pack9");
											}
										} else {
											newTotalLevel = fullPackCount * 50 + PlayerPrefs.GetInt ("Pack8");
										}
									} else {
										newTotalLevel = fullPackCount * 50 + PlayerPrefs.GetInt ("Pack7");
									}
								} else {
									newTotalLevel = fullPackCount * 50 + PlayerPrefs.GetInt ("Pack6");
								}
							} else {
								newTotalLevel = fullPackCount * 50 + PlayerPrefs.GetInt ("Pack5");
							}
						} else {
							newTotalLevel = fullPackCount * 50 + PlayerPrefs.GetInt ("Pack4");
						}
					} else {
						newTotalLevel = fullPackCount * 50 + PlayerPrefs.GetInt ("Pack3");
					}
				} else {
					newTotalLevel = fullPackCount * 50 + PlayerPrefs.GetInt ("Pack2");
				}
			} else {
				// fullPackCount is still 0 here, so the total is just Completedlevel, for example
				// 37.
				newTotalLevel = fullPackCount * 50 + PlayerPrefs.GetInt ("Completedlevel");
			}

			// The legacy total is spread over sixteen 30-level packs in the order Easy 1-5, Medium
			// 1-5, Hard 1-6; a pack the total never reaches stays 0 and is skipped when writing.
			int CW_MR_Easy_Pack_1 = 0;
			int CW_MR_Easy_Pack_2 = 0;
			int CW_MR_Easy_Pack_3 = 0;
			int CW_MR_Easy_Pack_4 = 0;
			int CW_MR_Easy_Pack_5 = 0;
			int CW_MR_Medium_Pack_1 = 0;
			int CW_MR_Medium_Pack_2 = 0;
			int CW_MR_Medium_Pack_3 = 0;
			int CW_MR_Medium_Pack_4 = 0;
			int CW_MR_Medium_Pack_5 = 0;
			int CW_MR_Hard_Pack_1 = 0;
			int CW_MR_Hard_Pack_2 = 0;
			int CW_MR_Hard_Pack_3 = 0;
			int CW_MR_Hard_Pack_4 = 0;
			int CW_MR_Hard_Pack_5 = 0;
			int CW_MR_Hard_Pack_6 = 0;

			// Example: a total of 75 gives packNo 2 and levelNo 15, so Easy 1 and 2 become 31 and
			// Easy 3 becomes 15. A total of 120 gives packNo 4 and levelNo 0, so Easy 5 stays 0
			// and is not written at all.
			int packNo = newTotalLevel / 30;
			int levelNo = newTotalLevel % 30;

			Debug.Log ("Total Levels : " + newTotalLevel + "\nPack number : " + packNo + "\nLevel number : " + levelNo);

			// A passed pack gets 31 rather than 30 because DatabaseMapping writes levels 1 through
			// levelNumber-1, which covers all 30. The first pack not passed gets levelNo. With
			// packNo of 16 or more every pack is 31 and the remainder is not used.
			if (packNo >= 1) {
				CW_MR_Easy_Pack_1 = 31;
				if (packNo >= 2) {
					CW_MR_Easy_Pack_2 = 31;
					if (packNo >= 3) {
						CW_MR_Easy_Pack_3 = 31;
						if (packNo >= 4) {
							CW_MR_Easy_Pack_4 = 31;
							if (packNo >= 5) {
								CW_MR_Easy_Pack_5 = 31;
								if (packNo >= 6) {
									CW_MR_Medium_Pack_1 = 31;
									if (packNo >= 7) {
										CW_MR_Medium_Pack_2 = 31;
										if (packNo >= 8) {
											CW_MR_Medium_Pack_3 = 31;
											if (packNo >= 9) {
												CW_MR_Medium_Pack_4 = 31;
												if (packNo >= 10) {
													CW_MR_Medium_Pack_5 = 31;
													if (packNo >= 11) {
														CW_MR_Hard_Pack_1 = 31;
														if (packNo >= 12) {
															CW_MR_Hard_Pack_2 = 31;
															if (packNo >= 13) {
																CW_MR_Hard_Pack_3 = 31;
																if (packNo >= 14) {
																	CW_MR_Hard_Pack_4 = 31;
																	if (packNo >= 15) {
																		CW_MR_Hard_Pack_5 = 31;
																		if (packNo >= 16) {
																			CW_MR_Hard_Pack_6 = 31;
																		} else {
																			CW_MR_Hard_Pack_6 = levelNo;
																		}
																	} else {
																		CW_MR_Hard_Pack_5 = levelNo;
																	}
																} else {
																	CW_MR_Hard_Pack_4 = levelNo;
																}
															} else {
																CW_MR_Hard_Pack_3 = levelNo;
															}
														} else {
															CW_MR_Hard_Pack_2 = levelNo;
														}
													} else {
														CW_MR_Hard_Pack_1 = levelNo;
													}
												} else {
													CW_MR_Medium_Pack_5 = levelNo;
												}
											} else {
												CW_MR_Medium_Pack_4 = levelNo;
											}
										} else {
											CW_MR_Medium_Pack_3 = levelNo;
										}
									} else {
										CW_MR_Medium_Pack_2 = levelNo;
									}
								} else {
									CW_MR_Medium_Pack_1 = levelNo;
								}
							} else {
								CW_MR_Easy_Pack_5 = levelNo;
							}
						} else {
							CW_MR_Easy_Pack_4 = levelNo;
						}
					} else {
						CW_MR_Easy_Pack_3 = levelNo;
					}
				} else {
					CW_MR_Easy_Pack_2 = levelNo;
				}
			} else {
				CW_MR_Easy_Pack_1 = levelNo;
			}

			//Delete All PlayerPrefs
			PlayerPrefs.DeleteAll ();

			// Started after the wipe has already happened; LoadHomeScene receives the coin count
			// read before the wipe and true as its first-time flag, and its body runs only after
			// the writes below.
			MyJSONCalls.Instance.Start();
			StartCoroutine(LoadHomeScene(coins,true));

			// Each block stores the raw legacy value as pack status, while DatabaseMapping writes
			// rows only for the levels below it: packEnglish_1 of 12 stores 12 and writes rows for
			// levels 1 to 11.
			if (packEnglish_1 > 0) {
				PreferenceManager.SetPackStatus ("english", "twopicsoneword", "classic", "general", 1, packEnglish_1);
				DatabaseMapping ("english", "twopicsoneword", "classic", "general", "1", packEnglish_1, stars1, time1);
			}
			if (packEnglish_2 > 0) {
				PreferenceManager.SetPackStatus ("english", "twopicsoneword", "classic", "general", 2, packEnglish_2);
				DatabaseMapping ("english", "twopicsoneword", "classic", "general", "2", packEnglish_2, stars2, time2);
			}
			if (packEnglish_3 > 0) {
				PreferenceManager.SetPackStatus ("english", "twopicsoneword", "classic", "general", 3, packEnglish_3);
				DatabaseMapping ("english", "twopicsoneword", "classic", "general", "3", packEnglish_3, stars2, time2);
			}
				
			if (packEnglish_paid_1 > 0) {
				PreferenceManager.SetPackStatus ("english", "twopicsoneword", "paid", "general", 1, packEnglish_paid_1);
				DatabaseMapping ("english", "twopicsoneword", "paid", "general", "1", packEnglish_paid_1, stars1, time1);
			}
			if (packEnglish_paid_2 > 0) {
				PreferenceManager.SetPackStatus ("english", "twopicsoneword", "paid", "general", 2, packEnglish_paid_2);
				DatabaseMapping ("english", "twopicsoneword", "paid", "general", "2", packEnglish_paid_2, stars2, time2);
			}
			if (packEnglish_paid_3 > 0) {
				PreferenceManager.SetPackStatus ("english", "twopicsoneword", "paid", "general", 3, packEnglish_paid_3);
				DatabaseMapping ("english", "twopicsoneword", "paid", "general", "3", packEnglish_paid_3, stars2, time2);
			}


			//Sentence Master
			//English
			if (smEngEasyPack1 > 0) {
				PreferenceManager.SetPackStatus ("english", "sentencemaster", "classic", "easy", 1, smEngEasyPack1);
				DatabaseMapping ("english", "sentencemaster", "classic", "easy", "1", smEngEasyPack1, stars1, time1);
			}
			if (smEngEasyPack2 > 0) {
				PreferenceManager.SetPackStatus ("english", "sentencemaster", "classic", "easy", 2, smEngEasyPack2);
				DatabaseMapping ("english", "sentencemaster", "classic", "easy", "2", smEngEasyPack2, stars2, time2);
			}

			if (smEngMediumPack1 > 0) {
				PreferenceManager.SetPackStatus ("english", "sentencemaster", "classic", "medium", 1, smEngMediumPack1);
				DatabaseMapping ("english", "sentencemaster", "classic", "medium", "1", smEngMediumPack1, stars1, time1);
			}
			if (smEngMediumPack2 > 0) {
				PreferenceManager.SetPackStatus ("english", "sentencemaster", "classic", "medium", 2, smEngMediumPack2);
				DatabaseMapping ("english", "sentencemaster", "classic", "medium", "2", smEngMediumPack2, stars2, time2);
			}
			if (smEngMediumPack3 > 0) {
				PreferenceManager.SetPackStatus ("english", "sentencemaster", "classic", "medium", 3, smEngMediumPack3);
				DatabaseMapping ("english", "sentencemaster", "classic", "medium", "3", smEngMediumPack3, stars2, time2);
			}

			if (smEngHardPack1 > 0) {
				PreferenceManager.SetPackStatus ("english", "sentencemaster", "classic", "hard", 1, smEngHardPack1);
				DatabaseMapping ("english", "sentencemaster", "classic", "hard", "1", smEngHardPack1, stars1, time1);
			}
			if (smEngHardPack2 > 0) {
				PreferenceManager.SetPackStatus ("english", "sentencemaster", "classic", "hard", 2, smEngHardPack2);
				DatabaseMapping ("english", "sentencemaster", "classic", "hard", "2", smEngHardPack2, stars2, time2);
			}




			//hindi
			if (smHinEasyPack1 > 0) {
				PreferenceManager.SetPackStatus ("hindi", "sentencemaster", "classic", "easy", 1, smHinEasyPack1);
				DatabaseMapping ("hindi", "sentencemaster", "classic", "easy", "1", smHinEasyPack1, stars1, time1);
			}
			if (smHinEasyPack2 > 0) {
				PreferenceManager.SetPackStatus ("hindi", "sentencemaster", "classic", "easy", 2, smHinEasyPack2);
				DatabaseMapping ("hindi", "sentencemaster", "classic", "easy", "2", smHinEasyPack2, stars2, time2);
			}
			if (smHinEasyPack3 > 0) {
				PreferenceManager.SetPackStatus ("hindi", "sentencemaster", "classic", "easy", 3, smHinEasyPack3);
				DatabaseMapping ("hindi", "sentencemaster", "classic", "easy", "3", smHinEasyPack3, stars2, time2);
			}

			if (smHinHardPack1 > 0) {
				PreferenceManager.SetPackStatus ("hindi", "sentencemaster", "classic", "hard", 1, smHinHardPack1);
				DatabaseMapping ("hindi", "sentencemaster", "classic", "hard", "1", smHinHardPack1, stars1, time1);
			}
			if (smHinHardPack2 > 0) {
				PreferenceManager.SetPackStatus ("hindi", "sentencemaster", "classic", "hard", 2, smHinHardPack2);
				DatabaseMapping ("hindi", "sentencemaster", "classic", "hard", "2", smHinHardPack2, stars2, time2);
			}
			if (smHinHardPack3 > 0) {
				PreferenceManager.SetPackStatus ("hindi", "sentencemaster", "classic", "hard", 3, smHinHardPack3);
				DatabaseMapping ("hindi", "sentencemaster", "classic", "hard", "3", smHinHardPack3, stars2, time2);
			}
			if (smHinHardPack4 > 0) {
				PreferenceManager.SetPackStatus ("hindi", "sentencemaster", "classic", "hard", 4, smHinHardPack4);
				DatabaseMapping ("hindi", "sentencemaster", "classic", "hard", "4", smHinHardPack4, stars2, time2);
			}


			//marathi
			if (smMarEasyPack1 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "sentencemaster", "classic", "easy", 1, smMarEasyPack1);
				DatabaseMapping ("marathi", "sentencemaster", "classic", "easy", "1", smMarEasyPack1, stars1, time1);
			}
			if (smMarEasyPack2 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "sentencemaster", "classic", "easy", 2, smMarEasyPack2);
				DatabaseMapping ("marathi", "sentencemaster", "classic", "easy", "2", smMarEasyPack2, stars2, time2);
			}
			if (smMarEasyPack3 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "sentencemaster", "classic", "easy", 3, smMarEasyPack3);
				DatabaseMapping ("marathi", "sentencemaster", "classic", "easy", "3", smMarEasyPack3, stars2, time2);
			}
			if (smMarEasyPack4 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "sentencemaster", "classic", "easy", 4, smMarEasyPack4);
				DatabaseMapping ("marathi", "sentencemaster", "classic", "easy", "4", smMarEasyPack4, stars2, time2);
			}
			if (smMarEasyPack5 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "sentencemaster", "classic", "easy", 5, smMarEasyPack5);
				DatabaseMapping ("marathi", "sentencemaster", "classic", "easy", "5", smMarEasyPack5, stars2, time2);
			}

			if (smMarHardPack1 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "sentencemaster", "classic", "hard", 1, smMarHardPack1);
				DatabaseMapping ("marathi", "sentencemaster", "classic", "hard", "1", smMarHardPack1, stars1, time1);
			}
			if (smMarHardPack2 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "sentencemaster", "classic", "hard", 2, smMarHardPack2);
				DatabaseMapping ("marathi", "sentencemaster", "classic", "hard", "2", smMarHardPack2, stars2, time2);
			}
				
			if (smMarEasyPaid1 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "sentencemaster", "paid", "easy", 1, smMarEasyPaid1);
				DatabaseMapping ("marathi", "sentencemaster", "paid", "easy", "1", smMarEasyPaid1, stars1, time1);
			}

			if (smMarHardPaid1 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "sentencemaster", "paid", "hard", 1, smMarHardPaid1);
				DatabaseMapping ("marathi", "sentencemaster", "paid", "hard", "1", smMarHardPaid1, stars1, time1);
			}

			//Crossword English
			if (crosswordES_1 > 0) {
				// English crossword goes through the theme variant, so the level key for each row
				// is a theme name rather than a level number.
				PreferenceManager.SetPackStatus ("english", "crossword", "theme", "general", 1, crosswordES_1);
				DatabaseMappingEnglishCrosswordThemeLevel ("english", "crossword", "theme", "general", "1", crosswordES_1, stars1, time1);
			}
			if (crosswordES_2 > 0) {
				PreferenceManager.SetPackStatus ("english", "crossword", "theme", "general", 2, crosswordES_2);
				DatabaseMappingEnglishCrosswordThemeLevel ("english", "crossword", "theme", "general", "2", crosswordES_2, stars2, time2);
			}
			if (crosswordES_3 > 0) {
				PreferenceManager.SetPackStatus ("english", "crossword", "theme", "general", 3, crosswordES_3);
				DatabaseMappingEnglishCrosswordThemeLevel ("english", "crossword", "theme", "general", "3", crosswordES_3, stars2, time2);
			}
			if (crosswordES_4 > 0) {
				PreferenceManager.SetPackStatus ("english", "crossword", "theme", "general", 4, crosswordES_4);
				DatabaseMappingEnglishCrosswordThemeLevel ("english", "crossword", "theme", "general", "4", crosswordES_4, stars2, time2);
			}
				
			//Crossword Marathi
			if (crosswordMP_1 > 0) {
				// The four legacy PaidPack counters become paid easy packs 1 to 4 of Marathi
				// crossword.
				PreferenceManager.SetPackStatus ("marathi", "crossword", "paid", "easy", 1, crosswordMP_1);
				DatabaseMapping ("marathi", "crossword", "paid", "easy", "1", crosswordMP_1, stars1, time1);
			}
			if (crosswordMP_2 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "paid", "easy", 2, crosswordMP_2);
				DatabaseMapping ("marathi", "crossword", "paid", "easy", "2", crosswordMP_2, stars2, time2);
			}
			if (crosswordMP_3 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "paid", "easy", 3, crosswordMP_3);
				DatabaseMapping ("marathi", "crossword", "paid", "easy", "3", crosswordMP_3, stars2, time2);
			}
			if (crosswordMP_4 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "paid", "easy", 4, crosswordMP_4);
				DatabaseMapping ("marathi", "crossword", "paid", "easy", "4", crosswordMP_4, stars2, time2);
			}

			if (crosswordMM > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "paid", "medium", 1, crosswordMM);
				DatabaseMapping ("marathi", "crossword", "paid", "medium", "1", crosswordMM, stars1, time1);
			}

			if (crosswordMH > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "paid", "hard", 1, crosswordMH);
				DatabaseMapping ("marathi", "crossword", "paid", "hard", "1", crosswordMH, stars1, time1);
			}

			//Crossword Marathi Classic
			if (CW_MR_Easy_Pack_1 > 0) {
				// Classic Marathi crossword packs take their values from the redistributed total
				// above, not from a stored counter.
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "easy", 1, CW_MR_Easy_Pack_1);
				DatabaseMapping ("marathi", "crossword", "classic", "easy", "1", CW_MR_Easy_Pack_1, stars1, time1);
			}
			if (CW_MR_Easy_Pack_2 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "easy", 2, CW_MR_Easy_Pack_2);
				DatabaseMapping ("marathi", "crossword", "classic", "easy", "2", CW_MR_Easy_Pack_2, stars2, time2);
			}
			if (CW_MR_Easy_Pack_3 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "easy", 3, CW_MR_Easy_Pack_3);
				DatabaseMapping ("marathi", "crossword", "classic", "easy", "3", CW_MR_Easy_Pack_3, stars2, time2);
			}
			if (CW_MR_Easy_Pack_4 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "easy", 4, CW_MR_Easy_Pack_4);
				DatabaseMapping ("marathi", "crossword", "classic", "easy", "4", CW_MR_Easy_Pack_4, stars2, time2);
			}
			if (CW_MR_Easy_Pack_5 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "easy", 5, CW_MR_Easy_Pack_5);
				DatabaseMapping ("marathi", "crossword", "classic", "easy", "5", CW_MR_Easy_Pack_5, stars2, time2);
			}

			if (CW_MR_Medium_Pack_1 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "medium", 1, CW_MR_Medium_Pack_1);
				DatabaseMapping ("marathi", "crossword", "classic", "medium", "1", CW_MR_Medium_Pack_1, stars1, time1);
			}
			if (CW_MR_Medium_Pack_2 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "medium", 2, CW_MR_Medium_Pack_2);
				DatabaseMapping ("marathi", "crossword", "classic", "medium", "2", CW_MR_Medium_Pack_2, stars2, time2);
			}
			if (CW_MR_Medium_Pack_3 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "medium", 3, CW_MR_Medium_Pack_3);
				DatabaseMapping ("marathi", "crossword", "classic", "medium", "3", CW_MR_Medium_Pack_3, stars2, time2);
			}
			if (CW_MR_Medium_Pack_4 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "medium", 4, CW_MR_Medium_Pack_4);
				DatabaseMapping ("marathi", "crossword", "classic", "medium", "4", CW_MR_Medium_Pack_4, stars2, time2);
			}
			if (CW_MR_Medium_Pack_5 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "medium", 5, CW_MR_Medium_Pack_5);
				DatabaseMapping ("marathi", "crossword", "classic", "medium", "5", CW_MR_Medium_Pack_5, stars2, time2);
			}
				
			if (CW_MR_Hard_Pack_1 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "hard", 1, CW_MR_Hard_Pack_1);
				DatabaseMapping ("marathi", "crossword", "classic", "hard", "1", CW_MR_Hard_Pack_1, stars1, time1);
			}
			if (CW_MR_Hard_Pack_2 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "hard", 2, CW_MR_Hard_Pack_2);
				DatabaseMapping ("marathi", "crossword", "classic", "hard", "2", CW_MR_Hard_Pack_2, stars2, time2);
			}
			if (CW_MR_Hard_Pack_3 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "hard", 3, CW_MR_Hard_Pack_3);
				DatabaseMapping ("marathi", "crossword", "classic", "hard", "3", CW_MR_Hard_Pack_3, stars2, time2);
			}
			if (CW_MR_Hard_Pack_4 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "hard", 4, CW_MR_Hard_Pack_4);
				DatabaseMapping ("marathi", "crossword", "classic", "hard", "4", CW_MR_Hard_Pack_4, stars2, time2);
			}
			if (CW_MR_Hard_Pack_5 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "hard", 5, CW_MR_Hard_Pack_5);
				DatabaseMapping ("marathi", "crossword", "classic", "hard", "5", CW_MR_Hard_Pack_5, stars2, time2);
			}
			if (CW_MR_Hard_Pack_6 > 0) {
				PreferenceManager.SetPackStatus ("marathi", "crossword", "classic", "hard", 6, CW_MR_Hard_Pack_6);
				DatabaseMapping ("marathi", "crossword", "classic", "hard", "6", CW_MR_Hard_Pack_6, stars2, time2);
			}
		}

		/// <summary>
		/// Writes one DatabaseManager row for each level from 1 to levelNumber-1, all with the same
		/// star and time; a levelNumber of 1 or less writes nothing, and 31 writes levels "1" to
		/// "30". PutUserDataInDB takes only mode, difficulty, pack and level, so the language and
		/// game are first placed in the UIManager_HomeScene statics. Those statics keep the last
		/// mapped pack's values after the migration ends.
		/// </summary>
		private void DatabaseMapping (string pLang, string pGame, string pMode, string pDiff, string pPack, int levelNumber, int star, int time)
		{
			UIManager_HomeScene.currentLanguageSelected = pLang;
			UIManager_HomeScene.currentGamePlaySelected = pGame;
			
			for (int i = 1; i < levelNumber; i++) {
			
				databaseManager.PutUserDataInDB (pMode, pDiff, pPack, "" + i, star, time);
			
			}
			
		}
		
		/// <summary>
		/// Works like DatabaseMapping, except that the level key is the theme name at index i-1 of
		/// the chosen pack's 30-entry list. For example, pack "2" with levelNumber 4 writes
		/// "Fruits", "Body Part" and "Flowers". A levelNumber above 31 indexes past the 30 entries
		/// and throws.
		/// </summary>
		private void DatabaseMappingEnglishCrosswordThemeLevel (string pLang, string pGame, string pMode, string pDiff, string pPack, int levelNumber, int star, int time)
		{
			// Entry order fixes which theme name each level number receives; each list has 30
			// entries, one per level.
			List<string> pack1Theme = new List<string>{"Directions",
						"Sensory Organs",
						"Fruits",
						"Color",
						"Body Part",
						"Domestic Animals",
						"Birds",
						"Flowers",
						"Directions",
						"Wild Animals",
						"Shapes",
						"Sensory Organs",
						"Domestic Animals",
						"Body Part",
						"Colors",
						"Vegetables",
						"Wild Animals",
						"Birds",
						"Shapes",
						"Flowers",
						"Colors",
						"Fruits",
						"Domestic Animals",
						"Birds",
						"Body Part",
						"Shapes",
						"Wild Animals",
						"Vegetables",
						"Flowers",
						"Organs"
					};
			
			List<string> pack2Theme = new List<string>{"Fruits",
						"Body Part",
						"Flowers",
						"Furniture",
						"Colors",
						"Metals",
						"Planets",
						"School Objects",
						"Armed Forces",
						"Organs",
						"Furniture",
						"Flowers",
						"Fruits",
						"Metals",
						"Parts of Tree",
						"Body Part",
						"Months",
						"Grains",
						"Wild Animals",
						"Sea Animals",
						"Emotions",
						"Metals",
						"Farm Animals",
						"Grains",
						"Planets",
						"Man Made Source of Water",
						"Natural Source of Water",
						"Fruits",
						"Sea Animals",
						"Homes of Animal"
					};
			
			List<string> pack3Theme = new List<string>{"Professions",
						"Buttons",
						"Social Networks",
						"Electronic Brands",
						"Microsoft",
						"Can't Be Measured",
						"Mathematical Operations",
						"Red",
						"Subjects",
						"Buttons",
						"Nutrients",
						"Life Events",
						"Chocolates",
						"Climatology's Instrument",
						"Action Heroes",
						"Utensils",
						"Noble Gases",
						"Milk Products",
						"Mobile Phones",
						"Light",
						"Blue",
						"Soft Drinks",
						"Social Networks",
						"Eager",
						"Explain",
						"Nutrients",
						"Books",
						"Longitudes",
						"Awards",
						"Measurement"
					};
			
			List<string> pack4Theme = new List<string>{"Cricket",
						"Uses of Water",
						"Two",
						"Men Accessories",
						"Slow",
						"Impurities in Water",
						"Subjects",
						"Naturally Occurring Acids",
						"Rain",
						"Winning",
						"Motion",
						"Professions",
						"Naturally Occurring Acids",
						"Heat",
						"Units of Measurement",
						"Imported Fruits",
						"Cooking",
						"Baby Animals",
						"Dry Fruits",
						"Possessive Pronouns",
						"Mobile Phones",
						"Vitamin A",
						"Vitamin B",
						"Vitamin C",
						"Sun Sign-1",
						"Sun Sign-2",
						"Swing of Computer",
						"Family Tree",
						"Geography",
						"Parts of House"
					};
			
			List<string> crosswordEPackTheme = new List<string>{};
			
			// Only "1" to "4" select a list; any other pack value keeps the empty list assigned
			// above.
			switch (pPack) {
			case "1":
				crosswordEPackTheme = pack1Theme;
				break;
			case "2":
				crosswordEPackTheme = pack2Theme;
				break;
			case "3":
				crosswordEPackTheme = pack3Theme;
				break;
			case "4":
				crosswordEPackTheme = pack4Theme;
				break;
			}
			
			UIManager_HomeScene.currentLanguageSelected = pLang;
			UIManager_HomeScene.currentGamePlaySelected = pGame;
			
			for (int i = 1; i < levelNumber; i++) {
			
				// Level i is the theme at index i-1. A pack other than "1" to "4" leaves the list
				// empty and any level throws.
				databaseManager.PutUserDataInDB (pMode, pDiff, pPack, "" + crosswordEPackTheme [i - 1], star, time);
			}
		}

		/// <summary>
		/// Deletes each listed file from Application.persistentDataPath when it exists and skips
		/// files that are absent, so running it again only removes files that have reappeared.
		/// </summary>
		private void DeleteAllOldDB ()
		{
			string db_Path = Application.persistentDataPath + "/";
			

			for (int i = 0; i < dbName.Length; i++) {
				if(System.IO.File.Exists (db_Path + dbName[i])){
					System.IO.File.Delete (db_Path + dbName[i]);
				}
			}
		}

		/// <summary>
		/// Restores coins, logs the session and updates the daily attempt count. isFirstTimeUser is
		/// true only on the migration path.
		/// </summary>
		private IEnumerator LoadHomeScene (int user_coins, bool isFirstTimeUser)
		{
			// The existence check below runs after the wait. On the migration path, DeleteAllOldDB
			// has already run by then, and MyFinal.json is one of the files it deletes.
			string filepath = Application.persistentDataPath + "/MyFinal.json";

			// Waits past the synchronous part of Start, so on the migration path all pack writes,
			// DeleteAllOldDB and SetBuildInfo finish first.
			yield return new WaitForSeconds (0.2f);

			if(File.Exists(filepath) && CheckInternet.isInternetOn)
			{
				// Set only when the JSON file is present and CheckInternet reports a connection.
				MyJSONCalls.Instance.updateFlag = true;	
			}

			MyJSONCalls.Instance.JSONCallLog("Splash","Session Started");
			MyJSONCalls.Instance.JSONCallLog("Splash","ver - "+Application.version);

			
			if(user_coins == 0)//Existing User has zero coin value and First Time User also has zero value
			{
				if(isFirstTimeUser)//True for First Time User
				{
					hintDialogueText = "new";//firstTime
					// ConvertCoinToHint reads the "new" marker after its one-second wait, but it
					// acts on the marker only when the resulting coin count is 200 or less.
					user_coins += ConfigManager.FIRST_TIME_TAKE_AWAY_COINS;
					MyJSONCalls.Instance.JSONCallLog("Splash","First Time User");
				}
			}
			
			// Stored at 0.2 s, before ConvertCoinToHint reads the coin count at 1 s; a migrated
			// player with 150 coins keeps 150.
			PreferenceManager.SetCoinsCount (user_coins);
			// A stored "null" marks that no attempt was recorded yet. A stored date that differs
			// from today's DateTime.Now.Date.ToString() also restarts the count at 1, while a
			// match adds one, so a third launch on the same day turns 2 into 3.
			if (PreferenceManager.GetLastAttemptDate () == "null") {
				PreferenceManager.SetLastAttemptDate ();
				PreferenceManager.SetTodaysAttemptNumber (1);
				MyJSONCalls.Instance.JSONCallLog("AttemptNo","Attempt - "+PreferenceManager.GetTodaysAttemptNumber());
			} else if (PreferenceManager.GetLastAttemptDate ()!=System.DateTime.Now.Date.ToString()) {
				PreferenceManager.SetLastAttemptDate ();
				PreferenceManager.SetTodaysAttemptNumber (1);
				MyJSONCalls.Instance.JSONCallLog("AttemptNo","Attempt - "+PreferenceManager.GetTodaysAttemptNumber());
			}
			else if (PreferenceManager.GetLastAttemptDate () == System.DateTime.Now.Date.ToString()) {
				PreferenceManager.SetTodaysAttemptNumber (PreferenceManager.GetTodaysAttemptNumber () + 1);
				MyJSONCalls.Instance.JSONCallLog("AttemptNo","Attempt - "+PreferenceManager.GetTodaysAttemptNumber());
			}
		}

		//CoinToHint
		private IEnumerator ConvertCoinToHint() {
			// Waits one second so that LoadHomeScene has already stored the coin count and any
			// "new" marker. Coins then map to hints in three bands, and the band's result is
			// stored at the end.
			yield return new WaitForSeconds(1f);
			int coin = PreferenceManager.GetCoinsCount();
			int hint = 0;
			// Stored before any branch runs, so the value no longer equals the "default" that
			// Start checks for; only the band of 200 or less with a "new" marker replaces it with
			// the version.
			PreferenceManager.SetCoinToHint("default1");//applying default1
			// Up to 200 coins, including zero or below, the hint count is always 10. coin/25 is
			// integer division, so 130 coins show 5 converted hints plus 5 bonus. The message is
			// written only while hintDialogueText is empty, so a "new" marker stays as it is.
			if (coin <= 200) {
				int frag = Mathf.CeilToInt(coin/25);
				hint = 10;
				if(hintDialogueText.Equals(string.Empty)){
					hintDialogueText = "In this new version coin system has been replaced by hint system\n\nYour Existing coins - "+coin+"\n\nHints - "+frag+" (According to 25 coins per hint and "+(hint-frag)+" as bonus)";
				}
				if(hintDialogueText.Equals("new")){
					PreferenceManager.SetCoinToHint(Application.version);//applying version -- correct version
				}
			} else if (coin > 200 && coin <= 1000) {
				// The integer division rounds down before CeilToInt, so 530 coins give 21 hints.
				// This band and the next overwrite hintDialogueText whatever it held before.
				hint = Mathf.CeilToInt(coin/25);
				hintDialogueText = "In this new version coin system has been replaced by hint system\n\nYour Existing coins - "+coin+"\n\nHints - "+hint+" (According to 25 coins per hint)";
			} else {
				// 80% of the coins is rounded up first, then divided by 25 rounding down: 1500
				// coins give 1200 and 48 hints, and 1001 gives 801 and 32.
				int calc_coins = Mathf.CeilToInt(coin * 0.8f);
				hint = Mathf.CeilToInt(calc_coins / 25);
				hintDialogueText = "In this new version coin system has been replaced by hint system\n\nYour Existing coins - "+coin+"\n\nHints - "+hint+" (80% of your coins converted according to 25 coins per hint)";
			}
			// Stores the band's hint count; this method does not change the stored coin count.
			PreferenceManager.SetHintsCount(hint);
		}

	} // end of public class UserDataMapping
} // end of namespace AllInOneWordGame
