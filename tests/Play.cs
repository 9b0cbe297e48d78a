using System;
using System.Collections.Generic;
using System.IO;
using AllInOneWordGame;
using AllInOneWordGame.Host;
using Microsoft.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AllInOneWordGame.Tests
{
    /// <summary>
    /// Plays the game through the host, as a user would, on a data folder of its own.
    /// </summary>
    public static class Play
    {
        /// <summary>
        /// A new install: an empty data folder, no network, nothing bought.
        /// </summary>
        public static void NewInstall()
        {
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "wordgame-tests", Guid.NewGuid().ToString());
            Application.internetReachability = NetworkReachability.NotReachable;
            Application.openedURLs.Clear();
            IAPManager.isPackBought = false;
            IAPManager.inAppId = string.Empty;
        }

        /// <summary>
        /// Starts the program on the current data folder and waits past the splash screen.
        /// </summary>
        public static void Launch()
        {
            Game.Boot();
            Game.Frames(3.5f);
        }

        public static void Run(params string[] lines)
        {
            foreach (string line in lines)
            {
                Game.Run(line);
            }
        }

        /// <summary>
        /// A new install, onboarded in English, on the home screen.
        /// </summary>
        public static void Home()
        {
            NewInstall();
            Launch();
            Run("click Language_english");
        }

        /// <summary>
        /// From home to a level of a pack.
        /// </summary>
        public static void Level(string game, string pack, int level)
        {
            Run("click GamePlay_" + game, "click Pack_" + pack, "click Level_" + level);
        }

        public static string Scene
        {
            get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
        }

        public static GameObject Find(string name)
        {
            return GameObject.Find(name);
        }

        public static string TextOf(string name)
        {
            return Find(name).GetComponentInChildren<Text>().text;
        }

        public static bool CanClick(string name)
        {
            Button button = Find(name).GetComponent<Button>();
            return button.enabled && button.interactable;
        }

        public static List<string> Events
        {
            get { return MyJSONCalls.Instance.events; }
        }

        /// <summary>
        /// The rows of the player's level results: level, stars, time.
        /// </summary>
        public static List<string> UserRows(string game)
        {
            List<string> rows = new List<string>();
            using (SqliteConnection connection = Database())
            {
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = "SELECT mode, difficulty, pack, level, stars, time FROM user_data WHERE game = $game ORDER BY mode, difficulty, pack, level";
                command.Parameters.AddWithValue("$game", game);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(reader.GetString(0) + "/" + reader.GetString(1) + "/" + reader.GetString(2) + "/" + reader.GetString(3) + ":" + reader.GetInt32(4) + "," + reader.GetInt32(5));
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Replaces a piece of a game's stored level data, for a level that the shipped data has no
        /// example of. The database is made when level selection first opens.
        /// </summary>
        public static void EditLevels(string game, string from, string to)
        {
            using (SqliteConnection connection = Database())
            {
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = "UPDATE levels SET data = replace(data, $from, $to) WHERE game = $game";
                command.Parameters.AddWithValue("$from", from);
                command.Parameters.AddWithValue("$to", to);
                command.Parameters.AddWithValue("$game", game);
                Assert.NotEqual(0, command.ExecuteNonQuery());
            }
        }

        private static SqliteConnection Database()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(Application.persistentDataPath, "AllInOneWordGame.db") + ";Pooling=False");
            connection.Open();
            return connection;
        }

        /// <summary>
        /// The first clear of level 1 of pack 1: the panel with a title and three stars, the pack
        /// status at level 2, the game's coins added to the first-time 100 and one result row.
        /// </summary>
        public static void AssertFirstClear(string game, string mode, string difficulty, int coins, int time)
        {
            Assert.True(Find("LevelCompletePanel").activeSelf);
            Assert.NotEqual(string.Empty, TextOf("Title"));
            Assert.True(Find("Star_3").transform.Find("Fill").gameObject.activeSelf);
            Assert.Equal(2, PreferenceManager.GetPackStatus("english", game, mode, difficulty, 1, 1));
            Assert.Equal(100 + coins, PreferenceManager.GetCoinsCount());
            Assert.Equal(new[] { mode + "/" + difficulty + "/1/1:3," + time }, UserRows(game));
        }
    }
}
