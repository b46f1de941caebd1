/*
 * Runs one boss enemy: sets its sprites, attack backgrounds and portrait, and on each Update runs
 * the routine for CurrentAttack. Each routine is a small state machine keyed by attackPhase.
 * Firing phases emit volleys and count them in attackCounter, while waiting phases count frames in
 * it, and the last phase loops back to 0. PrepareNextAttack clears all this shared per-attack
 * state and sets attackWait, and Update skips the attack logic and the timer while attackWait is
 * positive. The timer field, counted only while an attack runs, spaces volleys through modulo
 * tests.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Utilities;
using static DALBEREN.Call.Structures.GameData;

namespace DALBEREN.Call.Structures.Enemies
{
    public class Maurice : Enemy
    {
        /// <summary>
        /// Frames counted in Update since the last PrepareNextAttack, only while an attack runs and
        /// attackWait is zero; Mau1 and Mau2 fire when it hits a multiple of 5 or 15, or an odd
        /// value.
        /// </summary>
        private int timer;
        /// <summary>
        /// Reset to 0 on every phase change. In firing phases it counts volleys and shapes them
        /// (speed, offset, displacement); in waiting phases it counts frames.
        /// </summary>
        private int attackCounter;
        /// <summary>
        /// State index of the running attack routine; each routine treats values 0 to 3 or 0 to 4
        /// and returns to 0 after its last wait.
        /// </summary>
        private int attackPhase;

        /// <summary>
        /// Picks the MauS3 volley colour, cycling 0 to 3 as red, orange, yellow, orange.
        /// </summary>
        private int mauS3counter;
        /// <summary>
        /// Grows by 33.33 after each MauS3 volley and is added as is to every bullet angle of the
        /// next one, so successive volleys are rotated against each other.
        /// </summary>
        private float mauS3angle;

        /// <summary>
        /// Flips after each MauS2 volley, alternating red bullets turning with positive AngleChange
        /// and orange ones with negative.
        /// </summary>
        private bool mauS2turnLeft;

        /// <summary>
        /// Aim angle from the enemy to the player, stored at the start of a Mau2 cycle and by
        /// Update_Mau1_old, which aims its spreads with it.
        /// </summary>
        private float playerAngle;

        /// <summary>
        /// Sign of the Mau1 ring rotation: false negates every ring angle. It is flipped at the end
        /// of each Mau1 cycle.
        /// </summary>
        private bool attackDirection;

        /// <summary>
        /// Leaves graphics, sound and player unset; Initialize supplies them and has to run before
        /// the sprite and attack methods, which use them.
        /// </summary>
        public Maurice()
        {

        }
        /// <summary>
        /// Only forwards to Initialize, so both construction paths end in the same state.
        /// </summary>
        public Maurice (GraphicsHelper graphics, SoundHelper sound, Player player,
            List<EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, 
            GameSprite.RegisterEntityMethod registerEntity)
        {
            Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        /// <summary>
        /// The base runs first so shared enemy state exists before the name and the basic sprite
        /// are set on top of it.
        /// </summary>
        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, 
            List<EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, 
            GameSprite.RegisterEntityMethod registerEntity)
        {
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
            Name = "Maurice Lagrange";
            SetBasicSprite();
        }

        /// <summary>
        /// Builds two 380 by 440 layers in a new list on each call. The first wraps only vertically
        /// at -0.25 per step; the second wraps on both axes at 0.5 each, so it scrolls diagonally.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            BackgroundLayer layer;
            List<BackgroundLayer> layers = new List<BackgroundLayer>();
            layer = new BackgroundLayer(graphics);
            layer.TextureName = "Background/rage_maurice1.jpg";
            layer.SourceRectangle = new Rectangle(0, 0, 380, 440);
            layer.MovetypeY = BGMoveTypes.Wrap;
            layer.SpeedY = -0.25f;
            layers.Add(layer);
            layer = new BackgroundLayer(graphics);
            layer.TextureName = "Background/rage_maurice2.png";
            layer.SourceRectangle = new Rectangle(0, 0, 380, 440);
            layer.MovetypeX = BGMoveTypes.Wrap;
            layer.MovetypeY = BGMoveTypes.Wrap;
            layer.SpeedX = 0.5f;
            layer.SpeedY = 0.5f;
            layers.Add(layer);
            return layers;
        }

        /// <summary>
        /// The sprite methods differ only in the sixth SetAnimation argument: 0 here, 1 for right,
        /// 2 for left and 3 for attack. Only this one assigns TextureName.
        /// </summary>
        public override void SetBasicSprite()
        {
            base.SetBasicSprite();
            TextureName = "Entities/Maurice.png";
            SetAnimation(60, 110, 1, 9, 1, 0, LoopTypes.NoLoop);
        }

        /// <summary>
        /// Calls the base SetBasicSprite, not this class's override, so TextureName is not assigned
        /// here.
        /// </summary>
        public override void SetSpriteLeft()
        {
            base.SetBasicSprite();
            SetAnimation(60, 110, 1, 9, 1, 2, LoopTypes.NoLoop);
        }

        public override void SetSpriteRight()
        {
            base.SetBasicSprite();
            SetAnimation(60, 110, 1, 9, 1, 1, LoopTypes.NoLoop);
        }
        
        /// <summary>
        /// Called by the attack routines when they fire. Nothing in this class switches back to the
        /// basic sprite except the Initialize path and Update_Mau1_old.
        /// </summary>
        public void SetSpriteAttack()
        {
            base.SetBasicSprite();
            SetAnimation(60, 110, 1, 9, 1, 3, LoopTypes.NoLoop);
        }

        /// <summary>
        /// Returns the portrait path and hands the caller a fixed ox of 95 through the out
        /// parameter.
        /// </summary>
        public override string GetSpellPortrait(out int ox)
        {
            ox = 95;
            return "Portraits/Maurice.png";
        }

        /// <summary>
        /// An attackListIndex of -1 or a positive attackWait stops the method before the timer
        /// advances, so after PrepareNextAttack the first counted frame has timer 1. Attacks not
        /// listed in the switch do nothing here.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if (attackListIndex == -1) return;
            if (attackWait > 0) return;
            timer++;
            if (this.CurrentState == EnemyStates.DuringAttack)
            {
                switch (this.CurrentAttack)
                {
                    case EnemyAtks.Mau1:
                        Update_Mau1();
                        break;
                    case EnemyAtks.MauS1:
                        Update_MauS1();
                        break;
                    case EnemyAtks.Mau2:
                        Update_Mau2();
                        break;
                    case EnemyAtks.MauS2:
                        Update_MauS2();
                        break;
                    case EnemyAtks.MauS3:
                        Update_MauS3();
                        break;
                }
            }
        }
        
        /// <summary>
        /// The base runs first because the switch below reads the CurrentAttack it leaves. Every
        /// routine then starts at phase 0 with cleared counters, and attackWait holds the attack
        /// logic back for the frame count MoveToInFrames returns. The calls pass 190 and 30 in all
        /// cases, and the middle value is 220 for MauS2, 120 for MauS3 and 100 otherwise.
        /// </summary>
        public override void PrepareNextAttack()
        {
            base.PrepareNextAttack();
            this.timer = 0;
            this.attackCounter = 0;
            this.attackPhase = 0;
            mauS2turnLeft = false;
            mauS3counter = 0;
            mauS3angle = 0;
            this.attackDirection = false;
            switch(CurrentAttack)
            {
                case EnemyAtks.MauS2:
                    this.attackWait = this.MoveToInFrames(190, 220, 30);
                    break;
                case EnemyAtks.MauS3:
                    this.attackWait = this.MoveToInFrames(190, 120, 30);
                    break;
                default:
                    this.attackWait = this.MoveToInFrames(190, 100, 30);
                    break;

            }
        }

        /// <summary>
        /// Phase 0 fires one 48-bullet volley, and phase 1 waits 45, 35 or 25 frames by difficulty
        /// before the next. Volleys repeat until the attack changes, each one rotated by mauS3angle
        /// and recoloured by mauS3counter.
        /// </summary>
        private void Update_MauS3()
        {
            if (attackPhase == 0)
            {
                this.SetSpriteAttack();
                sound.PlaySound("sfx-attack4.wav");
                // Four copies, each turned by 90 * i degrees, of a 12-bullet arc spanning 45 to
                // 127.5 degrees in 7.5-degree steps.
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0, count = 12; j < count; j++)
                    {
                        Bullet bullet = CreateBullet();
                        float angle = Tools.DegToRad(45 + j * 90.0f / count);
                        bullet.BulletAngle = angle + Tools.DegToRad(90 * i) + mauS3angle;
                        // Reduces to -sin(angle), which is negative for the whole arc: j = 0 at 45
                        // degrees gives about -0.707, and j = 6 at 90 degrees gives -1.
                        bullet.Speed = 1 * (float)Math.Cos((float)Math.PI - ((float)Math.PI / 2 - angle));
                        switch(mauS3counter)
                        {
                            case 0:
                                bullet.SetType(BulletTypes.Round2, BulletColor.Red);
                                break;
                            case 1:
                                bullet.SetType(BulletTypes.Round2, BulletColor.Orange);
                                break;
                            case 2:
                                bullet.SetType(BulletTypes.Round2, BulletColor.Yellow);
                                break;
                            case 3:
                                bullet.SetType(BulletTypes.Round2, BulletColor.Orange);
                                break;
                        }
                        // Each bullet is handed to an EntityColourFire, which takes the bullet
                        // itself.
                        this.RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                    }
                }
                // Colour index and rotation advance once per volley, after all 48 bullets, so
                // every bullet of a volley shares both.
                mauS3counter = (mauS3counter + 1) % 4;
                mauS3angle += 33.33f;
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                // The wait is difficulty dependent: 45, 35 or 25 frames, then back to phase 0 for
                // the next volley.
                if (attackCounter >= Tools.SwitchForDifficulty(45, 35, 25))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }
        
        /// <summary>
        /// Phase 0 fires 4 groups of 25 turning bullets, and phase 1 waits half of 160, 140 or 120
        /// frames, that is 80, 70 or 60. The turn direction and colour alternate per volley.
        /// </summary>
        private void Update_MauS2()
        {
            if (attackPhase == 0)
            {
                this.SetSpriteAttack();
                sound.PlaySound("sfx-attack4.wav");
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0, count = 25; j < count; j++)
                    {
                        // Start and width of each group's arc in degrees by difficulty. On the
                        // hardest setting the arc runs from 50 to 50 + 24 * 80 / 25 = 126.8
                        // degrees.
                        int ang1 = Tools.SwitchForDifficulty(58, 52, 50);
                        int ang2 = Tools.SwitchForDifficulty(64, 76, 80);
                        Bullet bullet = CreateBullet();
                        float angle = Tools.DegToRad(ang1 + j * (float)ang2 / count);
                        bullet.BulletAngle = angle + Tools.DegToRad(90 * i);
                        // With the doubling below the speed is 1 / sin(angle), so speed times
                        // sin(angle) is 1 for every bullet. At 90 degrees the speed is 1, and at
                        // 50 degrees it is about 1.305.
                        bullet.Speed = 0.5f / (float)Math.Cos((float)Math.PI / 2 - angle);
                        bullet.Speed *= 2;
                        if (mauS2turnLeft)
                        {
                            bullet.SetType(BulletTypes.RoundBlend, BulletColor.Red);
                            // Turns by 0.02 per step and stops after a total turn of 90 degrees,
                            // given here in radians.
                            bullet.AngleChange = 0.02f;
                        }
                        else
                        {
                            bullet.SetType(BulletTypes.RoundBlend, BulletColor.Orange);
                            bullet.AngleChange = -0.02f;
                        }
                        bullet.AngleRotLimit = Tools.DegToRad(90);
                        
                    }
                }
                mauS2turnLeft = !mauS2turnLeft;
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                // The integer division halves the difficulty value, so a volley comes every 80, 70
                // or 60 frames plus the firing frame.
                if (attackCounter >= Tools.SwitchForDifficulty(160, 140, 120)/2)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Same pattern as Update_MauS2, but speeds are 0.5 / sin(angle), half as fast, turning is
        /// 0.01 per step, and phase 1 waits the full 160, 140 or 120 frames.
        /// </summary>
        private void Update_MauS2_old()
        {
            if (attackPhase == 0)
            {
                this.SetSpriteAttack();
                sound.PlaySound("sfx-attack4.wav");
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0, count = 25; j < count; j++)
                    {
                        int ang1 = Tools.SwitchForDifficulty(58, 52, 50);
                        int ang2 = Tools.SwitchForDifficulty(64, 76, 80);
                        Bullet bullet = CreateBullet();
                        float angle = Tools.DegToRad(ang1 + j * (float)ang2 / count);
                        bullet.BulletAngle = angle + Tools.DegToRad(90 * i);
                        bullet.Speed = 0.5f / (float)Math.Cos((float)Math.PI / 2 - angle);
                        if (mauS2turnLeft)
                        {
                            bullet.SetType(BulletTypes.RoundBlend, BulletColor.Red);
                            bullet.AngleChange = 0.01f;
                        }
                        else
                        {
                            bullet.SetType(BulletTypes.RoundBlend, BulletColor.Orange);
                            bullet.AngleChange = -0.01f;
                        }
                        bullet.AngleRotLimit = Tools.DegToRad(90);
                    }
                }
                mauS2turnLeft = !mauS2turnLeft;
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter >= Tools.SwitchForDifficulty(160, 140, 120))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// A four-phase cycle: a charge effect, a 50-frame wind-up, a laser aimed at the player
        /// with a fan of huge bullets, then a difficulty-dependent rest before the cycle repeats.
        /// </summary>
        private void Update_MauS1()
        {
            if (attackPhase == 0)
            {
                this.SetSpriteAttack();
                // The last argument of 50 matches the 50 frames phase 1 waits before firing.
                this.RegisterEntity(new EntityEnemyCharge(graphics, sound, RegisterEntity, X, Y, 50));
                sound.PlaySound("sfx-charge2.wav.wav");
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter >= 50)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 2)
            {
                // The laser starts at the enemy's position and is aimed at where the player is
                // when phase 2 runs, not when the charge began.
                Laser laser = new Laser(graphics, BulletColor.Red, false, 0.15f, 0f, 0.3f, 0.3f, -1, 30, 0);
                laser.SetOriginAtEnd();
                laser.X = this.X;
                laser.Y = this.Y;
                laser.Speed = 6;
                laser.BulletAngle = Tools.GetAngle(X, Y, player.X, player.Y);
                RegisterBullet(laser);
                sound.PlaySound("sfx-laser1-a1.wav");
                this.RegisterEntity(new EntityColourFire(graphics, sound, X, Y, BulletColor.Red));
                //Generate big circles all around
                for (int i = 0; i < 4; i++)
                {
                    for (float j = -1; j <= 1; j+= 2)
                    {
                        Bullet bullet = CreateBullet();
                        bullet.SetType(BulletTypes.Huge, BulletColor.Red);
                        bullet.BulletAngle = laser.BulletAngle + j * Tools.DegToRad(i * 8);
                        bullet.Speed = 2.5f - 0.5f * i;
                        // Only the innermost and outermost rings also fire backwards, at the laser
                        // angle minus pi, giving 12 huge bullets in total.
                        if (i == 3 || i == 0)
                        {
                            bullet = CreateBullet();
                            bullet.SetType(BulletTypes.Huge, BulletColor.Red);
                            bullet.BulletAngle = laser.BulletAngle - (float)Math.PI + j * Tools.DegToRad(i * 8);
                            bullet.Speed = 2.5f - 0.5f * i;
                        }
                    }
                }
                // Phase 2 runs for a single frame, so the counter is cleared here for the phase 3
                // wait.
                attackCounter = 0;
                attackPhase++;
            }
            else if (attackPhase == 3)
            {
                attackCounter++;
                // The rest lasts 100, 70 or 40 frames by difficulty, then the charge starts again.
                if (attackCounter >= Tools.SwitchForDifficulty(100, 70, 40))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }
        
        private void Update_Mau2()
        {
            //In increasing difficulty: More rapid, more abundant, more spread
            if (attackPhase == 0)
            {
                // Stored for the cycle, but phase 3 below recomputes its own aim each volley.
                playerAngle = Tools.GetAngle(X, Y, player.X, player.Y);
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                // A ring every 15th timer frame. Six rings, for attackCounter 0 to 5, then the
                // move and phase change.
                if ((timer % 15 == 0))
                {
                    this.SetSpriteAttack();
                    sound.PlaySound("sfx-attack2.wav");
                    int count = Tools.SwitchForDifficulty(24, 30, 35);
                    for (int j = 0; j < count; j++)
                    {
                        Bullet bullet = CreateBullet();
                        // Each ring is shifted by half a bullet spacing per ring: with 24 bullets,
                        // ring 1 starts at 7.5 degrees and ring 2 at 15.
                        bullet.BulletAngle = Tools.DegToRad((j + attackCounter * 0.5f) * 360.0f / count);
                        // Later rings are faster, from speed 1 for ring 0 up to 3.5 for ring 5, so
                        // they can catch the earlier ones.
                        bullet.Speed = 1 + attackCounter * 0.5f;
                        bullet.SetType(BulletTypes.Round, BulletColor.Orange);
                    }
                    attackCounter++;
                    if (attackCounter > 5)
                    {
                        this.MoveRandom(50, 40, 1.5f, Y, true);
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 2)
            {
                attackCounter++;
                // Pause of 65, 60 or 45 frames by difficulty between the rings and the aimed
                // spiral.
                if (attackCounter >= Tools.SwitchForDifficulty(65, 60, 45))
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 3)
            {
                // Fires on odd timer frames. 71 volleys, for attackCounter 0 to 70, each aimed
                // fresh at the player.
                if (timer % 2 == 1)
                {
                    this.SetSpriteAttack();
                    sound.PlaySound("sfx-attack3.wav");
                    float angle = Tools.GetAngle(X, Y, player.X, player.Y);
                    int count = Tools.SwitchForDifficulty(6, 8, 10);
                    for (int j = 0; j < count; j++)
                    {
                        Bullet_Ex bullet = CreateBullet_Ex();
                        bullet.SetType(BulletTypes.Oval, BulletColor.Red);
                        // The volley's bullets are spread evenly around the aim angle: 6, 8 or 10
                        // of them, 60, 45 or 36 degrees apart.
                        bullet.BulletAngle = angle + Tools.DegToRad(j * 360.0f / count);
                        bullet.Speed = 0;
                        // Speed 0 plus a displacement that grows with attackCounter, rotating
                        // 15.52 degrees per volley, lays the stationary bullets out in a spiral.
                        // The second Displace pushes them a further 2 * attackCounter out.
                        bullet.Displace(attackCounter, Tools.DegToRad(attackCounter * 15.52f));
                        bullet.Displace(attackCounter * 2);
                        {
                            // The first property set has a timer of 0. The second makes the
                            // bullets accelerate by 0.15 up to a speed of 2.5.
                            Bullet_Ex.BulletPropSet propSet = new Bullet_Ex.BulletPropSet();
                            propSet.timer = 0;
                            bullet.AddPropSet(propSet);
                            propSet = new Bullet_Ex.BulletPropSet();
                            propSet.speedChange = 0.15f;
                            propSet.speedLimit = 2.5f;
                            bullet.AddPropSet(propSet);
                        }
                        // The fire effect is placed at the displaced bullet position, so it has to
                        // come after both Displace calls.
                        RegisterEntity(new EntityColourFire(graphics, sound, bullet.X, bullet.Y, BulletColor.Red, true));
                    }
                    attackCounter++;
                    if (attackCounter > 70)
                    {
                        this.MoveRandom(50, 40, 2, Y, true);
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 4)
            {
                attackCounter++;
                // Rest of 50, 35 or 25 frames by difficulty, then phase 0 takes a new aim and the
                // cycle repeats.
                if (attackCounter >= Tools.SwitchForDifficulty(50, 35, 25))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Phase 0 lays out 31 rotating rings of waiting ovals, phase 1 pauses 60 frames, phase 2
        /// fires a single pellet burst, and phase 3 pauses 60 frames and flips the rotation for the
        /// next cycle.
        /// </summary>
        private void Update_Mau1()
        {
                if (attackPhase == 0)
                {
                    this.SetSpriteAttack();
                    // The attack sprite is set every frame of phase 0, but a ring comes only on
                    // every 5th timer frame.
                    if (timer % 5 == 0)
                    {
                        sound.PlaySound("sfx-attack3.wav");
                        int count = Tools.SwitchForDifficulty(18, 24, 30);
                        for (int j = 0; j < count; j++)
                        {
                            Bullet_Ex bullet = CreateBullet_Ex();
                            bullet.SetType(BulletTypes.Oval, BulletColor.Red);
                            // Each ring turns a further 1.27 degrees, and the whole angle is
                            // negated when attackDirection is false. So one cycle's spiral mirrors
                            // the previous one.
                            bullet.BulletAngle = Tools.DegToRad(j * 360.0f / count + attackCounter * 1.27f) * (attackDirection ? 1 : -1);
                            // Ring k is pushed 16 * k out, so ring 30 starts 480 away and the
                            // rings form expanding layers.
                            bullet.Displace(attackCounter * 16);
                            {
                                Bullet_Ex.BulletPropSet propSet = new Bullet_Ex.BulletPropSet();
                                // The first set has a timer of 120. The second accelerates by 1.6
                                // / 20 = 0.08 up to 1.6, with a sound and a switch to white.
                                propSet.timer = 120;
                                bullet.AddPropSet(propSet);
                                propSet = new Bullet_Ex.BulletPropSet();
                                propSet.speedLimit = 1.6f;
                                propSet.speedChange = propSet.speedLimit / 20;
                                propSet.sound = "sfx-attack4.wav";
                                propSet.bulletColor = BulletColor.White;
                                bullet.AddPropSet(propSet);
                            }
                            RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                        }
                        attackCounter++;
                        // After 31 rings, for attackCounter 0 to 30, the phase ends.
                        if (attackCounter > 30)
                        {
                            attackCounter = 0;
                            attackPhase++;
                        }
                    }
                }
                else if (attackPhase == 1)
                {
                    attackCounter++;
                    if (attackCounter >= 60)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
                else if (attackPhase == 2)
                {
                    sound.PlaySound("sfx-attack1.wav");
                    int count = 60;
                    // A random base angle so each burst's gaps land somewhere new.
                    float angle = Tools.GetRandom(360);
                    // 3, 4 or 5 rings of 60 pellets by difficulty, up to 300 in total, sharing the
                    // base angle.
                    for (int j = 0; j < Tools.SwitchForDifficulty(3, 4, 5); j++)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            Bullet bullet = CreateBullet();
                            bullet.SetType(BulletTypes.Pellet, BulletColor.Orange);
                            bullet.BulletAngle = Tools.DegToRad(angle + i * 360.0f / count);
                            // Each pellet gets -1 plus GetRandom(2) degrees of jitter on top of
                            // its 6-degree slot.
                            bullet.BulletAngle += Tools.DegToRad(-1 + Tools.GetRandom(2));
                            // Ring j starts at 1 + 0.25 * j plus a small random amount, so the
                            // rings separate as they fly: on the hardest setting, about 1 to 2.
                            bullet.Speed = 1 + j * 0.25f + Tools.GetRandom(0.1f);
                        }
                    }
                    attackPhase++;
                }
                else if (attackPhase == 3)
                {
                    attackCounter++;
                    if (attackCounter >= 60)
                    {
                        attackCounter = 0;
                        attackPhase = 0;
                        // Flipping here, after the full cycle, keeps the direction fixed for all
                        // 31 rings of the next phase 0.
                        this.attackDirection = !attackDirection;
                    }
                }
        }

        /// <summary>
        /// Alternates two aimed sequences with moves and pauses: 11 volleys of three large bullets
        /// on odd frames, a rest and re-aim, 51 volleys of paired delayed ovals, then another rest.
        /// </summary>
        private void Update_Mau1_old()
        {
                if (attackPhase == 0)
                {
                    playerAngle = Tools.GetAngle(X, Y, player.X, player.Y);
                    attackPhase++;
                }
                else if (attackPhase == 1)
                {
                    if ((timer % 2 == 1))
                    {
                        this.SetBasicSprite();
                        sound.PlaySound("sfx-attack2.wav");
                        for (int j = 0; j < 3; j++)
                        {
                            Bullet bullet = CreateBullet();
                            // Three bullets at -15, 0 and +15 degrees around the stored aim, each
                            // volley 0.3 faster than the last.
                            bullet.BulletAngle = playerAngle + Tools.DegToRad(-15 + j * 15);
                            bullet.Speed = 1 + 0.3f * attackCounter;
                            bullet.SetType(BulletTypes.RoundLarge, BulletColor.Orange);
                        }
                        attackCounter++;
                        if (attackCounter > 10)
                        {
                            this.MoveRandom(50, 40, 1, Y, true);
                            attackCounter = 0;
                            attackPhase++;
                        }
                    }
                }
                else if (attackPhase == 2)
                {
                    attackCounter++;
                    if (attackCounter >= Tools.SwitchForDifficulty(100, 80, 55))
                    {
                        // The aim is refreshed at the end of the rest, so phase 3 targets the
                        // player's position at that moment.
                        playerAngle = Tools.GetAngle(X, Y, player.X, player.Y);
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
                else if (attackPhase == 3)
                {
                    if (timer % 2 == 1)
                    {
                        this.SetBasicSprite();
                        sound.PlaySound("sfx-attack3.wav");
                        for (int j = 0; j < 2; j++)
                        {
                            // Two arms 45 degrees either side of the aim. Each bullet heads 90
                            // degrees off its arm, plus or minus 10 degrees of noise.
                            float angle = playerAngle + Tools.DegToRad(45) * (j == 0 ? 1 : -1);
                            Bullet_Ex bullet = CreateBullet_Ex();
                            bullet.SetType(BulletTypes.Oval, BulletColor.Red);
                            bullet.OutOfBoundsMargin = 50;
                            bullet.BulletAngle = angle - (float)(Math.PI / 2) + Tools.DegToRad(Tools.GetRandom() * 20 - 10);
                            // Odd volleys are turned by pi, so the headings alternate between the
                            // two sides of each arm.
                            if (attackCounter % 2 == 1) bullet.BulletAngle += (float)Math.PI;
                            bullet.Speed = 0;
                            // Bullets step 9 further out along their arm per volley, then a random
                            // amount of up to 4 along their own heading.
                            bullet.Displace(attackCounter * 9, angle);
                            bullet.Displace(Tools.GetRandom() * 4, bullet.BulletAngle);
                            {
                                Bullet_Ex.BulletPropSet propSet = new Bullet_Ex.BulletPropSet();
                                // A timer of 60, then acceleration of 0.025 up to a speed of 1,
                                // with a sound.
                                propSet.timer = 60;
                                bullet.AddPropSet(propSet);
                                propSet = new Bullet_Ex.BulletPropSet();
                                propSet.speedChange = 0.025f;
                                propSet.speedLimit = 1;
                                propSet.sound = "sfx-attack4.wav";
                                bullet.AddPropSet(propSet);
                            }
                            RegisterEntity(new EntityColourFire(graphics, sound, bullet.X, bullet.Y, BulletColor.Red));
                        }
                        attackCounter++;
                        if (attackCounter > 50)
                        {
                            this.MoveRandom(50, 40, 1, Y, true);
                            attackCounter = 0;
                            attackPhase++;
                        }
                    }
                }
                else if (attackPhase == 4)
                {
                    attackCounter++;
                    // Same difficulty rest as phase 2, 100, 80 or 55 frames, before phase 0 takes
                    // a new aim.
                    if (attackCounter >= Tools.SwitchForDifficulty(100, 80, 55))
                    {
                        attackCounter = 0;
                        attackPhase = 0;
                    }
                }
        }
    }
}
