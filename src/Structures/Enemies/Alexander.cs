/*
 * Boss enemy that runs six attack patterns one frame at a time, picked by CurrentAttack.
 * PrepareNextAttack resets the shared counters, starts a move through attackWait, and spawns the
 * cannons that some patterns fire from. Update then counts frames in timer and calls that
 * pattern's method while the state is DuringAttack. Each pattern method is a small state machine
 * over attackPhase and attackCounter that creates bullets, lasers and flash entities through the
 * base class. StopAttack flags that attack's cannons for deletion and drops the list, so
 * PrepareNextAttack must run before the next pattern reads aleCannonList.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Enemies
{
    public class Alexander : Enemy
    {
        /// <summary>
        /// Frames elapsed in the current attack; it only advances once attackWait has run out, so
        /// the patterns' modulo tests count from the first attack frame.
        /// </summary>
        int timer;
        /// <summary>
        /// Per-phase frame counter; each pattern resets it whenever it changes attackPhase.
        /// </summary>
        int attackCounter;
        /// <summary>
        /// Second counter: the ellipse orientation index (0 to 2) in Ale2 and the countdown to the
        /// next random move in AleS3.
        /// </summary>
        int attackCounter2;
        /// <summary>
        /// Current step of the running pattern's state machine; AleS1 never leaves 0.
        /// </summary>
        int attackPhase;
        /// <summary>
        /// Rotation offset in degrees, used by AleS3 for its blue rings and by Ale3 as the spiral
        /// start angle.
        /// </summary>
        float aleS3Angle;
        /// <summary>
        /// Keeps AleS2's horizontal chase going once it has started, until the gap to the player is
        /// within one step.
        /// </summary>
        bool aleWasMoving = false;
        /// <summary>
        /// Cannons spawned for the current attack, also passed to RegisterEntity; the list lets the
        /// patterns fire from them and StopAttack delete them.
        /// </summary>
        List<EntityAlexCannon> aleCannonList;
        /// <summary>
        /// Bullets spawned in AleS1's current cycle, which are relaunched together when the cycle
        /// ends.
        /// </summary>
        List<Bullet_Ex> aleS1BulletList;

        /// <summary>
        /// Leaves the boss uninitialized; Initialize has to be called before use.
        /// </summary>
        public Alexander() : base()
        {

        }

        public Alexander(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList,
            GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
            : base()
        {
            this.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        /// <summary>
        /// Base setup runs first, then the name and the idle sprite are applied.
        /// </summary>
        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList,
            GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);

            this.Name = "Alexander Black";
            this.SetBasicSprite();
        }

        /// <summary>
        /// Two layers: a fixed 380x440 picture, and a 300x334 overlay whose origin (150,167) is its
        /// own centre. The overlay sits at (190,220), the centre of the first layer, so its
        /// sine-driven angle turns it about that middle while its opacity varies around 45 by 30.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            BackgroundLayer bgl;
            List<BackgroundLayer> bgList = new List<BackgroundLayer>();

            bgl = new BackgroundLayer(this.graphics);
            bgl.TextureName = "Background/rage_alexander1.jpg";
            bgl.SourceRectangle = new Rectangle(0, 0, 380, 440);
            bgList.Add(bgl);

            bgl = new BackgroundLayer(this.graphics);
            bgl.TextureName = "Background/rage_alexander2.png";
            bgl.SourceRectangle = new Rectangle(0, 0, 300, 334);
            bgl.Ox = 150f;
            bgl.Oy = 167f;
            bgl.X = 190f;
            bgl.Y = 220f;
            bgl.MovetypeAngle = BGMoveTypes.Sine;
            bgl.Angle = 0;
            bgl.SpeedAngle = 2000f;
            bgl.ExtentAngle = Tools.DegToRad(360);
            bgl.SetBaseOpacity(45);
            bgl.SpeedOpacity = 180;
            bgl.ExtentOpacity = 30;
            bgList.Add(bgl);
            return bgList;
        }

        /// <summary>
        /// Sets the texture and the idle animation; the other sprite methods differ only in
        /// SetAnimation's sixth argument (1 right, 2 left, 3 attack).
        /// </summary>
        public override void SetBasicSprite()
        {
            base.SetBasicSprite();
            this.TextureName = "Entities/Alexander.png";
            this.SetAnimation(60, 110, 1, 9, 1, 0, LoopTypes.NoLoop);
        }

        /// <summary>
        /// Calls base.SetBasicSprite rather than this class's override, so the texture assignment
        /// is not repeated; it relies on the texture already set by SetBasicSprite.
        /// </summary>
        public override void SetSpriteLeft()
        {
            base.SetBasicSprite();
            this.SetAnimation(60, 110, 1, 9, 1, 2, LoopTypes.NoLoop);
        }

        public override void SetSpriteRight()
        {
            base.SetBasicSprite();
            this.SetAnimation(60, 110, 1, 9, 1, 1, LoopTypes.NoLoop);
        }

        public void SetSpriteAttack()
        {
            base.SetBasicSprite();
            this.SetAnimation(60, 110, 1, 9, 1, 3, LoopTypes.NoLoop);
        }

        /// <summary>
        /// Returns the portrait path and sets ox to 95 through the out parameter.
        /// </summary>
        public override string GetSpellPortrait(out int ox)
        {
            ox = 95;
            return "Portraits/Alexander.png";
        }

        public override void Update()
        {
            // base.Update runs every frame, even when no attack remains or a wait is pending.
            base.Update();

            //Skip if no attacks remain
            if (this.attackListIndex == -1) { return; }
            //Skip wait if one remains
            if (this.attackWait > 0) { return; }

            // Counted only on frames that pass both checks, so timer is 1 on the first attack
            // frame after a move.
            timer++;

            // Pattern logic runs only in DuringAttack; in other states timer keeps counting but
            // nothing fires.
            if (this.CurrentState == DALBEREN.Call.Structures.EnemyStates.DuringAttack)
            {
                switch (this.CurrentAttack)
                {
                    case GameData.EnemyAtks.Ale1: Update_Ale1(); break;
                    case GameData.EnemyAtks.AleS1: Update_AleS1(); break;
                    case GameData.EnemyAtks.Ale2: Update_Ale2(); break;
                    case GameData.EnemyAtks.AleS2: Update_AleS2(); break;
                    case GameData.EnemyAtks.Ale3: Update_Ale3(); break;
                    case GameData.EnemyAtks.AleS3: Update_AleS3(); break;
                }
            }
        }

        public override void PrepareNextAttack()
        {
            base.PrepareNextAttack();

            // All per-pattern state is reset here so that no counter or bullet list carries over
            // between attacks.
            this.timer = 0;
            this.attackCounter = 0;
            this.attackCounter2 = 0;
            this.attackPhase = 0;
            this.aleS1BulletList = new List<Bullet_Ex>();
            this.aleWasMoving = false;

            // A fresh list each time; StopAttack nulls the old one after flagging its cannons.
            this.aleCannonList = new List<EntityAlexCannon>();
            this.aleS3Angle = 0;

            // Every case sets attackWait from MoveToInFrames, and Update returns early while it is
            // positive. Ale3 passes 120 as the second argument where the others pass 100.
            switch (this.CurrentAttack)
            {
                default:
                    this.attackWait = MoveToInFrames(190, 100, 30);
                    break;
                // Ale2 fires from two cannons at (30,120) and (350,120); Update_Ale2 reads them as
                // indexes 0 and 1.
                case GameData.EnemyAtks.Ale2:
                    this.attackWait = MoveToInFrames(190, 100, 30);
                    var cannon1 = new EntityAlexCannon(this.graphics, this.sound, 30, 120, this.player);
                    this.aleCannonList.Add(cannon1);
                    this.RegisterEntity(cannon1);
                    var cannon2 = new EntityAlexCannon(this.graphics, this.sound, 350, 120, this.player);
                    this.aleCannonList.Add(cannon2);
                    this.RegisterEntity(cannon2);
                    break;
                // Ale3's two cannons sit close together near the top, at (150,50) and (230,50).
                case GameData.EnemyAtks.Ale3:
                    this.attackWait = MoveToInFrames(190, 120, 30);
                    var cannonL = new EntityAlexCannon(this.graphics, this.sound, 150, 50, this.player);
                    this.aleCannonList.Add(cannonL);
                    this.RegisterEntity(cannonL);
                    var cannonR = new EntityAlexCannon(this.graphics, this.sound, 230, 50, this.player);
                    this.aleCannonList.Add(cannonR);
                    this.RegisterEntity(cannonR);
                    break;
                case GameData.EnemyAtks.AleS2:
                    this.attackWait = MoveToInFrames(190, 100, 30);
                    break;
                // AleS3 places four cannons at the corners (30,80), (350,80), (30,400) and
                // (350,400).
                case GameData.EnemyAtks.AleS3:
                    this.attackWait = MoveToInFrames(190, 100, 30);
                    var cannonT1 = new EntityAlexCannon(this.graphics, this.sound, 30, 80, this.player);
                    this.aleCannonList.Add(cannonT1);
                    this.RegisterEntity(cannonT1);
                    var cannonT2 = new EntityAlexCannon(this.graphics, this.sound, 350, 80, this.player);
                    this.aleCannonList.Add(cannonT2);
                    this.RegisterEntity(cannonT2);
                    var cannonB1 = new EntityAlexCannon(this.graphics, this.sound, 30, 400, this.player);
                    this.aleCannonList.Add(cannonB1);
                    this.RegisterEntity(cannonB1);
                    var cannonB2 = new EntityAlexCannon(this.graphics, this.sound, 350, 400, this.player);
                    this.aleCannonList.Add(cannonB2);
                    this.RegisterEntity(cannonB2);
                    break;
            }
        }

        public override void StopAttack()
        {
            base.StopAttack();

            // Sets delete on each cannon; the list must be the one PrepareNextAttack created.
            foreach (var cannon in this.aleCannonList) { cannon.delete = true; }
            this.aleCannonList = null;
        }

        /// <summary>
        /// Cycle: charge, let the cannons aim, fire one laser per cannon, then cool down. A blue
        /// ring stream and random movement run every frame whatever the phase.
        /// </summary>
        private void Update_AleS3()
        {
            if (this.attackPhase == 0)
            {
                this.SetSpriteAttack();
                sound.PlaySound("sfx-charge2.wav.wav");
                attackPhase++;
            }

            #region Phase 1
            else if (this.attackPhase == 1)
            {
                // Cannons start tracking the player after 50 frames of charge.
                attackCounter++;
                if (attackCounter >= 50)
                {
                    this.attackCounter = 0;
                    this.attackPhase++;
                    foreach (var cannon in this.aleCannonList) { cannon.trackPlayer = true; }
                }
            }
            #endregion
            #region Phase 2
            else if (this.attackPhase == 2)
            {
                // Single-frame phase: each laser is aimed from its cannon at the player's current
                // position, and tracking stops so the cannon holds that aim.
                this.sound.PlaySound("sfx-laser1-a1.wav");
                foreach (var cannon in this.aleCannonList)
                {
                    var laser = new Laser(this.graphics, BulletColor.Red, false, 0.15f, 0.8f, 0.5f, 0.8f, 120, 10, 45);
                    laser.X = cannon.X;
                    laser.Y = cannon.Y;
                    laser.BulletAngle = Tools.GetAngle(cannon.X, cannon.Y, this.player.X, this.player.Y);
                    laser.Displace(-20);
                    this.RegisterBullet(laser);
                    this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, this.X, this.Y, BulletColor.Green));
                    cannon.trackPlayer = false;
                }
                this.attackCounter = 0;
                this.attackPhase++;
            }
            #endregion
            #region Phase 3
            else if (this.attackPhase == 3)
            {
                this.attackCounter++;
                // Tracking resumes 120 frames into the cooldown, but only if the cooldown lasts
                // that long.
                if (this.attackCounter == 120)
                {
                    //Reactivate cannons
                    foreach (var cannon in this.aleCannonList) { cannon.trackPlayer = true; }
                }
                // Cooldown length shrinks with remaining health and is then scaled by difficulty.
                // For example, 50% HP gives 130 frames, and times 0.8 gives 104. Any result below
                // 120 ends the phase before tracking is switched back on, so it stays off until
                // phase 1 ends.
                float timerEnd;
                if (this.HpPerc > 0.66f) { timerEnd = 180; }
                else if (this.HpPerc > 0.33f) { timerEnd = 130; }
                else { timerEnd = 90; }
                timerEnd *= Tools.SwitchForDifficulty(1.2f, 1f, 0.8f);
                if (this.attackCounter >= timerEnd)
                {
                    this.attackCounter = 0;
                    this.attackPhase = 0;
                }
            }
            #endregion

            // Counts down to the next random move; the reload is 60 frames plus whatever
            // MoveRandom returns.
            this.attackCounter2--;
            if (attackCounter2 <= 0)
            {
                this.attackCounter2 = 60 + this.MoveRandom(50, 50, 0.5f, 80f + 40f * Tools.GetRandom(), true);
            }

            #region Attacks
            // Every interval frames, a six-bullet ring with bullets 60° apart is fired at offset
            // aleS3Angle, which grows by 4° per ring.
            int interval = Tools.SwitchForDifficulty(11, 9, 6);
            if (this.timer % interval == 0)
            {
                this.sound.PlaySound("sfx-attack4.wav");
                for (int i = 0; i < 6; i++)
                {
                    Bullet bul = this.CreateBullet();
                    bul.SetType(BulletTypes.Oval, BulletColor.Blue);
                    bul.BulletAngle = Tools.DegToRad(60 * i + this.aleS3Angle);
                    bul.Speed = Tools.SwitchForDifficulty(1.0f, 1.3f, 1.7f);
                }
                this.aleS3Angle += 4;
                this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, this.X, this.Y, BulletColor.Blue));
            }
            // Once per six ring intervals the offset also jumps 15°; with interval 9 this happens
            // at timer 53, 107 and so on, one frame before the ring at 54.
            if ((this.timer + 1) % (interval * 6) == 0)
            {
                this.aleS3Angle += 15;
            }
            #endregion
        }

        /// <summary>
        /// Fires shrinking spiral waves from the boss while the two cannons fire lasers at the
        /// player on their own timer.
        /// </summary>
        private void Update_Ale3()
        {
            this.SetSpriteAttack();

            if (attackPhase == 0)
            {
                // During phase 0, a wave fires every 6 frames: numShots bullets in each of two
                // sets, angled 35° either side of the outward direction.
                int numShots = Tools.SwitchForDifficulty(12, 14, 16);
                int numWaves = Tools.SwitchForDifficulty(7, 8, 9);
                if (this.timer % 6 == 0)
                {
                    sound.PlaySound("sfx-attack4.wav");
                    for (int j = 0; j < 2; j++)
                    {
                        for (int i = 0; i < numShots; i++)
                        {
                            Bullet bul = this.CreateBullet();
                            float shotAngle = (i + attackPhase / 2f) * 360f / numShots + this.aleS3Angle;
                            // Waves start closer and faster as attackCounter grows: wave 0 spawns
                            // 75 out at speed 0.95, and wave 8 spawns 35 out at speed 4.15.
                            bul.Displace(75 - attackCounter * 5, Tools.DegToRad(shotAngle));
                            bul.BulletAngle = Tools.DegToRad(j == 0 ? shotAngle + 35f : shotAngle - 35f);
                            bul.Speed = 0.15f + 0.4f * (attackCounter + 2);
                            bul.SetType(BulletTypes.RoundLarge, BulletColor.Green);
                            this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, bul.X, bul.Y, BulletColor.Green));
                        }
                    }

                    this.attackCounter++;
                    // After numWaves waves, phase 1 rests 140, 120 or 100 frames, then picks a
                    // random start angle for the next spiral.
                    if (attackCounter >= numWaves)
                    {
                        attackPhase++;
                        attackCounter = 0;
                    }
                }
            }

            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter >= Tools.SwitchForDifficulty(140, 120, 100))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                    this.aleS3Angle = Tools.GetRandom(360f);
                }
            }

            // The laser test uses remainder 1, so the first volley comes at timer 1, the first
            // attack frame.
            if (this.timer % Tools.SwitchForDifficulty(70, 60, 50) == 1)
            {
                foreach (var cannon in this.aleCannonList)
                {
                    var laser = new Laser(this.graphics, BulletColor.Red, true, 0.1f, 0f, 0.2f, 0.2f, -1, 30, 0);
                    laser.SetOriginAtEnd();
                    laser.X = cannon.X;
                    laser.Y = cannon.Y;
                    laser.Speed = Tools.SwitchForDifficulty(4f, 4.5f, 5f);
                    laser.BulletAngle = Tools.GetAngle(cannon.X, cannon.Y, this.player.X, this.player.Y);
                    this.RegisterBullet(laser);
                    this.sound.PlaySound("sfx-laser2-a1.wav");
                    this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, cannon.X, cannon.Y, BulletColor.Red));
                }
            }
        }

        /// <summary>
        /// Two fans fall from X 110 and X 270 at the top edge while the boss slides sideways toward
        /// the player.
        /// </summary>
        private void Update_AleS2()
        {
            int timerInterval = Tools.SwitchForDifficulty(50, 40, 30);

            if (this.timer % timerInterval == 0)
            {
                this.sound.PlaySound("sfx-attack4.wav");
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0, numShots = Tools.SwitchForDifficulty(24, 30, 38); j < numShots; j++)
                    {
                        Bullet bul = this.CreateBullet();
                        bul.X = 190 + 80 * (i == 1 ? 1 : -1);
                        bul.Y = 0;
                        bul.Speed = 1.2f;
                        bul.SetType(BulletTypes.RoundBlend, BulletColor.Cyan);
                        // Integer arithmetic: timer / timerInterval rises by one per volley, so
                        // the fan turns 1° each time and the angles stay within 90° to 269°. For
                        // example, interval 40, timer 80, 30 shots and j 5 give (2 + 30) % 180 +
                        // 90 = 122°.
                        bul.BulletAngle = Tools.DegToRad((((timer / timerInterval) + (j * 180 / numShots)) % 180) + 90);
                    }
                }
            }

            float velocity = 0.5f;
            // Moving starts only when the gap exceeds 25. Once moving, it continues until the gap
            // is within one 0.5 step, so small player moves cause no twitching and the boss stops
            // without stepping back and forth past the player.
            if (Math.Abs(this.X - player.X) > 25 || (this.aleWasMoving && Math.Abs(this.X - player.X) > velocity))
            {
                if (this.X > player.X) { this.X -= velocity; this.SetSpriteLeft(); }
                else { this.X += velocity; this.SetSpriteRight(); }
                this.aleWasMoving = true;
            }
            else
            {
                this.SetBasicSprite();
                this.aleWasMoving = false;
            }
        }

        /// <summary>
        /// Like Ale1, but traces one ellipse orientation per cycle, cycling attackCounter2 through
        /// 0, 1 and 2; after the first 60 frames the cannons add fans.
        /// </summary>
        private void Update_Ale2()
        {
            if (this.attackPhase == 0)
            {
                int numFrames = 60;

                if (timer % 2 == 0)
                {
                    this.SetSpriteAttack();
                    this.sound.PlaySound("sfx-attack3.wav");

                    var bul = this.CreateBullet_Ex();

                    // Bullets are placed on an ellipse with semi-axes 90 and 25, rotated by
                    // offsetAngle (90°, 150° or 210°); angle2 makes one full turn over 60 frames.
                    // At attackCounter 0 with offset 90°, the point is (X, Y+90).
                    float offsetAngle = Tools.DegToRad(90 + 60 * this.attackCounter2);
                    float radius = 90;
                    float radius2 = 25;
                    float angle2 = this.attackCounter * 2f * (float)Math.PI / numFrames;
                    bul.X = this.X + (float)(radius * Math.Cos(angle2) * Math.Cos(offsetAngle)
                        - radius2 * Math.Sin(angle2) * Math.Sin(offsetAngle));
                    bul.Y = this.Y + (float)(radius * Math.Cos(angle2) * Math.Sin(offsetAngle) +
                        radius2 * Math.Sin(angle2) * Math.Cos(offsetAngle));

                    // Each bullet heads straight out from the boss's centre through its spawn
                    // point.
                    bul.BulletAngle = Tools.GetAngle(this.X, this.Y, bul.X, bul.Y);
                    bul.SetType(BulletTypes.Pellet, BulletColor.Orange);
                    Bullet_Ex.BulletPropSet propSet = new Bullet_Ex.BulletPropSet();
                    // Spawn counter plus timer equals 120 + 30 * attackCounter2 for every bullet
                    // in the cycle.
                    propSet.timer = 120 - attackCounter + this.attackCounter2 * 30;
                    bul.AddPropSet(propSet);
                    propSet = new Bullet_Ex.BulletPropSet();
                    propSet.speedChange = 0.01f;
                    propSet.speedLimit = 1.5f;
                    bul.AddPropSet(propSet);

                    this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, bul.X, bul.Y, BulletColor.Orange));
                }

                this.attackCounter++;
                if (this.attackCounter == numFrames)
                {
                    this.attackPhase++;
                    this.attackCounter = 0;
                    this.SetBasicSprite();
                }
            }

            else if (this.attackPhase == 1)
            {
                this.attackCounter++;
                // Phase 1 rests more than 30, 15 or 0 frames; with 0 it lasts a single frame.
                if (this.attackCounter > Tools.SwitchForDifficulty(30, 15, 0))
                {
                    this.attackCounter = 0;
                    this.attackPhase = 0;
                    this.attackCounter2 = (this.attackCounter2 + 1) % 3;
                }
            }


            if (this.timer > 60)
            {
                // Needs timer above 60 and remainder 1, so with interval 135 the first fan comes
                // at timer 136.
                if (this.timer % Tools.SwitchForDifficulty(135, 125, 120) == 1)
                {
                    this.sound.PlaySound("sfx-attack1.wav");
                    for (int j = 0; j < 2; j++)
                    {
                        // Indexes 0 and 1 are the two cannons PrepareNextAttack creates for Ale2.
                        EntityAlexCannon cannon = this.aleCannonList[j];
                        float angle = cannon.Angle;
                        int numShots = Tools.SwitchForDifficulty(4, 6, 8);
                        float angleOfs = Tools.DegToRad(5f);
                        // Row i holds i bullets at speed 0.8 + 0.2i, spaced by (k - i/2) * 5°
                        // around the cannon's angle, and row 0 is empty. numShots 4, 6 or 8 gives
                        // 6, 15 or 28 bullets per cannon.
                        for (int i = 0; i < numShots; i++)
                        {
                            for (int k = 0; k < i; k++)
                            {
                                Bullet bul = this.CreateBullet();
                                bul.SetType(BulletTypes.Round, BulletColor.Green);
                                bul.X = cannon.X;
                                bul.Y = cannon.Y;
                                bul.Speed = 0.8f + i * 0.2f;
                                bul.BulletAngle = angle + ((-0.5f * i) + k) * angleOfs;
                            }
                        }
                        this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, cannon.X, cannon.Y, BulletColor.Green));
                    }
                }
            }
        }

        /// <summary>
        /// One endless 330-frame cycle: bullets rain from above, brake and drift, then at frame 330
        /// every one still alive is recoloured and relaunched together.
        /// </summary>
        private void Update_AleS1()
        {
            if (this.attackPhase == 0)
            {
                if (timer % 3 == 0)
                {
                    this.sound.PlaySound("sfx-attack3.wav");
                    for (int i = 0, numShots = Tools.SwitchForDifficulty(1, 2, 3); i < numShots; i++)
                    {
                        Bullet_Ex bul = this.CreateBullet_Ex();
                        bul.OutOfBoundsMargin = 50;
                        // X spans 0 to 475 and each bullet starts 25 above; the margin of 50
                        // covers that start position.
                        bul.X = 475 * Tools.GetRandom();
                        bul.Y = -25;
                        bul.Speed = 6.5f;
                        bul.BulletAngle = Tools.DegToRad(180);
                        bul.SetType(BulletTypes.RoundBlend, BulletColor.Green);
                        // normX is 0 at the left edge and 1 at 380, and rises up to 1.25 on the
                        // far right.
                        float normX = bul.X / 380f;
                        Bullet_Ex.BulletPropSet propSet;
                        propSet = new Bullet_Ex.BulletPropSet();
                        // The first set holds only a timer: 30 to 33 at X 0, 10 to 13 at X 380,
                        // and 5 to 8 at X 475, with the random part adding up to 3.
                        propSet.timer = 10 + (int)((1f - normX) * 20) + (int)(Tools.GetRandom() * 4);
                        bul.AddPropSet(propSet);
                        propSet = new Bullet_Ex.BulletPropSet();
                        // Brakes toward a limit of 0; at 0.45 per step, a speed of 6.5 is used up
                        // in about 15 steps.
                        propSet.speedChange = -0.45f;
                        propSet.speedLimit = 0;
                        propSet.timer = 20;
                        bul.AddPropSet(propSet);
                        propSet = new Bullet_Ex.BulletPropSet();
                        // Accelerates to 2 while turning in -0.25° steps, capped at 5° near X 0
                        // and at 20° at X 380.
                        propSet.speedChange = 0.0125f;
                        propSet.speedLimit = 2;
                        propSet.angleChange = -Tools.DegToRad(0.25f);
                        propSet.angleRotLimit = Tools.DegToRad(5 + normX * 15);
                        bul.AddPropSet(propSet);
                        this.aleS1BulletList.Add(bul);
                    }
                }
                this.attackCounter++;
                // The charge sound at 280 comes ahead of the relaunch at 330.
                if (this.attackCounter == 280)
                {
                    this.sound.PlaySound("sfx-charge2.wav.wav");
                }
                if (this.attackCounter == 330)
                {
                    this.sound.PlaySound("sfx-attack4.wav");
                    foreach (var bul in this.aleS1BulletList)
                    {
                        // Skips disposed bullets; the list holds every bullet made since the last
                        // relaunch.
                        if (bul != null && !bul.Disposed)
                        {
                            bul.SetType(BulletTypes.RoundBlend, BulletColor.Red);
                            bul.ClearPropSets();
                            bul.Speed = 0;
                            bul.SpeedChange = 0.008f;
                            bul.SpeedLimit = 2;
                            bul.BulletAngle += Tools.DegToRad(10);
                            bul.AngleChange = 0.01f;
                            bul.AngleRotLimit = Tools.DegToRad(180);
                        }
                    }
                    // A new list and a counter reset start the next cycle; relaunched bullets are
                    // no longer tracked.
                    this.aleS1BulletList = new List<Bullet_Ex>();
                    this.attackCounter = 0;
                }
            }
        }

        /// <summary>
        /// Phase 0 sweeps three rotated ellipses of orange bullets over 80 frames, then fires an
        /// aimed green ring and starts a random move; phase 1 rests, then the cycle repeats.
        /// </summary>
        private void Update_Ale1()
        {
            if (this.attackPhase == 0)
            {
                int numFrames = 80;

                if (timer % 2 == 0)
                {
                    // j picks the ellipse orientation (90°, 150° or 210°), using the same ellipse
                    // math as Ale2 but over 80 frames.
                    for (int j = 0; j < 3; j++)
                    {
                        this.SetSpriteAttack();
                        sound.PlaySound("sfx-attack3.wav");

                        var bul = this.CreateBullet_Ex();

                        float offsetAngle = Tools.DegToRad(90 + 60 * j);
                        float radius = 90;
                        float radius2 = 25;
                        float angle2 = this.attackCounter * 2f * (float)Math.PI / numFrames;
                        bul.X = this.X + (float)(radius * Math.Cos(angle2) * Math.Cos(offsetAngle)
                            - radius2 * Math.Sin(angle2) * Math.Sin(offsetAngle));
                        bul.Y = this.Y + (float)(radius * Math.Cos(angle2) * Math.Sin(offsetAngle) +
                            radius2 * Math.Sin(angle2) * Math.Cos(offsetAngle));

                        bul.BulletAngle = Tools.GetAngle(this.X, this.Y, bul.X, bul.Y);
                        bul.SetType(BulletTypes.Pellet, BulletColor.Orange);
                        Bullet_Ex.BulletPropSet propSet = new Bullet_Ex.BulletPropSet();
                        // Spawn counter plus timer equals 120 + 30j for every bullet of ellipse j.
                        propSet.timer = 120 - attackCounter + j * 30;
                        bul.AddPropSet(propSet);
                        propSet = new Bullet_Ex.BulletPropSet();
                        propSet.speedChange = 0.01f;
                        propSet.speedLimit = 1.5f;
                        bul.AddPropSet(propSet);

                        this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, bul.X, bul.Y, BulletColor.Orange));
                    }
                }

                this.attackCounter++;
                if (this.attackCounter == numFrames)
                {
                    sound.PlaySound("sfx-attack1.wav");
                    // 25, 40 or 60 bullets spread around the player's direction; odd and even
                    // bullets curve opposite ways, each turning at most 60°.
                    int numShots = Tools.SwitchForDifficulty(25, 40, 60);
                    float angleBase = Tools.GetAngle(this.X, this.Y, this.player.X, this.player.Y);

                    for (int i = 0; i < numShots; i++)
                    {
                        Bullet bul = this.CreateBullet();
                        bul.Speed = 1.3f;
                        bul.AngleChange = Tools.DegToRad(0.25f) * (i % 2 == 1 ? 1 : -1);
                        bul.AngleRotLimit = Tools.DegToRad(60);
                        bul.SetType(BulletTypes.Round, BulletColor.Green);
                        // 360 * i / numShots is integer division, so the step rounds down: with 25
                        // shots, i 1 lands at 14°.
                        bul.BulletAngle = Tools.DegToRad(360 * i / numShots) + angleBase;
                    }
                    this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, this.X, this.Y, BulletColor.Green));

                    this.attackCounter = 0;
                    this.attackPhase++;

                    this.MoveRandom(60, 20, 1.5f, 100f, true);
                }
            }

            else if (this.attackPhase == 1)
            {
                this.attackCounter++;
                // The rest lasts 71, 61 or 51 frames because of the strict greater-than.
                if (this.attackCounter > Tools.SwitchForDifficulty(70, 60, 50))
                {
                    this.SetBasicSprite();
                    this.attackCounter = 0;
                    this.attackPhase = 0;
                }
            }
        }

    }

}
