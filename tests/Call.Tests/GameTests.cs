/*
 * Checks the game's flow and rules through GameDriver, which runs the real GameMain frame by frame
 * in a fresh working folder with chosen keys held. The flow tests steer the menus with key
 * presses. They then set private fields by reflection to jump ahead, for example zeroing lives to
 * reach a game over. The rule tests call GameData or StateGameplay members directly, after setting
 * the values of the shared GameData.Instance that those members read. Tests that open a second
 * driver on the same folder start with a fresh GameData, so what they check must have come from
 * the saved files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DALBEREN.Call.Game;
using DALBEREN.Call.Structures;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Call.Tests
{
    public class GameTests
    {
        /// <summary>
        /// Three Z presses lead from the menu to the intro, and holding Z then runs the intro until
        /// gameplay begins, within 300 frames. The first test shows the result is a Normal game
        /// with the Garrick team at stage 1.
        /// </summary>
        private static void StartNormalGarrick(GameDriver game)
        {
            game.Press(Keys.Z, Keys.Z, Keys.Z);
            Assert.IsType<StateIntro>(game.State);
            game.RunUntil(() => game.State is StateGameplay, 300, Keys.Z);
        }

        [Fact]
        public void AGameStartedFromTheMenuReachesStageOnesPlay()
        {
            using (var game = new GameDriver())
            {
                game.DrawEvery = 10;
                StartNormalGarrick(game);
                Assert.Equal(GameData.Difficulty.Normal, GameData.Instance.DifficultySetting);
                Assert.Equal(GameData.PlayerChars.Garrick, GameData.Instance.CurrentCharacter);
                Assert.Equal(1, GameData.Instance.CurrentStage);
                Assert.False(GameData.Instance.IsPractice);
                // Index 1 of diffTried is the Normal difficulty set here, and one start counts one
                // try.
                Assert.Equal(1, GameData.Instance.dataScore.diffTried[GameData.PlayerChars.Garrick][1]);
                // Waits for the dialogue phase with a line on screen, then checks that one Z press
                // moves the dialogue's command index past the line it was on.
                game.RunUntil(() => game.Phase == "Dialogue" && GameData.Instance.IsDialogueShowing, 600);
                object dialogue = GameDriver.Field<object>(game.State, "dialogueManager");
                int line = GameDriver.Field<int>(dialogue, "commandListIndex");
                game.Press(Keys.Z);
                game.RunUntil(() => GameDriver.Field<int>(dialogue, "commandListIndex") > line, 120);
                game.RunUntil(() => game.Phase == "Attack", 1000, Keys.LeftControl);
                // ErrorLog reads error.log from the working folder, and reads "" when the file is
                // absent. The run must leave it empty.
                Assert.Equal("", game.ErrorLog);
            }
        }

        [Fact]
        public void GameOverRanksTheScoreAndKeepsTheTypedName()
        {
            string folder = GameDriver.NewFolder();
            using (var game = new GameDriver(folder))
            {
                game.DrawEvery = 10;
                // Raising board 1's top score to 900000 makes the 400000 score set below rank
                // second, so it lands in Entries[1].
                GameData.Instance.dataScore.scoreboards[1].Entries[0].Score = 900000;
                StartNormalGarrick(game);
                game.Hold(120);
                // Zero lives and a death timer of 1, set after 120 frames of play, lead within 400
                // frames to the menu's Name screen, as the checks below show.
                GameDriver.SetField(game.State, "_score", 400000L);
                GameDriver.SetField(game.State, "lives", 0);
                GameDriver.SetField(game.State, "playerDeathTimer", 1);
                game.RunUntil(() => game.State is StateMainMenu, 400);
                Assert.Equal("Name", game.Screen);
                // A, N, N, A, then Back erases the last A, then 1 and Enter confirm, so the name
                // becomes ANN1.
                game.Press(Keys.A, Keys.N, Keys.N, Keys.A, Keys.Back, Keys.D1, Keys.Enter);
                Assert.Equal("SaveReplay", game.Screen);
                Assert.Equal("", game.ErrorLog);
            }
            using (var game = new GameDriver(folder))
            {
                DataScore.ScoreEntry entry = GameData.Instance.dataScore.scoreboards[1].Entries[1];
                Assert.Equal("ANN1", entry.Name);
                Assert.Equal(400000, entry.Score);
                // Result holds the stage reached as text; this game ended in stage 1.
                Assert.Equal("1", entry.Result);
                Assert.Equal("ANN1", GameData.Instance.dataScore.lastUsedName);
                // Still 1: the game over did not count another try.
                Assert.Equal(1, GameData.Instance.dataScore.diffTried[GameData.PlayerChars.Garrick][1]);
            }
        }

        [Fact]
        public void TheEndingAndCreditsReachTheMenu()
        {
            using (var game = new GameDriver())
            {
                game.DrawEvery = 10;
                GameData.Instance.DifficultySetting = GameData.Difficulty.Hard;
                GameData.Instance.CurrentCharacter = GameData.PlayerChars.Melanie;
                // The ending is built, initialized with the game's helpers and swapped in
                // directly, so no play is needed to reach it.
                var ending = new StateEnding(-1);
                game.Initialize(ending);
                game.Start(ending);
                game.RunUntil(() => game.State is StateCredits, 20000, Keys.LeftControl);
                game.RunUntil(() => game.State is StateMainMenu, 20000, Keys.LeftControl);
                Assert.Equal("SaveReplay", game.Screen);
                // Hard is difficulty index 2, and the menu's difficulty field keeps it after the
                // credits.
                Assert.Equal(2, GameDriver.Field<int>(game.State, "difficulty"));
                Assert.Equal("", game.ErrorLog);
            }
        }

        [Fact]
        public void StoreScoreInScoreboardKeepsTheTenHighestInOrder()
        {
            using (var game = new GameDriver())
            {
                GameData.Instance.DifficultySetting = GameData.Difficulty.Easy;
                GameData.Instance.CurrentCharacter = GameData.PlayerChars.Wendy;
                GameData.Instance.CurrentStage = 7;
                // Easy's board 0 is filled with 1000, 900, down to 100, so each insertion has
                // known neighbours.
                DataScore.ScoreEntry[] board = GameData.Instance.dataScore.scoreboards[0].Entries;
                for (int i = 0; i < 10; i++)
                    board[i].Score = 1000 - 100 * i;
                var play = new StateGameplay();

                GameDriver.SetField(play, "_score", 650L);
                // 650 beats 600, which sat at index 4, so it returns 4. 600 to 200 shift down one
                // place and 100 drops off the end.
                Assert.Equal(4, GameDriver.Call(play, "StoreScoreInScoreboard", false));
                Assert.Equal(new long[] { 1000, 900, 800, 700, 650, 600, 500, 400, 300, 200 }, Array.ConvertAll(board, e => e.Score));
                // The entry records Maurice although CurrentCharacter is Wendy, so the stored
                // character is not simply CurrentCharacter.
                Assert.Equal(GameData.PlayerChars.Maurice, board[4].Character);
                // Result is the current stage, 7, as text.
                Assert.Equal("7", board[4].Result);

                GameDriver.SetField(play, "_score", 200L);
                // 200 only ties the lowest entry and returns -1, so a score must beat an entry to
                // be kept.
                Assert.Equal(-1, GameDriver.Call(play, "StoreScoreInScoreboard", false));

                GameDriver.SetField(play, "_score", 5000L);
                // true marks a cleared game. Result becomes C instead of the stage, 5000 takes
                // index 0, and the old 200 falls off, leaving 300 last.
                Assert.Equal(0, GameDriver.Call(play, "StoreScoreInScoreboard", true));
                Assert.Equal("C", board[0].Result);
                Assert.Equal(300, board[9].Score);
            }
        }

        /// <summary>
        /// Each row names the enemy attack prefixes expected for a stage and team. CurrentCharacter
        /// is set to the next enum value after the row's team. The rows for stages 4, 7 and 10 have
        /// no boss, so only their first list is checked.
        /// </summary>
        [Theory]
        [InlineData(1, GameData.PlayerChars.Garrick, "Cha", "Lin")]
        [InlineData(1, GameData.PlayerChars.Maurice, "Wil", "Mel")]
        [InlineData(1, GameData.PlayerChars.Melanie, "Sin", "Gar")]
        [InlineData(1, GameData.PlayerChars.Lin, "Wen", "Mau")]
        [InlineData(2, GameData.PlayerChars.Garrick, "Wen", "Mau")]
        [InlineData(2, GameData.PlayerChars.Melanie, "Cha", "Lin")]
        [InlineData(3, GameData.PlayerChars.Maurice, "Cha", "Lin")]
        [InlineData(3, GameData.PlayerChars.Lin, "Sin", "Gar")]
        [InlineData(4, GameData.PlayerChars.Lin, "Ale", null)]
        [InlineData(7, GameData.PlayerChars.Garrick, "Enm", null)]
        [InlineData(10, GameData.PlayerChars.Melanie, "Edg", null)]
        public void GetCurrentAttacksGivesTheAttacksOfTheStagesEnemies(int stage, GameData.PlayerChars team, string midboss, string boss)
        {
            // These tests run without a game, so GameData.Instance is initialized here directly.
            GameData.Instance.Initialize(null);
            GameData.Instance.DifficultySetting = GameData.Difficulty.Normal;
            GameData.Instance.CurrentCharacter = team + 1;
            GameData.Instance.CurrentStage = stage;
            List<GameData.EnemyAtks> first = GameData.Instance.GetCurrentAttacks(false);
            Assert.NotEmpty(first);
            // Every returned attack's enum name must start with the prefix. For example, stage 1
            // with Garrick gives only Cha attacks for the first enemy.
            Assert.All(first, a => Assert.StartsWith(midboss, a.ToString()));
            if (boss != null)
            {
                List<GameData.EnemyAtks> second = GameData.Instance.GetCurrentAttacks(true);
                Assert.NotEmpty(second);
                Assert.All(second, a => Assert.StartsWith(boss, a.ToString()));
            }
        }

        [Fact]
        public void GetCurrentAttacksOfTheExtraStageIgnoresStageAndTeam()
        {
            GameData.Instance.Initialize(null);
            GameData.Instance.DifficultySetting = GameData.Difficulty.Extra;
            GameData.Instance.CurrentCharacter = GameData.PlayerChars.Lin;
            GameData.Instance.CurrentStage = 1;
            // Extra difficulty gives these five attacks in this order, even with stage 1 and Lin
            // set.
            Assert.Equal(new[] { GameData.EnemyAtks.Enx1, GameData.EnemyAtks.EnxS1, GameData.EnemyAtks.EnxS2, GameData.EnemyAtks.Enx2, GameData.EnemyAtks.EnxS3 },
                GameData.Instance.GetCurrentAttacks(false));
            List<GameData.EnemyAtks> second = GameData.Instance.GetCurrentAttacks(true);
            Assert.Equal(GameData.EnemyAtks.Her1, second[0]);
            Assert.Equal(GameData.EnemyAtks.HerS9, second[second.Count - 1]);
        }

        /// <summary>
        /// Only 1500000 to 2100000 grants a life. 0 to 499999, 500000 to 999999, and the large
        /// 1024000000 to 2000000000 jump do not.
        /// </summary>
        [Theory]
        [InlineData(0, 499999, false)]
        [InlineData(500000, 999999, false)]
        [InlineData(1500000, 2100000, true)]
        [InlineData(1024000000, 2000000000, false)]
        public void CheckExtraLifeGivesALifeWhenAThresholdIsCrossed(long oldScore, long newScore, bool extraLife)
        {
            Assert.Equal(extraLife, GameData.CheckExtraLife(oldScore, newScore));
        }
    }
}
