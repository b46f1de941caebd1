/*
 * Runs one boss enemy frame by frame: Update calls the base logic and then, once an attack is
 * under way and no wait is pending, advances a shared frame timer and hands control to the pattern
 * method chosen by CurrentAttack. All pattern methods share the timer, attackCounter, attackPhase,
 * attackAngle and moveTimer fields, each treating attackPhase as its own small state machine.
 * PrepareNextAttack clears that shared state and starts a move back to a fixed point, so every
 * pattern begins from zero after the move's frame count has passed. The rest supplies sprite
 * animation settings, the layered backgrounds shown during attacks and the spell portrait.
 */
using System;
using System.Collections.Generic;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Enemies
{
    public class Sarosh:Enemy
    {
        /// <summary>
        /// Frame count for the current pattern; Update raises it before dispatching, so a pattern's
        /// first frame sees 1, and it holds still while attackWait is positive.
        /// </summary>
        int timer;
        /// <summary>
        /// Per-phase counter; depending on the phase it counts frames, emitted volleys or rows, and
        /// each pattern resets it when it moves to another phase.
        /// </summary>
        int attackCounter;
        /// <summary>
        /// Current step of the running pattern's state machine; each pattern gives its own meaning
        /// to the values.
        /// </summary>
        int attackPhase;
        /// <summary>
        /// Degrees in Sar1 and Sar4, but in SarS2 a pixel offset subtracted from laser positions.
        /// </summary>
        float attackAngle;
        /// <summary>
        /// Countdown used only by SarS2 to schedule random moves; PrepareNextAttack sets it to 120.
        /// </summary>
        int moveTimer;

        /// <summary>
        /// Leaves the enemy uninitialized; Initialize must be called before the object is used.
        /// </summary>
        public Sarosh()
            : base()
        {
        }

        public Sarosh(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
            : base()
        {
            Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        /// <summary>
        /// Sets the name and sprite after base.Initialize, so these values are applied after
        /// whatever the base sets.
        /// </summary>
        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);

            Name = "Sarosh Windstalker";
            SetBasicSprite();
        }

        /// <summary>
        /// Builds four layers in draw-list order, two full-field JPG layers and two rotating PNG
        /// overlays; a new list and new layers come back on every call.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            var list = new List<BackgroundLayer>();

            BackgroundLayer bg;

            bg = new BackgroundLayer(graphics);
            bg.TextureName = "Background/rage_sarosh1.jpg";
            bg.SourceRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, 380, 440);
            // Centering the origin on the 380x440 source and placing it at (190, 220) puts the
            // layer's middle at the middle of the 380x440 field that the attack code uses.
            bg.Ox = bg.SourceRectangle.Width / 2;
            bg.Oy = bg.SourceRectangle.Height / 2;
            bg.X = 190;
            bg.Y = 220;
            bg.Scale = 1.1f;
            bg.SpeedScale = 1000;
            bg.ExtentScale = 0.1f;
            list.Add(bg);

            bg = new BackgroundLayer(graphics);
            bg.TextureName = "Background/rage_sarosh2.jpg";
            bg.SourceRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, 380, 440);
            bg.Ox = bg.SourceRectangle.Width / 2;
            bg.Oy = bg.SourceRectangle.Height / 2;
            bg.X = 190;
            bg.Y = 220;
            bg.SetBaseOpacity(128);
            bg.SpeedOpacity = 480;
            bg.ExtentOpacity = 128;
            bg.Scale = 1.3f;
            bg.SpeedScale = 800;
            bg.ExtentScale = 0.3f;
            list.Add(bg);

            bg = new BackgroundLayer(graphics);
            bg.TextureName = "Background/rage_sarosh3.png";
            bg.SourceRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, 375, 375);
            bg.X = 40;
            // Overlay layers use a fixed origin (176, 192) on their 375x375 source instead of its
            // exact center.
            bg.Ox = 176;
            bg.Oy = 192;
            bg.SetBaseOpacity(100);
            bg.SpeedOpacity = 360;
            bg.ExtentOpacity = 64;
            // Wrap lets the angle keep turning at SpeedAngle instead of being held to a range.
            bg.MovetypeAngle = BGMoveTypes.Wrap;
            bg.Angle = 0;
            bg.SpeedAngle = Tools.DegToRad(0.30f);
            bg.Scale = 1.8f;
            bg.SpeedScale = 600;
            bg.ExtentScale = 0.25f;
            list.Add(bg);

            bg = new BackgroundLayer(graphics);
            bg.TextureName = "Background/rage_sarosh4.png";
            bg.SourceRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, 375, 375);
            bg.Ox = 176;
            bg.Oy = 192;
            bg.X = 300;
            bg.Y = 250;
            bg.SetBaseOpacity(100);
            bg.SpeedOpacity = 500;
            bg.ExtentOpacity = 64;
            // A frame offset on opacity keeps this layer's fade from running in step with the
            // third layer's.
            bg.FrameOffsetOpacity = 40;
            bg.MovetypeAngle = BGMoveTypes.Wrap;
            bg.Angle = 0;
            // Negative speed turns this overlay the other way from the third layer.
            bg.SpeedAngle = Tools.DegToRad(-0.25f);
            bg.Scale = 2.20f;
            bg.SpeedScale = 700;
            bg.ExtentScale = 0.7f;
            list.Add(bg);
            
            return list;
        }

        /// <summary>
        /// Sets the texture and then the frame layout that the left, right and attack variants
        /// reuse.
        /// </summary>
        public override void SetBasicSprite()
        {
            base.SetBasicSprite();

            TextureName = "Entities/Sarosh.png";
            SetAnimation(60, 92, 1, 9, 1, 0, LoopTypes.NoLoop);
        }

        public override void SetSpriteLeft()
        {
            // Calls the base version rather than this class's SetBasicSprite, so TextureName is
            // left as already set and only the animation is applied.
            base.SetBasicSprite();

            SetAnimation(60, 92, 1, 9, 1, 0, LoopTypes.NoLoop);
        }

        public override void SetSpriteRight()
        {
            base.SetBasicSprite();

            SetAnimation(60, 92, 1, 9, 1, 0, LoopTypes.NoLoop);
        }

        /// <summary>
        /// Differs from the basic sprite only in the third, fifth and sixth SetAnimation arguments;
        /// the attack patterns switch to it and later back with SetBasicSprite.
        /// </summary>
        public void SetSpriteAttack()
        {
            base.SetBasicSprite();

            SetAnimation(60, 92, 2, 9, 2, 1, LoopTypes.NoLoop);
        }

        public override string GetSpellPortrait(out int ox)
        {
            // Horizontal origin for the portrait, returned next to its texture path.
            ox = 110;
            return "Portraits/Sarosh.png";
        }

        public override void Update()
        {
            base.Update();
            
            // Both early returns come before timer++, so the timer freezes while no attack entry
            // is active or a wait is pending.
            if (attackListIndex == -1) return;
            
            if (attackWait > 0) return;

            timer++;

            // Patterns run only in the DuringAttack state; in any other state the timer still
            // advances.
            if (CurrentState == EnemyStates.DuringAttack)
            {
                switch (CurrentAttack)
                {
                    case GameData.EnemyAtks.Sar1: Update_Sar1(); break;
                    case GameData.EnemyAtks.Sar2: Update_Sar2(); break;
                    case GameData.EnemyAtks.Sar3: Update_Sar3(); break;
                    case GameData.EnemyAtks.Sar4: Update_Sar4(); break;

                    case GameData.EnemyAtks.SarS1: Update_SarS1(); break;
                    case GameData.EnemyAtks.SarS2: Update_SarS2(); break;
                    case GameData.EnemyAtks.SarS3: Update_SarS3(); break;
                    case GameData.EnemyAtks.SarS4: Update_SarS4(); break;
                }
            }
        }

        /// <summary>
        /// Runs after the base chooses the next attack and resets all shared pattern state, so a
        /// new pattern cannot inherit phases or counters from the previous one.
        /// </summary>
        public override void PrepareNextAttack()
        {
            base.PrepareNextAttack();

            timer = 0;
            attackCounter = 0;
            attackPhase = 0;
            attackAngle = 0;
            moveTimer = 120;

            // Starts a move to (190, 100) and stores the frame count it returns as attackWait;
            // Update runs no pattern while that stays positive.
            attackWait = MoveToInFrames(190, 100, 30);
        }

        /// <summary>
        /// Alternates wall sweeps with pauses: phase 0 lays horizontal lines down the field, phase
        /// 2 vertical lines across it, and phases 1 and 3 wait, with the wait shortening as HpPerc
        /// falls.
        /// </summary>
        void Update_SarS4()
        {
            if ((attackPhase == 0) || (attackPhase == 2))
            {
                // One line per 4 frames; attackCounter numbers the lines, running from 0 to splits
                // inclusive, so a sweep holds splits + 1 lines.
                if (timer % 4 == 0)
                {
                    sound.PlaySound("sfx-attack3.wav");
                    float gap = 96;

                    int splits = Tools.SwitchForDifficulty
                        (19, 21, 22);

                    bool neg = true;

                    int size;
                    if (attackPhase == 0) size = 380;
                    else                  size = 440;

                    // Centers the spaced bullets on the line; for size 380 and gap 96,
                    // (int)(380/96) = 3, 3*96 = 288 and start = 46, so i takes 0, 96, 192, 288 and
                    // bullets sit at x = 46, 142, 238, 334; for 440 start is 28 and there are five
                    // bullets.
                    float start = (size - (((int)(size / gap)) * gap)) / 2;

                    for (int i = 0; i < size; i += (int)gap)
                    {
                        var bullet = CreateBullet_Ex();

                        if (attackPhase == 0)
                        {
                            bullet.X = start + i;
                            // Line position steps by 440/splits in integer division, for example
                            // 23 pixels when splits is 19, with a small sine wobble that depends
                            // on i.
                            bullet.Y = ((attackCounter) * (440 / splits))
                                + Tools.GetSine(i, 0, 10, 15.48f);
                            // neg flips after every bullet, so neighbours on a line get opposite
                            // angles (90/270 here, 0/180 in phase 2).
                            bullet.BulletAngle = Tools.DegToRad(neg ? 90 : 270);
                        }
                        else
                        {
                            bullet.X = ((attackCounter) * (440 / splits))
                                + Tools.GetSine(i, 0, 10, 15.48f);
                            bullet.Y = start + i;
                            bullet.BulletAngle = Tools.DegToRad(neg ? 0 : 180);
                        }

                        // Cycles through eight colour values from 5 up, shifted by the line number
                        // so colours drift between lines.
                        int col = 5 + ((i + attackCounter) % 8);

                        var colour = (BulletColor)col;
                        bullet.SetType(BulletTypes.Round, colour);

                        bullet.Speed = 0;
                        
                        var propSet = new Bullet_Ex.BulletPropSet();
                        // With splits 19 a line emitted at frame 4k gets timer 157 - 3k, so
                        // emission time plus timer is 157 + k and the whole sweep's timers run out
                        // within a frame or so of each other.
                        propSet.timer = 100 + (splits - attackCounter) * 3;
                        bullet.AddPropSet(propSet);

                        float f;
                        if (attackPhase == 0)
                            f = 1 - Math.Abs(220 - bullet.Y) / 220;
                        else
                            f = 1 - Math.Abs(190 - bullet.X) / 190;
                        f = Tools.GetSine(f, 0.5f, 0.5f, 1);

                        propSet = new Bullet_Ex.BulletPropSet();
                        propSet.sound = "sfx-attack4.wav";
                        propSet.speedChange = 0.01f + f * 0.01f;
                        propSet.speedLimit = 0.5f + f * 1.0f;
                        bullet.AddPropSet(propSet);

                        neg = !neg;

                        RegisterEntity(new EntityColourFire
                            (graphics, sound, bullet.X, bullet.Y, colour));
                    }

                    attackCounter++;
                    // The reset happens only once the counter passes splits, so line number splits
                    // itself is still emitted.
                    if (attackCounter > splits)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if ((attackPhase == 1) || (attackPhase == 3))
            {
                attackCounter++;
                int period = Tools.SwitchForDifficulty
                    (145, 120, 90);
                // Scales the pause by 0.6 + 0.4 * HpPerc; for example a base period of 120 with
                // HpPerc 0.5 gives 96 frames.
                period = (int)(period * (0.6 + 0.4 * HpPerc));

                if (attackCounter > period)
                {
                    attackCounter = 0;
                    attackPhase++;
                    // Phase 3 wraps to 0, so the horizontal and vertical sweeps keep alternating.
                    if (attackPhase > 3) attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Loop of a burst, a pause, a fade-out warp to the player's position and a fade-in; during
        /// the warp CanHit is false.
        /// </summary>
        void Update_SarS3()
        {
            if (attackPhase == 0)
            {
                sound.PlaySound("sfx-attack2.wav", Tools.GetPanValue(X));
                RegisterEntity(new EntityExplosion(graphics, sound, X, Y));

                // Ring burst: num directions evenly spaced, each carrying three bullets at speeds
                // 0.2, 0.4 and 0.6, so each direction shows three spreading dots.
                int num = Tools.SwitchForDifficulty(16, 21, 26);
                for (int i = 0; i < num; i++)
                {
                    for (int g = 0; g < 3; g++)
                    {
                        var bullet = CreateBullet();
                        bullet.Speed = 0.2f + 0.2f * g;

                        int col = 5 + ((timer + i) % 8);

                        var colour = (BulletColor)col;
                        bullet.SetType(BulletTypes.Round, colour);
                        bullet.BulletAngle = Tools.DegToRad(i * 360f / num);
                    }
                }

                // Cross burst: four cardinal directions, each with two lanes shifted 10 pixels
                // either side, and each lane a row of bullets whose speeds step by 0.25 so they
                // stretch into a line.
                for (int i = 0; i < 4; i++)
                {
                    for (int g = 0; g < 2; g++)
                    {
                        for (int f = 0; f < Tools.SwitchForDifficulty(5, 6, 7); f++)
                        {
                            var bullet = CreateBullet();
                            bullet.Speed = 0.5f + f * 0.25f;

                            int col = 5 + ((timer + f) % 8);

                            var colour = (BulletColor)col;
                            bullet.SetType(BulletTypes.Round, colour);
                            bullet.BulletAngle = Tools.DegToRad(i * 90);
                            bullet.Displace(10 * (g == 0 ? 1 : -1), 
                                bullet.BulletAngle + Tools.DegToRad(90));
                        }
                    }
                }

                RegisterEntity(new EntityColourFire
                               (graphics, sound, X, Y, BulletColor.Gold));

                // The whole burst is emitted in a single frame before moving to the pause.
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty(60, 45, 30))
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            // A separate if rather than else-if, so the frame that ends the pause enters phase 2
            // at once and starts the warp.
            if (attackPhase == 2)
            {
                sound.PlaySound("sfx-warp.wav", Tools.GetPanValue(X));
                CanHit = false;
                attackPhase++;
            }
            else if (attackPhase == 3)
            {
                // Fades out by 10 per frame; the counter must exceed 40, so the fade lasts 41
                // frames before the move starts.
                Opacity -= 10;
                attackCounter++;
                if (attackCounter > 40)
                {
                    float y = player.Y;
                    if (GameData.Instance.DifficultySetting ==
                        GameData.Difficulty.Easy)
                    {
                        // On Easy the target y is capped at 340, so the boss never warps lower
                        // than that even if the player is below it.
                        y = Math.Min(y, 340);
                    }

                    float distTravel = Tools.GetDistance(X, Y, player.X, y);
                    // The third argument is the distance divided by a difficulty constant, so it
                    // grows in proportion to how far the boss has to travel.
                    MoveTo(player.X, y, distTravel / Tools.SwitchForDifficulty
                        (130f, 110f, 90f), true);
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 4)
            {
                attackCounter++;
                // Waits on IsMoving rather than a fixed count, since the move's length depends on
                // the distance.
                if (!IsMoving)
                {
                    sound.PlaySound("sfx-warp.wav", Tools.GetPanValue(X));
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 5)
            {
                // Hit detection comes back as the fade-in starts; over 61 frames the opacity
                // climbs by 10 per frame, then the loop starts over at phase 0.
                CanHit = true;
                Opacity += 10;
                attackCounter++;
                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Three layers run together: a lattice of diagonal laser rows in phases 0 to 2, a shard
        /// stream from the top edge every 6 frames, and homing arrow fans, with random moves timed
        /// by moveTimer.
        /// </summary>
        void Update_SarS2()
        {
            float width = Tools.SwitchForDifficulty(80f, 70f, 60f);
            // diag is the lattice spacing; for width 70 it is about 49.5 pixels.
            float diag = width / (float)Math.Sqrt(2);

            if (attackPhase == 0)
            {
                // Each new lattice gets a random offset scaled by diag, stored in attackAngle, so
                // successive lattices do not line up.
                attackAngle = Tools.GetRandom() * diag;
                attackPhase++;
            }

            // Separate ifs let phase 0 flow straight into phase 1 on the same frame; one row of 24
            // lasers is emitted every 10 frames.
            if ((attackPhase == 1) && (timer % 10 == 0))
            {
                sound.PlaySound("sfx-laser2-a1.wav");

                for (int i = 0; i < 12; i++)
                {
                    for (int g = 0; g < 2; g++)
                    {
                        float dur = Tools.SwitchForDifficulty(0.17f, 0.15f, 0.14f);

                        int mid = Tools.SwitchForDifficulty(90, 100, 120);
                        var laser = new Laser(graphics, BulletColor.Purple, true,
                            0.025f, dur, 0.100f, dur, mid, 30, 30);
                        // Columns are 2*diag apart and odd rows shift by diag, giving a
                        // checkerboard of crossing 45 and -45 degree lasers.
                        laser.X = (i * 2 * diag) +
                            ((attackCounter % 2 == 1) ? diag : 0) - attackAngle;
                        laser.Y = (float)(attackCounter * diag) - attackAngle;
                        laser.BulletAngle = Tools.DegToRad(g == 0 ? 45 : -45);
                        laser.OutOfBoundsMargin = 100;
                        RegisterBullet(laser);

                        RegisterEntity(new EntityColourFire
                            (graphics, sound, laser.X, laser.Y, BulletColor.Purple));
                    }
                }

                attackCounter++;
                // With diag about 49.5, 2 + 440/49.5 is about 10.9, so rows 0 to 10 (11 rows) are
                // emitted before the pause.
                if (attackCounter > (2 + 440 / diag))
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            if (attackPhase == 2)
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty(80f, 60f, 50f))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }

            // Fires on frames where timer % 6 == 1, so it does not share frames with the lattice
            // rows, which land on multiples of 10.
            if (timer % 6 == 1)
            {
                sound.PlaySound("sfx-attack4.wav");

                int num = Tools.SwitchForDifficulty(1, 2, 3);

                for (int i = 0; i < num; i++)
                {
                    var bullet = CreateBullet();

                    bullet.BulletAngle = Tools.DegToRad(180);
                    bullet.Speed = 0;
                    // Bullets start at speed 0 and reach their sine-varied limit in 30 frames,
                    // since SpeedChange is the limit divided by 30.
                    bullet.SpeedLimit = Tools.GetSine(timer * num + num, 1.5f,
                        0.5f, 46.3281f);
                    bullet.SpeedChange = bullet.SpeedLimit / 30;

                    var shardColour = BulletColor.Purple;
                    bullet.SetType(BulletTypes.Shard, shardColour);

                    float wavePeriod = 117.312f;

                    // When num is more than 1, the bullets of one volley are spaced by
                    // wavePeriod/num along the same wave, so they spread across the top edge.
                    bullet.X = Tools.GetSine(timer + i * wavePeriod / num,
                        190, 190, wavePeriod);
                    bullet.Y = 0;

                    RegisterEntity(new EntityColourFire
                        (graphics, sound, bullet));
                }
            }

            moveTimer--;
            // When the countdown runs out the boss makes a random move, and the next countdown is
            // 60 plus the value MoveRandom returns.
            if (moveTimer <= 0)
            {
                moveTimer = 60 + MoveRandom(80, 40, 1, Y, true);
            }

            // The first 20 frames of each cycle, even frames only, give 10 arrow volleys.
            if ((timer % Tools.SwitchForDifficulty(120, 110, 90)) < 20 && (timer % 2 == 0))
            {
                // mid runs 0 to 9, so the pair's angles go from 90 and -90 down to 0 in 10-degree
                // steps, closing the fan toward angle 0.
                int mid = (timer % Tools.SwitchForDifficulty(120, 110, 90)) / 2;

                var fcol = (BulletColor)(5 + (timer / 2) % 8);

                sound.PlaySound("sfx-attack3.wav");

                for (int g = 0; g < 2; g++)
                {
                    var bullet = CreateBullet_Ex();

                    bullet.BulletAngle = Tools.DegToRad((90 - mid * 10) * (g == 0 ? 1 : -1));
                    bullet.SetType(BulletTypes.Arrow, fcol);
                    bullet.Speed = 4.5f;

                    // Prop sets apply in order: fly at 4.5 for 20 frames, stop for 30 frames, then
                    // move at speed 2 homing on the player with a sound.
                    var propSet1 = new Bullet_Ex.BulletPropSet();
                    propSet1.timer = 20;
                    bullet.AddPropSet(propSet1);

                    var propSet2 = new Bullet_Ex.BulletPropSet();
                    propSet2.speed = 0;
                    propSet2.timer = 30;
                    bullet.AddPropSet(propSet2);

                    var propSet3 = new Bullet_Ex.BulletPropSet();
                    
                    propSet3.speed = 2f;
                    propSet3.sound = "sfx-attack4.wav";
                    propSet3.homeToPlayer = true;
                    bullet.AddPropSet(propSet3);
                }
                
                RegisterEntity(new EntityColourFire
                    (graphics, sound, X, Y, fcol));
            }
        }

        /// <summary>
        /// Four streams of swinging arrows every 3 frames, plus a periodic ring of large red
        /// bullets aimed at the player, with the attack sprite shown around it.
        /// </summary>
        void Update_SarS1()
        {
            if (timer % 3 == 0)
            {
                sound.PlaySound("sfx-attack3.wav");

                for (int i = 0; i < 4; i++)
                {
                    var bullet = CreateBullet();

                    // Computed inside the loop, but it depends only on timer, so all four arrows
                    // of a volley share a colour.
                    var fcol = (BulletColor)(5 + (timer / 2) % 8);
                    
                    bullet.SetType(BulletTypes.Arrow, fcol);
                    bullet.Speed = 5;

                    // A fixed phase shift added to timer in every sine call below.
                    int start = 220;
                    
                    // Two spawn points on the top edge and two on the side edges; the top pair
                    // uses opposite sine amplitudes so their swings mirror, and on two of the
                    // difficulty settings their centers are pushed 5 or 10 degrees apart.
                    switch (i)
                    {
                        case 0:
                            bullet.X = 75;
                            bullet.Y = 0;
                            bullet.BulletAngle = Tools.DegToRad(Tools.GetSine
                                (timer + start, Tools.SwitchForDifficulty(180+10, 180+5, 180), 25, 360));
                            break;
                        case 1:
                            bullet.X = 305;
                            bullet.Y = 0;
                            bullet.BulletAngle = Tools.DegToRad(Tools.GetSine
                                (timer + start,Tools.SwitchForDifficulty(180-10, 180-5, 180), -25, 360));
                            break;
                        case 2:
                            bullet.X = 0;
                            bullet.Y = 275;
                            bullet.BulletAngle = Tools.DegToRad(Tools.GetSine(timer + start,40, 30, 240));
                            break;
                        case 3:
                            bullet.X = 380;
                            bullet.Y = 275;
                            bullet.BulletAngle = Tools.DegToRad(Tools.GetSine(timer + start, 230, 30, 240 ));
                            break;
                    }
                }
            }

            int attackTime = Tools.SwitchForDifficulty(125, 75, 60);

            // The attack sprite appears at the start of the cycle and the ring fires 5 frames
            // later; with attackTime 60 the sprite goes up at timer 60, the ring fires at 65 and
            // the sprite is reset at 80.
            if ((timer + 60) % attackTime == 0)
            {
                SetSpriteAttack();
            }

            if ((timer + 60) % attackTime == 5)
            {
                sound.PlaySound("sfx-attack1.wav");
                
                float ang = Tools.GetAngle(X, Y, player.X, player.Y);

                int num = Tools.SwitchForDifficulty(6, 7, 8);
                for (int i = 0; i < num; i++)
                {
                    var bullet = CreateBullet();
                    // i * 360 / num is integer division, so with num 7 the second bullet sits 51
                    // degrees from the aimed one rather than 51.43.
                    bullet.BulletAngle = ang +
                        Tools.DegToRad(i * 360 / num);
                    bullet.Speed = 1.5f;
                    bullet.SetType(BulletTypes.Huge, BulletColor.Red);
                }
            }

            if ((timer % attackTime) == 20)
            {
                SetBasicSprite();
            }
        }
        
        /// <summary>
        /// Two mirrored four-arm spirals (red in phase 0, green in phase 2) with a pause after
        /// each; each bullet slows while curving one way, then after the first prop set's timer
        /// curves back and speeds up again.
        /// </summary>
        void Update_Sar4()
        {
            if ((attackPhase == 0) || (attackPhase == 2))
            {
                float step = Tools.SwitchForDifficulty(4.5f, 4f, 3.8f);

                if (timer % 3 == 0)
                {
                    sound.PlaySound("sfx-attack3.wav");

                    for (int i = 0; i < 4; i++)
                    {
                        var bullet = CreateBullet_Ex();

                        if (attackPhase == 0)
                            bullet.SetType(BulletTypes.Huge, BulletColor.Red);
                        else
                            bullet.SetType(BulletTypes.Huge, BulletColor.Green);

                        // The four arms are 90 degrees apart and advance by step degrees per frame
                        // from a random base; phase 2 flips the arm offsets and the turn
                        // direction.
                        bullet.BulletAngle = Tools.DegToRad
                            (attackAngle + (attackCounter * step)
                                + (90 * i) * (attackPhase == 0 ? 1 : -1));
                        bullet.Speed = 3;
                        bullet.SpeedChange = -0.150f;
                        bullet.AngleChange = Tools.DegToRad(1 * (attackPhase == 0 ? 1 : -1));

                        Bullet_Ex.BulletPropSet propSet;

                        propSet = new Bullet_Ex.BulletPropSet();
                        propSet.timer = Tools.SwitchForDifficulty(60, 62, 64);
                        bullet.AddPropSet(propSet);

                        propSet = new Bullet_Ex.BulletPropSet();
                        // Turns the opposite way to the initial AngleChange, limited to 180
                        // degrees of rotation, accelerating up to speed 1.5.
                        propSet.angleChange = Tools.DegToRad(-1 * (attackPhase == 0 ? 1 : -1));
                        propSet.angleRotLimit = Tools.DegToRad(180);
                        propSet.speedChange = 0.150f;
                        propSet.speedLimit = 1.5f;
                        propSet.sound = "sfx-attack4.wav";
                        bullet.AddPropSet(propSet);
                    }
                }

                attackCounter++;
                // The counter rises every frame, not only on firing frames; with step 4 the sweep
                // ends once it passes 22.5, so after 23 frames the spiral has turned about 92
                // degrees.
                if (attackCounter > 90 / step)
                {
                    attackPhase++;
                }
            }

            // A separate if, and the counter is not reset on leaving phase 0 or 2, so the pause
            // counts on from the sweep's final value; with step 4 it runs from 23 past 60, about
            // 38 frames.
            if ((attackPhase == 1) || (attackPhase == 3))
            {
                attackCounter++;
                if (attackCounter > 60)
                {
                    // A new random base angle is chosen for the next spiral.
                    attackAngle = Tools.GetRandom() * 360;
                    attackCounter = 0;
                    attackPhase++;

                    if (attackPhase > 3)
                        attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Never changes phase: every 2 frames it emits a volley whose angles keep advancing by
        /// 11.1 degrees per bullet, forming a continuous spiral.
        /// </summary>
        void Update_Sar3()
        {
            int period = 2;
            if (timer % period == 0)
            {
                int pos = timer / period;

                int num = Tools.SwitchForDifficulty(3, 6, 8);
                for (int i = 0; i < num; i++)
                {
                    var bullet = CreateBullet();
                    // group numbers every bullet ever emitted, so the spiral angle and the sine
                    // displacement continue smoothly from volley to volley.
                    int group = pos * num + i;

                    float mod = Tools.GetSine(group, 0, 1, 50);
                    
                    int col = 5 + ((pos) % 8);

                    var fcol = (BulletColor)col;
                    bullet.SetType(BulletTypes.Card, fcol);

                    bullet.BulletAngle = Tools.DegToRad(11.1f * group);
                    bullet.Speed = 0.75f;
                    bullet.SpeedChange = 0.1f;
                    // The speed limit rises with i, from 0.75 up to 0.75 + 2*(num-1)/num, so a
                    // volley spreads out along its direction.
                    bullet.SpeedLimit = bullet.Speed + i * 2.0f / num;

                    // Each bullet is displaced by mod scaled 50 with the one-argument Displace and
                    // by mod scaled 100 at 90 degrees, so the spawn point follows the sine over
                    // successive groups.
                    bullet.Displace(mod * 50);
                    bullet.Displace(mod * 100, Tools.DegToRad(90));

                    RegisterEntity(new EntityColourFire
                        (graphics, sound, bullet.X, bullet.Y, fcol));
                }

                if (timer % 4 == 0)
                {
                    sound.PlaySound("sfx-attack3.wav");
                }
            }
        }

        /// <summary>
        /// Phases 0 and 2 are mirrored cascades across the top edge, phases 1 and 3 pauses, phase 4
        /// passes straight through, phase 5 a two-way spiral, and phase 6 a short rest before
        /// starting over.
        /// </summary>
        void Update_Sar2()
        {
            if ((attackPhase == 0) || (attackPhase == 2))
            {
                if (attackCounter == 0)
                {
                    SetSpriteAttack();
                }

                int splits = Tools.SwitchForDifficulty(5, 6, 7);

                if (timer % 2 == 0)
                {
                    sound.PlaySound("sfx-attack3.wav");

                    for (int i = 0; i < 3; i++)
                    {
                        var bullet = CreateBullet();

                        if (attackPhase == 0)
                            bullet.SetType(BulletTypes.Huge, BulletColor.Red);
                        else
                            bullet.SetType(BulletTypes.Huge, BulletColor.Green);

                        bullet.Y = 0;
                        // Columns run from x 0 to 380 in splits steps with up to 10 pixels of
                        // random jitter; phase 2 mirrors them, so that cascade runs from the right
                        // edge.
                        bullet.X = attackCounter * 380.0f / splits
                            + Tools.GetRandom() * 20f - 10f;
                        if (attackPhase == 2)
                        {
                            bullet.X = 380 - bullet.X;
                        }

                        // Speed grows with the bullet index and with the column number, so later
                        // columns fall faster.
                        bullet.Speed = 0.2f + (i * 0.5f)
                            + (attackCounter * 1.25f / splits)
                            + Tools.GetRandom() * 0.50f;

                        bullet.BulletAngle = Tools.DegToRad(
                            165 + Tools.GetRandom() * 30);

                        // The fire effect uses Red in both cascades, even when the bullets are
                        // green.
                        RegisterEntity(new EntityColourFire
                            (graphics, sound, bullet.X, bullet.Y, BulletColor.Red));
                    }

                    attackCounter++;
                    // Columns 0 to splits inclusive are emitted, so a cascade has splits + 1
                    // volleys over about 2*(splits+1) frames.
                    if (attackCounter > splits)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if ((attackPhase == 1) || (attackPhase == 3))
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty
                    (85, 65, 45))
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            // The counter goes from 0 to 1 and passes the > 0 test at once, so phase 4 lasts no
            // frames; phase 3 can end, pass through 4 and begin 5 on the same frame.
            if (attackPhase == 4)
            {
                attackCounter++;
                if (attackCounter > 0)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            if (attackPhase == 5)
            {
                float step = 15.5f;

                if (attackCounter == 0)
                {
                    SetSpriteAttack();
                }

                if (timer % 2 == 0)
                {
                    sound.PlaySound("sfx-attack3.wav");

                    for (int i = 0; i < 4; i++)
                    {
                        var bullet = CreateBullet();
                        var col = (BulletColor)(5 + (attackCounter % 8));
                        bullet.SetType(BulletTypes.Round, col);

                        bullet.Speed = 1.5f + i * 0.5f;
                        // Two bullets turn one way and two the other, 15.5 degrees per volley; the
                        // counter must exceed 1800/15.5, about 116.1, so 117 volleys sweep about
                        // 1813 degrees, a little over five turns.
                        bullet.BulletAngle = Tools.DegToRad(
                            0 + (step * attackCounter) *
                            (i < 2 ? 1 : -1));

                        RegisterEntity(new EntityColourFire
                            (graphics, sound, bullet.X, bullet.Y, col));
                    }

                    attackCounter++;
                    if (attackCounter > 1800 / step)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }

            if (attackPhase == 6)
            {
                SetBasicSprite();

                attackCounter++;
                // On the setting that gives 0 the counter reaches 1 on the first frame, so the
                // rest lasts a single frame.
                if (attackCounter > Tools.SwitchForDifficulty(20, 10, 0))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }
        
        /// <summary>
        /// Only phase 0 exists, so the ring fire runs for the whole attack: a ring every 5 frames
        /// whose offset wobbles on a sine and slowly turns.
        /// </summary>
        void Update_Sar1()
        {
            if (attackPhase == 0)
            {
                int period = 5;
                if (timer % period == 0)
                {
                    float val = Tools.GetSine(attackCounter, 0, 15, 15);

                    var sCol = (BulletColor)(5 + attackCounter % 8);

                    sound.PlaySound("sfx-attack3.wav");

                    int num = Tools.SwitchForDifficulty(13, 19, 25);
                    for (int i = 0; i < num; i++)
                    {
                        var bullet = CreateBullet();
                        bullet.SetType(BulletTypes.Round, sCol);
                        bullet.BulletAngle = Tools.DegToRad(val + attackAngle + i * 360f / num);
                        bullet.Speed = 2.25f;
                    }

                    RegisterEntity(new EntityColourFire
                        (graphics, sound, X, Y, sCol));

                    attackCounter++;

                    // Turns only when attackCounter % 30 is 21 to 29, so 9 of every 30 rings add 6
                    // degrees, 54 degrees per 30 rings.
                    if ((attackCounter % 30) > 20) attackAngle += 6;
                }
            }
        }
    }
}
