/*
 * Melanie is an Enemy boss whose five attacks run as frame-by-frame state machines.
 * PrepareNextAttack clears the fields the patterns share (timer1, timer2, attackCounter,
 * attackPhase and the per-attack flags), starts a move to a start point and stores the travel time
 * in attackWait. On each Update, once attackWait has run out and the state is DuringAttack, the
 * Update_ method matching CurrentAttack runs. Phased patterns count frames in timer2, advance
 * attackPhase themselves and loop back to phase 0, so a pattern repeats until the attack changes.
 * Bullets come from CreateBullet, CreateBullet_Ex or RegisterBullet, and flash effects go through
 * RegisterEntity.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Utilities;
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Structures.Enemies
{
    /// <summary>
    /// All pattern state lives in the plain fields below rather than in per-attack objects, so only
    /// one attack can be in progress at a time, and moving to a new attack relies on
    /// PrepareNextAttack clearing them.
    /// </summary>
    public class Melanie : Enemy
    {
        #region Variables

        /// <summary>
        /// A timer variable that can be updated every frame during an attack.
        /// </summary>
        private int timer1 = 0;

        /// <summary>
        /// A timer variable that can be updated every frame during an attack.
        /// </summary>
        private int timer2 = 0;

        /// <summary>
        /// A counter variable that can be updated throughout an attack.
        /// </summary>
        private int attackCounter = 0;

        /// <summary>
        /// A variable that defines which phase of this attack is currently ongoing.
        /// </summary>
        private int attackPhase = 0;

        /// <summary>
        /// Flips every time Mel's Hermit starts or finishes an attack cycle.
        /// </summary>
        private bool hermOdd = false;

        /// <summary>
        /// Set while Update_Elix is sliding toward the player. Once set, tracking continues inside
        /// the 25-unit dead zone until the gap drops to the 0.5 step size, so a slide does not stop
        /// just inside the threshold.
        /// </summary>
        private bool elixWasMoving = false;

        /// <summary>
        /// Toggled after each Forbidden volley. Only Update_Forb_Old reads it, to choose whether
        /// its arms turn by +3 or −3 degrees per step.
        /// </summary>
        private bool forbDirection = false;

        /// <summary>
        /// Aim from Melanie to the player, taken once when the charge phase of Update_Forb ends and
        /// held for the whole volley, so the ring arms do not turn to follow the player mid-volley.
        /// </summary>
        private float forbAngle = 0;

        #endregion

        #region Make

        /// <summary>
        /// Runs only the base constructor; unlike the other constructor it does not call Initialize
        /// here.
        /// </summary>
        public Melanie() : base() { }

        public Melanie(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, 
            GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity) : 
            base(graphics, sound, player, attackList, registerBullet, registerEntity) {
            // Applies Melanie's name and default sprite after the base constructor has run with
            // the same arguments.
            Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, 
            GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity) {
            // Base setup goes first, so the name and sprite set here are applied on top of it.
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
            this.Name = "Melanie Alcahest";
            SetBasicSprite();
        }

        #endregion

        /// <summary>
        /// Builds two layers in list order. The first is a static 380×440 backdrop. The second is
        /// an overlay whose origin and position both sit at (190, 220), the centre of that area, so
        /// its 1.5 base scale and scale pulse grow around the middle. It also varies around a base
        /// opacity of 220.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            List<BackgroundLayer> bgs = new List<BackgroundLayer>(); BackgroundLayer bg; 

            bg = new BackgroundLayer(graphics);
            bg.TextureName = @"Background/rage_melanie1.jpg";
            bg.SourceRectangle = new Rectangle(0, 0, 380, 440);
            bgs.Add(bg);

            bg = new BackgroundLayer(graphics);
            bg.TextureName = @"Background/rage_melanie2.png";
            bg.SourceRectangle = new Rectangle(0, 0, 380, 440);
            bg.Ox = 190; bg.Oy = 220;
            bg.X = 190; bg.Y = 220;
            bg.SetBaseOpacity(220);
            bg.SpeedOpacity = 1;
            bg.ExtentOpacity = 30;
            bg.Scale = 1.5f;
            bg.SpeedScale = 400;
            bg.ExtentScale = 0.5f;
            bgs.Add(bg);

            return bgs;
        }

        #region Basic Sprite Setting

        /// <summary>
        /// Calls base first, then sets the front-facing texture. SetSpriteLeft, SetSpriteRight and
        /// SetSpriteAttack swap only the texture and repeat the same SetAnimation arguments.
        /// </summary>
        public override void SetBasicSprite()
        {
            base.SetBasicSprite();
            this.TextureName = @"Entities/Melanie.png";
            this.SetAnimation(60, 104, 1, 1, 1, 0, LoopTypes.NoLoop);
        }

        public override void SetSpriteLeft()
        {
            this.TextureName = @"Entities/Melanie_Left.png";
            this.SetAnimation(60, 104, 1, 1, 1, 0, LoopTypes.NoLoop);
        }

        public override void SetSpriteRight()
        {
            this.TextureName = @"Entities/Melanie_Right.png";
            this.SetAnimation(60, 104, 1, 1, 1, 0, LoopTypes.NoLoop);
        }

        /// <summary>
        /// Public, unlike the other poses, which override base members. Several patterns call it
        /// every frame or at phase changes.
        /// </summary>
        public void SetSpriteAttack()
        {
            this.TextureName = @"Entities/Melanie_Attack.png";
            this.SetAnimation(60, 104, 1, 1, 1, 0, LoopTypes.NoLoop);
        }

        #endregion

        /// <summary>
        /// Returns the portrait texture path and reports 95 through ox.
        /// </summary>
        public override string GetSpellPortrait(out int ox)
        {
            ox = 95;
            return @"Portraits/Melanie.png";
        }

        public override void Update()
        {
            base.Update();
            // An attackListIndex of -1 ends the frame right after base.Update, so no pattern runs
            // before an attack list is in use.
            if (attackListIndex == -1) { return; }

            // attackWait holds the frame count returned by MoveToInFrames in PrepareNextAttack, so
            // patterns start only after the move to the start point has used up its frames.
            if (attackWait > 0) { return; }

            // Any state other than DuringAttack, or an attack not named in the switch, leaves this
            // method doing nothing beyond the base update.
            if (this.CurrentState == EnemyStates.DuringAttack)
            {
                switch (this.CurrentAttack)
                {
                    case GameData.EnemyAtks.Mel1:
                        Update_Mel1();
                        break;

                    case GameData.EnemyAtks.MelS1:
                        Update_Herm();
                        break;

                    case GameData.EnemyAtks.Mel2:
                        Update_Mel2();
                        break;

                    case GameData.EnemyAtks.MelS2:
                        Update_Elix();
                        break;

                    case GameData.EnemyAtks.MelS3:
                        Update_Forb();
                        break;
                }
            }
        }

        /// <summary>
        /// After the base call, clears every field the pattern methods share, so a new attack does
        /// not inherit a half-finished phase or a running timer. It then sends Melanie to a start
        /// point over 30 frames and stores the result of MoveToInFrames in attackWait, which Update
        /// waits on.
        /// </summary>
        public override void PrepareNextAttack()
        {
            base.PrepareNextAttack();

            #region Reset variables

            timer1 = 0; timer2 = 0; attackCounter = 0; attackPhase = 0;
            // forbDirection starts true here rather than at its field default of false, so the
            // first Forbidden volley toggles it to false.
            hermOdd = false; elixWasMoving = false; forbDirection = true; forbAngle = 0;

            #endregion

            // All start points share x = 190, the horizontal centre used by the background
            // overlay. MelS1 starts lowest at y = 150, MelS3 at 125 and every other attack at 100.
            switch (this.CurrentAttack)
            {
                case GameData.EnemyAtks.MelS1:
                    attackWait = MoveToInFrames(190, 150, 30);
                    break;

                case GameData.EnemyAtks.MelS3:
                    attackWait = MoveToInFrames(190, 125, 30);
                    break;

                default:
                    attackWait = MoveToInFrames(190, 100, 30);
                    break;
            }
        }

        #region Forbidden

        /// <summary>
        /// Forbidden cycle: phase 0 plays the charge sound and spawns a charge effect, phase 1
        /// waits and then locks forbAngle, phase 2 fires 16 ring steps, and phase 3 rests before
        /// the charge repeats. Phases 0 and 1 are separate if blocks, so phase 1 starts counting on
        /// the same frame as the charge.
        /// </summary>
        private void Update_Forb()
        {
            timer1++;

            if (attackPhase == 0)
            {
                this.sound.PlaySound("sfx-charge2.wav.wav");
                this.RegisterEntity.Invoke(new EntityEnemyCharge(graphics, sound, RegisterEntity, X, Y, 50));
                attackPhase++;
            }

            if (attackPhase == 1)
            {
                timer2++;

                // timer2 must reach 61 before this test passes, so the aim is taken on the 61st
                // frame of phase 1. timer2 is then zeroed for use as the step index of phase 2.
                if (timer2 > 60)
                {
                    timer2 = 0;
                    forbAngle = Tools.GetAngle(X, Y, player.X, player.Y);
                    attackPhase++;
                }
            }

            else if (attackPhase == 2)
            {
                // The step interval is 6, 4 or 3 frames by difficulty. It is tested on timer1,
                // which keeps counting across phases, so the first step can land a few frames
                // after phase 2 begins.
                if (timer1 % Tools.SwitchForDifficulty(6, 4, 3) == 0)
                {
                    this.sound.PlaySound("sfx-attack3.wav");

                    // Each step fires 6 arms at 60-degree spacing (integer 360 / 6) from
                    // forbAngle. Each arm holds a pair of card bullets facing opposite ways at
                    // right angles to the arm, giving 12 bullets per step and 192 per volley.
                    for (int i = 0; i < 6; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            Bullet_Ex bullet = CreateBullet_Ex();
                            bullet.SetType(BulletTypes.Card, BulletColor.Red);

                            float ang = forbAngle + Tools.DegToRad(i * 360 / 6);

                            if (j == 0)
                                bullet.BulletAngle = ang + MathHelper.PiOver2;

                            else
                                bullet.BulletAngle = ang - MathHelper.PiOver2;

                            // Moves the pair out along its arm by 30 units per step, so step 0
                            // starts at Melanie and step 15 at 450 units. The second displacement
                            // moves each bullet of the pair 4 units along its own facing,
                            // separating the two.
                            bullet.Displace(timer2 * 30, ang);
                            bullet.Displace(4, bullet.BulletAngle);
                            bullet.OutOfBoundsMargin = 25;

                            Bullet_Ex.BulletPropSet prop = new Bullet_Ex.BulletPropSet();
                            prop.timer = 90;
                            bullet.AddPropSet(prop);

                            prop = new Bullet_Ex.BulletPropSet();
                            prop.effectColour = BulletColor.Blue;
                            prop.sound = "sfx-attack4.wav";
                            prop.bulletColor = BulletColor.Indigo;
                            // This timer shrinks with the step: 60 frames at timer2 = 0 and 45 at
                            // timer2 = 15.
                            prop.timer = 30 + (30 - timer2);
                            bullet.AddPropSet(prop);

                            prop = new Bullet_Ex.BulletPropSet();
                            prop.speedChange = 0.1f;
                            prop.speedLimit = 1f;
                            bullet.AddPropSet(prop);

                            this.RegisterEntity.Invoke(
                                new EntityColourFire(
                                    graphics,
                                    sound,
                                    bullet.X,
                                    bullet.Y,
                                    BulletColor.Red));
                        }
                    }

                    // timer2 advances only on firing frames, so here it counts steps, not frames.
                    // After step 15 it reaches 16, the volley ends and the rest phase begins.
                    timer2++;

                    if (timer2 >= 16)
                    {
                        timer2 = 0;
                        attackPhase++;
                        forbDirection = !forbDirection;
                    }
                }
            }

            else if (attackPhase == 3)
            {
                timer2++;

                // The rest lasts until timer2 exceeds 120, 90 or 60 by difficulty, that is 121, 91
                // or 61 frames. Then the charge repeats and a new aim is taken.
                if (timer2 > Tools.SwitchForDifficulty(120, 90, 60))
                {
                    timer2 = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Forbidden pattern with no charge or aiming. Every 4 frames for 25 steps it fires 4 arms,
        /// each a pair of sides with 3 white bullets per side (24 per step). The arms turn 3
        /// degrees per step in the direction given by forbDirection, and it then waits 121 frames.
        /// </summary>
        private void Update_Forb_Old()
        {
            timer1++;

            if (attackPhase == 0)
            {
                if (timer1 % 4 == 0)
                {
                    this.sound.PlaySound("sfx-attack3.wav");

                    for (int i = 0; i < 4; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            for (int k = 0; k < 3; k++)
                            {
                                Bullet_Ex bullet = CreateBullet_Ex();
                                bullet.SetType(BulletTypes.RoundBlend, BulletColor.White);

                                // Example: i = 1, timer2 = 10 and forbDirection true give 45 + 90
                                // + 30 = 165 degrees; with forbDirection false it is 45 + 90 − 30
                                // = 105.
                                float ang = Tools.DegToRad(45 + i * 360 / 4 + timer2 * 3f * (forbDirection ? 1 : -1));

                                if (j == 0)
                                    bullet.BulletAngle = ang + MathHelper.PiOver2;

                                else
                                    bullet.BulletAngle = ang - MathHelper.PiOver2;

                                bullet.Displace((float)timer2 * 25f, ang);
                                // The three bullets of each side sit 0, 2 and 4 units apart along
                                // their facing, and their final speed limits are 0.75, 1.0 and
                                // 1.25.
                                bullet.Displace(2f * k, bullet.BulletAngle);
                                bullet.OutOfBoundsMargin = 25;

                                Bullet_Ex.BulletPropSet prop = new Bullet_Ex.BulletPropSet();
                                prop.timer = 90;
                                bullet.AddPropSet(prop);

                                prop = new Bullet_Ex.BulletPropSet();
                                prop.effectColour = BulletColor.Yellow;
                                prop.sound = "sfx-attack4.wav";
                                prop.bulletColor = BulletColor.Gold;
                                prop.timer = 30 + (30 - timer2);
                                bullet.AddPropSet(prop);

                                prop = new Bullet_Ex.BulletPropSet();
                                prop.speedChange = 0.1f;
                                prop.speedLimit = (float)k * 0.25f + 0.75f;
                                bullet.AddPropSet(prop);
                            }
                        }
                    }

                    timer2++;

                    if (timer2 >= 25)
                    {
                        timer2 = 0;
                        attackPhase++;
                        forbDirection = !forbDirection;
                    }
                }
            }

            else if (attackPhase == 1)
            {
                timer2++;

                if (timer2 > 120)
                {
                    timer2 = 0;
                    attackPhase = 0;
                }
            }
        }

        #endregion

        #region Anachronism

        /// <summary>
        /// Anachronism cycle of eight phases: an octagon outline of red bullets, a 5-frame pause
        /// that flips hermOdd, a triangle of curving blue bullets, a 5-frame pause, three huge
        /// homing purple bullets, a 20-frame pause, three purple card rings, and a rest whose
        /// length depends on difficulty. The phase blocks are separate if statements, so when a
        /// phase finishes, the next one starts on that same frame. The attack pose is set on every
        /// frame.
        /// </summary>
        private void Update_Herm()
        {
            SetSpriteAttack();
            timer1++;

            if (attackPhase == 0)
            {
                // factor is the number of steps per edge. Each step moves every emitter 22 × 100 /
                // 30 / 10 ≈ 7.33 units, so ten steps cover one segment length of 22 × 100 / 30 ≈
                // 73.33 units.
                int factor = 10;

                // Modulo 1 is 0 for every integer, so a step runs on every frame. timer2 is raised
                // first and takes the values 1 to 10 in the positions below.
                if (timer1 % 1 == 0)
                {
                    timer2++;

                    if (timer2 % 2 == 0) this.sound.PlaySound("sfx-attack2.wav", 0, 0.75f);

                    // A square!
                    for (int i = 0; i < 8; i++)
                    {
                        Bullet_Ex bullet = CreateBullet_Ex();

                        // The eight emitters trace an octagon cut from the 220-unit square centred
                        // on Melanie. Even cases run along the flat top, right, bottom and left
                        // sides between one third and two thirds of the way; odd cases run along
                        // the cut corners. Example for case 1 at timer2 = 10: x = X − 110 + 146.67
                        // + 73.33 = X + 110 and y = Y − 110 + 73.33 = Y − 36.67, the start of case
                        // 2's side, so the segments join.
                        switch (i)
                        {
                            case 0:
                                bullet.X = X - 110 + 22 * 100f / 30 + timer2 * 22 * 100f / 30 / factor;
                                bullet.Y = Y - 110;
                                break;

                            case 1:
                                bullet.X = X - 110 + 44 * 100f / 30 + timer2 * 22 * 100f / 30 / factor;
                                bullet.Y = Y - 110 + timer2 * 22 * 100f / 30 / factor;
                                break;

                            case 2:
                                bullet.X = X + 110;
                                bullet.Y = Y - 110 + 22 * 100f / 30 + timer2 * 22 * 100f / 30 / factor;
                                break;

                            case 3:
                                bullet.X = X + 110 - timer2 * 22 * 100f / 30 / factor;
                                bullet.Y = Y - 110 + 44 * 100f / 30 + timer2 * 22 * 100f / 30 / factor;
                                break;

                            case 4:
                                bullet.X = X + 110 - 22 * 100f / 30 - timer2 * 22 * 100f / 30 / factor;
                                bullet.Y = Y + 110;
                                break;

                            case 5:
                                bullet.X = X + 110 - 44 * 100f / 30 - timer2 * 22 * 100f / 30 / factor;
                                bullet.Y = Y + 110 - timer2 * 22 * 100f / 30 / factor;
                                break;

                            case 6:
                                bullet.X = X - 110;
                                bullet.Y = Y + 110 - 22 * 100f / 30 - timer2 * 22 * 100f / 30 / factor;
                                break;

                            case 7:
                                bullet.X = X - 110 + timer2 * 22 * 100f / 30 / factor;
                                bullet.Y = Y + 110 - 44 * 100f / 30 - timer2 * 22 * 100f / 30 / factor;
                                break;
                        }

                        bullet.SetType(BulletTypes.RoundBlend, BulletColor.Red);

                        Bullet_Ex.BulletPropSet prop;

                        prop = new Bullet_Ex.BulletPropSet();
                        // With timer2 running from 1 to 10, waits run from 129 frames for the
                        // first step down to 120 for the last. The second set then gives each
                        // bullet the angle i × 45 degrees and accelerates it by 0.025 up to speed
                        // 1, so each edge fires in its own fixed direction.
                        prop.timer = 130 - timer2;
                        bullet.AddPropSet(prop);

                        prop = new Bullet_Ex.BulletPropSet();
                        prop.speedChange = 0.025f;
                        prop.speedLimit = 1f;
                        prop.bulletAngle = (float)i * MathHelper.ToRadians(45);
                        bullet.AddPropSet(prop);

                        this.RegisterEntity.Invoke(
                            new EntityColourFire(
                                graphics,
                                sound,
                                bullet.X,
                                bullet.Y,
                                BulletColor.Red));
                    }
                }

                // The equality check ends phase 0 after exactly ten steps, and timer2 is reset so
                // the pause phase can reuse it.
                if (timer2 == factor)
                {
                    timer2 = 0;
                    attackPhase++;
                }
            }

            if (attackPhase == 1)
            {
                timer2++;

                // After 5 frames the pause ends and hermOdd flips, so consecutive cycles alternate
                // the blue triangle's turn direction and speed gradient.
                if (timer2 == 5)
                {
                    timer2 = 0;
                    hermOdd = !hermOdd;
                    attackPhase++;
                }
            }

            if (attackPhase == 2)
            {
                if (timer1 % 1 == 0)
                {
                    Bullet_Ex bullet = CreateBullet_Ex();

                    // f is the position along the current side, 0 to 14. timer2 runs from 0 to 45,
                    // giving 46 bullets: 15 on the first side, 15 on the base and 16 on the third.
                    // At timer2 = 45, f is 0 again, which repeats the third side's first position.
                    float f = timer2 % 15;

                    if (timer2 < 15)
                    {
                        // The sides start at (X, Y − 88), (X + 79.2, Y + 50.6) and (X − 81.4, Y +
                        // 50.6), and their bullets take the angles 60, 180 and 300 degrees.
                        bullet.X = X + f * 79.2f / 15f;
                        bullet.Y = Y - 110 + 22 + f * 138.6f / 15f;
                        bullet.BulletAngle = MathHelper.ToRadians(60);
                    }

                    else if (timer2 < 30)
                    {
                        bullet.X = X + 79.2f - f * 160.6f / 15f;
                        bullet.Y = Y + 50.6f;
                        bullet.BulletAngle = MathHelper.ToRadians(180);
                    }

                    else
                    {
                        bullet.X = X - 81.4f + f * 79.2f / 15f;
                        bullet.Y = Y + 50.6f - f * 138.6f / 15f;
                        bullet.BulletAngle = MathHelper.ToRadians(300);
                    }

                    if (timer2 % 2 == 0)
                        this.sound.PlaySound("sfx-attack2.wav");
                    
                    bullet.SetType(BulletTypes.RoundBlend, BulletColor.Blue);
                    Bullet_Ex.BulletPropSet prop;

                    prop = new Bullet_Ex.BulletPropSet();
                    // Waits shrink from 110 frames at timer2 = 0 to 65 at timer2 = 45.
                    prop.timer = 110 - timer2;
                    bullet.AddPropSet(prop);

                    prop = new Bullet_Ex.BulletPropSet();
                    prop.speedChange = 0.05f;

                    // hermOdd reverses both the turn and the speed gradient. When it is set, speed
                    // limits fall from 2.5 at f = 0 to about 1.33 at f = 14, and bullets turn by
                    // −2.2 degrees. Otherwise limits rise from 1.25 to about 2.42 and bullets turn
                    // by +2.2 degrees. Both cases use an angleRotLimit of 15 degrees.
                    if (this.hermOdd)
                    {
                        prop.speedLimit = 1.25f + (15 - f) * 1.25f / 15f;
                        prop.angleChange = -MathHelper.ToRadians(2.2f);
                    }

                    else
                    {
                        prop.speedLimit = 1.25f + (f) * 1.25f / 15f;
                        prop.angleChange = MathHelper.ToRadians(2.2f);
                    }

                    prop.angleRotLimit = MathHelper.ToRadians(15f);
                    bullet.AddPropSet(prop);

                    this.RegisterEntity.Invoke(
                        new EntityColourFire(
                            graphics,
                            sound,
                            bullet.X,
                            bullet.Y,
                            BulletColor.Blue));

                    timer2++;
                }

                // timer2 is incremented inside the firing block, so the phase ends right after the
                // bullet for timer2 = 45 is fired.
                if (timer2 > 45)
                {
                    timer2 = 0;
                    attackPhase++;
                }
            }

            if (attackPhase == 3)
            {
                timer2++;

                if (timer2 == 5)
                {
                    timer2 = 0;
                    attackPhase++;
                }
            }

            if (attackPhase == 4)
            {
                // Fires once, on the frame this phase is reached, and moves on. The three points
                // (X ± 74.8, Y − 35.2) and (X, Y + 79.2) are used again by the card rings of phase
                // 6.
                this.sound.PlaySound("sfx-attack4.wav");

                for (int i = 0; i < 3; i++)
                {
                    Bullet_Ex bullet = CreateBullet_Ex();

                    switch (i)
                    {
                        case 0:
                            bullet.X = X - 74.8f;
                            bullet.Y = Y - 35.2f;
                            break;

                        case 1:
                            bullet.X = X + 74.8f;
                            bullet.Y = Y - 35.2f;
                            break;

                        case 2:
                            bullet.X = X;
                            bullet.Y = Y + 79.2f;
                            break;
                    }

                    bullet.SetType(BulletTypes.Huge, BulletColor.Purple);
                    Bullet_Ex.BulletPropSet prop;
                    prop = new Bullet_Ex.BulletPropSet();
                    // Each huge bullet waits 100 frames, then accelerates by 0.25 up to speed 3
                    // with homeToPlayer set.
                    prop.timer = 100;
                    bullet.AddPropSet(prop);
                    prop = new Bullet_Ex.BulletPropSet();
                    prop.speedChange = 0.25f;
                    prop.speedLimit = 3;
                    prop.homeToPlayer = true;
                    bullet.AddPropSet(prop);

                    this.RegisterEntity.Invoke(
                        new EntityColourFire(
                            graphics,
                            sound,
                            bullet.X,
                            bullet.Y,
                            BulletColor.Purple));
                }
                
                attackPhase++;
            }

            if (attackPhase == 5)
            {
                timer2++;

                if (timer2 == 20)
                {
                    timer2 = 0;
                    attackPhase++;
                }
            }

            if (attackPhase == 6)
            {
                this.sound.PlaySound("sfx-attack1.wav");

                for (int i = 0; i < 3; i++)
                {
                    float x = 0, y = 0;

                    switch (i)
                    {
                        case 0:
                            x = X - 74.8f;
                            y = Y - 35.2f;
                            break;

                        case 1:
                            x = X + 74.8f;
                            y = Y - 35.2f;
                            break;

                        case 2:
                            x = X;
                            y = Y + 79.2f;
                            break;
                    }

                    // A ring has 20, 28 or 35 cards by difficulty. Each card starts 20 units from
                    // its point along its own angle, taking x from sin and subtracting cos from y,
                    // so angle 0 places it directly above the point. It then moves at 1.75 along
                    // that angle.
                    int loopTimes = Tools.SwitchForDifficulty(20, 28, 35);

                    for (int j = 0; j < loopTimes; j++)
                    {
                        Bullet bullet = CreateBullet();
                        bullet.SetType(BulletTypes.Card, BulletColor.Purple);
                        bullet.Speed = 1.75f;
                        bullet.BulletAngle = MathHelper.ToRadians(j * 360f / loopTimes);
                        bullet.X = x + 20 * (float)System.Math.Sin(bullet.BulletAngle);
                        bullet.Y = y - 20 * (float)System.Math.Cos(bullet.BulletAngle);
                    }

                    this.RegisterEntity.Invoke(
                        new EntityColourFire(
                            graphics,
                            sound,
                            x, y, 
                            BulletColor.Purple));
                }

                timer2 = 0;
                attackPhase++;
            }

            if (attackPhase == 7)
            {
                timer2++;

                int max = 0;

                // Rest lengths are 105, 60 and 30 frames. If DifficultySetting matches none of
                // these cases, max stays 0 and the rest ends on its first frame.
                switch (GameData.Instance.DifficultySetting)
                {
                    case GameData.Difficulty.Easy:
                        max = 105;
                        break;

                    case GameData.Difficulty.Normal:
                        max = 60;
                        break;

                    case GameData.Difficulty.Hard:
                        max = 30;
                        break;
                }

                if (timer2 >= max)
                {
                    timer2 = 0;
                    attackPhase = 0;
                }
            }
        }

        #endregion

        #region Anciennes roues

        /// <summary>
        /// Anciennes roues cycle: phase 0 fires a two-sided fan of cards around the aim at the
        /// player, and phase 1 waits 120 frames. After the third fan, phase 2 sprays 90 volleys of
        /// curving pellets, phase 3 rests 60 frames and the cycle restarts. attackCounter counts
        /// fans in phases 0 and 1 and volleys in phase 2, and it is cleared between the two uses.
        /// </summary>
        private void Update_Mel1()
        {
            timer1++;

            if (attackPhase == 0)
            {
                this.sound.PlaySound("sfx-attack3.wav");
                SetSpriteAttack();
                float ang = Tools.GetAngle(X, Y, player.X, player.Y);

                int waveFactor = 18;
                int pelletNo = 1;

                switch (GameData.Instance.DifficultySetting)
                {
                    case GameData.Difficulty.Easy:
                        pelletNo = 3;
                        break;

                    case GameData.Difficulty.Normal:
                        pelletNo = 5;
                        break;

                    case GameData.Difficulty.Hard:
                        pelletNo = 7;
                        break;
                }

                // 18 directions span 160 degrees around the aim at the player: i = 0 gives −80
                // degrees and i = 17 gives 160 × 17 / 18 − 80 ≈ 71.1, in steps of about 8.9. Red
                // bullets use these directions, and indigo bullets use the same set turned by 180
                // degrees.
                for (int i = 0; i < waveFactor; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        bool isIndigo = (j == 1);

                        // k is fixed at pelletNo (3, 5 or 7 by difficulty) and l indexes the
                        // stacked bullets. Each direction gets pelletNo bullets with the same
                        // angle and starting speed 4, differing only in final speed limit, 1.5 +
                        // 0.5 × l; with 7 pellets that runs from 1.5 to 4.5. One fan holds 18 × 2
                        // × pelletNo bullets, 252 on the hardest setting.
                        for (int k = pelletNo, l = 0; l < k; l++)
                        {
                            Bullet_Ex bullet = CreateBullet_Ex();
                            bullet.Speed = 4;

                            if (isIndigo)
                            {
                                bullet.BulletAngle = ang + Tools.DegToRad(160f * i / waveFactor - 80f + 180f);
                                bullet.SetType(BulletTypes.Card, BulletColor.Indigo);
                            }

                            else
                            {
                                bullet.BulletAngle = ang + Tools.DegToRad(160f * i / waveFactor - 80f);
                                bullet.SetType(BulletTypes.Card, BulletColor.Red);
                            }

                            Bullet_Ex.BulletPropSet prop;

                            // Stop bullet
                            prop = new Bullet_Ex.BulletPropSet();
                            prop.timer = 15;
                            bullet.AddPropSet(prop);

                            // Halt
                            prop = new Bullet_Ex.BulletPropSet();
                            prop.speed = 0;
                            prop.timer = 30;
                            bullet.AddPropSet(prop);

                            // Accelerate static bullet
                            prop = new Bullet_Ex.BulletPropSet();
                            prop.sound = "sfx-attack4.wav";
                            if (isIndigo)
                                prop.bulletColor = BulletColor.Indigo;

                            else
                                prop.bulletColor = BulletColor.Red;

                            prop.speedChange = 0.3f;

                            if (isIndigo)
                            {
                                prop.speedLimit = 1.5f + (float)l * 0.5f;
                                // After the halt, indigo bullets take π minus their launch angle,
                                // while red bullets keep their launch angle.
                                prop.bulletAngle = MathHelper.Pi - bullet.BulletAngle;
                            }

                            else
                            {
                                prop.speedLimit = 1.5f + (float)l * 0.5f;
                            }

                            bullet.AddPropSet(prop);
                        }
                    }
                }

                attackPhase++;
            }

            else if (attackPhase == 1)
            {
                timer2++;

                if (timer2 == 60)
                    this.SetBasicSprite();

                // Fans repeat every 120 frames, with the basic pose shown from frame 60. The third
                // fan moves on to the pellet spray, and attackCounter is cleared so phase 2 counts
                // volleys from 0.
                if (timer2 == 120)
                {
                    timer2 = 0;
                    attackCounter++;

                    if (attackCounter == 3)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }

                    else
                        attackPhase = 0;

                    SetSpriteAttack();
                }
            }

            else if (attackPhase == 2)
            {
                timer2++;

                int freq = 2;

                // With freq = 2, a volley fires every second frame, so 90 volleys take 180 frames.
                // The sound plays only on even volley numbers.
                if (timer2 % freq == 0)
                {
                    if (attackCounter % 2 == 0)
                        this.sound.PlaySound("sfx-attack3.wav");

                    int pelletNo = 0;

                    switch (GameData.Instance.DifficultySetting)
                    {
                        case GameData.Difficulty.Easy:
                            pelletNo = 2;
                            break;

                        case GameData.Difficulty.Normal:
                            pelletNo = 4;
                            break;

                        case GameData.Difficulty.Hard:
                            pelletNo = 6;
                            break;
                    }

                    for (int i = 0; i < pelletNo; i++)
                    {
                        Bullet_Ex bullet = CreateBullet_Ex();
                        bullet.Speed = 7f + Tools.GetRandom(4f);
                        // The angle steps 13 degrees per volley and 0.66 × 13 ≈ 8.6 degrees per
                        // pellet within a volley. Example: volley 10, pellet 1 gives (10 + 0.66) ×
                        // 13 ≈ 138.6 degrees. AngleRotLimit is 6 × Tools.GetRandom() degrees, and
                        // the turning rate is one twentieth of it.
                        bullet.BulletAngle = Tools.DegToRad((attackCounter + 0.66f * i) * 13f);
                        bullet.AngleRotLimit = Tools.DegToRad(6 * Tools.GetRandom());
                        bullet.AngleChange = bullet.AngleRotLimit / 20f;
                        bullet.SetType(BulletTypes.Pellet, BulletColor.Purple);

                        // SetType gives purple first, then even pellets are recoloured indigo and
                        // odd pellets red.
                        if (i % 2 == 0)
                            bullet.BulletColor = BulletColor.Indigo;

                        else
                            bullet.BulletColor = BulletColor.Red;

                        Bullet_Ex.BulletPropSet prop;
                        prop = new Bullet_Ex.BulletPropSet();
                        // After 30 frames each pellet changes speed by −0.5 toward a limit of
                        // 1.25.
                        prop.timer = 30;
                        bullet.AddPropSet(prop);
                        prop = new Bullet_Ex.BulletPropSet();
                        prop.speedChange = -0.5f;
                        prop.speedLimit = 1.25f;
                        bullet.AddPropSet(prop);

                        // Only the first pellet of each volley spawns a white flash.
                        if (i == 0)
                            this.RegisterEntity.Invoke(
                                new EntityColourFire(
                                    graphics,
                                    sound,
                                    bullet.X, bullet.Y,
                                    BulletColor.White));
                    }

                    attackCounter++;
                    
                    if (attackCounter >= 90)
                    {
                        attackPhase++;
                        timer2 = 0;
                    }
                }
            }

            else if (attackPhase == 3)
            {
                timer2++;

                // During the rest the basic pose returns at frame 20, and the next fan cycle
                // starts at frame 60 with attackCounter cleared.
                if (timer2 == 20)
                    this.SetBasicSprite();

                if (timer2 == 60)
                {
                    timer2 = 0;
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        #endregion

        #region Archipelago

        /// <summary>
        /// Archipelago cycle: phase 0 sets the attack pose, phase 1 fires a rotating four-way card
        /// spiral, phase 2 moves and waits, phase 3 fires four double rings, and phase 4 moves and
        /// waits before phase 0 again. The firing phases return early on frames that fail their
        /// timer1 test, so the rest of the method is skipped on those frames.
        /// </summary>
        private void Update_Mel2()
        {
            timer1++;

            if (attackPhase == 0)
            {
                SetSpriteAttack();
                attackPhase++;
            }

            else if (attackPhase == 1)
            {
                // Fires only on odd timer1 values, so every other frame. Each shot turns the four
                // arms by 8.5 degrees, and ending when timer2 passes 31 gives 32 shots and 272
                // degrees of turn.
                if (timer1 % 2 != 1) return;
                float an = 8.5f;

                timer2++;
                this.sound.PlaySound("sfx-attack3.wav");

                // Fort, but in 4 with a turn
                for (int i = 0; i < 4; i++)
                {
                    float a = Tools.DegToRad(90 * i + timer2 * an);
                    Bullet bullet = CreateBullet();
                    bullet.SetType(BulletTypes.Card, BulletColor.Red);
                    bullet.Speed = 2f;
                    bullet.BulletAngle = a;
                }

                // Unfair bubble
                this.RegisterEntity.Invoke(new EntityColourFire(graphics, sound, X, Y, BulletColor.Red, true));

                if (timer2 > 31)
                {
                    timer2 = 0;
                    // The move starts before the wait phase, so Melanie drifts toward the new spot
                    // while phase 2 counts.
                    Mel2_Move();
                    attackPhase++;
                }
            }

            else if (attackPhase == 2)
            {
                timer2++;

                // The basic pose is set each frame once IsMoving is false. The wait lasts 65, 40
                // or 25 frames by difficulty; then SpeedX and SpeedY are zeroed to stop any move
                // still under way, and the attack pose returns.
                if (!IsMoving)
                    SetBasicSprite();

                int factor = 0;

                switch (GameData.Instance.DifficultySetting)
                {
                    case GameData.Difficulty.Easy:
                        factor = 65;
                        break;

                    case GameData.Difficulty.Normal:
                        factor = 40;
                        break;

                    case GameData.Difficulty.Hard:
                        factor = 25;
                        break;
                }

                if (timer2 == factor)
                {
                    SpeedX = 0;
                    SpeedY = 0;

                    timer2 = 0;
                    SetSpriteAttack();
                    attackPhase++;
                }
            }

            else if (attackPhase == 3)
            {
                // Volleys fire when timer1 % 16 equals 1, so 16 frames apart, and the first can
                // come up to 15 frames after the phase begins.
                if (timer1 % 16 != 1) return;
                timer2++;
                this.sound.PlaySound("sfx-attack3.wav");

                // i takes 0, 40, ..., 320, giving nine white and nine purple bullets offset by 20
                // degrees, 18 per volley. White ones fly at 5 for 20 frames, stop for 30, then
                // accelerate to 3 and turn purple. Purple ones keep speed 3 from the start.
                for (int i = 0; i < 360; i += 40)
                {
                    // Shady bullet
                    Bullet_Ex bullet = CreateBullet_Ex();
                    bullet.SetType(BulletTypes.RoundLarge2, BulletColor.White);
                    bullet.BulletAngle = Tools.DegToRad(i);
                    bullet.Speed = 5f;

                    Bullet_Ex.BulletPropSet prop;

                    prop = new Bullet_Ex.BulletPropSet();
                    prop.timer = 20;
                    bullet.AddPropSet(prop);

                    prop = new Bullet_Ex.BulletPropSet();
                    prop.speed = 0;
                    prop.timer = 30;
                    bullet.AddPropSet(prop);

                    prop = new Bullet_Ex.BulletPropSet();
                    prop.speedChange = 0.3f;
                    prop.speedLimit = 3f;
                    prop.bulletColor = BulletColor.Purple;
                    bullet.AddPropSet(prop);

                    // Purple bullet
                    Bullet bullet2 = CreateBullet();
                    bullet2.SetType(BulletTypes.RoundLarge2, BulletColor.Purple);
                    bullet2.BulletAngle = Tools.DegToRad(i + 20);
                    bullet2.Speed = 3;
                }

                // Bubble
                this.RegisterEntity.Invoke(new EntityColourFire(graphics, sound, X, Y, BulletColor.Purple, true));

                // After four volleys comes another move and the second wait phase, which loops
                // back to phase 0.
                if (timer2 == 4)
                {
                    timer2 = 0;
                    Mel2_Move();
                    attackPhase++;
                }
            }

            else if (attackPhase == 4)
            {
                timer2++;

                if (!IsMoving)
                    SetBasicSprite();

                int factor = 0;

                switch (GameData.Instance.DifficultySetting)
                {
                    case GameData.Difficulty.Easy:
                        factor = 65;
                        break;

                    case GameData.Difficulty.Normal:
                        factor = 40;
                        break;

                    case GameData.Difficulty.Hard:
                        factor = 25;
                        break;
                }

                if (timer2 == factor)
                {
                    timer2 = 0;

                    SpeedX = 0;
                    SpeedY = 0;

                    SetSpriteAttack();
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Moves to a random nearby position and turns the sprite toward the movement.
        /// </summary>
        private void Mel2_Move()
        {
            int speed = 0;

            // Movement speed passed to MoveTo is 2 on Hard and 1 otherwise.
            if (GameData.Instance.DifficultySetting == GameData.Difficulty.Hard)
                speed = 2;

            else
                speed = 1;

            bool right;

            // Near the edges the direction is forced: below x = 100 she goes right and above 280
            // she goes left. Between them it depends on whether Tools.GetRandom() exceeds 0.5.
            if (X < 100)
                right = true;

            else if (X > 280)
                right = false;

            else
                right = (Tools.GetRandom() > 0.5f);

            // The horizontal step is 35 plus 35 × Tools.GetRandom(), and the target y is 75 plus
            // 50 × Tools.GetRandom(). The pose facing the chosen side is set along with the move.
            float diff = 35f + 35f * Tools.GetRandom();

            if (right)
            {
                MoveTo(X + diff, 75f + 50f * Tools.GetRandom(), speed);
                SetSpriteRight();
            }

            else
            {
                MoveTo(X - diff, 75f + 50f * Tools.GetRandom(), speed);
                SetSpriteLeft();
            }
        }

        #endregion

        #region Chiot (huge variables!)

        /// <summary>
        /// Chiot has no phases. Every frame Melanie slides toward the player's x by 0.5, and on a
        /// difficulty-based interval she fires a pair of gravity bullets from two points circling
        /// her.
        /// </summary>
        private void Update_Elix()
        {
            float inc = 0.5f;

            // A slide starts when the gap exceeds 25 units and, while elixWasMoving is set,
            // continues until the gap is 0.5 or less. Example: a player 30 units to the right
            // starts a slide; at a gap of 10 it continues because the flag is set; at 0.5 or less
            // the else branch clears the flag and shows the basic pose.
            if (Math.Abs(X - player.X) > 25f ||
                (elixWasMoving && Math.Abs(X - player.X) > inc))
            {
                if (X > player.X)
                {
                    X -= inc;
                    SetSpriteLeft();
                }

                else
                {
                    X += inc;
                    SetSpriteRight();
                }

                elixWasMoving = true;
            }

            else
            {
                SetBasicSprite();
                elixWasMoving = false;
            }
            timer1++;
            int freq = 1;

            switch (GameData.Instance.DifficultySetting)
            {
                case GameData.Difficulty.Easy:
                    freq = 8;
                    break;

                case GameData.Difficulty.Normal:
                    freq = 6;
                    break;

                case GameData.Difficulty.Hard:
                    freq = 4;
                    break;
            }

            // Fires when timer1 % freq equals 1, so every 8, 6 or 4 frames by difficulty.
            if (timer1 % freq == 1)
            {
                // The emitter angle advances 3 degrees per frame of timer1. The two emitters sit
                // 30 units from Melanie on opposite sides, and since x comes from sin and cos is
                // subtracted from y, angle 0 puts the first emitter directly above her.
                float ang = Tools.DegToRad(timer1 * 3);

                this.sound.PlaySound("sfx-attack4.wav");

                for (int i = 0; i < 2; i++)
                {
                    float px = 30 * (float)Math.Sin(i == 0 ? ang : ang - MathHelper.Pi);
                    float py = 30 * (float)Math.Cos(i == 0 ? ang : ang - MathHelper.Pi);

                    // Bullet_Grav is constructed here and handed to RegisterBullet, rather than
                    // being made by CreateBullet.
                    Bullet_Grav bullet = new Bullet_Grav(graphics);
                    RegisterBullet(bullet);
                    bullet.X = X + px; 
                    bullet.Y = Y - py;

                    // On this branch the angle is 25 − 50 × Tools.GetRandom() degrees at speed
                    // 1.2. The other branch picks 90 or 270 degrees at speed 0.75 ×
                    // Tools.GetRandom(). Both then get GravitySpeed 0.015 and GravityMax 2.5.
                    if (Tools.GetRandom() < 0.5)
                    {
                        bullet.BulletAngle = Tools.DegToRad(25f - 50f * Tools.GetRandom());
                        bullet.Speed = 1.2f;
                    }

                    else
                    {
                        if (Tools.GetRandom() < 0.5)
                            bullet.BulletAngle = Tools.DegToRad(90);
                        
                        else
                            bullet.BulletAngle = Tools.DegToRad(270);

                        bullet.Speed = 0.75f * Tools.GetRandom();
                    }

                    bullet.GravitySpeed = 0.015f;
                    bullet.GravityMax = 2.5f;

                    BulletColor colour = BulletColor.Purple;

                    // Colour comes from one random value: below 0.33 gives green, below 0.66
                    // yellow, and anything else cyan.
                    float g = Tools.GetRandom();

                    if (g < 0.33)
                        colour = BulletColor.Green;

                    else if (g < 0.66)
                        colour = BulletColor.Yellow;

                    else
                        colour = BulletColor.Cyan;

                    bullet.SetType(BulletTypes.Round2, colour);

                    // Unfair bubble
                    this.RegisterEntity.Invoke(
                        new EntityColourFire(
                            graphics,
                            sound,
                            bullet.X, bullet.Y,
                            BulletColor.White));
                }
            }
        }

        #endregion
    }
}
