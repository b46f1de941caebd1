/*
 * Checks recording, saving, loading and watching replays. One test plays a whole game with a
 * repeating key pattern, saves it as REC and watches it back to the same score. The others record
 * two stages by setting InputHelper's pressed-key array. They save that recording, then check each
 * header field, the start values and the keys of each frame read back from the file. They also
 * check that watching from the second stage restores that stage's start values.
 */
using System;
using System.IO;
using DALBEREN.Call.Core;
using DALBEREN.Call.Game;
using DALBEREN.Call.Structures;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Call.Tests
{
    public class ReplayTests
    {
        /// <summary>
        /// Move cycles Left, Up, Right for 30 frames each out of 90. Z is held 45 of every 50
        /// frames and LeftShift 100 of every 300. Space comes on frames 0, 400 and so on, X on 999,
        /// 1999 and so on, and LeftControl otherwise. For example, frame 400 gives Up, Z, no shift
        /// and Space.
        /// </summary>
        private static Keys[] Pattern(int frame)
        {
            Keys move = frame % 90 < 30 ? Keys.Left : frame % 90 < 60 ? Keys.Up : Keys.Right;
            Keys fire = frame % 50 < 45 ? Keys.Z : Keys.None;
            Keys focus = frame % 300 < 100 ? Keys.LeftShift : Keys.None;
            Keys other = frame % 400 == 0 ? Keys.Space : frame % 1000 == 999 ? Keys.X : Keys.LeftControl;
            return new[] { move, fire, focus, other };
        }

        [Fact]
        public void ARecordedGameSavedAndWatchedPlaysToTheSameScore()
        {
            using (var game = new GameDriver())
            {
                game.DrawEvery = 50;
                game.Press(Keys.Z, Keys.Z, Keys.Z);
                game.RunUntil(() => game.State is StateGameplay, 300, Keys.Z);
                int frame = 0;
                long score = 0;
                // Plays until gameplay ends or 40000 frames pass. The score is read before each
                // frame, so it keeps the last value seen during play.
                while (game.State is StateGameplay && frame < 40000)
                {
                    score = GameDriver.Field<long>(game.State, "_score");
                    game.Frame(Pattern(frame++));
                }
                Assert.IsType<StateMainMenu>(game.State);
                Assert.True(score > 0);
                game.Hold(10);
                // Types REC and confirms. Down and Z then save the replay, which lands in
                // replay01.rpy, the first slot.
                game.Press(Keys.R, Keys.E, Keys.C, Keys.Enter, Keys.Down, Keys.Z);
                Assert.Equal("Replays", game.Screen);
                Assert.True(File.Exists("replay01.rpy"));

                var header = GameReplay.LoadReplayHeader(null, "replay01.rpy");
                Assert.Equal("REC", header.name);
                Assert.Equal(score, header.finalScore);
                Assert.Equal(GameData.Difficulty.Normal, header.difficulty);
                Assert.Equal(GameData.PlayerChars.Garrick, header.character);
                Assert.Equal(DateTime.Now.Date, header.date.Date);
                Assert.False(header.isPractice);
                Assert.Equal(1, header.firstStage);
                Assert.Equal(GameData.Instance.CurrentStage, header.lastStage);
                // replayHeaders holds one entry per slot, null where there is no replay file.
                var shown = GameDriver.Field<GameReplay.ReplayHeader?[]>(game.State, "replayHeaders");
                Assert.Equal(score, shown[0].Value.finalScore);
                Assert.Null(shown[1]);

                // Z on the empty second slot stays on Replays.
                game.Press(Keys.Down, Keys.Z);
                Assert.Equal("Replays", game.Screen);
                // Up, then Z twice, choose the saved replay and start it.
                game.Press(Keys.Up, Keys.Z, Keys.Z);
                Assert.IsType<StateGameplay>(game.State);
                Assert.True(GameData.Instance.IsPlayingReplay);
                long replayed = 0;
                // Playback gets up to 2000 frames more than the recording took, and must end on
                // the recorded score.
                for (int i = 0; game.State is StateGameplay && i < frame + 2000; i++)
                {
                    replayed = GameDriver.Field<long>(game.State, "_score");
                    game.Frame(Keys.LeftControl);
                }
                Assert.Equal(score, replayed);
                Assert.Equal("Replays", game.Screen);
                Assert.False(GameData.Instance.IsPlayingReplay);
                Assert.Equal("", game.ErrorLog);
            }
        }

        private static GameReplay RecordTwoStages(InputHelper input)
        {
            // keysPressed is indexed by Keys value, so setting its entries makes the recorder see
            // those keys held.
            bool[] pressed = GameDriver.Field<bool[]>(input, "keysPressed");
            GameData.Instance.DifficultySetting = GameData.Difficulty.Hard;
            GameData.Instance.IsPractice = false;
            var replay = new GameReplay();
            replay.SetInput(input);
            // Going by the load checks, the arguments after the stage are the character, score,
            // graze, items, lives, a float and the random seed.
            replay.StartStage(2, GameData.PlayerChars.Lin, 1000, 5, 6, 3, 0.5f, 42);
            for (int i = 0; i < 5; i++)
            {
                // Stage 2 records five frames: Left on even frames and Z from frame 3.
                pressed[(int)Keys.Left] = i % 2 == 0;
                pressed[(int)Keys.Z] = i >= 3;
                replay.Update(true);
            }
            // Stage 3 records one frame with Space held, from a start score of 250000.
            replay.StartStage(3, GameData.PlayerChars.Charon, 250000, 7, 8, 1, 0.75f, 4321);
            pressed[(int)Keys.Space] = true;
            replay.Update(true);
            Array.Clear(pressed, 0, pressed.Length);
            replay.name = "TWO";
            replay.date = new DateTime(2026, 11, 5, 10, 30, 0);
            replay.finalScore = 400000;
            replay.isCompleted = true;
            return replay;
        }

        [Fact]
        public void SavedReplaysReadBackEveryFieldAndFrame()
        {
            using (var game = new GameDriver())
            {
                var input = new InputHelper();
                RecordTwoStages(input).SaveReplay(null, "two.rpy");

                var header = GameReplay.LoadReplayHeader(null, "two.rpy");
                Assert.Equal("TWO", header.name);
                Assert.Equal(400000, header.finalScore);
                Assert.Equal(2, header.firstStage);
                Assert.Equal(3, header.lastStage);
                Assert.Equal(GameData.Difficulty.Hard, header.difficulty);
                Assert.Equal(GameData.PlayerChars.Lin, header.character);
                Assert.Equal(new DateTime(2026, 11, 5, 10, 30, 0), header.date);
                Assert.False(header.isPractice);
                Assert.True(header.isCompleted);
                // stageScores[2] is stage 2's closing score, the 250000 that stage 3 starts with.
                // The last stage's score is the final score.
                Assert.Equal(250000, header.stageScores[2]);
                Assert.Equal(400000, header.stageScores[3]);

                var loaded = new GameReplay();
                loaded.LoadReplay(null, "two.rpy");
                Assert.Equal("TWO", loaded.name);
                Assert.Equal(400000, loaded.finalScore);
                Assert.Equal(new DateTime(2026, 11, 5, 10, 30, 0), loaded.date);
                Assert.True(loaded.isCompleted);
                GameData.PlayerChars ch;
                long score; int graze, items, lives; float wipe;
                loaded.GetStageInitialState(3, out ch, out score, out graze, out items, out lives, out wipe);
                Assert.Equal(new object[] { GameData.PlayerChars.Charon, 250000L, 7, 8, 1, 0.75f, 4321 }, new object[] { ch, score, graze, items, lives, wipe, loaded.RandomSeed });

                // Playback gives back the recorded keys frame by frame, with Z as Fire and Left as
                // Left, and Update(false) advances one frame. Past stage 2's last frame, Fire
                // reads released.
                loaded.SetPlaybackStage(2);
                for (int i = 0; i < 5; i++)
                {
                    Assert.Equal(i % 2 == 0, loaded.KeyPressed(GameKeys.Left));
                    Assert.Equal(i >= 3, loaded.KeyPressed(GameKeys.Fire));
                    Assert.False(loaded.KeyPressed(GameKeys.Switch));
                    loaded.Update(false);
                }
                Assert.False(loaded.KeyPressed(GameKeys.Fire));
                loaded.SetPlaybackStage(3);
                // Space reads as GameKeys.Switch on stage 3's first frame.
                Assert.True(loaded.KeyPressed(GameKeys.Switch));
            }
        }

        [Fact]
        public void WatchingAReplayStartsAtTheChosenStage()
        {
            using (var game = new GameDriver())
            {
                // Saved as replay03.rpy, the third slot. Two Downs then Z open it, after a Z on
                // the first slot that stays on Replays.
                RecordTwoStages(new InputHelper()).SaveReplay(null, "replay03.rpy");
                game.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Z);
                Assert.Equal("Replays", game.Screen);
                game.Press(Keys.Z);
                Assert.Equal("Replays", game.Screen);
                game.Press(Keys.Down, Keys.Down, Keys.Z);
                Assert.Equal("ReplayStage", game.Screen);
                // One item for each recorded stage.
                Assert.Equal(2, GameDriver.Call(game.State, "ItemCount"));
                game.Press(Keys.Down);
                // A single frame with Z starts stage 3, and the checks see its start frame.
                game.Frame(Keys.Z);
                Assert.IsType<StateGameplay>(game.State);
                Assert.Equal(3, GameData.Instance.CurrentStage);
                Assert.Equal(GameData.Difficulty.Hard, GameData.Instance.DifficultySetting);
                Assert.Equal(GameData.PlayerChars.Charon, GameData.Instance.CurrentCharacter);
                // Score and lives come from stage 3's saved start values.
                Assert.Equal(250000, GameDriver.Field<long>(game.State, "_score"));
                Assert.Equal(1, GameDriver.Field<int>(game.State, "lives"));
                game.Frame();
                // One frame later CurrentCharacter reads Lin, the replay's first-stage character,
                // rather than stage 3's Charon.
                Assert.Equal(GameData.PlayerChars.Lin, GameData.Instance.CurrentCharacter);
                Assert.Equal("", game.ErrorLog);
            }
        }
    }
}
