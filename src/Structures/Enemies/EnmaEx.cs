/*
 * A boss enemy whose Update dispatches each frame to one attack routine chosen by CurrentAttack.
 * Dispatch happens only once an attack is active and the move-in wait has run out.
 * PrepareNextAttack resets the shared timer, attackCounter, attackPhase, angles and circle
 * alternation, then sets attackWait from a 30-frame move to a start point, so the first routine
 * call sees timer 1 and phase 0. Each routine is a small state machine over attackPhase. It uses
 * timer modulo tests for fire rates and attackCounter for phase lengths, and spawns bullets
 * through CreateBullet, CreateBullet_Ex, Laser and the register delegates. Sprite changes, sounds
 * and colour-fire entities go along with the bullets. The graphics region supplies sprite frames,
 * the portrait and the layered spell background.
 */
using System;
using System.Collections.Generic;
using DALBEREN.Call.Core;
using DALBEREN.Call.Utilities;
using DALBEREN.Call.Structures.Bullets;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Structures.Geom;

namespace DALBEREN.Call.Structures.Enemies
{
    public class EnmaEx : Enemy
    {
        /// <summary>
        /// Frames since dispatch began for the current attack. It is frozen while attackWait is
        /// positive.
        /// </summary>
        int timer;
        /// <summary>
        /// Counts frames or volleys within a phase. Several phases reset it when they advance.
        /// </summary>
        int attackCounter;
        int attackPhase;

        /// <summary>
        /// Player direction in radians, captured once at the end of the EnxS1 wait so the laser fan
        /// stays fixed while it sweeps.
        /// </summary>
        float playerAngle;
        /// <summary>
        /// Base rotation in degrees, converted with DegToRad wherever it is used.
        /// </summary>
        float attackAngle;

        /// <summary>
        /// Reset to true per attack and flipped after each EnxS1 ring to alternate gold and red.
        /// </summary>
        bool S1_circleAlternation;

        public EnmaEx()
        {
        }

        /// <summary>
        /// Sets itself up at once, while the parameterless constructor does no setup.
        /// </summary>
        public EnmaEx(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {
            Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
            Name = "Enma";

            SetBasicSprite();
        }

        #region Graphics Stuff

        /// <summary>
        /// Two layers: a static 380×440 backdrop, and an additive 640×640 overlay. The overlay
        /// rotates 0.25° per frame around an origin near its centre (318, 318), placed at (135,
        /// 170) and scaled 1.1, with opacity varied around a base of 190 by an extent of 32.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            List<BackgroundLayer> backgrounds = new List<BackgroundLayer>();
            BackgroundLayer newLayer;

            newLayer = new BackgroundLayer(this.graphics);
            newLayer.TextureName = "Background/rage_enma1.jpg";
            newLayer.SourceRectangle = new Rectangle(0, 0, 380, 440);
            backgrounds.Add(newLayer);
            
            newLayer = new BackgroundLayer(this.graphics);
            newLayer.TextureName = "Background/rage_enma2.png";
            newLayer.SourceRectangle = new Rectangle(0, 0, 640, 640);
            newLayer.Ox = 318.0f;
            newLayer.Oy = 318.0f;
            newLayer.X = 135.0f;
            newLayer.Y = 170.0f;
            newLayer.SetBaseOpacity(190);
            newLayer.SpeedOpacity = 8 * 50;
            newLayer.ExtentOpacity = 32;
            newLayer.MovetypeAngle = BGMoveTypes.Wrap;
            newLayer.Angle = 0.0f;
            newLayer.Scale = 1.1f;
            newLayer.SpeedAngle = Tools.DegToRad(0.25f);
            newLayer.SpriteBlendType = BlendTypes.Add;
            backgrounds.Add(newLayer);

            return backgrounds;
        }

        public override void SetBasicSprite()
        {
            base.SetBasicSprite();

            this.TextureName = "Entities/Enma.png";
            // The left, right and attack variants below repeat this call with only the sixth
            // argument changed to 1, 2 and 3. They call the base SetBasicSprite instead of this
            // override, so they leave TextureName as already set.
            this.SetAnimation(60, 92, 1, 9, 1, 0, LoopTypes.NoLoop);
        }

        public override void SetSpriteLeft()
        {
            base.SetBasicSprite();

            this.SetAnimation(60, 92, 1, 9, 1, 1, LoopTypes.NoLoop);
        }

        public override void SetSpriteRight()
        {
            base.SetBasicSprite();

            this.SetAnimation(60, 92, 1, 9, 1, 2, LoopTypes.NoLoop);
        }

        public void SetSpriteAttack()
        {
            base.SetBasicSprite();

            this.SetAnimation(60, 92, 1, 9, 1, 3, LoopTypes.NoLoop);
        }

        public override string GetSpellPortrait(out int ox)
        {
            // Horizontal offset 65 is returned alongside the portrait path.
            ox = 65;
            return "Portraits/Enma.png";
        }

        #endregion

        #region Updates

        public override void Update()
        {
            base.Update();

            // Nothing runs while attackListIndex is -1.
            if (this.attackListIndex == -1)
                return;

            // While attackWait is positive, timer is not advanced, so timed patterns start
            // counting only after the move-in ends.
            if (this.attackWait > 0)
                return;

            this.timer++;

            if (this.CurrentState == EnemyStates.DuringAttack)
            {
                switch (this.CurrentAttack)
                {
                    case GameData.EnemyAtks.Enx1:
                        Update_Enx1();
                        break;
                    case GameData.EnemyAtks.EnxS1:
                        Update_EnxS1();
                        break;
                    case GameData.EnemyAtks.Enx2:
                        Update_Enx2();
                        break;
                    case GameData.EnemyAtks.EnxS2:
                        Update_EnxS2();
                        break;
                    case GameData.EnemyAtks.EnxS3:
                        Update_EnxS3();
                        break;
                    // Any attack not listed does nothing here.
                    default:
                        break;
                }
            }
        }

        public override void PrepareNextAttack()
        {
            base.PrepareNextAttack();

            this.timer = 0;
            this.attackCounter = 0;
            this.attackPhase = 0;
            this.attackAngle = 0.0f;
            this.playerAngle = 0.0f;

            this.S1_circleAlternation = true;

            // EnxS2 moves to (190, 180) and every other attack to (190, 100). attackWait takes the
            // value MoveToInFrames returns for a 30-frame move.
            switch (this.CurrentAttack)
            {
                case GameData.EnemyAtks.EnxS2:
                    attackWait = MoveToInFrames(380 * 0.50f, 360 * 0.5f, 30);
                    break;
                default:
                    attackWait = MoveToInFrames(380 * 0.50f, 200 * 0.5f, 30);
                    break;
            }
        }

        /// <summary>
        /// Phase 0 only switches to the attack sprite. Phase 1 then lasts for the rest of the
        /// attack and fires every 4th frame. Each volley comes from a random point in the 380×440
        /// field, rerolled until it is at least 130 units from the player.
        /// </summary>
        private void Update_EnxS3()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();
                attackPhase++;
            }

            if (attackPhase == 1 && timer % 4 == 0)
            {
                sound.PlaySound("sfx-attack3.wav");

                float circleX, circleY;
                do
                {
                    circleX = Tools.GetRandom(380.0f);
                    circleY = Tools.GetRandom(440.0f);
                } while (Tools.GetDistance(circleX, circleY, this.player.X, this.player.Y) < 130.0f);

                const int layers = 5;

                for (int i = 0; i < layers; i++)
                {
                    Bullet blt = CreateBullet();

                    blt.SetType(BulletTypes.Oval, BulletColor.Gold);

                    blt.X = circleX;
                    blt.Y = circleY;

                    blt.BulletAngle = Tools.GetAngle(blt.X, blt.Y, player.X, player.Y);
                    // Speed limits rise from 0.5 for i = 0 to 0.6 for i = 4. SpeedChange is one
                    // thirtieth of the limit, so the five ovals pull apart along the same line
                    // toward the player.
                    blt.SpeedLimit = 0.5f + 0.025f * i;
                    blt.SpeedChange = blt.SpeedLimit / 30;

                    // Only the first oval of each volley gets a colour-fire effect.
                    if (i == 0)
                        this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, blt));
                }
            }
        }

        /// <summary>
        /// Phase 0 picks a random base angle and returns, so firing starts the next frame. timer %
        /// 1 is always 0, so phase 1 emits a mirrored pair every frame and plays a sound every 6th
        /// frame.
        /// </summary>
        private void Update_EnxS2()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();

                attackAngle = Tools.GetRandom(360.0f);

                attackPhase++;
                return;
            }

            const int timeMod = 4;
            const int timeModSound = 6;

            if (attackPhase == 1 && timer % 1 == 0)
            {
                if (timer % timeModSound == 0)
                {
                    sound.PlaySound("sfx-attack3.wav");
                }
                const int mod = 2;

                for (int i = 0; i < mod; i++)
                {
                    Bullet_Ex blt = CreateBullet_Ex();

                    blt.SetType(BulletTypes.Round2, BulletColor.White);

                    // Each bullet is offset from the spawn point. The offset length comes from
                    // Tools.GetSine of attackCounter − 125, with the sign flipped for the second
                    // bullet of the pair. Its direction turns 8.593° per frame, so the pair traces
                    // two mirrored curves.
                    blt.Displace(Tools.GetSine(attackCounter - 125, 60.0f, 75, 250.0f) * (i == 0 ? 1 : -1), Tools.DegToRad(attackCounter * 8.593f));
                    // Aim rotates −12.437° per frame from the random base.
                    blt.BulletAngle = Tools.DegToRad(attackCounter * -12.437f + attackAngle);
                    if (timer % timeMod == 0)
                    {
                        // On every 4th frame both bullets turn a further 360 / 2 * 2 / 3 = 240°
                        // and later recolour gold instead of red.
                        blt.BulletAngle += Tools.DegToRad(360.0f / mod * 2.0f / 3.0f);
                    }
                    // Speed starts at 0. The first prop set carries only a 90 timer, and the
                    // second then sets colour, speedChange 0.15 and speedLimit 2, so the bullets
                    // hang in place before flying off.
                    blt.Speed = 0.0f;

                    Bullet_Ex.BulletPropSet propSet;

                    propSet = new Bullet_Ex.BulletPropSet();
                    propSet.timer = 90;
                    blt.AddPropSet(propSet);

                    propSet = new Bullet_Ex.BulletPropSet();
                    if (timer % timeMod == 0)
                    {
                        propSet.bulletColor = BulletColor.Gold;
                    }
                    else
                    {
                        propSet.bulletColor = BulletColor.Red;
                    }
                    propSet.speedChange = 0.15f;
                    propSet.speedLimit = 2;
                    blt.AddPropSet(propSet);

                    RegisterEntity(new EntityColourFire(graphics, sound, blt));
                }

                attackCounter++;
            }
        }

        /// <summary>
        /// Phases loop 0→1→2→3→0. Phase 0 starts a random move. Phase 1 waits 31 frames and then
        /// captures the player direction. Phase 2 sweeps lasers. Phase 3 waits 31 frames.
        /// Independently of the phase, a ring fires every 16th frame.
        /// </summary>
        private void Update_EnxS1()
        {
            if (attackPhase == 0)
            {
                MoveRandom(40, 40, 3, 80.0f + Tools.GetRandom(25.0f), true);

                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;

                // The check is > 30, so the wait lasts 31 increments before the player angle is
                // captured.
                if (attackCounter > 30)
                {
                    attackCounter = 0;
                    attackPhase++;

                    playerAngle = Tools.GetAngle(X, Y, player.X, player.Y);
                }
            }
            else if (attackPhase == 2)
            {
                const int timeMod = 1;
                // A charge sound plays on every 4th frame, while lasers fire on every frame
                // because timeMod is 1.
                const int timeModCharge = 4;

                if (timer % timeMod == 0)
                {
                    if (timer % timeModCharge == 0)
                    {
                        sound.PlaySound("sfx-laser1-a1.wav");
                    }

                    const int polarity = 2;

                    for (int i = 0; i < polarity; i++)
                    {
                        Laser laser = new Laser(graphics, BulletColor.White, true, 0.05f, 0.0f, 0.15f, 0.3f, -1, 80, 0);
                        laser.SetOriginAtEnd();

                        laser.X = this.X;
                        laser.Y = this.Y;
                        // Both lasers start 180° from the captured player direction. They fan
                        // apart by ±2° per attackCounter step, so after the last step at
                        // attackCounter 88 they are ±176° away, nearly meeting on the player's
                        // side.
                        laser.BulletAngle = this.playerAngle + Tools.DegToRad(180) + Tools.DegToRad(2 * attackCounter) * (i == 0 ? 1 : -1);
                        laser.Speed = 3.0f;

                        RegisterBullet(laser);
                        RegisterEntity(new EntityColourFire(graphics, sound, this.X, this.Y, BulletColor.White));
                    }

                    attackCounter++;

                    // 45 * 2 − 2 = 88. The phase ends once attackCounter reaches 89, after 89
                    // frames of pairs.
                    if (attackCounter > 45 * 2 - 2)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 3)
            {
                attackCounter++;

                if (attackCounter > 30)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }

            // This ring runs in every phase, every 16 frames.
            const int CGap = 16;
            if (timer % CGap == 0)
            {
                sound.PlaySound("sfx-attack3.wav");

                const int totalCount = 30;
                Bullet_Ex blt = null;

                for (int i = 0; i < totalCount; i++)
                {
                    blt = CreateBullet_Ex();

                    if (S1_circleAlternation)
                    {
                        blt.SetType(BulletTypes.Round, BulletColor.Gold);
                    }
                    else
                    {
                        blt.SetType(BulletTypes.Round, BulletColor.Red);
                    }
                    blt.Speed = 6.0f;
                    // 30 bullets 12° apart. Each starts at speed 6 and, after a 20-frame prop set,
                    // drops to speed 1.
                    blt.BulletAngle = Tools.DegToRad(attackAngle + i * 360.0f / totalCount);

                    Bullet_Ex.BulletPropSet propSet;

                    propSet = new Bullet_Ex.BulletPropSet();
                    propSet.timer = 20;
                    blt.AddPropSet(propSet);

                    propSet = new Bullet_Ex.BulletPropSet();
                    propSet.speed = 1.0f;
                    blt.AddPropSet(propSet);
                }
                // blt holds the last ring bullet, so one colour-fire effect is attached per ring.
                RegisterEntity(new EntityColourFire(this.graphics, this.sound, blt));

                // Each ring turns 4.928° from the last, and its colour alternates.
                attackAngle += 4.928f;
                S1_circleAlternation = !S1_circleAlternation;
            }
        }

        /// <summary>
        /// Phase 0 holds the attack sprite for 60 frames, plays a charge sound on the first, and
        /// then picks a whole-degree random base angle. Phase 1 fires every 4th frame for the rest
        /// of the attack. Throughout, a random move starts every 180 frames.
        /// </summary>
        private void Update_Enx2()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();
                attackCounter++;
                if (attackCounter == 1) { sound.PlaySound("sfx-charge2.wav.wav"); }
                if (attackCounter >= 1 * 60)
                {
                    attackCounter = 0;
                    attackPhase++;

                    attackAngle = (int)(Tools.GetRandom(360.0f));
                }
            }
            else if (attackPhase == 1)
            {
                const float gap = 25;
                const int timeMod = 4;

                if (timer % timeMod == 0)
                {
                    sound.PlaySound("sfx-attack2.wav");

                    const int LayerCount = 4;

                    for (int l2 = 0; l2 < 2; l2++)
                    {
                        // Group l2 = 0 uses 2 spokes at speed 5. Group l2 = 1 uses 4 spokes at
                        // speed 2 and is skipped on frames divisible by 8, so it fires on every
                        // other volley.
                        int SpawnCount = (l2 == 0) ? 2 : 4;

                        if (l2 == 1 && timer % (timeMod * 2) == 0)
                            continue;

                        for (int l1 = 0; l1 < SpawnCount; l1++)
                        {
                            for (int i = 0; i < LayerCount; i++)
                            {
                                const int count = 3;
                                for (int j = 0; j < count; j++)
                                {
                                    const float MulFactor = 15.53f;

                                    Bullet blt = CreateBullet();

                                    // Group 0 turns +15.53° per volley. For group 1 the whole
                                    // angle, base included, is negated and turns at half that
                                    // rate, so the two groups rotate in opposite directions.
                                    blt.BulletAngle = Tools.DegToRad(attackAngle + MulFactor * attackCounter * ((l2 == 0) ? 1.0f : 0.5f)) * (l2 == 0 ? 1 : -1);
                                    blt.BulletAngle += Tools.DegToRad(l1 * 360.0f / SpawnCount);

                                    // The colours come from the enum values 2 and 15 cast
                                    // directly.
                                    BulletColor color = (BulletColor)((l2 == 1) ? 2 : 15);
                                    blt.SetType(BulletTypes.Round, color);

                                    if (l2 == 0)
                                        blt.Speed = 5.0f;
                                    else
                                        blt.Speed = 2.0f;

                                    // The four layers i sit 90° apart around the bullet's heading.
                                    float disAngle = 0.0f;
                                    switch (i)
                                    {
                                        case 0:
                                            disAngle = 0.0f;
                                            break;
                                        case 1:
                                            disAngle = (float)Math.PI / 2;
                                            break;
                                        case 2:
                                            disAngle = (float)Math.PI;
                                            break;
                                        case 3:
                                            disAngle = (float)Math.PI + ((float)Math.PI / 2);
                                            break;
                                        default:
                                            break;
                                    }
                                    disAngle += blt.BulletAngle;

                                    // Each bullet first moves gap / 2 = 12.5 sideways, then along
                                    // disAngle by j * 25 / 3 − 12.5, giving −12.5, −4.17 and 4.17.
                                    // The four layers' three-bullet lines each lie 12.5 from the
                                    // centre, outlining a square about 25 across.
                                    blt.Displace(gap / 2, disAngle + (float)Math.PI / 2);
                                    blt.Displace(j * (gap / count) - (gap / 2), disAngle);

                                    RegisterEntity(new EntityColourFire(graphics, sound, blt.X, blt.Y, BulletColor.White));
                                }
                            }
                        }
                    }

                    // attackCounter counts volleys and drives the rotation.
                    attackCounter++;
                }
            }

            if (timer % 180 == 0)
            {
                this.MoveRandom(80.0f, 30.0f, 1.5f, 80.0f + Tools.GetRandom(40.0f), true);
            }
        }

        private void Update_Enx2_old()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();
                attackPhase++;
            }

            if (attackPhase == 1)
            {
                // The spawn point follows two Tools.GetSine paths of attackCounter, moving every
                // frame.
                float x = Tools.GetSine(attackCounter, 190.0f, 125.0f, 150);
                float y = Tools.GetSine(attackCounter, 100.0f, 30.0f, 75.0f);

                attackCounter++;

                if (timer % 12 == 0)
                {
                    sound.PlaySound("sfx-attack1.wav");

                    // 18 directions at 20° steps, which come from integer division before the
                    // cast, plus a random offset.
                    int moves = 18;
                    float ot = Tools.GetRandom(360.0f);

                    for (int i = 0; i < moves; i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            // j = 0 fires on all 18 directions as black pellets, j = 1 on even i
                            // as 9 gold rounds, and j = 2 on multiples of 3 as 6 large red rounds.
                            if (i % (1 + j) == 0)
                            {
                                Bullet blt = CreateBullet();

                                blt.X = x;
                                blt.Y = y;
                                blt.BulletAngle = Tools.DegToRad((float)(i * 360 / moves + ot));

                                switch (j)
                                {
                                    case 0:
                                        blt.SetType(BulletTypes.Pellet, BulletColor.Black);
                                        blt.Speed = 1.5f;
                                        break;
                                    case 1:
                                        blt.SetType(BulletTypes.Round, BulletColor.Gold);
                                        blt.Speed = 1.0f;
                                        break;
                                    default:
                                        blt.SetType(BulletTypes.RoundLarge, BulletColor.Red);
                                        blt.Speed = 0.8f;
                                        break;
                                }
                            }
                        }
                    }

                    RegisterEntity(new EntityColourFire(graphics, sound, x, y, BulletColor.White));
                    RegisterEntity(new EntityExplosion(graphics, sound, x, y));
                }
            }
        }

        /// <summary>
        /// Phase 0 sets the gap start to 190° and switches sprite. Phase 1 fires a volley every 4th
        /// frame for 91 volleys. Phase 2 waits 61 frames, then the cycle restarts.
        /// </summary>
        private void Update_Enx1()
        {
            float gapAngle = 20.0f;
            float distAngle = 3.0f;

            if (attackPhase == 0)
            {
                attackAngle = 180 + gapAngle / 2.0f;

                attackPhase++;

                SetSpriteAttack();
            }
            else if (attackPhase == 1)
            {
                if (timer % 4 == 0)
                {
                    sound.PlaySound("sfx-attack3.wav");

                    float c = 0.0f;
                    // c runs 0, 3, …, 339, giving 114 black ovals. This leaves a 20° opening
                    // between attackAngle + 340 and attackAngle + 360.
                    while (c < 360.0f - gapAngle)
                    {
                        Bullet blt = CreateBullet();

                        blt.SetType(BulletTypes.Oval, BulletColor.Black);
                        blt.BulletAngle = Tools.DegToRad(c + attackAngle);
                        blt.Speed = 5.0f;

                        c += distAngle;
                    }

                    for (int i = 0; i < 2; i++)
                    {
                        Bullet blt = CreateBullet();

                        blt.SetType(BulletTypes.Card, BulletColor.Red);

                        // The two red cards sit on the two edges of the opening.
                        if (i == 0)
                            blt.BulletAngle = Tools.DegToRad(attackAngle);
                        else
                            blt.BulletAngle = Tools.DegToRad(attackAngle + 360.0f - gapAngle);

                        blt.Speed = 5.0f;
                    }

                    RegisterEntity(new EntityColourFire(graphics, sound, X, Y, BulletColor.Red, true));

                    attackCounter++;
                    // After 91 volleys the sprite resets and phase 2 begins.
                    if (attackCounter > 90)
                    {
                        SetBasicSprite();

                        attackCounter = 0;
                        attackPhase++;
                    }
                    else if (attackCounter > 15)
                    {
                        // From the 16th volley, the opening sways via Tools.GetSine around its
                        // start, still offset by half the gap.
                        attackAngle = Tools.GetSine(attackCounter - 15, 180, 12, 30) + gapAngle / 2.0f;
                    }

                    // This repeats the enclosing timer test, so it runs on every volley.
                    if (timer % 4 == 0)
                    {
                        int moves = 4;

                        for (int i = 0; i < moves; i++)
                        {
                            Bullet blt = CreateBullet();

                            blt.Speed = 7.5f;
                            blt.SpeedLimit = 0.5f;
                            // The pellets start at 7.5 and slow by (7.5 − 0.5) / 35 = 0.2 per step
                            // toward 0.5. They curl by a random fraction of a degree, with a limit
                            // ten times that.
                            blt.SpeedChange = -(blt.Speed - blt.SpeedLimit) / 35;
                            blt.AngleChange = Tools.DegToRad(Tools.GetRandom(1.0f));
                            blt.AngleRotLimit = blt.AngleChange * 10;
                            blt.SetType(BulletTypes.Pellet, BulletColor.Yellow);
                            // One pellet per quarter turn, jittered within its quarter by
                            // Tools.GetRandom().
                            blt.BulletAngle = Tools.DegToRad((i + Tools.GetRandom()) * 360 / moves);
                        }
                    }
                }
            }
            else if (attackPhase == 2)
            {
                attackCounter++;

                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }
        #endregion
    }
}
