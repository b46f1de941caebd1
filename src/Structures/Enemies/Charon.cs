/*
 * Defines the Charon enemy: its idle, side-facing and attack sprites, its spell portrait, two
 * attack background layers, and the per-frame logic of its attack patterns. PrepareNextAttack
 * clears the shared timers and, for Cha1 and ChaS1, sets attackWait to the frame count of a move
 * into position. Update does nothing while no attack is active or attackWait is positive.
 * Otherwise, during an attack, it dispatches on CurrentAttack to one routine. Each routine keeps
 * its phase in timer1, timer2 and timerMove, so it depends on PrepareNextAttack having zeroed them
 * first.
 */
using System;
using System.Collections.Generic;
using static DALBEREN.Call.Structures.GameData;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Enemies
{
    public class Charon
        :Enemy
    {
        /// <summary>
        /// Name and sprite remain unset until Initialize is called.
        /// </summary>
        public Charon() { }

        public Charon(GraphicsHelper graphics, SoundHelper sound, Player player, List<EnemyAtks> attackList
            , GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity
            )
        {
            this.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }
        /// <summary>
        /// The base setup runs first, so the name and basic sprite set afterwards are not
        /// overwritten by it.
        /// </summary>
        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<EnemyAtks> attackList
            , GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {

            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
            this.Name = "Charon";

            SetBasicSprite();
        }

        /// <summary>
        /// Layers are returned in list order: the full-screen image first, then a rotating overlay
        /// above it.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            BackgroundLayer bg; ;
            List<BackgroundLayer> backgrounds = new List<BackgroundLayer>();


            bg = new BackgroundLayer(this.graphics);
            bg.TextureName = "Background/rage_charon1.jpg";
            backgrounds.Add(bg);

            bg = new BackgroundLayer(this.graphics);
            bg.X = 190;
            bg.Y = 220;
            bg.TextureName = "Background/rage_charon2.png";
            bg.SourceRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, 600, 640);
            // The origin is half the source size (300, 320), so the overlay rotates about its own
            // centre at (190, 220).
            bg.Ox = bg.SourceRectangle.Width / 2;
            bg.Oy = bg.SourceRectangle.Height / 2;
            bg.SpeedAngle = 0.01f;
            bg.Opacity = 220;
            bg.MovetypeAngle = BGMoveTypes.Wrap;
            backgrounds.Add(bg);

            return backgrounds;
        }

        public override void SetBasicSprite()
        {
            base.SetBasicSprite();
            this.TextureName = "Entities/Charon.png";
            this.SetAnimation(85, 154, 1, 1, 1, 0, LoopTypes.NoLoop);
        }

        /// <summary>
        /// The left and right variants call the base SetBasicSprite rather than this class's
        /// override, then swap in their own texture with the same single 85x154 frame.
        /// </summary>
        public override void SetSpriteLeft()
        {
            base.SetBasicSprite();
            this.TextureName = "Entities/Charon_left.png";
            this.SetAnimation(85, 154, 1, 1, 1, 0, LoopTypes.NoLoop);
        }
        public override void SetSpriteRight()
        {
            base.SetBasicSprite();
            this.TextureName = "Entities/Charon_right.png";
            this.SetAnimation(85, 154, 1, 1, 1, 0, LoopTypes.NoLoop);
        }
        /// <summary>
        /// The portrait path comes with a horizontal offset of 180 in the out parameter.
        /// </summary>
        public override string GetSpellPortrait(out int ox)
        {
            ox = 180;
            return "Portraits/Charon.png";
        }

        private int timer1 = 0;
        private int timer2 = 0;
        private int timerMove = 0;
        public override void Update()
        {
            base.Update();

            #region Attacks
            // An index of -1 means no entry of the attack list is active.
            if (this.attackListIndex == -1)
                return;

            // This holds every attack routine back while the enemy is still travelling to the
            // position chosen in PrepareNextAttack.
            if (this.attackWait > 0)
            {
                return;
            }

            if (this.CurrentState == EnemyStates.DuringAttack)
            {
                switch (this.CurrentAttack)
                {
                    case GameData.EnemyAtks.Test:
                        Update_Test();
                        break;

                    case EnemyAtks.Cha1:
                        this.Update_Cha1();
                        break;

                    case EnemyAtks.ChaS1:
                        this.Update_Ixion();
                        break;
                }
            }

            #endregion
        }

        /// <summary>
        /// Zeroing the timers makes each attack begin at its first frame. Cha1 moves to (190, 100)
        /// and ChaS1 to (190, 150), and the returned frame count becomes attackWait. Attacks
        /// without a case keep whatever attackWait the base call left.
        /// </summary>
        public override void PrepareNextAttack()
        {
            base.PrepareNextAttack();

            timer1 = 0;
            timer2 = 0;
            timerMove = 0;

            switch (this.CurrentAttack)
            {
                case EnemyAtks.Cha1:
                    this.attackWait = MoveToInFrames(190, 100, 30);
                    break;

                case EnemyAtks.ChaS1:
                    this.attackWait = MoveToInFrames(190, 150, 30);
                    break;
            }
        }

        #region Attack implementations
        /// <summary>
        /// This fires only while timer1 is 0 and then increments it, so the pattern appears once
        /// per attack. It makes three rows, 50, 100 and 150 below each bullet's initial Y. Each row
        /// holds one bullet per type from Pellet to Shard, starting at x = 15 and stepping 30, with
        /// headings of 0°, 60° and 120° for the three rows.
        /// </summary>
        private void Update_Test()
        { 
                if (timer1 == 0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        float x;
                        int j;

                        x = 15; ;
                        for (j = (int)BulletTypes.Pellet; j <= (int)BulletTypes.Shard; j++)
                        {
                            Bullet b = this.CreateBullet();
                            b.X = x;
                            b.Y += 50 + i * 50;
                            x += 30;
                            b.SetType((BulletTypes)j, BulletColor.Red);
                            b.BulletAngle = Tools.DegToRad(i * 180f / 3);
                        }
                    }
                    timer1++;
                }
        }

        /// <summary>
        /// On frame 1 the attack sprite and sound start, and a ring fires: 18 directions, 20°
        /// apart, times five speeds from 2.0 to 2.8, for 90 Huge bullets.
        /// </summary>
        private void Update_Ixion()
        {
            this.timer1++;

            if (this.timer1 == 1)
            {
                this.TextureName = "Entities/Charon_attack.png";
                this.SetAnimation(85, 154, 2, 2, 4, 0, LoopTypes.NoLoop);
                this.showFloating = false;

                this.sound.PlaySound("sfx-attack1.wav");

                int count = 18;

                for (int i = 0; i < count; i++)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        Bullet b = this.CreateBullet();
                        b.SetType(BulletTypes.Huge, BulletColor.Red);
                        b.BulletAngle = Tools.DegToRad(i * 360f / count);
                        b.Speed = 2 + j * 0.2f;
                    }
                }
            }

            // The first volley after frame 10 that lands on a multiple of 8 is frame 16. From then
            // on a ring of 4, 7 or 11 bullets fires every 8 frames, depending on difficulty.
            if (this.timer1 > 10 && this.timer1 % 8 == 0)
            {
                sound.PlaySound("sfx-attack4.wav");

                int count;
                float d;

                count = Tools.SwitchForDifficulty(4, 7, 11);

                d = 125;
                for (int i = 0; i < count; i++)
                {
                    Bullet_Ex b = this.CreateBullet_Ex();
                    Bullet_Ex.BulletPropSet bp = new Bullet_Ex.BulletPropSet();

                    b.Speed = 10.0f;
                    // The ring's base heading advances 7° per frame of timer1, so frame 16 starts
                    // at 112°. The ring's bullets are then spread evenly by 360/count.
                    b.BulletAngle = Tools.DegToRad(timer1 * 7 % 360 + i * 360f / count);
                    b.BulletType = BulletTypes.RoundLarge;
                    b.BulletColor = BulletColor.Red;
                    b.SpriteBlendType = BlendTypes.Add;

                    // Turning by speed divided by d each step traces a circle of radius d. Here 10
                    // / 125 = 0.08 radians per step.
                    b.AngleChange = b.Speed / d;
                    if (timer1 % 160 == 0)
                    {
                        bp.angleChange *= 2;
                    }

                    // The offset of d along a heading a quarter turn behind BulletAngle puts the
                    // bullet on that circle, moving tangentially.
                    b.Displace(d, b.BulletAngle - Tools.DegToRad(90));

                    // The timer comes from timer1 through Tools.GetSine, plus 10 times a random
                    // value, truncated to an int.
                    bp.timer = (int)(Tools.GetSine(timer1, 120, 40, 17) + 10 * Tools.GetRandom());
                    b.AddPropSet(bp);

                    // The second property set is added after the first. It gives a speed of 1.5
                    // and no turning.
                    var bp2 = new Bullet_Ex.BulletPropSet();
                    bp2.speed = 1.5f;
                    bp2.angleChange = 0;
                    b.AddPropSet(bp2);

                    // A fire effect is spawned at each bullet's starting point.
                    this.RegisterEntity(new Entities.EntityEnemyFire(this.graphics, this.sound, b.X, b.Y));
                }
            }
        }
        private void Update_Ixion_old()
        {
            this.timer1++;

            if (this.timer1 == 1)
            {
                this.TextureName = "Entities/Charon_attack.png";
                this.SetAnimation(85, 154, 2, 2, 4, 0, LoopTypes.NoLoop);
                this.showFloating = false;
            }

            int mod = 8;
            if (GameData.Instance.DifficultySetting == Difficulty.Hard)
            {
                mod = 4;
            }

            if (this.timer1 > 10 && this.timer1 % mod == 0)
            {
                Bullet_Ex b;
                Bullet_Ex.BulletPropSet bp;

                sound.PlaySound("sfx-attack4.wav");

                int count = 6;
                for (int i = 0; i < count; i++)
                {
                    b = this.CreateBullet_Ex();

                    bp = new Bullet_Ex.BulletPropSet();
                    bp.speed = 7.0f;
                    if (timer1 % (mod * 20) == 0)
                    {
                        bp.angleChange = (float)Math.PI * 2f / 30f;
                    }
                    else
                    {
                        bp.angleChange = (float)Math.PI * 2f / 60f;
                    }
                    bp.bulletAngle = Tools.DegToRad(timer1 * 7 % 360 + i * 360 / count);
                    bp.bulletType = BulletTypes.RoundLarge;
                    bp.bulletColor = BulletColor.Red;
                    bp.spriteBlendType = BlendTypes.Add;
                    bp.timer = (int)(Tools.GetSine(this.timer1, 110, 40, 17) + 10 * Tools.GetRandom());
                    b.AddPropSet(bp);


                    var bp2 = new Bullet_Ex.BulletPropSet();
                    bp2.speed = 1.0f;
                    bp2.angleChange = 0;
                    bp2.bulletAngle = bp.bulletAngle + bp.timer * bp.angleChange + Tools.DegToRad(-45);
                    b.AddPropSet(bp2);

                    b.X = this.X + 60 * (float)Math.Sin(bp.bulletAngle.Value - Math.PI / 2);
                    b.Y = this.Y - 60 * (float)Math.Cos(bp.bulletAngle.Value - Math.PI / 2);
                    this.RegisterEntity(new Entities.EntityEnemyFire(this.graphics, this.sound, b.X, b.Y));
                }

            }
        }

        /// <summary>
        /// Each cycle fires two bursts and then waits. After PrepareNextAttack zeroes timer1, the
        /// first decrement makes it -1, so the first cycle starts at once with no wait.
        /// </summary>
        private void Update_Cha1()
        {
            this.timerMove++;
            this.timer1--;
            // During the wait, the idle sprite is restored once horizontal speed has reached zero.
            if (timer1 > 0 && this.SpeedX == 0)
            {
                this.TextureName = "Entities/Charon.png";
                this.SetAnimation(85, 154, 1, 1, 1, 0, LoopTypes.NoLoop);
            }

            if (timer1 <= 0)
            {
                // Start attack
                this.MoveTo(this.X, this.Y, 1f);

                // The attack animation is set once per cycle, on its first attack frame.
                if (timer2 == 0)
                {
                    this.TextureName = "Entities/Charon_attack.png";
                    this.SetAnimation(85, 154, 2, 2, 4, 0, LoopTypes.NoLoop);
                }

                // At frame 20 the burst is large black bullets, 18, 23 or 28 directions by
                // difficulty, each at speeds 1.5, 1.8 and 2.1. At frame 44 it is small red bullets
                // at speeds 3, 3.5 and 4, shifted half a step between directions. With 18
                // directions that shift is 10°.
                if (timer2 == 20 || timer2 == 44)
                {
                    int count;
                    count = Tools.SwitchForDifficulty(18, 23, 28);

                    sound.PlaySound("sfx-attack2.wav");

                    for (int i = 0; i < count; i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            Bullet b = CreateBullet();

                            b.Speed = 1.5f + j * 0.3f;
                            b.BulletAngle = Tools.DegToRad(i * 360f / count);
                            if (timer2 == 44)
                            {
                                b.BulletAngle += Tools.DegToRad(360f / count / 2);
                                b.Speed = 3 + j * 0.5f;
                                b.SetType(BulletTypes.Round, BulletColor.Red);
                            }
                            else
                            {
                                b.SetType(BulletTypes.RoundLarge, BulletColor.Black);
                            }
                            // Bullets spawn 25 units from the enemy along their heading. Angle 0
                            // gives (X, Y - 25).
                            b.X = X + 25 * (float)Math.Sin(b.BulletAngle);
                            b.Y = Y - 25 * (float)Math.Cos(b.BulletAngle);
                        }
                    }
                }

                this.timer2++;
                // After the second burst, the enemy moves randomly and waits 60 frames at every
                // difficulty. Zeroing timer2 lets the next cycle replay frames 0 to 44.
                if (this.timer2 == 45)
                {
                    this.MoveRandom(30f, 20f, 2, 90f + Tools.GetRandom() * 25, false);

                    this.timer1 = Tools.SwitchForDifficulty(60, 60, 60);
                    this.timer2 = 0;
                }

            }

        }

        #endregion

    }
}
