/*
 * Holds persistent player records, including play time, the last used name, four high score
 * boards, per-character progress and practice scores, and per-attack seen and captured counts, and
 * writes or reads them in a binary file in the working directory. The constructor allocates every
 * array and dictionary at fixed sizes. LoadScore then overwrites values in place in those
 * structures, so it relies on that allocation having happened. SaveScore and LoadScore use the
 * same field order and length-prefixed layout, and both report failures through
 * Tools.WriteErrorReport instead of throwing.
 */
namespace DALBEREN.Call.Structures
{
	#region Using Statements
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Call;
	using Call.Structures;
	using Microsoft.Xna.Framework.Storage;
	using DALBEREN.Call.Utilities;
    #endregion

    public class DataScore
    {
        public long playTime;
        public string lastUsedName;
        public ScoreBoard[] scoreboards;
        /// <summary>
        /// Each character maps to a four-slot array created in the constructor; loading writes into
        /// these arrays rather than replacing them.
        /// </summary>
        public Dictionary<GameData.PlayerChars, int[]> diffTried;
        public Dictionary<GameData.PlayerChars, int[]> diffBeaten;
        public Dictionary<GameData.PlayerChars, int[]> highestReachedStage;
        public Dictionary<GameData.PlayerChars, List<long[]>> practiceHighscore;
        public Dictionary<GameData.EnemyAtks, int[]> spellTimesSeen;
        public Dictionary<GameData.EnemyAtks, int[]> spellTimesCapped;

		/// <summary>
		/// Fills the preallocated structures in place, so counts in the file must fit them: board
		/// index below 4, entry index below 10, character and attack keys that exist, and slot
		/// indices within the array lengths. A failure partway, including a missing file, goes to
		/// the catch; fields read before it keep the loaded values and the rest keep their previous
		/// values.
		/// </summary>
		public void LoadScore(StorageContainer container)
		{
            string filename = "score.dat";
            BinaryReader reader = null;
			try
			{
                reader = new BinaryReader(File.Open(filename, FileMode.Open));

                playTime = reader.ReadInt64();
                lastUsedName = reader.ReadString();

                int entriesUsed = reader.ReadInt32();
                for (int e = 0; e < entriesUsed; ++e)
                {
                    ScoreBoard score = scoreboards[e];
                    int inScore = reader.ReadInt32();                    
                    for (int i = 0; i < inScore; ++i)
                    {
                        // Overwrites the fields of the existing ScoreEntry object at that
                        // position.
                        ScoreEntry entry = score.Entries[i];                        
                        entry.Character = (GameData.PlayerChars)reader.ReadInt32();
                        entry.Date = new DateTime(reader.ReadInt64());
                        entry.Name = reader.ReadString();
                        entry.Result = reader.ReadString();
                        entry.Score = reader.ReadInt64();
                        entry.SpellsCapped = reader.ReadInt32();
                    }
                }

                // Number of per-character blocks. Each block holds tried, beaten, highest stage
                // and practice data, followed by both spell tables.
                int diffsTotal = reader.ReadInt32();
                for (int i = 0; i < diffsTotal; ++i)
                {
                    GameData.PlayerChars k = (GameData.PlayerChars)reader.ReadInt32();
                    int usedEntries = reader.ReadInt32();
                    for (int j = 0; j < usedEntries; ++j)
                    {
                        diffTried[k][j] = reader.ReadInt32();
                    }
                    usedEntries = reader.ReadInt32();
                    for (int j = 0; j < usedEntries; ++j)
                    {
                        diffBeaten[k][j] = reader.ReadInt32();
                    }                    
                    usedEntries = reader.ReadInt32();
                    for (int j = 0; j < usedEntries; ++j)
                    {
                        highestReachedStage[k][j] = reader.ReadInt32();
                    }
                    usedEntries = reader.ReadInt32();
                    for (int j = 0; j < usedEntries; ++j)
                    {
                        // Each practice list entry carries its own length prefix.
                        int score_arrays = reader.ReadInt32();
                        for (int s = 0; s < score_arrays; ++s)
                        {
                            practiceHighscore[k][j][s] = reader.ReadInt64();
                        }
                    }
                    // SaveScore writes the spell tables inside every character block, so they are
                    // read again once per block, and the values from the last block remain.
                    usedEntries = reader.ReadInt32();
                    for (int j = 0; j < usedEntries; ++j)
                    {
                        GameData.EnemyAtks atk = (GameData.EnemyAtks)reader.ReadInt32();
                        int score_arrays = reader.ReadInt32();
                        for (int s = 0; s < score_arrays; ++s)
                        {
                            spellTimesSeen[atk][s] = reader.ReadInt32();
                        }
                    }
                    usedEntries = reader.ReadInt32();
                    for (int j = 0; j < usedEntries; ++j)
                    {
                        GameData.EnemyAtks atk = (GameData.EnemyAtks)reader.ReadInt32();
                        int score_arrays = reader.ReadInt32();
                        for (int s = 0; s < score_arrays; ++s)
                        {
                            spellTimesCapped[atk][s] = reader.ReadInt32();
                        }
                    }
                }
            }
			catch (Exception e)
			{
                // Errors are only reported; the method returns normally with whatever was loaded.
                Tools.WriteErrorReport("Error loading score file: " + e.Message);
			}
            finally
            {
                if (reader != null)
                    reader.Close();
            }
		}

		/// <summary>
		/// Writes the layout LoadScore reads, with every array and list preceded by its length;
		/// FileMode.Create truncates an existing file.
		/// </summary>
		public void SaveScore(StorageContainer container)
		{
            string filename = "score.dat";
            BinaryWriter writer = null;
			try
			{
                writer = new BinaryWriter(File.Open(filename, FileMode.Create));

                writer.Write(playTime);
                writer.Write(lastUsedName);

                writer.Write(scoreboards.Length);
                for (int s = 0; s < scoreboards.Length; ++s)
                {
                    ScoreBoard a = scoreboards[s];
                    writer.Write(a.Entries.Length);
                    for (int e = 0; e < a.Entries.Length; ++e)
                    {
                        ScoreEntry entry = a.Entries[e];
                        // entries
                        writer.Write((int)entry.Character);
                        writer.Write(entry.Date.Ticks);
                        writer.Write(entry.Name);
                        writer.Write(entry.Result);
                        writer.Write(entry.Score);
                        writer.Write(entry.SpellsCapped);
                    }      
                }
                // One block per character key, in dictionary enumeration order, each starting with
                // the character's integer value.
                writer.Write(diffTried.Keys.Count);
                foreach (GameData.PlayerChars k in diffTried.Keys)
                {
                    writer.Write((int)k);
                    writer.Write(diffTried[k].Length);
                    for(int i = 0; i < diffTried[k].Length; ++i) {
                        writer.Write(diffTried[k][i]);
                    }
                    writer.Write(diffBeaten[k].Length);
                    for (int i = 0; i < diffBeaten[k].Length; ++i)
                    {
                        writer.Write(diffBeaten[k][i]);
                    }
                    writer.Write(highestReachedStage[k].Length);
                    for (int i = 0; i < highestReachedStage[k].Length; ++i)
                    {
                        writer.Write(highestReachedStage[k][i]);
                    }
                    writer.Write(practiceHighscore[k].Count);
                    for (int i = 0; i < practiceHighscore[k].Count; ++i)
                    {
                        writer.Write(practiceHighscore[k][i].Length);
                        for (int j = 0; j < practiceHighscore[k][i].Length; ++j)
                        {
                            writer.Write(practiceHighscore[k][i][j]);
                        }
                    }
                    // The spell tables do not depend on k, so this writes a full copy of them in
                    // each character block.
                    writer.Write(spellTimesSeen.Keys.Count);
                    foreach (GameData.EnemyAtks atk in spellTimesSeen.Keys)
                    {
                        writer.Write((int)atk);
                        writer.Write(spellTimesSeen[atk].Length);
                        for (int i = 0; i < spellTimesSeen[atk].Length; ++i)
                        {
                            writer.Write(spellTimesSeen[atk][i]);
                        }
                    }
                    writer.Write(spellTimesCapped.Keys.Count);
                    foreach (GameData.EnemyAtks atk in spellTimesCapped.Keys)
                    {
                        writer.Write((int)atk);
                        writer.Write(spellTimesCapped[atk].Length);
                        for (int i = 0; i < spellTimesCapped[atk].Length; ++i)
                        {
                            writer.Write(spellTimesCapped[atk][i]);
                        }
                    }
                }
            }
			catch (Exception e)
			{
                Tools.WriteErrorReport("Error saving score: " + e.Message);
			}
            finally
            {
                // The writer is closed even after an error, which flushes whatever was written
                // before the failure.
                if (writer != null)
                    writer.Close();
            }
		}
        /// <summary>
        /// Construct the score
        /// </summary>
        public DataScore()
        {
            // Sets every record to its starting value; LoadScore needs these exact sizes to
            // overwrite values.
            playTime = 0;
            lastUsedName = "";
            scoreboards = new ScoreBoard[4];
            for (int i = 0; i < scoreboards.Length; ++i)
            {
                scoreboards[i] = new ScoreBoard();
            }
            diffTried = new Dictionary<GameData.PlayerChars, int[]>();
            diffBeaten = new Dictionary<GameData.PlayerChars, int[]>();
            practiceHighscore = new Dictionary<GameData.PlayerChars, List<long[]>>();
            highestReachedStage = new Dictionary<GameData.PlayerChars, int[]>();

            // Only these four characters get entries, and the load and save loops index the
            // dictionaries by these keys.
            GameData.PlayerChars[] va = { GameData.PlayerChars.Garrick, GameData.PlayerChars.Maurice, GameData.PlayerChars.Melanie, GameData.PlayerChars.Lin };

            foreach (GameData.PlayerChars k in va)
            {
                diffTried.Add(k, new int[4]);
                for (int i = 0; i < diffTried[k].Length; ++i)
                    diffTried[k][i] = 0;
                diffBeaten.Add(k, new int[4]);
                for (int i = 0; i < diffBeaten[k].Length; ++i)
                    diffBeaten[k][i] = 0;
                highestReachedStage[k] = new int[4];
                for (int i = 0; i < highestReachedStage[k].Length; ++i)
                {
                    // Highest reached stage starts at 1, while tried and beaten counts start at 0.
                    highestReachedStage[k][i] = 1;
                }
                practiceHighscore[k] = new List<long[]>();
                // The loop runs from 0 to 10 inclusive, giving eleven arrays of three longs per
                // character.
                for (int i = 0; i <= 10; ++i)
                {
                    practiceHighscore[k].Add(new long[3]);
                    for (int j = 0; j < practiceHighscore[k][i].Length; ++j)
                    {
                        practiceHighscore[k][i][j] = 0;
                    }
                }
            }
            spellTimesSeen = new Dictionary<GameData.EnemyAtks, int[]>();
            spellTimesCapped = new Dictionary<GameData.EnemyAtks, int[]>();
            // Covers every EnemyAtks value from None while its integer value is below 113;
            // incrementing the enum raises that integer value by one.
            for (GameData.EnemyAtks t = GameData.EnemyAtks.None; (int)t < 113; t++)
            {
                spellTimesSeen.Add(t, new int[4]);
                spellTimesCapped.Add(t, new int[4]);
                for (int i = 0; i < spellTimesSeen[t].Length; ++i)
                {
                    spellTimesSeen[t][i] = 0;
                }
                for (int j = 0; j < spellTimesCapped[t].Length; ++j)
                {
                    spellTimesCapped[t][j] = 0;
                }
            }
        }
        /// <summary>
        /// One high score row; new entries start empty, with score 0, the first listed character
        /// and DateTime.MinValue.
        /// </summary>
        public class ScoreEntry
        {
	        public string Name;
	        public long Score;
	        public string Result;
	        public int SpellsCapped;
	        public DateTime Date;
	        public GameData.PlayerChars Character;
            public ScoreEntry()
            {
                Name = "";
                Score = 0;
                Result = "";
                SpellsCapped = 0;
                Character = GameData.PlayerChars.Garrick;
                Date = DateTime.MinValue;
            }
        }

        /// <summary>
        /// A board always has ten entries, created up front so LoadScore can fill them in place.
        /// </summary>
        public class ScoreBoard
        {
            public ScoreEntry[] Entries;
            public ScoreBoard()
            {
                Entries = new ScoreEntry[10];
                for (int i = 0; i < Entries.Length; ++i)
                {
                    Entries[i] = new ScoreEntry();
                }
            }
        }
    }
}
