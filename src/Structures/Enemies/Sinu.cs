/*
 * An enemy whose per-frame update runs one of two attack routines, chosen by CurrentAttack. The
 * routine runs only after base.Update, while an attack is in progress and once attackWait has run
 * out. PrepareNextAttack must come before each attack: it zeroes the shared timer, attackCounter
 * and attackPhase, and sets attackWait from a MoveToInFrames call. The spell card fires rotating
 * rings from five fixed points in turn. The normal attack loops through moving ring bursts, a
 * pause, rotating arrow bursts and a second pause. The class also names the enemy and supplies its
 * sprites, two background layers and a portrait.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Utilities;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Structures.Enemies
{
    public class Sinu : Enemy
    {
        /// <summary>
        /// Frames elapsed in the current attack; the routines fire volleys on frames where timer
        /// modulo a spacing equals 1.
        /// </summary>
        int timer = 0;
        /// <summary>
        /// attackCounter means something different in each routine: in SinS1 it cycles 0 to 4 to
        /// choose the emitter point and colour, and in Sin1 it counts volleys or pause frames
        /// within the current phase. attackPhase is the index of Sin1's current phase, 0 to 4.
        /// </summary>
        int attackCounter = 0, attackPhase = 0;
        /// <summary>
        /// Frames left in the random move that Sin1 starts in phase 0; phase 1 counts it down.
        /// </summary>
        int moveTime;

        // Constructors
        public Sinu() : base() { }
        public Sinu(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, RegisterBulletMethod registerBullet, RegisterEntityMethod registerEntity)
        {
            Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        // Initializer
        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, RegisterBulletMethod registerBullet, RegisterEntityMethod registerEntity)
        {
            // The base class runs first, so the name and the sprite set here are not overwritten
            // by it.
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
            Name = "Sinu Hawthorne";
            SetBasicSprite();
        }

        /// <summary>
        /// Gets the background images for this enemy's card attacks.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            // The first layer wraps vertically only; the second wraps on both axes, drifts by 0.5
            // and 0.3 per step and gets its own opacity settings around a base of 128.
            List<BackgroundLayer> list = new List<BackgroundLayer>();
            BackgroundLayer layer;

            layer = new BackgroundLayer(graphics);
            layer.TextureName = "Background/rage_sinu1.jpg";
            layer.SourceRectangle = new Rectangle(0, 0, 380, 440);
            layer.MovetypeY = BGMoveTypes.Wrap;
            list.Add(layer);

            layer = new BackgroundLayer(graphics);
            layer.TextureName = "Background/rage_sinu2.png";
            layer.SourceRectangle = new Rectangle(0, 0, 380, 440);
            layer.MovetypeX = BGMoveTypes.Wrap;
            layer.MovetypeY = BGMoveTypes.Wrap;
            layer.SpeedOpacity = 150;
            layer.ExtentOpacity = 32;
            layer.SetBaseOpacity(128);
            layer.SpeedX = 0.5f;
            layer.SpeedY = 0.3f;
            list.Add(layer);

            return list;
        }

        public override void SetBasicSprite()
        {
            base.SetBasicSprite();
            this.TextureName = "Entities/Sinu.png";
            // The basic, left and right sprites share one texture and differ only in the sixth
            // SetAnimation argument: 0, 1 or 2.
            SetAnimation(60, 100, 1, 9, 1, 0, LoopTypes.NoLoop);
        }

        public override void SetSpriteLeft()
        {
            base.SetBasicSprite();
            this.TextureName = "Entities/Sinu.png";
            SetAnimation(60, 100, 1, 9, 1, 1, LoopTypes.NoLoop);
        }

        public override void SetSpriteRight()
        {
            base.SetBasicSprite();
            this.TextureName = "Entities/Sinu.png";
            SetAnimation(60, 100, 1, 9, 1, 2, LoopTypes.NoLoop);
        }

        public override string GetSpellPortrait(out int ox)
        {
            // The portrait's horizontal offset is returned through ox.
            ox = 95;
            return "Portraits/Sinu.png";
        }

        #region Update Methods

        public override void Update()
        {
            base.Update();

            // Attack handling
            if (attackListIndex == -1) return;
            // No pattern runs while attackWait is positive; PrepareNextAttack sets it.
            if (attackWait > 0) return;
            if (CurrentState == EnemyStates.DuringAttack)
            {
                // Attacks other than these two produce no pattern here.
                switch (CurrentAttack)
                {
                    case GameData.EnemyAtks.Sin1: Update_Sin1(); break;
                    case GameData.EnemyAtks.SinS1: Update_SinS1(); break;
                }
            }
        }

        public override void PrepareNextAttack()
        {
            base.PrepareNextAttack();
            // Resetting these three fields makes Sin1 restart at phase 0 and SinS1 restart at the
            // first emitter; otherwise values left over from the previous attack would carry over.
            timer = 0;
            attackCounter = 0;
            attackPhase = 0;
            switch (this.CurrentAttack)
            {
                case GameData.EnemyAtks.SinS1:
                    // The frame count returned by MoveToInFrames becomes attackWait, so firing
                    // waits for that count; the spell card passes 80 as the second argument and
                    // other attacks pass 100.
                    attackWait = MoveToInFrames(190, 80, 30);
                    break;
                default:
                    attackWait = MoveToInFrames(190, 100, 30);
                    break;
            }
        }

        /// <summary>
        /// Sinu first spell card: Five Seasons "Autumn Tree."
        /// </summary>
        private void Update_SinS1()
        {
            timer++;
            // The spacing is 16, 11 or 6 frames; on easy the volleys fire at timer 1, 17, 33 and
            // so on.
            int waitTime = Tools.SwitchForDifficulty(16, 11, 6);
            if (timer % waitTime == 1)
            {
                // Fifteen bullets at 24-degree spacing form a full ring.
                int howMany = 15;

                Bullet b = null;
                BulletColor colour = BulletColor.White;
                for (int i = 0; i < howMany; ++i)
                {
                    b = CreateBullet();
                    switch (attackCounter)
                    {
                        // The whole volley comes from one of five fixed points, chosen by
                        // attackCounter, each with its own colour.
                        case 0: b.X = 110; b.Y = 100; colour = BulletColor.Cyan; break;
                        case 1: b.X = 270; b.Y = 100; colour = BulletColor.Brown; break;
                        case 2: b.X = 150; b.Y = 75; colour = BulletColor.Orange; break;
                        case 3: b.X = 230; b.Y = 75; colour = BulletColor.Green; break;
                        case 4: b.X = 190; b.Y = 60; colour = BulletColor.Yellow; break;
                    }
                    b.SetType(BulletTypes.Oval,colour);
                    // timer / waitTime is integer division, so the ring turns one degree per
                    // volley. For example, on easy at timer 33 the offset is 2, so bullet 1 flies
                    // at 26 degrees.
                    b.BulletAngle = Tools.DegToRad(i * 360f / (float)howMany + timer / waitTime);
                    b.Speed = 1f;
                }
                sound.PlaySound("sfx-attack3.wav");

                // The fire effect uses the last bullet's position, which is the emitter point,
                // because these bullets are not displaced.
                switch (attackCounter)
                {
                    case 0: RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.Cyan)); break;
                    case 1: RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.Brown)); break;
                    case 2: RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.Orange)); break;
                    case 3: RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.Green)); break;
                    case 4: RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.Yellow)); break;
                }
                attackCounter = (attackCounter + 1) % 5;
            }
        }

        /// <summary>
        /// Sinu's first normal attack
        /// </summary>
        private void Update_Sin1()
        {
            timer++;
            switch (attackPhase)
            {
                // Set arguments for movement
                case 0:
                    // The fourth argument is random in the range 75 to 115, since GetRandom
                    // returns a value from NextDouble; the frame count MoveRandom returns limits
                    // phase 1.
                    moveTime = MoveRandom(90, 0, 1.5f, 75f + 40f * Tools.GetRandom(), false);
                    attackCounter = 0;
                    attackPhase++;
                    break;

                // Movement, fire coordinated ring bursts
                case 1:
                    // A ring fires every 8 frames while the enemy moves.
                    if (timer % 8 == 1)
                    {
                        attackCounter++;
                        // The step is 360 / n in integers: 36, 30 or 22. On hard this gives angles
                        // 0, 22 … 352, which is 17 bullets, not 16.
                        int numberAtLevel = Tools.SwitchForDifficulty(10, 12, 16);
                        int firedNumber = 0;
                        Bullet b = null;
                        while (firedNumber < 360)
                        {
                            sound.PlaySound("sfx-attack1.wav");
                            b = CreateBullet();
                            b.BulletAngle = Tools.DegToRad((float)firedNumber);
                            // Even-numbered rings are turned back by half a step (18, 15 or 11
                            // degrees, by integer division), so they fall between the bullets of
                            // the previous ring.
                            if (attackCounter % 2 == 0) { b.BulletAngle += Tools.DegToRad(-360 / numberAtLevel / 2); }
                            b.Speed = 1.5f;
                            // Each ring spawns one unit closer than the one before, because
                            // attackCounter grows during phase 1.
                            b.Displace(60 - attackCounter);
                            b.SetType(BulletTypes.Round, BulletColor.Orange);
                            RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.Orange));
                            firedNumber += 360 / numberAtLevel;
                        }
                    }
                    moveTime--;
                    // The phase ends when the move's frame count runs out, and the basic sprite is
                    // restored.
                    if (moveTime <= 0)
                    {
                        SetBasicSprite();
                        attackCounter = 0;
                        attackPhase++;
                    }
                    break;

                // Freeze in place briefly.
                case 2:
                    attackCounter++;
                    // The pause lasts freezeTime + 1 frames, because the test is strictly greater
                    // than.
                    int freezeTime = Tools.SwitchForDifficulty(45, 30, 15);
                    if (attackCounter > freezeTime)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                    break;

                // Burst cyan arrows
                case 3:
                    // Every 15 frames, four groups of six arrows fire 90 degrees apart, with
                    // arrows in a group spaced 10, 8 or 6 degrees. Each volley turns the pattern
                    // by counter × spacing × 2.5 degrees; on normal the first volley is turned 20
                    // degrees.
                    if (timer % 15 == 1)
                    {
                        attackCounter++;
                        int arrowsAtLevel = Tools.SwitchForDifficulty(10, 8, 6);
                        Bullet b = null;
                        for (int j = 0; j < 4; ++j)
                        {
                            for (int i = 0; i < 6; ++i)
                            {
                                sound.PlaySound("sfx-attack2.wav");
                                b = CreateBullet();
                                b.BulletAngle = Tools.DegToRad((float)(j * 90 + i * arrowsAtLevel) + ((float)attackCounter * arrowsAtLevel * (2.5f)));
                                b.Displace(40);
                                b.Speed = 3f;
                                b.SetType(BulletTypes.Arrow, BulletColor.Cyan);
                            }
                            // One fire effect per group, placed at the group's last arrow.
                            RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.Cyan));
                        }
                    }
                    // The phase ends after the seventh volley; the counter goes up only on firing
                    // frames.
                    if (attackCounter > 6)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                    break;

                // Final freeze
                case 4:
                    attackCounter++;
                    int endTime = Tools.SwitchForDifficulty(45, 30, 15);
                    if (attackCounter > endTime)
                    {
                        attackCounter = 0;
                        // Returning to phase 0 picks a new random move, while timer keeps
                        // counting.
                        attackPhase = 0;
                    }
                    break;
            }
        }

        #endregion
    }
}
