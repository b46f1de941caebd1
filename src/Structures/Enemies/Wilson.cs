/*
 * A boss enemy with two attack patterns, chosen by the current attack in its list. One is a
 * rotating two-armed spiral of card bullets. The other is a spell that combines rotating six-way
 * laser bursts with swaying four-way streams of ovals. PrepareNextAttack resets the pattern
 * counters and starts a move that sets a wait. Update runs the matching pattern each frame only
 * after that wait is over and while the enemy is in its attack state. The spell also supplies a
 * scrolling background and a portrait with its offset.
 */
namespace DALBEREN.Call.Structures.Enemies
{
    using Microsoft.Xna.Framework;
    using DALBEREN.Call;
    using DALBEREN.Call.Core;
    using static DALBEREN.Call.Core.GameSprite;
    using DALBEREN.Call.Structures.Bullets;
    using DALBEREN.Call.Structures.Entities;
    using DALBEREN.Call.Utilities;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class Wilson : Enemy
    {
        /// <summary>
        /// Number of card volleys fired; each volley advances the spiral by 14 degrees.
        /// </summary>
        private int attackCounter;
        private int attackPhase;
        private float counterXWil1;
        private int counter2XWill1;
        private bool directionRightWil1;
        /// <summary>
        /// Frame counter for the card spiral.
        /// </summary>
        private int timer;
        /// <summary>
        /// Frame counter for the laser spell.
        /// </summary>
        private int timer1;
        private int timer2;
        private int timer3;
        /// <summary>
        /// Base rotation of the laser burst in degrees, advanced by 9 after each burst.
        /// </summary>
        private float WilS1Angle;

        public Wilson()
        {
        }

        public Wilson(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, RegisterBulletMethod registerBullet, RegisterEntityMethod registerEntity)
        {
            this.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            List<BackgroundLayer> list = new List<BackgroundLayer>();
            BackgroundLayer item = new BackgroundLayer(base.graphics);
            item.TextureName = "Background/rage_wilson.jpg";
            item.SourceRectangle = new Rectangle(0, 0, 0x17c, 440);
            item.MovetypeX = BGMoveTypes.Wrap;
            item.SpeedX = 0.5f;
            list.Add(item);
            return list;
        }

        public override string GetSpellPortrait(out int ox)
        {
            ox = 0x41;
            return "Portraits/Wilson.png";
        }

        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, RegisterBulletMethod registerBullet, RegisterEntityMethod registerEntity)
        {
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
            base.Name = "Wilson Stanford II";
            this.SetBasicSprite();
        }

        public override void PrepareNextAttack()
        {
            base.PrepareNextAttack();
            this.timer1 = 0;
            this.timer2 = 0;
            this.timer3 = 100;
            this.WilS1Angle = 0f;
            this.counterXWil1 = 0f;
            this.counter2XWill1 = 0;
            this.directionRightWil1 = true;
            this.timer = 0;
            this.attackCounter = 0;
            this.attackPhase = 0;
            switch (base.CurrentAttack)
            {
                case GameData.EnemyAtks.WilS1:
                    // attackWait is taken from the move call; Update fires no pattern while it is
                    // above zero.
                    base.attackWait = base.MoveToInFrames(190f, 80f, 30);
                    break;

                case GameData.EnemyAtks.Wil1:
                    base.attackWait = base.MoveToInFrames(190f, 75f, 30);
                    break;
            }
        }

        public override void SetBasicSprite()
        {
            base.SetBasicSprite();
            base.TextureName = "Entities/Wilson.png";
            base.SetAnimation(60, 0x5c, 1, 1, 1, 0, LoopTypes.NoLoop);
        }

        public override void Update()
        {
            base.Update();
            // An index of -1 means no attack is active, so nothing fires.
            if (base.attackListIndex != -1)
            {
                if (base.attackWait <= 0)
                {
                    if (base.CurrentState == EnemyStates.DuringAttack)
                    {
                        switch (base.CurrentAttack)
                        {
                            case GameData.EnemyAtks.Wil1:
                                this.Update_Wil1();
                                break;

                            case GameData.EnemyAtks.WilS1:
                                this.Update_WilS1();
                                break;
                        }
                    }
                }
            }
        }

        private void Update_Wil1()
        {
            this.timer++;
            // Fires one volley on each frame where the timer is a multiple of the interval, and
            // difficulty picks the interval from 10, 6 and 4.
            if ((this.attackPhase == 0) && ((this.timer % Tools.SwitchForDifficulty(10, 6, 4)) == 0))
            {
                base.sound.PlaySound("sfx-attack3.wav");
                Tools.GetRandom(360f);
                // Two arms of nine cards each, placed 180 degrees apart: a brown arm (i = 0) and a
                // white arm (i = 1).
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        Bullet bullet = base.CreateBullet();
                        if (i == 0)
                        {
                            bullet.SetType(BulletTypes.Card, BulletColor.Brown);
                        }
                        else
                        {
                            bullet.SetType(BulletTypes.Card, BulletColor.White);
                        }
                        float num3 = 14f;
                        // The cards of an arm cover one 14-degree step, so successive volleys join
                        // into a continuous spiral. For example, volley 2, white card 4 gives 2×14
                        // + 4×14/9 ≈ 34.2, plus 180, which is about 214.2 degrees.
                        bullet.BulletAngle = Tools.DegToRad((float) ((this.attackCounter * num3) + ((j * num3) / 9f)) + (i * 180));
                        if (i == 0)
                        {
                            // Brown speeds rise from 1.5 to 1.78 along the arm, while white speeds
                            // fall from 1.9 to 1.5, so the cards of each arm spread out as they
                            // travel.
                            bullet.Speed = 1.5f + (j * 0.035f);
                        }
                        else
                        {
                            bullet.Speed = 1.5f + ((8 - j) * 0.05f);
                        }
                    }
                }
                base.RegisterEntity(new EntityColourFire(this.graphics, base.sound, this.X, this.Y, BulletColor.Brown));
                this.attackCounter++;
            }
        }

        private void Update_WilS1()
        {
            this.timer1++;
            // A remainder of 1 fires on frame 1 of the attack and then every 75, 60 or 40 frames,
            // depending on difficulty.
            if ((this.timer1 % Tools.SwitchForDifficulty(75, 60, 40)) == 1)
            {
                base.sound.PlaySound("sfx-laser2-a1.wav");
                // Six lasers 60 degrees apart, offset by 30 degrees, with the whole set turning 9
                // degrees per burst.
                for (int i = 0; i < 6; i++)
                {
                    Laser laser = new Laser(this.graphics, BulletColor.White, false, 0.05f, 1f, 0.2f, 1f, 90, 30, 30) {
                        X = this.X,
                        Y = this.Y,
                        BulletAngle = Tools.DegToRad((this.WilS1Angle + (i * 60f)) + 30f)
                    };
                    base.RegisterBullet(laser);
                }
                this.WilS1Angle += 9f;
            }
            // Oval volleys come every 12, 8 or 5 frames, also starting on frame 1.
            if ((this.timer1 % Tools.SwitchForDifficulty(12, 8, 5)) == 1)
            {
                base.sound.PlaySound("sfx-attack3.wav");
                for (int j = 0; j < 4; j++)
                {
                    // The offset f combines a sine of timer1 with a slow drift of one degree per
                    // six frames.
                    float f = Tools.DegToRad(Tools.GetSine((float) this.timer1, 0f, 45f, 90f));
                    f += Tools.DegToRad((float) (this.timer1 / 6f));
                    for (int k = 0; k < 2; k++)
                    {
                        Bullet bullet = base.CreateBullet();
                        bullet.SetType(BulletTypes.Oval, BulletColor.Brown);
                        // Around each of the four 90-degree directions, a pair of ovals is fired
                        // at +f and -f, so each pair spreads and closes as f varies.
                        bullet.BulletAngle = (f * ((k == 1) ? 1 : -1)) + Tools.DegToRad((float) (90 * j));
                        bullet.Speed = 0.8f;
                    }
                }
            }
        }
    }
}
