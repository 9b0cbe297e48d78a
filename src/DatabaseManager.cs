using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

namespace AllInOneWordGame
{
    /// <summary>
    /// Level data and the player's level results in an SQLite file in persistentDataPath, made
    /// from StreamingAssets/levels.sql when missing. The language and game are the ones selected in
    /// UIManager_HomeScene.
    /// </summary>
    public class DatabaseManager : MonoBehaviour
    {
        private static readonly string dbName = "AllInOneWordGame.db";

        private SqliteConnection OpenConnection()
        {
            string dbPath = Path.Combine(Application.persistentDataPath, dbName);
            bool isNewDb = !File.Exists(dbPath);
            SqliteConnection connection = new SqliteConnection("Data Source=" + dbPath + ";Pooling=False");
            connection.Open();
            if (isNewDb)
            {
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "levels.sql"));
                    command.ExecuteNonQuery();
                }
                // The two pics one word sheets are read from beside the database.
                string imagesPath = Path.Combine(Application.persistentDataPath, "Images2P1W");
                Directory.CreateDirectory(imagesPath);
                foreach (string image in Directory.GetFiles(Path.Combine(Application.streamingAssetsPath, "Images2P1W")))
                {
                    File.Copy(image, Path.Combine(imagesPath, Path.GetFileName(image)), true);
                }
            }
            return connection;
        }

        /// <summary>
        /// Runs the query with $language and $game bound to the current selection, and returns the
        /// first column of each row.
        /// </summary>
        private List<string> Query(string sql, params (string name, object value)[] parameters)
        {
            List<string> result = new List<string>();
            using (SqliteConnection connection = OpenConnection())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.Parameters.AddWithValue("$language", UIManager_HomeScene.currentLanguageSelected ?? string.Empty);
                command.Parameters.AddWithValue("$game", UIManager_HomeScene.currentGamePlaySelected ?? string.Empty);
                foreach ((string name, object value) in parameters)
                {
                    command.Parameters.AddWithValue(name, value);
                }
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(reader.IsDBNull(0) ? null : reader.GetValue(0).ToString());
                    }
                }
            }
            return result;
        }

        private static string FirstOrNull(List<string> rows)
        {
            return rows.Count > 0 ? rows[0] : null;
        }

        /// <summary>
        /// The level's JSON, found by its name within the pack.
        /// </summary>
        public string GetLevelData(string mode, string difficulty, string pack, string level)
        {
            return FirstOrNull(Query("SELECT data FROM levels WHERE language = $language AND game = $game AND mode = $mode AND difficulty = $difficulty AND pack = $pack AND level_name = $level",
                ("$mode", mode), ("$difficulty", difficulty), ("$pack", pack), ("$level", level)));
        }

        /// <summary>
        /// The daily levels are taken in order, day 1 the first, wrapping past the last.
        /// </summary>
        public string GetTodayLevelData(string language, string game, int day)
        {
            return FirstOrNull(Query("SELECT data FROM levels WHERE language = $todayLanguage AND game = $todayGame AND mode = 'today' ORDER BY level_number LIMIT 1 OFFSET ($day - 1) % (SELECT COUNT(*) FROM levels WHERE language = $todayLanguage AND game = $todayGame AND mode = 'today')",
                ("$todayLanguage", language), ("$todayGame", game), ("$day", day)));
        }

        /// <summary>
        /// A random level of that mode.
        /// </summary>
        public string GetTwoPlayerLevelData(string mode)
        {
            return FirstOrNull(Query("SELECT data FROM levels WHERE language = $language AND game = $game AND mode = $mode ORDER BY RANDOM() LIMIT 1",
                ("$mode", mode)));
        }

        /// <summary>
        /// The level names of a pack in level order.
        /// </summary>
        public List<string> GetLevelNames(string mode, string difficulty, string pack)
        {
            return Query("SELECT level_name FROM levels WHERE language = $language AND game = $game AND mode = $mode AND difficulty = $difficulty AND pack = $pack ORDER BY level_number",
                ("$mode", mode), ("$difficulty", difficulty), ("$pack", pack));
        }

        /// <summary>
        /// One row per level: a later result replaces the earlier one.
        /// </summary>
        public void PutUserDataInDB(string mode, string difficulty, string pack, string level, int stars, int time)
        {
            Query("INSERT OR REPLACE INTO user_data (language, game, mode, difficulty, pack, level, stars, time) VALUES ($language, $game, $mode, $difficulty, $pack, $level, $stars, $time)",
                ("$mode", mode), ("$difficulty", difficulty), ("$pack", pack), ("$level", level), ("$stars", stars), ("$time", time));
        }
    }
}
