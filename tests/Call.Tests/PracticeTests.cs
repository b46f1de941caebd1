/*
 * Checks stage practice, spell practice and single attacks started on their own. The menu tests
 * first set how far a team has reached in GameData's score data. They then press through the menus
 * to choose practice, difficulty, team and stage or attack, check what gameplay starts with, and
 * reopen the folder to read back what was saved. StartAttack builds a StateGameplay, initializes
 * it with the game's helpers and swaps it in. The attack tests skip the menus that way and watch
 * enemies, bullets and entities through private fields.
 */
using System;
using System.Collections.Generic;
using DALBEREN.Call.Core;
using DALBEREN.Call.Game;
using DALBEREN.Call.Structures;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Structures.Enemies;
using DALBEREN.Call.Structures.Entities;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Call.Tests
{
    public class PracticeTests
    {
        [Fact]
        public void PracticePlaysTheChosenStageAndRecordsItsHighScore()
        {
            string folder = GameDriver.NewFolder();
            using (var game = new GameDriver(folder))
            {
                game.DrawEvery = 10;
                // Melanie has reached stage 3 at difficulty index 2, which is Hard as checked
                // below, so three practice stages are offered.
                GameData.Instance.dataScore.highestReachedStage[GameData.PlayerChars.Melanie][2] = 3;
                game.Press(Keys.Down, Keys.Down, Keys.Z, Keys.Down, Keys.Z, Keys.Down, Keys.Down, Keys.Z);
                Assert.Equal("Stage", game.Screen);
                Assert.Equal(3, GameDriver.Call(game.State, "ItemCount"));
                // Down then Z picks the second item, stage 2.
                game.Press(Keys.Down, Keys.Z);
                Assert.IsType<StateGameplay>(game.State);
                Assert.True(GameData.Instance.IsPractice);
                Assert.Equal(2, GameData.Instance.CurrentStage);
                Assert.Equal(GameData.Difficulty.Hard, GameData.Instance.DifficultySetting);
                // Practice starts this stage with 8 lives.
                Assert.Equal(8, GameDriver.Field<int>(game.State, "lives"));
                game.RunUntil(() => game.Phase == "Attack", 1500, Keys.LeftControl);
                GameDriver.SetField(game.State, "_score", 77000L);
                // currentPhase has a private enum type, so EndStage is parsed from that type by
                // name and set, ending the stage at once with the 77000 score.
                GameDriver.SetField(game.State, "currentPhase", Enum.Parse(GameDriver.Field<object>(game.State, "currentPhase").GetType(), "EndStage"));
                // After the end-of-stage bonus, 120 held frames and a Z press lead back to the
                // menu's SaveReplay screen.
                game.RunUntil(() => game.Phase == "EndStageBonus", 200);
                game.Hold(120);
                game.Press(Keys.Z);
                Assert.IsType<StateMainMenu>(game.State);
                Assert.Equal("SaveReplay", game.Screen);
                Assert.Equal("", game.ErrorLog);
            }
            using (var game = new GameDriver(folder))
            {
                // practiceHighscore is indexed by team, difficulty and stage. The kept score is
                // above the 77000 set, so more was added before it was saved.
                long best = GameData.Instance.dataScore.practiceHighscore[GameData.PlayerChars.Melanie][2][2];
                Assert.True(best > 77000, "practice high score " + best);
                // Practicing stage 2 leaves the reached stage at 3.
                Assert.Equal(3, GameData.Instance.dataScore.highestReachedStage[GameData.PlayerChars.Melanie][2]);
            }
        }

        [Fact]
        public void PracticeOffersTheStagesReachedAtThatDifficulty()
        {
            using (var game = new GameDriver())
            {
                // Lin has reached stage 6 at difficulty index 0, so that choice offers six stages.
                GameData.Instance.dataScore.highestReachedStage[GameData.PlayerChars.Lin][0] = 6;
                game.Press(Keys.Down, Keys.Down, Keys.Z, Keys.Up, Keys.Z, Keys.Up, Keys.Z);
                Assert.Equal("Stage", game.Screen);
                Assert.Equal(6, GameDriver.Call(game.State, "ItemCount"));
                // Two Xs back out to the difficulty choice. Down, then Z twice, pick another
                // difficulty and the team, and there only one stage is offered.
                game.Press(Keys.X, Keys.X, Keys.Down, Keys.Z, Keys.Z);
                Assert.Equal(1, GameDriver.Call(game.State, "ItemCount"));
            }
        }

        [Fact]
        public void SpellPracticeFightsTheChosenAttackAndCountsItSeen()
        {
            string folder = GameDriver.NewFolder();
            using (var game = new GameDriver(folder))
            {
                game.DrawEvery = 10;
                game.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Z, Keys.Down, Keys.Z, Keys.Z, Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Z);
                Assert.IsType<StateGameplay>(game.State);
                // testAttack holds the chosen attack, and CurrentStage reads -1 in spell practice.
                Assert.Equal(GameData.EnemyAtks.GarS1, GameDriver.Field<GameData.EnemyAtks>(game.State, "testAttack"));
                Assert.Equal(-1, GameData.Instance.CurrentStage);
                game.RunUntil(() => game.Phase == "Attack", 600);
                Assert.IsType<Garrick>(GameDriver.Field<List<Enemy>>(game.State, "enemyList")[0]);
                Assert.Equal(GameData.EnemyAtks.GarS1, GameDriver.Field<List<Enemy>>(game.State, "enemyList")[0].CurrentAttack);
                // Starting the attack counts it seen once at difficulty index 2, and the count is
                // saved: the reopened folder still reads 1.
                Assert.Equal(1, GameData.Instance.dataScore.spellTimesSeen[GameData.EnemyAtks.GarS1][2]);
                game.Hold(30);
                // Escape and these presses quit back to the menu, which reopens the Spell screen
                // at the same difficulty. The cursor is the attack's offset from Test.
                game.Press(Keys.Escape, Keys.Down, Keys.Down, Keys.Z);
                game.RunUntil(() => game.State is StateMainMenu, 300);
                Assert.Equal("Spell", game.Screen);
                Assert.Equal(2, GameDriver.Field<int>(game.State, "difficulty"));
                Assert.Equal(GameData.EnemyAtks.GarS1 - GameData.EnemyAtks.Test, GameDriver.Field<int>(game.State, "cursor"));
                Assert.Equal("", game.ErrorLog);
            }
            using (var game = new GameDriver(folder))
                Assert.Equal(1, GameData.Instance.dataScore.spellTimesSeen[GameData.EnemyAtks.GarS1][2]);
        }

        /// <summary>
        /// Each attack brings the enemy who uses it, and Test brings Charon as ChaS1 does. RomS5
        /// brings two enemies and every other row one.
        /// </summary>
        [Theory]
        [InlineData(GameData.EnemyAtks.Test, typeof(Charon))]
        [InlineData(GameData.EnemyAtks.SinS1, typeof(Sinu))]
        [InlineData(GameData.EnemyAtks.GarS3, typeof(Garrick))]
        [InlineData(GameData.EnemyAtks.WenS1, typeof(Wendy))]
        [InlineData(GameData.EnemyAtks.MauS3, typeof(Maurice))]
        [InlineData(GameData.EnemyAtks.WilS1, typeof(Wilson))]
        [InlineData(GameData.EnemyAtks.MelS3, typeof(Melanie))]
        [InlineData(GameData.EnemyAtks.ChaS1, typeof(Charon))]
        [InlineData(GameData.EnemyAtks.LinS3, typeof(Lin))]
        [InlineData(GameData.EnemyAtks.AleS3, typeof(Alexander))]
        [InlineData(GameData.EnemyAtks.NatS4, typeof(Natasha))]
        [InlineData(GameData.EnemyAtks.SarS4, typeof(Sarosh))]
        [InlineData(GameData.EnemyAtks.EnmS5, typeof(Enma))]
        [InlineData(GameData.EnemyAtks.RomS5, typeof(Romulus))]
        [InlineData(GameData.EnemyAtks.LilS6, typeof(Lila))]
        [InlineData(GameData.EnemyAtks.EdgS7, typeof(Edgar))]
        [InlineData(GameData.EnemyAtks.EnxS3, typeof(EnmaEx))]
        [InlineData(GameData.EnemyAtks.HerS9, typeof(Herelia))]
        public void StartAttackTestBringsTheEnemyWhoseAttackItIs(GameData.EnemyAtks attack, Type enemy)
        {
            using (var game = new GameDriver())
            {
                StateGameplay play = StartAttack(game, attack);
                // One frame runs before the enemy list is read.
                game.Frame();
                List<Enemy> enemies = GameDriver.Field<List<Enemy>>(play, "enemyList");
                Assert.IsType(enemy, enemies[0]);
                Assert.Equal(attack == GameData.EnemyAtks.RomS5 ? 2 : 1, enemies.Count);
                Assert.Equal("", game.ErrorLog);
            }
        }

        [Fact]
        public void AttacksFireTheirBulletsTheWayTheirPatternsSay()
        {
            using (var game = new GameDriver())
            {
                game.DrawEvery = 10;
                List<Bullet> bullets = GameDriver.Field<List<Bullet>>(StartAttack(game, GameData.EnemyAtks.GarS2), "bulletList");
                // GarS2's side bullets are red ovals. The sine of each one's angle must be above
                // 0.99 left of x 190 and below -0.99 right of it.
                Predicate<Bullet> sideBullet = b => b.BulletType == BulletTypes.Oval && b.BulletColor == BulletColor.Red;
                game.RunUntil(() => bullets.Exists(sideBullet), 600);
                game.Hold(20);
                List<Bullet> sideBullets = bullets.FindAll(sideBullet);
                foreach (Bullet b in sideBullets)
                    Assert.True(Math.Sin(b.BulletAngle) * (b.X < 190 ? 1 : -1) > 0.99, "a side bullet at x " + b.X + " flies at " + b.BulletAngle);
            }
            using (var game = new GameDriver())
            {
                game.DrawEvery = 10;
                StateGameplay play = StartAttack(game, GameData.EnemyAtks.Mel1);
                game.RunUntil(() => game.Phase == "Attack", 600);
                Enemy melanie = GameDriver.Field<List<Enemy>>(play, "enemyList")[0];
                // Mel1's pellets that are Bullet_Ex, present 10 frames into attack phase 2, must
                // still have a speed of 7 or more.
                game.RunUntil(() => GameDriver.Field<int>(melanie, "attackPhase") == 2, 600);
                game.Hold(10);
                List<Bullet> pellets = GameDriver.Field<List<Bullet>>(play, "bulletList").FindAll(b => b is Bullet_Ex && b.BulletType == BulletTypes.Pellet);
                Assert.NotEmpty(pellets);
                foreach (Bullet b in pellets)
                    Assert.True(b.Speed >= 7, "a pellet slowed to " + b.Speed + " in its first 30 frames");
            }
            using (var game = new GameDriver())
            {
                game.DrawEvery = 10;
                List<GameEntity> entities = GameDriver.Field<List<GameEntity>>(StartAttack(game, GameData.EnemyAtks.HerS3), "entityList");
                game.RunUntil(() => entities.Exists(e => e is EntityHerS3Marker), 600);
                game.Hold(100);
                // The HerS3 marker must reach full opacity, 255, within 100 frames of appearing.
                Assert.Equal(255, entities.Find(e => e is EntityHerS3Marker).Opacity);
            }
        }

        private static StateGameplay StartAttack(GameDriver game, GameData.EnemyAtks attack)
        {
            // The stage is set before StartAttackTest runs on the initialized state. Start then
            // swaps the state in. The attack phase comes only after some frames, so callers wait
            // for it.
            GameData.Instance.CurrentStage = 1;
            var play = new StateGameplay();
            game.Initialize(play);
            play.StartAttackTest(attack);
            game.Start(play);
            return play;
        }
    }
}
