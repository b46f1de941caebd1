/*
 * Boss enemy that, while an attack is active, runs one of five bullet patterns each frame
 * according to CurrentAttack. PrepareNextAttack clears the shared counters, gives GarS3 a fresh
 * emitter list and moves the enemy to its firing spot, storing MoveToInFrames' result in
 * attackWait. Update then skips the patterns until attackWait is no longer positive. Each Update_
 * method is a small frame-driven state machine over timer, attackPhase, attackCounter and
 * patternCount that creates bullets, adds a colour flash entity at their spawn point and plays
 * sounds. Because all patterns reuse the same fields, they rely on PrepareNextAttack having run
 * first.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using DALBEREN.Call;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Enemies
{
    public class Garrick : Enemy
    {
        /// <summary>
        /// Frames elapsed in the current attack. Every pattern increments it first, then fires when
        /// a modulo of it equals 1 (0 for GarS1's homing step), so the first shot comes on the very
        /// first frame.
        /// </summary>
        private int timer;
        /// <summary>
        /// Per-phase counter: volleys fired while in a firing phase, frames waited while in a
        /// waiting phase; every phase change resets it to 0.
        /// </summary>
        private int attackCounter;
        /// <summary>
        /// Main step of the active pattern: Gar1 and Gar2 go 0 fire, 1 move, 2 wait; GarS1 and
        /// GarS3 alternate between 0 and 1.
        /// </summary>
        private int attackPhase;
        /// <summary>
        /// Variant selector: Gar1 fires a brown burst at 0 and a green burst at 1, while GarS1
        /// toggles it between 0 and 1 to change the number and direction of its arms.
        /// </summary>
        private int patternCount;
        /// <summary>
        /// Second state machine, used only by GarS1 for its homing bullets and repositioning, so it
        /// advances independently of attackPhase.
        /// </summary>
        private int attackPhase2;
        private int moveTimer;
        /// <summary>
        /// Homing bullets already placed in the current GarS1 group, 0 to 4.
        /// </summary>
        private int GarS1HomingCounter;
        /// <summary>
        /// Side of the next GarS3 shot; it flips after every shot, so the first shot goes left in
        /// gold and the next goes right in yellow.
        /// </summary>
        private bool GarS3Right;
        /// <summary>
        /// Large GarS3 bullets that act as emitters for small bullets. Disposed entries are
        /// skipped, not removed, and the list is replaced only in PrepareNextAttack.
        /// </summary>
        private List<Bullet_Ex> GarS3Bullets;

        /// <summary>
        /// Does no setup; Initialize has to be called before the enemy is used.
        /// </summary>
        public Garrick() { }

        public Garrick(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {
            Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {
            // Base setup runs first, then the name and sprite are set on top of it.
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);

            Name = "Garrick Hawthorne";
            SetBasicSprite();
        }

        /// <summary>
        /// Two layers are returned in this order: a scrolling layer that wraps horizontally at 0.75
        /// per update, and a second layer with no movement settings.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
	        BackgroundLayer bglayer;
	        List<BackgroundLayer> bgs = new List<BackgroundLayer>();

	        bglayer = new BackgroundLayer(graphics);
	        bglayer.TextureName = @"Background/rage_gar1.jpg";
	        // 380 by 440 matches the field bounds the patterns use, such as bullets spawning at X
	        // 0 or 380 and Y up to 440.
	        bglayer.SourceRectangle = new Rectangle(0, 0, 380, 440);
	        bglayer.MovetypeX = BGMoveTypes.Wrap;
	        bglayer.SpeedX = 0.75f;
	        bgs.Add(bglayer);

	        bglayer = new BackgroundLayer(graphics);
	        bglayer.TextureName = @"Background/rage_gar2.png";
	        bglayer.SourceRectangle = new Rectangle(0, 0, 380, 440);
	        bgs.Add(bglayer);

	        return bgs;
        }

        public override void SetBasicSprite()
        {
            base.SetBasicSprite();

            // Animations
            TextureName = @"Entities/Garrick.png";

            // The basic, left and right sprites share the texture and all SetAnimation arguments
            // except the sixth: 0 here, 1 for left, 2 for right.
            SetAnimation(60, 92, 1, 9, 1, 0, LoopTypes.NoLoop);
        }

        public override void SetSpriteLeft()
        {
	        // Starts from the base class's SetBasicSprite and then replaces the texture and
	        // animation.
	        base.SetBasicSprite();
	
	        // Animations
            TextureName = @"Entities/Garrick.png";

            SetAnimation(60, 92, 1, 9, 1, 1, LoopTypes.NoLoop);
        }

        public override void SetSpriteRight()
        {
	        base.SetBasicSprite();
	
	        // Animations
            TextureName = @"Entities/Garrick.png";

            SetAnimation(60, 92, 1, 9, 1, 2, LoopTypes.NoLoop);
        }

        public override string GetSpellPortrait(out int ox)
        {
	        // ox is returned as 70 alongside the portrait texture path.
	        ox = 70;
	        return @"Portraits/Garrick.png";
        }

        public override void Update()
        {
            // Base update runs every frame; the pattern code below runs only when the three checks
            // allow it.
            base.Update();

            // An index of -1 means there is no attack to run.
            if (attackListIndex == -1)
            {
                return;
            }
            else if (attackWait > 0)
            {
                return;
            }
            else if (CurrentState == EnemyStates.DuringAttack)
            {
                // Attacks not listed here do nothing in this method.
                switch (CurrentAttack)
                {
                    case GameData.EnemyAtks.Gar1:
                        Update_Gar1();
                        break;
                    case GameData.EnemyAtks.GarS1:
                        Update_GarS1();
                        break;
                    case GameData.EnemyAtks.Gar2:
                        Update_Gar2();
                        break;
                    case GameData.EnemyAtks.GarS2:
                        Update_GarS2();
                        break;
                    case GameData.EnemyAtks.GarS3:
                        Update_GarS3();
                        break;
                }
            }
        }

        public override void PrepareNextAttack()
        {
            // The base class picks the next attack first, and the switch below reads
            // CurrentAttack.
            base.PrepareNextAttack();

            // All patterns share these fields, so each one is cleared here; without this a new
            // attack would inherit phases and counters from the previous one.
            timer = 0;
            attackCounter = 0;
            attackPhase = 0;
            attackPhase2 = 0;
            patternCount = 0;
            moveTimer = 0;
            GarS1HomingCounter = 0;
            GarS3Right = false;
            // A new list drops the previous attack's emitters, so they no longer shed bullets.
            GarS3Bullets = new List<Bullet_Ex>();

            switch (CurrentAttack)
            {
                case GameData.EnemyAtks.GarS1:
                    // GarS1 fires every arm and laser from (190, 100), so the enemy moves to
                    // exactly that point; other attacks stop at (190, 80).
                    attackWait = MoveToInFrames(190, 100, 30);
                    break;
                default:
                    attackWait = MoveToInFrames(190, 80, 30);
                    break;
            }
        }

        #region Update_GarS3
        /// <summary>
        /// Alternating large bullets that decelerate, wait and then home, each shedding small
        /// bullets of its colour while it lives.
        /// </summary>
        private void Update_GarS3()
        {
            timer++;

            // Phase 0 lasts one frame: it fires a single large bullet, then phase 1 counts down to
            // the next shot.
            if (attackPhase == 0)
            {
                sound.PlaySound(@"sfx-attack1.wav");
                Bullet_Ex bullet = CreateBullet_Ex();
                bullet.Speed = 6;
                // The speed drops by 6/70 per frame down to the limit of 0, so it reaches exactly
                // 0 after 70 frames, matching the first property set's timer of 70.
                bullet.SpeedChange = -bullet.Speed / 70;
                bullet.SpeedLimit = 0;
                // AngleChange of 90/30 degrees turns the shot 3 degrees per frame, and
                // AngleRotLimit caps the total turn at 90 degrees, reached after 30 frames.
                bullet.AngleRotLimit = Tools.DegToRad(90);

                if (GarS3Right)
                {
                    bullet.BulletAngle = Tools.DegToRad(45);
                    bullet.AngleChange = Tools.DegToRad(90) / 30;
                    bullet.SetType(BulletTypes.Huge, BulletColor.Yellow);
                }
                else
                {
                    bullet.BulletAngle = Tools.DegToRad(-45);
                    bullet.AngleChange = Tools.DegToRad(-90) / 30;
                    bullet.SetType(BulletTypes.Huge, BulletColor.Gold);
                }

                // Three property sets are added in order: timer 70 only; timer 20 with speed 0;
                // then homeToPlayer with no angle change and speed rising by 0.15 up to 4.5.
                Bullet_Ex.BulletPropSet propSet = new Bullet_Ex.BulletPropSet();
                propSet.timer = 70;
                bullet.AddPropSet(propSet);

                propSet = new Bullet_Ex.BulletPropSet();
                propSet.timer = 20;
                propSet.speed = 0;
                bullet.AddPropSet(propSet);

                propSet = new Bullet_Ex.BulletPropSet();
                propSet.homeToPlayer = true;
                propSet.angleChange = 0;
                propSet.speedChange = 0.15f;
                propSet.speedLimit = 4.5f;
                bullet.AddPropSet(propSet);

                GarS3Bullets.Add(bullet);

                RegisterEntity(new EntityColourFire(graphics, sound, bullet.X, bullet.Y, bullet.BulletColor));

                GarS3Right = !GarS3Right;
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                // The shot fires when attackCounter reaches 125, 105 or 90 for the three
                // difficulty values, after which phase 0 fires again on the next frame.
                attackCounter++;
                if (attackCounter >= Tools.SwitchForDifficulty(125, 105, 90))
                {
                    attackPhase = 0;
                    attackCounter = 0;
                }
            }

            // Every 5, 4 or 3 frames (frames 1, 6, 11 and so on with the first value), each live
            // emitter spawns one small bullet and plays a sound, so several sounds can play in one
            // frame.
            if ((timer % Tools.SwitchForDifficulty(5, 4, 3)) == 1)
            {
                foreach (Bullet_Ex bullet in GarS3Bullets)
                {
                    if (bullet != null && !bullet.Disposed)
                    {
                        Bullet_Ex newBullet = CreateBullet_Ex();
                        newBullet.X = bullet.X;
                        newBullet.Y = bullet.Y;
                        // The small bullet starts up to 30 px from its emitter in a random
                        // direction and faces a random angle.
                        newBullet.Displace(Tools.GetRandom() * 30, Tools.DegToRad(360 * Tools.GetRandom()));
                        newBullet.BulletAngle = Tools.DegToRad(360 * Tools.GetRandom());
                        newBullet.SetType(BulletTypes.Round2, bullet.BulletColor);

                        Bullet_Ex.BulletPropSet propSet;
                        propSet = new Bullet_Ex.BulletPropSet();
                        propSet.timer = 70;
                        newBullet.AddPropSet(propSet);

                        propSet = new Bullet_Ex.BulletPropSet();
                        // SpeedChange and SpeedLimit are set on the bullet itself; the second
                        // property set is added with default values.
                        newBullet.SpeedChange = 0.01f;
                        newBullet.SpeedLimit = 1.5f;
                        newBullet.AddPropSet(propSet);

                        sound.PlaySound(@"sfx-attack4.wav");
                    }
                }
            }
        }
        #endregion

        #region Update_GarS2
        /// <summary>
        /// Every 4 frames, red ovals enter from the left edge (X 0) and the right edge (X 380) at
        /// random heights between 0 and 440.
        /// </summary>
        private void Update_GarS2()
        {
            timer++;

            if((timer % 4) == 1)
            {
                // Bullets
                sound.PlaySound(@"sfx-attack3.wav");
                for (int i = 0; i < 2; i++)
                {
                    // 2, 3 or 4 bullets per side per volley, depending on difficulty.
                    int gap = Tools.SwitchForDifficulty(2, 3, 4);
                    for (int j = 0; j < gap; j++)
                    {
                        float y = Tools.GetRandom() * 440;
                        float angle = Tools.DegToRad(85 + 10 * Tools.GetRandom());
                        // Left-edge bullets get an angle between 85 and 95 degrees; right-edge
                        // bullets get the same spread turned by pi.
                        if (i == 1) angle += (float)Math.PI;

                        Bullet bullet = CreateBullet();
                        bullet.SetType(BulletTypes.Oval, BulletColor.Red);
                        bullet.X = (i == 0) ? 0 : 380;
                        bullet.Y = y;
                        bullet.BulletAngle = angle;
                        bullet.Speed = 0.75f;

                        RegisterEntity(new EntityColourFire(graphics, sound, bullet.X, bullet.Y, BulletColor.Red));
                    }
                }
            }
        }
        #endregion

        #region Update_GarS1
        /// <summary>
        /// Radial arms of sideways-splitting arrows from (190, 100), run alongside four homing
        /// bullets that launch together, followed by a short random move.
        /// </summary>
        private void Update_GarS1()
        {
            timer++;

            if (attackPhase == 0)
            {
                int interval = Tools.SwitchForDifficulty(9, 8, 7);
                if ((timer % interval) == 1)
                {
                    sound.PlaySound(@"sfx-attack3.wav");
                    if (attackCounter == 0) sound.PlaySound(@"sfx-laser1-a1.wav");

                    // Pattern 0 uses four arms at 315, 45, 135 and 225 degrees (270 + 90i + 45);
                    // pattern 1 uses three arms at 270, 360 and 450 degrees.
                    int maxBullets = (patternCount == 0) ? 4 : 3;
                    for (int i = 0; i < maxBullets; i++)
                    {
                        float initialBulletAngle = Tools.DegToRad(270 + (90 * i));
                        if (patternCount == 0) initialBulletAngle += Tools.DegToRad(45);

                        // Warning laser
                        if (attackCounter == 0)
                        {
                            Laser laser = new Laser(graphics, BulletColor.White, false, 0, 1, 0.2f, 1, 40, 30, 0);
                            laser.X = 190;
                            laser.Y = 100;
                            laser.BulletAngle = initialBulletAngle;
                            RegisterBullet(laser);
                        }

                        // Bullets
                        float dist = attackCounter * Tools.SwitchForDifficulty(45, 35, 30);
                        Bullet lastBullet = null;

                        for (int j = 0; j < 2; j++)
                        {
                            Bullet newBullet = CreateBullet();
                            newBullet.X = 190;
                            newBullet.Y = 100;
                            // The two arrows point opposite ways, perpendicular to the arm, start
                            // at speed 0 and accelerate by 0.025 per frame up to 0.6.
                            newBullet.BulletAngle = (j == 0) ? initialBulletAngle + Tools.Rightangle : initialBulletAngle - Tools.Rightangle;
                            newBullet.Speed = 0;
                            newBullet.SpeedChange = 0.025f;
                            newBullet.SpeedLimit = 0.6f;
                            newBullet.OutOfBoundsMargin = 200;
                            newBullet.Displace(dist, initialBulletAngle);
                            newBullet.SetType(BulletTypes.Arrow, BulletColor.Green);
                            lastBullet = newBullet;
                        }

                        // Both arrows of the pair sit at the same point, so one flash is drawn at
                        // the second arrow's position.
                        RegisterEntity(new EntityColourFire(graphics, sound, lastBullet.X, lastBullet.Y, BulletColor.Green));
                    }

                    attackCounter++;

                    // The check follows the increment, so limits of 9, 10 and 11 give 10, 11 and
                    // 12 volleys.
                    if (attackCounter > Tools.SwitchForDifficulty(9, 10, 11))
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 1)
            {
                // A 20-frame pause, after which patternCount flips between 0 and 1 and the arms
                // change shape.
                attackCounter++;
                if (attackCounter >= 20)
                {
                    patternCount++;
                    if (patternCount == 2) patternCount = 0;

                    attackCounter = 0;
                    attackPhase = 0;
                }
            }

            // Homing cadence in frames; the homing step fires when timer is an exact multiple of
            // it.
            int timeToHome = Tools.SwitchForDifficulty(25, 20, 12);

            if (attackPhase2 == 0)
            {
                if ((timer % timeToHome) == 0)
                {
                    // The fifth tick places no bullet: it plays a sound, clears the group and
                    // starts the move step.
                    if (GarS1HomingCounter == 4)
                    {
                        sound.PlaySound(@"sfx-attack4.wav");
                        GarS1HomingCounter = 0;
                        attackPhase2++;
                    }
                    else
                    {
                        sound.PlaySound(@"sfx-attack1.wav");
                        Bullet_Ex homingBullet = CreateBullet_Ex();
                        homingBullet.SetType(BulletTypes.RoundLarge, BulletColor.Brown);
                        // The four bullets sit 60 away from their spawn point at 0, 90, 180 and
                        // 270 degrees.
                        homingBullet.Displace(60, Tools.DegToRad(GarS1HomingCounter*90));
                        homingBullet.Speed = 0;

                        Bullet_Ex.BulletPropSet propSet;

                        propSet = new Bullet_Ex.BulletPropSet();
                        // Later bullets wait shorter, so all four finish their wait on the same
                        // frame: with 25, creation frame plus wait is 25+100, 50+75, 75+50 and
                        // 100+25, all 125.
                        propSet.timer = timeToHome * (4 - GarS1HomingCounter);
                        homingBullet.AddPropSet(propSet);

                        propSet = new Bullet_Ex.BulletPropSet();
                        propSet.speed = 2;
                        propSet.homeToPlayer = true;
                        homingBullet.AddPropSet(propSet);

                        GarS1HomingCounter++;
                    }
                }
            }
            else
            {
                if (attackPhase2 == 1)
                {
                    // The move step waits 30 frames plus the value MoveRandom returns before
                    // homing resumes.
                    moveTimer = 30 + MoveRandom(50, 10, 0.5f, Y, true);
                    attackPhase2++;
                }
                else if (attackPhase2 == 2)
                {
                    moveTimer--;
                    if (moveTimer <= 0) attackPhase2 = 0;
                }
            }
        }
        #endregion

        #region Update_Gar2
        /// <summary>
        /// Two rings of arrow fans 24 frames apart, then a random move and a pause set by
        /// difficulty.
        /// </summary>
        private void Update_Gar2()
        {
            timer++;

            // attackPhase checks below are separate ifs, not else-ifs, so finishing phase 0 also
            // runs the move and the first wait frame in the same update.
            if (attackPhase == 0 && timer % 24 == 1)
            {
                sound.PlaySound(@"sfx-attack1.wav");

                // Each volley has 8 columns times 8 directions (i*45 degrees) times 2 sides,
                // giving 128 arrows.
                for (int j = 0; j < 8; j++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        for (int k = 0; k < 2; k++)
                        {
                            int interval = 9;
                            // Column j shifts the arrow 9*j px sideways, to the left or right as k
                            // selects; at j 0 both arrows of a pair start at the same point.
                            interval *= j * ((k == 0) ? 1 : -1);

                            Bullet bullet = CreateBullet();

                            bullet.BulletAngle = Tools.DegToRad(i * 45);

                            // The second volley (attackCounter 1) adds 22.5 to the angle, pulls
                            // the start point 50 back against the heading and is coloured green
                            // instead of brown.
                            if (attackCounter == 1)
                            {
                                bullet.BulletAngle += 22.5f;

                                bullet.Displace(50, bullet.BulletAngle - (float)Math.PI);
                            }

                            bullet.Displace(interval, bullet.BulletAngle - Tools.Rightangle);

                            // Speed falls from 2.5 at the centre column to 1.1 at j 7, so the fan
                            // spreads out over time.
                            bullet.Speed = 2.5f - (0.2f * j);

                            BulletColor bulletColor;
                            if (attackCounter == 1) bulletColor = BulletColor.Green;
                            else bulletColor = BulletColor.Brown;

                            bullet.SetType(BulletTypes.Arrow, bulletColor);

                            RegisterEntity(new EntityColourFire(graphics, sound, bullet.X, bullet.Y, bulletColor));
                        }
                    }
                }

                attackCounter++;

                if (attackCounter > 1)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            if (attackPhase == 1)
            {
                MoveRandom(60, 20, 3, 50 + Tools.GetRandom() * 50, true);
                attackPhase++;
            }
            // Waits 121, 91 or 71 frames, restores the basic sprite, then returns to firing at the
            // next timer value where timer % 24 equals 1.
            if (attackPhase == 2)
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty(120, 90, 70))
                {
                    SetBasicSprite();
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }
        #endregion

        #region Update_Gar1
        /// <summary>
        /// Nine rings every 6 frames, first in brown, then again in green, followed by a random
        /// move and a 41-frame pause.
        /// </summary>
        private void Update_Gar1()
        {
            timer++;

            if (attackPhase == 0 && (timer % 6) == 1)
            {
                // Bullets
                sound.PlaySound(@"sfx-attack2.wav");
                int bulletCount = 8;
                for (int i = 0; i < bulletCount; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        // The sideways spread grows with each ring: with 6, ring n pairs sit 6n px
                        // either side of the heading, 48 px on the ninth ring and 0 on the first.
                        int interval = Tools.SwitchForDifficulty(6, 9, 12);
                        interval *= attackCounter * ((j == 0) ? 1 : -1);

                        Bullet bullet = CreateBullet();
                        // Integer arithmetic: with 8 bullets, each step is 45 degrees.
                        bullet.BulletAngle = Tools.DegToRad(i * 360 / bulletCount);

                        // Odd patternCount adds 22.5 to the angle, starts the bullet 50 back
                        // against its heading and colours it green.
                        if ((patternCount % 2) == 1)
                        {
                            bullet.BulletAngle += 22.5f;

                            bullet.Displace(50, bullet.BulletAngle - (float)Math.PI);
                        }

                        bullet.Displace(interval, bullet.BulletAngle - Tools.Rightangle);

                        bullet.Speed = 3;

                        BulletColor bulletColor;
                        if ((patternCount % 2) == 1) bulletColor = BulletColor.Green;
                        else bulletColor = BulletColor.Brown;

                        bullet.SetType(BulletTypes.Arrow, bulletColor);

                        RegisterEntity(new EntityColourFire(graphics, sound, bullet.X, bullet.Y, bulletColor));
                    }
                }

                attackCounter++;

                // attackCounter runs from 0 to 8, so each burst has nine rings.
                if (attackCounter > 8)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }


            if (attackPhase == 1)
            {
                // After the first, brown burst, the green burst starts immediately; only after the
                // green one does the enemy move.
                if (patternCount == 0)
                {
                    patternCount++;
                    attackCounter = 0;
                    attackPhase = 0;
                }
                else
                {
                    MoveRandom(60, 20, 3, 50 + Tools.GetRandom() * 50, true);
                    attackPhase++;
                }
            }
            if (attackPhase == 2)
            {
                // Waits 41 frames, then restores the basic sprite and resets patternCount so the
                // cycle restarts with a brown burst.
                attackCounter++;
                if (attackCounter > 40)
                {
                    SetBasicSprite();
                    patternCount = 0;
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }
        #endregion
    }
}
