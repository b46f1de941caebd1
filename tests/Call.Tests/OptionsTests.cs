/*
 * Checks the score screen, the options menu, and the key and window settings that it changes,
 * running the real game through GameDriver. The options test changes settings in one folder, then
 * reopens the folder with a second driver. It checks that the settings were kept and applied to
 * volume, key binds and the back buffer, then plays to confirm the rebound fire key is used. The
 * other tests edit GameData.Instance.dataSettings and then check InputHelper or GraphicsHelper
 * directly.
 */
using System;
using System.Collections.Generic;
using DALBEREN.Call.Core;
using DALBEREN.Call.Game;
using DALBEREN.Call.Structures;
using DALBEREN.Call.Structures.Bullets;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Call.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void TheScoreScreenShowsWhatTheBoardsHold()
        {
            using (var game = new GameDriver())
            {
                DataScore score = GameData.Instance.dataScore;
                // Known entries on boards 1 and 2, and Melanie's tried and cleared counts at index
                // 1, give the score lines predictable contents.
                score.scoreboards[1].Entries[0] = new DataScore.ScoreEntry { Name = "FIRST", Score = 900000, Result = "C", Character = GameData.PlayerChars.Lin, SpellsCapped = 12, Date = new DateTime(2026, 12, 9) };
                score.scoreboards[1].Entries[1] = new DataScore.ScoreEntry { Name = "SECOND", Score = 40000, Result = "3", Character = GameData.PlayerChars.Maurice, SpellsCapped = 1, Date = new DateTime(2026, 12, 10) };
                score.scoreboards[2].Entries[0] = new DataScore.ScoreEntry { Name = "HARD", Score = 5000, Result = "1" };
                score.diffTried[GameData.PlayerChars.Melanie][1] = 4;
                score.diffBeaten[GameData.PlayerChars.Melanie][1] = 2;
                game.Press(Keys.Up, Keys.Up, Keys.Up, Keys.Z);
                Assert.Equal("Score", game.Screen);
                // ScoreLines returns 14 lines for the board shown: the ranked rows first and the
                // team counts further down, with Melanie's at index 12.
                var lines = (List<string>)GameDriver.Call(game.State, "ScoreLines");
                Assert.Equal(14, lines.Count);
                // A row holds the rank in two columns, the padded name, the right-aligned score,
                // then character, result, spells captured and the date in year-month-day form.
                Assert.Equal(" 1 FIRST          900000 Lin     C   12 2026-12-09", lines[0]);
                Assert.Equal(" 2 SECOND          40000 Maurice 3    1 2026-12-10", lines[1]);
                // An empty entry shows only its rank, a blank name and a score of 0.
                Assert.Equal(" 3                     0 ", lines[2]);
                Assert.Equal("Melanie  Tried    4  Cleared    2", lines[12]);
                // Right moves to the next difficulty's board, index 2, whose top entry is HARD.
                game.Press(Keys.Right);
                lines = (List<string>)GameDriver.Call(game.State, "ScoreLines");
                Assert.StartsWith(" 1 HARD", lines[0]);
                // Two more Rights go from index 2 past 3, and the index wraps to 0.
                game.Press(Keys.Right, Keys.Right);
                Assert.Equal(0, GameDriver.Field<int>(game.State, "difficulty"));
                game.Press(Keys.X);
                Assert.Equal("Top", game.Screen);
            }
        }

        [Fact]
        public void OptionsChangeAndKeepSettingsThatPlayUses()
        {
            string folder = GameDriver.NewFolder();
            using (var game = new GameDriver(folder))
            {
                game.Press(Keys.Up, Keys.Up, Keys.Z);
                Assert.Equal("Options", game.Screen);
                // Going by the checks after reopening, these presses turn windowed on, lower the
                // BGM volume twice to 60, and raise the SE volume once to 90.
                game.Press(Keys.Z, Keys.Down, Keys.Left, Keys.Left, Keys.Down, Keys.Right);
                // Five Downs reach the fire key bind. Z opens BindKey, and the next key pressed,
                // C, becomes the Fire key.
                game.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Z);
                Assert.Equal("BindKey", game.Screen);
                game.Press(Keys.C);
                Assert.Equal(Keys.C, GameData.Instance.GetKeyBind(GameKeys.Fire));
                game.Press(Keys.X);
                Assert.Equal("Top", game.Screen);
            }
            using (var game = new GameDriver(folder))
            {
                // The second driver starts with a fresh GameData, so these values were read back
                // from the saved settings.
                DataSettings settings = GameData.Instance.dataSettings;
                Assert.True(settings.windowed);
                Assert.Equal(60, settings.bgmVolume);
                // The BGM volume of 60 is applied to MediaPlayer as 0.6.
                Assert.Equal(0.6f, MediaPlayer.Volume, 3);
                Assert.Equal(90, settings.seVolume);
                Assert.Equal(Keys.C, GameData.Instance.GetKeyBind(GameKeys.Fire));
                // Windowed mode gives a back buffer 960 wide.
                Assert.Equal(960, game.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);

                game.DrawEvery = 10;
                game.Press(Keys.Z, Keys.Z, Keys.Z);
                game.RunUntil(() => game.State is StateGameplay, 300, Keys.Z);
                game.RunUntil(() => game.Phase == "Attack", 1500, Keys.LeftControl);
                List<Bullet> bullets = GameDriver.Field<List<Bullet>>(game.State, "bulletList");
                game.Hold(20, Keys.Z);
                // Z, no longer bound to Fire, adds no player bullets in 20 frames, while C does.
                Assert.DoesNotContain(bullets, b => b.Owner == BulletOwner.Player);
                game.Hold(20, Keys.C);
                Assert.Contains(bullets, b => b.Owner == BulletOwner.Player);
                Assert.Equal("", game.ErrorLog);
            }
        }

        [Fact]
        public void GameKeysReadTheirBoundKeysAndMenuKeysStayFixed()
        {
            using (var game = new GameDriver())
            {
                InputHelper input = GameDriver.Field<InputHelper>(game.Game, "input");
                // The bind fields hold Keys values cast to int.
                GameData.Instance.dataSettings.keyFire = (int)Keys.C;
                GameData.Instance.dataSettings.keyLeft = (int)Keys.A;
                game.Frame(Keys.C, Keys.A);
                // Game keys follow the binds, so C reads as Fire and A as Left. KeyTriggered is
                // true because A was not held the frame before.
                Assert.True(input.KeyPressed(GameKeys.Fire));
                Assert.True(input.KeyTriggered(GameKeys.Left));
                // Menu keys ignore the binds: A does not press MenuLeft.
                Assert.False(input.KeyPressed(GameKeys.MenuLeft));
                // Z and the Left arrow press MenuConfirm and MenuLeft but not Fire or Left, which
                // are now bound to C and A.
                game.Frame(Keys.Z, Keys.Left);
                Assert.False(input.KeyPressed(GameKeys.Fire));
                Assert.False(input.KeyPressed(GameKeys.Left));
                Assert.True(input.KeyTriggered(GameKeys.MenuConfirm));
                Assert.True(input.KeyPressed(GameKeys.MenuLeft));
            }
        }

        [Fact]
        public void CheckForFullscreenSwitchesToTheWindowOrTheFullScreen()
        {
            using (var game = new GameDriver())
            {
                GraphicsHelper graphics = GameDriver.Field<GraphicsHelper>(game.Game, "graphics");
                GraphicsDeviceManager manager = GameDriver.Field<GraphicsDeviceManager>(graphics, "graphics");
                // A fresh folder starts full screen at 640 wide.
                Assert.True(manager.IsFullScreen);
                Assert.Equal(640, manager.PreferredBackBufferWidth);
                GameData.Instance.dataSettings.windowed = true;
                // Windowed gives a 960x720 back buffer. A repeat call changes nothing, and
                // clearing the flag restores full screen at 640x480.
                graphics.CheckForFullscreen();
                Assert.False(manager.IsFullScreen);
                Assert.Equal(new Point(960, 720), new Point(manager.PreferredBackBufferWidth, manager.PreferredBackBufferHeight));
                graphics.CheckForFullscreen();
                Assert.False(manager.IsFullScreen);
                GameData.Instance.dataSettings.windowed = false;
                graphics.CheckForFullscreen();
                Assert.True(manager.IsFullScreen);
                Assert.Equal(new Point(640, 480), new Point(manager.PreferredBackBufferWidth, manager.PreferredBackBufferHeight));
            }
        }
    }
}
