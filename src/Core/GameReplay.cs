/*
 * Records and plays back per-frame key input for a run, split by stage, and saves it to or loads
 * it from a binary file. While recording, StartStage stores a stage's starting state and each
 * Update(true) appends a snapshot of the current keys taken from the InputHelper given to
 * SetInput. During playback, LoadReplay fills the stages from a file, SetPlaybackStage or
 * GetStageInitialState selects a stage, and KeyPressed answers from the stored frame at the
 * current position before Update advances it. The stage map and the shared frame counter are the
 * state that both modes read and move.
 */
namespace DALBEREN.Call.Core
{
	#region Using Statements
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Structures;
	using Utilities;
	using Microsoft.Xna.Framework.Storage;
	#endregion

	public class GameReplay
    {
        /// <summary>
        /// One frame's input, with one flag per tracked key; pressed maps a GameKeys value to its
        /// flag.
        /// </summary>
        struct ReplayFrame
        {
            public bool up;
            public bool down;
            public bool left;
            public bool right;
            public bool fire;
            public bool focus;
            public bool switchc;
            public bool wipe;
            public bool skip;

            public bool pressed(GameKeys k)
            {
                switch (k)
                {
                    case GameKeys.Up:
                        return up;
                    case GameKeys.Down:
                        return down;
                    case GameKeys.Left:
                        return left;
                    case GameKeys.Right:
                        return right;
                    case GameKeys.Fire:
                        return fire;
                    case GameKeys.Focus:
                        return focus;
                    case GameKeys.Wipe:
                        return wipe;
                    case GameKeys.Switch:
                        return switchc;
                    case GameKeys.SkipDialogue:
                        return skip;
                    // Any key outside the nine stored flags reads as not pressed.
                    default:
                        return false;
                }
            }
        }
        /// <summary>
        /// A stage's starting state (character, score parts, lives, wipe charge, random seed) plus
        /// its frames in recording order, so a frame's list index is its frame number.
        /// </summary>
        class ReplayStage
        {
            public GameData.PlayerChars character;
            public long score;
            public int scoreGraze;
            public int scoreBonusItems;
            public int lives;
            public int randomSeed;
            public float wipeCharge;

            public List<ReplayFrame> replayFrameList = new List<ReplayFrame>();

            public ReplayStage()
            {
            }

            /// <summary>
            /// Takes a snapshot of all nine tracked keys from the given input and appends it as the
            /// next frame.
            /// </summary>
            public void Update(InputHelper input)
            {
                ReplayFrame f;
                f.up = input.KeyPressed(GameKeys.Up);
                f.down = input.KeyPressed(GameKeys.Down);
                f.left = input.KeyPressed(GameKeys.Left);
                f.right = input.KeyPressed(GameKeys.Right);
                f.fire = input.KeyPressed(GameKeys.Fire);
                f.focus = input.KeyPressed(GameKeys.Focus);
                f.skip = input.KeyPressed(GameKeys.SkipDialogue);
                f.wipe = input.KeyPressed(GameKeys.Wipe);
                f.switchc = input.KeyPressed(GameKeys.Switch);

                replayFrameList.Add(f);
            }
        }

        /// <summary>
        /// Summary stored at the start of a replay file, readable without the frame data;
        /// stageScores is keyed by stage number.
        /// </summary>
        public struct ReplayHeader
        {
            public string name;
            public long finalScore;
            public int firstStage;
            public int lastStage;
            public GameData.Difficulty difficulty;
            public GameData.PlayerChars character;
            public DateTime date;
            public bool isPractice;
            public bool isCompleted;
            public Dictionary<int, long> stageScores;
        }

        InputHelper input;

        /// <summary>
        /// Stage 0 means no stage is active: KeyPressed then returns false and Update does nothing.
        /// </summary>
        int currentStage;
        /// <summary>
        /// Number of Updates since the current stage started; during recording it stays equal to
        /// the current stage's frame count.
        /// </summary>
        int currentFrame;

        public GameData.Difficulty difficulty;
        public bool isPractice;
        public bool isCompleted;
        public string name;
        public DateTime date;
        public long finalScore;

        /// <summary>
        /// Keyed by stage number, so a run may start at any stage, as in practice play.
        /// </summary>
        Dictionary<int, ReplayStage> replayList;

        public int RandomSeed
        {
            get
            {
                // Reads the seed of the current stage; throws if that stage has no entry.
                return replayList[currentStage].randomSeed;
            }
        }
        public int FirstStage
        {
            get
            {
                // Smallest stage key, or 999 when there are no stages; with keys {2, 3, 4} this
                // gives 2, and LastStage gives 4.
                int res = 999;
                foreach (int k in replayList.Keys)
                {
                    if (k < res) res = k;
                }
                return res;
            }
        }
        public int LastStage
        {
            get
            {
                // Stays 0 when there are no stages.
                int res = 0;
                foreach (int k in replayList.Keys)
                {
                    if (k > res) res = k;
                }
                return res;
            }
        }
        /// <summary>
        /// Difficulty and the practice flag are copied from the global game settings; name, date,
        /// final score and completion keep their defaults until set or loaded.
        /// </summary>
        public GameReplay()
        {
            replayList = new Dictionary<int, ReplayStage>();
            difficulty = GameData.Instance.DifficultySetting;
            isPractice = GameData.Instance.IsPractice;
        }
        public void SetInput(InputHelper input)
        {
            this.input = input;
        }
        public bool KeyPressed(GameKeys key)
        {
            if (currentStage == 0) return false;
            // Frames past the end of the recording read as no keys held, so playback that runs
            // longer than its recording sees idle input.
            if (currentFrame >= replayList[currentStage].replayFrameList.Count) return false;

            return replayList[currentStage].replayFrameList[currentFrame].pressed(key);
        }

        /// <summary>
        /// Starts recording a stage and resets the frame counter. If the stage already has an
        /// entry, its starting state is overwritten but the frames already in its list are kept.
        /// </summary>
        public void StartStage(int stage, GameData.PlayerChars character, long score, int grazeScore, int scoreBonusItems, 
                                            int lives, float wipeCharge, int randomSeed)
        {
            currentStage = stage;
            currentFrame = 0;
            if (!replayList.ContainsKey(currentStage))
            {
                replayList[currentStage] = new ReplayStage();
            }
            replayList[currentStage].character = character;
            replayList[currentStage].score = score;
            replayList[currentStage].scoreGraze = grazeScore;
            replayList[currentStage].scoreBonusItems = scoreBonusItems;
            replayList[currentStage].lives = lives;
            replayList[currentStage].wipeCharge = wipeCharge;
            replayList[currentStage].randomSeed = randomSeed;
        }

        /// <summary>
        /// Playback counterpart of StartStage: it selects the stage and returns its stored starting
        /// state, but it does not reset currentFrame; SetPlaybackStage does that.
        /// </summary>
        public void GetStageInitialState(int stage, out GameData.PlayerChars character, out long score, out int grazeScore,
                                            out int scoreBonusItems, out int lives, out float wipeCharge)
        {
            currentStage = stage;
            character = replayList[currentStage].character;
            score = replayList[currentStage].score;
            grazeScore = replayList[currentStage].scoreGraze;
            scoreBonusItems = replayList[currentStage].scoreBonusItems;
            lives = replayList[currentStage].lives;
            wipeCharge = replayList[currentStage].wipeCharge;
        }

        public void SetPlaybackStage(int stage)
        {
            currentStage = stage;
            currentFrame = 0;
        }

        /// <summary>
        /// Steps back one frame; when recording it also removes the last stored frame, so the list
        /// count stays equal to currentFrame. At frame 0 it does nothing.
        /// </summary>
        public void CancelLastFrame(bool record)
        {
            if (currentFrame > 0)
            {
                currentFrame--;
                if (record)
                {
                    replayList[currentStage].replayFrameList.RemoveAt(replayList[currentStage].replayFrameList.Count - 1);
                }
            }
        }
        /// <summary>
        /// Advances the frame after that frame's input has been read. For example, after three
        /// recording Updates currentFrame is 3 and the list holds frames 0 to 2; in playback,
        /// KeyPressed at frame 0 reads index 0 before the first Update.
        /// </summary>
        public void Update(bool record)
        {
            if (currentStage == 0) return;
            currentFrame++;
            if (record)
            {
                replayList[currentStage].Update(input);
            }
        }

        /// <summary>
        /// Reads fields in the order SaveReplay writes them. The date is stored as ticks, and one
        /// Int64 score is read for each stage from firstStage to lastStage inclusive, so the
        /// header's length depends on those two values.
        /// </summary>
        static ReplayHeader LoadReplayHeader(BinaryReader reader)
        {
            ReplayHeader h;

            h.name = reader.ReadString();
            h.finalScore = reader.ReadInt64();
            h.firstStage = reader.ReadInt32();
            h.lastStage = reader.ReadInt32();
            h.difficulty = (GameData.Difficulty)reader.ReadInt32();
            h.character = (GameData.PlayerChars)reader.ReadInt32();
            h.date = new DateTime(reader.ReadInt64());
            h.isPractice = reader.ReadBoolean();
            h.isCompleted = reader.ReadBoolean();
            h.stageScores = new Dictionary<int, long>();
            for (int i = h.firstStage; i <= h.lastStage; ++i)
            {
                h.stageScores[i] = reader.ReadInt64();
            }

            return h;
        }

        /// <summary>
        /// Opens the file by path, reads only the header and closes it, leaving the frame data
        /// unread.
        /// </summary>
        public static ReplayHeader LoadReplayHeader(StorageContainer container, string fileName)
        {
            string filename = fileName;
            BinaryReader reader = new BinaryReader(File.Open(filename, FileMode.Open));

            ReplayHeader res = LoadReplayHeader(reader);

            reader.Close();
            
            return res;
        }

		/// <summary>
		/// Replaces every stored stage with those in the file: first the header, then a stage
		/// count, then for each stage its number, starting state, frame count and frames.
		/// currentStage is left unchanged, so a stage must be selected before playback.
		/// </summary>
		public void LoadReplay(StorageContainer container, string fileName)
		{
            BinaryReader reader = new BinaryReader(File.Open(fileName, FileMode.Open));

            ReplayHeader h = LoadReplayHeader(reader);

            name = h.name;
            difficulty = h.difficulty;
            isPractice = h.isPractice;
            isCompleted = h.isCompleted;
            finalScore = h.finalScore;
            date = h.date;

            int replayNum = reader.ReadInt32();

            replayList = new Dictionary<int, ReplayStage>();

            for (int j = 0; j < replayNum; ++j)
            {
                int stage = reader.ReadInt32();
                ReplayStage s = new ReplayStage();
                replayList[stage] = s;
                s.character = (GameData.PlayerChars)reader.ReadInt32();
                s.lives = reader.ReadInt32();
                s.score = reader.ReadInt64();
                s.scoreBonusItems = reader.ReadInt32();
                s.scoreGraze = reader.ReadInt32();
                // The wipe charge is stored as a double and narrowed back to float.
                s.wipeCharge = (float)reader.ReadDouble();
                s.randomSeed = reader.ReadInt32();
                int frameCount = reader.ReadInt32();
                for (int k = 0; k < frameCount; ++k)
                {
                    ReplayFrame fir = new ReplayFrame();
                    // Flags are read as left, right, up, down, fire, focus, wipe, switch, skip;
                    // this order must match SaveReplay, not the order of the struct's fields.
                    fir.left = reader.ReadBoolean();
                    fir.right = reader.ReadBoolean();
                    fir.up = reader.ReadBoolean();
                    fir.down = reader.ReadBoolean();
                    fir.fire = reader.ReadBoolean();
                    fir.focus = reader.ReadBoolean();
                    fir.wipe = reader.ReadBoolean();
                    fir.switchc = reader.ReadBoolean();
                    fir.skip = reader.ReadBoolean();

                    s.replayFrameList.Add(fir);
                }
            }

            reader.Close();

            currentFrame = 0;
		}

        /// <summary>
        /// Builds a header from the in-memory replay. The character comes from the lowest stage,
        /// and stageScores stays null. With no stages, FirstStage is 999 and the lookup throws.
        /// </summary>
        public ReplayHeader GetReducedHeader()
        {
            ReplayHeader h = new ReplayHeader();
            h.name = this.name;
            h.finalScore = this.finalScore;
            h.firstStage = this.FirstStage;
            h.lastStage = this.LastStage;
            h.difficulty = this.difficulty;
            h.character = replayList[this.FirstStage].character;
            h.date = this.date;
            h.isPractice = this.isPractice;
            h.isCompleted = this.isCompleted;

            return h;
        }

		/// <summary>
		/// Writes a header in the layout LoadReplayHeader reads, then all stage blocks;
		/// FileMode.Create overwrites any existing file.
		/// </summary>
		public void SaveReplay(StorageContainer container, string fileName)
		{
			BinaryWriter writer = new BinaryWriter(File.Open(fileName, FileMode.Create));
            writer.Write(name);
            writer.Write(finalScore);
            writer.Write(FirstStage);
            writer.Write(LastStage);
            writer.Write((int)difficulty);
            writer.Write((int)replayList[this.FirstStage].character);
            writer.Write(date.Ticks);
            writer.Write(isPractice);
            writer.Write(isCompleted);

            // Each stage's recorded score is the next stage's starting score, and the last stage
            // uses finalScore. For stages 1 to 3 this writes replayList[2].score,
            // replayList[3].score and then finalScore, so every stage between first and last must
            // have an entry.
            for (int i = FirstStage; i <= LastStage; ++i)
            {
                if (i == LastStage)
                {
                    writer.Write(finalScore);
                }
                else
                {
                    writer.Write(replayList[i + 1].score);
                }
            }

            writer.Write(replayList.Count);   
            
            // Stage blocks follow dictionary enumeration order; each block carries its stage
            // number, and LoadReplay keys by that number, so the order does not matter.
            foreach (int s in replayList.Keys) 
            {
                writer.Write(s);
                ReplayStage l = replayList[s];
                writer.Write((int)l.character);
                writer.Write(l.lives);
                writer.Write(l.score);
                writer.Write(l.scoreBonusItems);
                writer.Write(l.scoreGraze);
                writer.Write((double)l.wipeCharge);
                writer.Write(l.randomSeed);
                writer.Write(l.replayFrameList.Count);

                foreach (ReplayFrame f in l.replayFrameList)
                {
                    writer.Write(f.left);
                    writer.Write(f.right);
                    writer.Write(f.up);
                    writer.Write(f.down);
                    writer.Write(f.fire);
                    writer.Write(f.focus);
                    writer.Write(f.wipe);
                    writer.Write(f.switchc);
                    writer.Write(f.skip);
                }
            }
            writer.Close();
		}	
	}
}
