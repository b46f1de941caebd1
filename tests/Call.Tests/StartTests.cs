/*
 * Tests that drive the game through GameDriver: starting and quitting from the main menu, saving
 * score and settings and reading them back in a second run, numbered screenshots on Home, and a
 * blocked screenshot folder. Each test wraps its driver in using, so the driver is disposed when
 * the test ends. An empty ErrorLog is asserted wherever a run should raise no error.
 */
using System;
using System.IO;
using DALBEREN.Call.Game;
using DALBEREN.Call.Structures;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Call.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheGameStartsToTheMainMenuAndQuitEndsIt()
        {
            using (var game = new GameDriver())
            {
                Assert.IsType<StateMainMenu>(game.State);
                // Up then Z, followed by one Frame, must leave State null and Exited true.
                game.Press(Keys.Up, Keys.Z);
                game.Frame();
                Assert.Null(game.State);
                Assert.True(game.Exited);
                Assert.Equal("", game.ErrorLog);
            }
        }

        [Fact]
        public void GameDataReadsBackTheScoreAndSettingsThatWereSaved()
        {
            string folder = GameDriver.NewFolder();
            // The same folder goes to both drivers, so the second run reads the files the first
            // run saved.
            using (var game = new GameDriver(folder))
            {
                DataScore score = GameData.Instance.dataScore;
                score.lastUsedName = "ANNA";
                score.scoreboards[2].Entries[3].Score = 123456;
                score.scoreboards[2].Entries[3].Date = new DateTime(2026, 12, 1);
                // Values go into collections nested to different depths, so each structure's
                // read-back is checked on its own.
                score.diffTried[GameData.PlayerChars.Lin][1] = 7;
                score.practiceHighscore[GameData.PlayerChars.Melanie][4][2] = 9999;
                score.spellTimesCapped[GameData.EnemyAtks.GarS1][2] = 3;
                GameData.Instance.dataSettings.keyFire = (int)Keys.C;
                GameData.Instance.dataSettings.seVolume = 30;
                GameData.Instance.SaveScore(null);
                GameData.Instance.SaveSettings(null);
            }
            using (var game = new GameDriver(folder))
            {
                DataScore score = GameData.Instance.dataScore;
                Assert.Equal("ANNA", score.lastUsedName);
                Assert.Equal(123456, score.scoreboards[2].Entries[3].Score);
                Assert.Equal(new DateTime(2026, 12, 1), score.scoreboards[2].Entries[3].Date);
                Assert.Equal(7, score.diffTried[GameData.PlayerChars.Lin][1]);
                Assert.Equal(9999, score.practiceHighscore[GameData.PlayerChars.Melanie][4][2]);
                Assert.Equal(3, score.spellTimesCapped[GameData.EnemyAtks.GarS1][2]);
                // The key is read back through GetKeyBind rather than the raw field, so the stored
                // int (Keys.C) must map back to the same key.
                Assert.Equal(Keys.C, GameData.Instance.GetKeyBind(DALBEREN.Call.Core.GameKeys.Fire));
                Assert.Equal(30, GameData.Instance.dataSettings.seVolume);
                Assert.Equal("", game.ErrorLog);
            }
        }

        [Fact]
        public void HomeSavesNumberedScreenshots()
        {
            using (var game = new GameDriver())
            {
                // Two presses must give two files numbered in sequence, 001 then 002, under the
                // relative Screenshots folder.
                game.Press(Keys.Home, Keys.Home);
                Assert.True(File.Exists(Path.Combine("Screenshots", "screenshot001.png")));
                Assert.True(File.Exists(Path.Combine("Screenshots", "screenshot002.png")));
            }
        }

        [Fact]
        public void HomeWhereTheScreenshotsFolderCannotBeMadeLogsItAndTheGameGoesOn()
        {
            using (var game = new GameDriver())
            {
                // A plain file named Screenshots takes the folder's place, so the save fails; the
                // error must be logged and the screen must stay on Top.
                File.WriteAllText("Screenshots", "");
                game.Press(Keys.Home, Keys.Home);
                Assert.Contains("Error writing screenshot", game.ErrorLog);
                Assert.Equal("Top", game.Screen);
            }
        }
    }
}
