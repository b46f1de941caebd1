/*
 * Defines the boss enemy "Enma" as an Enemy subclass that supplies its own sprite rows, two attack
 * background layers, a spell portrait and a frame-by-frame bullet pattern for each attack it can
 * run. Update runs the base logic first. It then returns early while no attack is selected or
 * attackWait is positive, advances the shared timer, and calls the Update_ method that matches
 * CurrentAttack. PrepareNextAttack zeroes the shared fields (timer, attackCounter, attackCounter2,
 * attackPhase, angleOffset) and sets attackWait from MoveToInFrames. Each pattern method is a
 * small state machine over those fields, so a pattern can count on starting from zero only through
 * that reset.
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
    public class Enma : Enemy
    {
        /// <summary>
        /// Frames counted since attackWait last reached zero for the current attack. Patterns fire
        /// on timer % n == 0, so this is their shared clock.
        /// </summary>
        int timer;
        /// <summary>
        /// Counts volleys or wait frames inside one attackPhase. Patterns usually set it back to 0
        /// whenever they change phase.
        /// </summary>
        int attackCounter;
        /// <summary>
        /// Counts waves across phases. Some patterns use it as the base angle in degrees, some pick
        /// a spawn corner with it, and some use it to choose the sweep direction.
        /// </summary>
        int attackCounter2;
        /// <summary>
        /// Step of the current pattern's state machine. Each Update_ method gives its own meaning
        /// to the values 0, 1, 2 and so on.
        /// </summary>
        int attackPhase;
        /// <summary>
        /// Degree offset added to every ring that EnmaS4CallBack spawns. Update_EnmS4 rerolls it at
        /// random after each cycle.
        /// </summary>
        float angleOffset;

        /// <summary>
        /// Player position copied at one moment, so a later blast lands where the player was and
        /// not where the player is now.
        /// </summary>
        float player_x, player_y;


        /// <summary>
        /// Name and sprite are set only in Initialize, so an instance built with this constructor
        /// needs Initialize called before use.
        /// </summary>
        public Enma()
        {
        }

        public Enma(GraphicsHelper graphics,
                    SoundHelper sound,
                    Player player,
                    List<GameData.EnemyAtks> attackList,
                    GameSprite.RegisterBulletMethod registerBullet,
                    GameSprite.RegisterEntityMethod registerEntity)
        {
            this.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        public override void Initialize(GraphicsHelper graphics,
                                        SoundHelper sound,
                                        Player player,
                                        List<GameData.EnemyAtks> attackList,
                                        GameSprite.RegisterBulletMethod registerBullet,
                                        GameSprite.RegisterEntityMethod registerEntity)
        {
            // The base setup runs first. The name and the sprite are then set on top of it.
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);

            this.Name = "Enma";

            // Sets the texture and the Basic animation row so the enemy has a sprite before its
            // first update.
            this.SetBasicSprite();
        }

        /// <summary>
        /// Returns two layers in draw order. The first is a still 380x440 image. The second is a
        /// 640x640 overlay that rotates and pulses on top of it.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            BackgroundLayer bg;
            List<BackgroundLayer> bgs = new List<BackgroundLayer>();

            bg = new BackgroundLayer(this.graphics);
            bg.TextureName = "Background/rage_enma1.jpg";
            bg.SourceRectangle = new Rectangle(0, 0, 380, 440);

            bgs.Add(bg);


            // The origin (318, 318) sits near the middle of the 640x640 image, so the layer turns
            // about its own centre at (135, 170). It spins by 0.25 degrees per step with wrapped
            // angle movement, is scaled 1.1, blends additively and varies its opacity around a
            // base of 190.
            bg = new BackgroundLayer(this.graphics);
            bg.TextureName = "Background/rage_enma2.png";
            bg.SourceRectangle = new Rectangle(0, 0, 640, 640);
            bg.Ox = 318; bg.Oy = 318;
            bg.X = 135; bg.Y = 170;
            bg.SetBaseOpacity(190); bg.SpeedOpacity = 400; bg.ExtentOpacity = 32;
            bg.MovetypeAngle = BGMoveTypes.Wrap;
            bg.Angle = 0f; bg.Scale = 1.1f;
            bg.SpeedAngle = Tools.DegToRad(0.25f);
            bg.SpriteBlendType = BlendTypes.Add;

            bgs.Add(bg);


            return bgs;
        }

        /// <summary>
        /// Each value is cast to int and passed to SetAnimation as the animation index, so the
        /// order matters: Basic is 0, GoLeft 1, GoRight 2 and StartCharge 3.
        /// </summary>
        private enum AnimationIndexes { Basic, GoLeft, GoRight, StartCharge }

        /// <summary>
        /// This override sets the texture. The other three sprite methods call base.SetBasicSprite
        /// directly and only switch the animation index.
        /// </summary>
        public override void SetBasicSprite()
        {
            base.SetBasicSprite();

            this.TextureName = "Entities/Enma.png";
            // All four sprite methods pass the same arguments except the AnimationIndexes value,
            // so the sprites differ only by animation index.
            this.SetAnimation(60, 92, 1, 9, 1, (int)AnimationIndexes.Basic, LoopTypes.NoLoop);

            return;
        }

        public override void SetSpriteLeft()
        {
            base.SetBasicSprite();
            this.SetAnimation(60, 92, 1, 9, 1, (int)AnimationIndexes.GoLeft, LoopTypes.NoLoop);
        }

        public override void SetSpriteRight()
        {
            base.SetBasicSprite();
            this.SetAnimation(60, 92, 1, 9, 1, (int)AnimationIndexes.GoRight, LoopTypes.NoLoop);
        }

        /// <summary>
        /// Shows the charge pose. Most attack patterns call this every frame, and Update_EnmS4
        /// calls it in its firing phase.
        /// </summary>
        public void SetSpriteAttack()
        {
            base.SetBasicSprite();
            this.SetAnimation(60, 92, 1, 9, 1, (int)AnimationIndexes.StartCharge, LoopTypes.NoLoop);
        }

        /// <summary>
        /// The portrait path is returned together with a horizontal offset of 65 through ox.
        /// </summary>
        public override string GetSpellPortrait(out int ox)
        {
            ox = 65;
            return "Portraits/Enma.png";
        }

        //****

        public override void Update()
        {
            // The base update runs every frame, even when the checks below return before any
            // pattern runs.
            base.Update();

            // An attackListIndex of -1 means no attack has been selected yet, so no pattern runs.
            if (this.attackListIndex == -1)
            {
                return;
            }

            // timer does not advance while attackWait is positive, so a pattern's timer-based
            // firing starts from 0 only once the movement wait has ended.
            if (this.attackWait > 0)
            {
                return;
            }

            // timer advances in any state once the wait is over. The pattern methods run only in
            // the DuringAttack state.
            this.timer += 1;

            if (this.CurrentState == EnemyStates.DuringAttack)
            {
                // Only the eight listed attacks have handlers. Any other CurrentAttack value
                // advances timer and fires nothing.
                switch (this.CurrentAttack)
                {
                    case GameData.EnemyAtks.Enm1:
                        this.Update_Enm1();
                        break;
                    case GameData.EnemyAtks.Enm2:
                        this.Update_Enm2();
                        break;
                    case GameData.EnemyAtks.Enm3:
                        this.Update_Enm3();
                        break;
                    case GameData.EnemyAtks.EnmS1:
                        this.Update_EnmS1();
                        break;
                    case GameData.EnemyAtks.EnmS2:
                        this.Update_EnmS2();
                        break;
                    case GameData.EnemyAtks.EnmS3:
                        this.Update_EnmS3();
                        break;
                    case GameData.EnemyAtks.EnmS4:
                        this.Update_EnmS4();
                        break;
                    case GameData.EnemyAtks.EnmS5:
                        this.Update_EnmS5();
                        break;
                }
            }

            return;
        }

        public override void PrepareNextAttack()
        {
            // The base call runs before the switch below reads CurrentAttack, so the switch sees
            // the value left by the base method.
            base.PrepareNextAttack();

            // All shared pattern state is cleared here. The Update_ methods depend on starting
            // with phase 0 and with counters at 0.
            this.timer = 0;
            this.attackCounter = 0;
            this.attackCounter2 = 0;
            this.attackPhase = 0;
            this.angleOffset = 0;

            // attackWait is set to the frame count returned by MoveToInFrames for a target point.
            // Enm1 uses the higher point y = 70, EnmS5 the lower y = 220, and every other attack y
            // = 100.
            switch (this.CurrentAttack)
            {
                case GameData.EnemyAtks.Enm1:
                    this.attackWait = MoveToInFrames(190, 70, 30);
                    break;

                case GameData.EnemyAtks.EnmS5:
                    this.attackWait = MoveToInFrames(190, 220, 30);
                    break;

                default:
                    this.attackWait = MoveToInFrames(190, 100, 30);

                    break;
            }
        }

        /// <summary>
        /// Bullet_Ex callback set up by Update_EnmS4. It receives the gold bullet whose property
        /// set carries it, plays a sound and places an explosion at that bullet's position, then
        /// releases three rings of ovals from there.
        /// </summary>
        public void EnmaS4CallBack(Bullet_Ex b_old)
        {
            this.sound.PlaySound("sfx-attack2.wav");

            this.RegisterEntity(new EntityExplosion(this.graphics, this.sound, b_old.X, b_old.Y));

            // Ring size is one of 9, 12 or 16. With 12 the burst is 36 bullets: 12 white, 12 gold
            // and 12 red.
            int count = Tools.SwitchForDifficulty(9, 12, 16);


            // Ring i gets speed 1 + 0.5i, so white moves at 1, gold at 1.5 and red at 2. The three
            // rings spread into nested circles.
            for (int i = 0; i < 3; i++)
            {
                for (int k = 0; k < count; k++)
                {
                    Bullet b = this.CreateBullet_Ex();

                    b.X = b_old.X; b.Y = b_old.Y;

                    BulletColor color = BulletColor.None;

                    switch (i)
                    {
                        case 0:
                            color = BulletColor.White;
                            break;
                        case 1:
                            color = BulletColor.Gold;
                            break;
                        case 2:
                            color = BulletColor.Red;
                            break;
                        default:
                            break;
                    }

                    b.SetType(BulletTypes.Oval, color);

                    // (k + 0.5) puts bullets at half steps, plus angleOffset. With count 12 and
                    // angleOffset 0 they sit at 15, 45, 75 degrees and so on. angleOffset is read
                    // when the callback runs, so a value rerolled between launch and burst is the
                    // one used.
                    b.BulletAngle = Tools.DegToRad(this.angleOffset + (k + 0.5f) * 360f/count);
                    b.Speed = 1 + i * 0.5f;
                }
            }

            return;
        }

        private void Update_EnmS4()
        {
            // Phase 0 fires eight gold shells, one every 10 frames of timer. Phase 1 then waits
            // before the next fan.
            if (this.attackPhase == 0)
            {
                this.SetSpriteAttack();

                if ((this.timer % 10) == 0)
                {
                    this.sound.PlaySound("sfx-attack1.wav");

                    Bullet_Ex b = this.CreateBullet_Ex();

                    // On even waves the fan sweeps 110, 130, ..., 250 degrees. On odd waves it
                    // sweeps back from 250 to 110, because (7 - attackCounter) reverses the order.
                    if ((this.attackCounter2 % 2) == 0)
                    {
                        b.BulletAngle = Tools.DegToRad(110 + this.attackCounter * 20);
                    }
                    else
                    {
                        b.BulletAngle = Tools.DegToRad(110 + (7 - this.attackCounter) * 20);
                    }

                    b.SetType(BulletTypes.Huge, BulletColor.Gold);
                    b.Speed = 4;

                    // The first property set holds only timer = 30. The second makes the shell
                    // vanish, sets speed 0 and attaches EnmaS4CallBack, which spawns the burst at
                    // the shell's position.
                    Bullet_Ex.BulletPropSet bps = new Bullet_Ex.BulletPropSet();
                    bps.timer = 30;
                    b.AddPropSet(bps);

                    bps = new Bullet_Ex.BulletPropSet();
                    bps.vanish = true;
                    bps.speed = 0;
                    bps.callBack = new Bullet_Ex.BulletExCallback(this.EnmaS4CallBack);
                    b.AddPropSet(bps);

                    this.attackCounter++;

                    // When the eighth shot has fired (counter 0 to 7), the counter is reset and
                    // the pattern moves to the waiting phase.
                    if (this.attackCounter > 7)
                    {
                        this.attackCounter = 0;
                        this.attackPhase += 1;
                    }

                }
            }
            else if (this.attackPhase == 1)
            {
                // Pause phase. On its 10th frame the pose goes back to Basic.
                this.attackCounter += 1;

                if (this.attackCounter == 10)
                {
                    this.SetBasicSprite();
                }

                // The pause ends after 61, 51 or 41 frames. The wave count then rises, which flips
                // the sweep direction, and angleOffset is rerolled for the next set of bursts.
                if (this.attackCounter > Tools.SwitchForDifficulty(60, 50, 40))
                {
                    this.attackCounter = 0;
                    this.attackPhase = 0;
                    this.attackCounter2 += 1;

                    this.angleOffset = Tools.GetRandom(360f);
                }
            }

            return;
        }

        /// <summary>
        /// Combines corner rings fired on a slower clock with five-way gold rays every other frame,
        /// placed at a distance that shrinks as the enemy loses HP.
        /// </summary>
        private void Update_EnmS5()
        {
            // Distance at which the rays are placed: base * (1 + 1.25 * (max(0.25, HpPerc) -
            // 0.25)). With base 45 and HpPerc 1 this is 45 * 1.9375 = 87.19. At HpPerc 0.25 or
            // lower it is 45.
            float speed = Tools.SwitchForDifficulty(60, 45, 30) * (
                        1 + 1.25f * (Math.Max(0.25f, this.HpPerc) - 0.25f)
                );

            // attackCounter advances once every 2 frames, so this extra 2 * (90 - attackCounter)
            // starts at 180 and falls to 0 over the first 180 frames of the attack.
            if (this.attackCounter < 90)
            {
                speed += 2 * (90 - this.attackCounter);
            }

            this.SetSpriteAttack();

            // Corner rings fire every 60, 40 or 25 frames.
            var casts = Tools.SwitchForDifficulty(60, 40, 25);

            if ((this.timer % casts) == 0)
            {
                this.sound.PlaySound("sfx-attack1.wav");

                int pellets = Tools.SwitchForDifficulty(45, 55, 60);

                // attackCounter2 % 4 moves the spawn point round the corners (0,0), (380,0),
                // (380,440) and (0,440) in turn. These are the corners of a 380x440 area, the same
                // size as the first background layer.
                int ctr = this.attackCounter2 % 4;

                for (int i = 0; i < pellets; i++)
                {
                    Bullet b = this.CreateBullet();

                    if (ctr == 0)
                    {
                        b.X = 0; b.Y = 0;
                    }
                    else if (ctr == 1)
                    {
                        b.X = 380; b.Y = 0;
                    }
                    else if (ctr == 2)
                    {
                        b.X = 380; b.Y = 440;
                    }
                    else if (ctr == 3)
                    {
                        b.X = 0; b.Y = 440;
                    }

                    b.SetType(BulletTypes.Round2, BulletColor.White);
                    b.Speed = 0.75f;
                    // Each ring is spaced evenly, plus a shift from Tools.GetSine driven by the
                    // wave count, so successive rings are rotated. The turn rate of -1.5 degrees
                    // and the 45 degree limit make each bullet curve.
                    b.BulletAngle = Tools.DegToRad(i * 360f / pellets + Tools.GetSine(this.attackCounter2, 0, 360f, 0.33981f));
                    b.AngleChange = -Tools.DegToRad(1.5f);
                    b.AngleRotLimit = Tools.DegToRad(45f);
                }

                this.attackCounter2 += 1;
            }

            // Every 2 frames five rays go out, 72 degrees apart, starting from attackCounter *
            // 7.56 + 20 degrees. For example, at counter 10 the first ray points at 95.6 degrees.
            if ((this.timer % 2) == 0)
            {
                float angle = this.attackCounter * 7.56f + 20;

                if ((this.timer % 4) == 0)
                {
                    this.sound.PlaySound("sfx-attack3.wav");
                }

                const int rays = 5;
                for (int i = 0; i < rays; i++)
                {
                    Bullet_Ex b;
                    Bullet_Ex.BulletPropSet bps;

                    b = this.CreateBullet_Ex();

                    b.BulletAngle = Tools.DegToRad(angle + i * 360 / rays);
                    b.SetType(BulletTypes.RoundBlend, BulletColor.Gold);

                    // The value named speed is passed to Displace, so it sets how far from the
                    // spawn point the ray bullet is placed.
                    b.Displace(speed);

                    // The first set holds only timer = 120. The second adds a sound and
                    // speedChange of 1/20 per frame.
                    bps = new Bullet_Ex.BulletPropSet();

                    bps.timer = 120;
                    b.AddPropSet(bps);

                    bps = new Bullet_Ex.BulletPropSet();

                    bps.sound = "sfx-attack4.wav";
                    bps.speedChange = 1 / 20f;
                    b.AddPropSet(bps);
                }

                // Besides rotating the rays, this counter drives the shrinking extra distance
                // above.
                this.attackCounter += 1;

            }


            return;
        }

        /// <summary>
        /// Variant of the ray pattern with a distance of base + 50 * HpPerc plus a single (90 -
        /// attackCounter) bonus. Once past the opening it also adds white pellets that travel
        /// inward.
        /// </summary>
        private void Update_EnmS5_old()
        {
            float speed = Tools.SwitchForDifficulty(100, 90, 80) + 50 * this.HpPerc; 
            
            if (this.attackCounter < 90)
            {
                speed += (90 - this.attackCounter);
            }

            this.SetSpriteAttack();

            if ((this.timer % 2) == 0)
            {
                float angle = this.attackCounter * 7.56f + 20;

                if ((this.timer % 4) == 0)
                {
                    this.sound.PlaySound("sfx-attack3.wav");
                }    
                
                const int rays = 5;
                for (int i = 0; i < rays; i++)
                {
                    Bullet_Ex b = this.CreateBullet_Ex();

                    b.BulletAngle = Tools.DegToRad(angle + i * 360 / rays);
                    b.SetType(BulletTypes.RoundBlend, BulletColor.Gold);

                    b.Displace(speed);

                    Bullet_Ex.BulletPropSet bps = new Bullet_Ex.BulletPropSet();

                    bps.timer = 120;
                    b.AddPropSet(bps);

                    bps = new Bullet_Ex.BulletPropSet();

                    bps.sound = "sfx-attack4.wav";
                    bps.speedChange = 1 / 20f;
                    b.AddPropSet(bps);
                }


                // Pellets appear only once attackCounter exceeds 90, and then only on counters
                // whose last digit is 4 to 9. This gives bursts of six ray steps and gaps of four.
                if (this.attackCounter > rays * 18 && (this.attackCounter) % 10 > (rays - 2))
                {
                    

                    const int paira = 2;
                    for (int i = 0; i < paira; i++)
                    {
                        Bullet_Ex b = this.CreateBullet_Ex();

                        b.BulletAngle = Tools.DegToRad(angle + i * 360 / paira);
                        b.SetType(BulletTypes.Pellet, BulletColor.White);

                        // The two pellets, 180 degrees apart, are placed at the ray distance on
                        // the side opposite their heading.
                        b.Displace(speed, b.BulletAngle + Tools.DegToRad(180));

                        b.Speed = Tools.SwitchForDifficulty(1.3f, 1.6f, 2f);

                        Bullet_Ex.BulletPropSet bps = new Bullet_Ex.BulletPropSet();

                        // timer is the distance divided by the pellet speed, truncated. For
                        // example, 100 / 1.6 gives 62. The next property set then makes the pellet
                        // vanish.
                        bps.timer = (int)(speed / b.Speed);
                        b.AddPropSet(bps);

                        bps = new Bullet_Ex.BulletPropSet();
                        bps.vanish = true;
                        b.AddPropSet(bps);
                    }

                }

                this.attackCounter += 1;

            }

            return;
        }
        //****

        private void Update_EnmS3()
        {
            // Every 8 frames two card clusters fire from points 120 left and right of, and 50
            // below, where CreateBullet places them. Phase 0 adds one ring of lasers, and phase 1
            // waits.
            this.SetSpriteAttack();

            if ((this.timer % 8) == 0)
            {
                this.sound.PlaySound("sfx-attack4.wav");

                int count = Tools.SwitchForDifficulty(4, 5, 6);

                for (int j = 0; j < 2; j++)
                {
                    for (int i = 0; i < count; i++)
                    {
                        Bullet b = this.CreateBullet();

                        b.X += 120 * (j == 0 ? 1 : -1); b.Y += 50;
                        // 360 / count uses integer division: 90, 72 or 60 degrees. The 11.823
                        // degree step per wave rotates each cluster.
                        b.BulletAngle = Tools.DegToRad(i * 360 / count + this.attackCounter2 * 11.823f);

                        // Even-index cards are slow and gold and turn one way. Odd-index cards are
                        // faster and orange and turn the other way. The 90 degree limit bounds the
                        // turning of both.
                        if ((i % 2) == 0)
                        {
                            b.SetType(BulletTypes.Card, BulletColor.Gold);
                            b.Speed = 0.75f;
                            b.AngleChange = Tools.DegToRad(0.075f);
                        }
                        else
                        {
                            b.SetType(BulletTypes.Card, BulletColor.Orange);
                            b.Speed = 1.25f;
                            b.AngleChange = -Tools.DegToRad(0.075f);
                        }


                        b.AngleRotLimit = Tools.DegToRad(90);
                    }
                }

                // The two flash effects are placed at the enemy's own X and Y plus 120 or minus
                // 120 and 50, matching the card offsets above.
                this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, this.X + 120, this.Y + 50, BulletColor.White));
                this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, this.X - 120, this.Y + 50, BulletColor.White));

                this.attackCounter2 += 1;
            }


            if (this.attackPhase == 0)
            {
                // The GetAngle result is passed to DegToRad below, so it is used in degrees here.
                float center = Tools.GetAngle(this.X, this.Y, this.player.X, this.player.Y);

                int lasers = Tools.SwitchForDifficulty(22, 30, 38);


                for (int i = 0; i < lasers; i++)
                {
                    Laser_Enm_Ama b = new Laser_Enm_Ama(this.graphics, this.sound);

                    b.X = this.X; b.Y = this.Y;
                    // The (i + 0.5) half step puts the player's direction midway between two
                    // lasers. With 30 lasers the spacing is 12 degrees and the nearest lasers sit
                    // 6 degrees either side.
                    b.BulletAngle = Tools.DegToRad(center + (i + 0.5f) * (360f / lasers));
                    // Unwipable is set on each laser, and the laser sound plays once per laser in
                    // the same frame.
                    b.Unwipable = true;

                    this.RegisterBullet(b);

                    this.sound.PlaySound("sfx-laser1-a1.wav");
                }


                this.attackPhase += 1;
            }
            else if (this.attackPhase == 1)
            {
                this.attackCounter += 1;

                // The lasers come back after 481 frames, when phase 1 resets to phase 0.
                if (this.attackCounter > 60 * 8)
                {
                    this.attackCounter = 0;
                    this.attackPhase = 0;
                }
            }


            return;
        }

        /// <summary>
        /// Six-step cycle: move, wait, mark the player, wait, blast at the mark, wait again. Every
        /// step is counted in frames by attackCounter.
        /// </summary>
        private void Update_EnmS1()
        {
            if (this.attackPhase == 0)
            {
                // Starts a random move. Its fourth argument varies between 75 and 175 by adding
                // Tools.GetRandom(100).
                this.MoveRandom(80, 40, 2, 75 + Tools.GetRandom(100), true);

                this.attackPhase += 1;
            }
            else if (this.attackPhase == 1)
            {
                this.attackCounter += 1;

                // The move gets 41 frames before the target is marked.
                if (this.attackCounter > 40)
                {
                    this.attackCounter = 0;
                    this.attackPhase += 1;
                }
            }
            else if (this.attackPhase == 2)
            {
                // This snapshot is the blast point used in phase 4, whatever the player does
                // during the warning phase.
                this.player_x = player.X;
                this.player_y = player.Y;

                this.sound.PlaySound("sfx-charge1.wav.wav");

                this.RegisterEntity(new EntityMarkerSymbol(this.graphics, this.sound, this.player.X, this.player.Y));

                this.attackPhase++;
            }
            else if (this.attackPhase == 3)
            {
                this.attackCounter += 1;

                // Warning delay between the marker and the blast: 71, 56 or 41 frames.
                if (this.attackCounter > Tools.SwitchForDifficulty(70, 55, 40))
                {
                    this.attackCounter = 0;
                    this.attackPhase += 1;
                }
            }
            else if (this.attackPhase == 4)
            {
                this.sound.PlaySound("sfx-laser1-a1.wav");
                this.sound.PlaySound("sfx-attack1.wav");


                // Three rings share the same angle grid. The first loop spawns a pellet at every
                // index, the gold rounds use every 2nd index and the red large bullets every 3rd.
                // With count 42 this makes 42, 21 and 14 bullets.
                int count = Tools.SwitchForDifficulty(36, 42, 48);

                for (int i = 0; i < count; i++)
                {
                    if (i % 1 == 0)
                    {
                        Bullet b = this.CreateBullet();

                        b.X = this.player_x; b.Y = this.player_y;
                        b.BulletAngle = Tools.DegToRad(i * 360f / count);
                        b.SetType(BulletTypes.Pellet, BulletColor.White);

                        b.Speed = 1.5f;
                    }
                }

                for (int i = 0; i < count; i++)
                {
                    if (i % 2 == 0)
                    {
                        Bullet b = this.CreateBullet();

                        b.X = this.player_x; b.Y = this.player_y;
                        b.BulletAngle = Tools.DegToRad(i * 360f / count);
                        b.SetType(BulletTypes.Round, BulletColor.Gold);

                        b.Speed = 1;
                    }
                }

                for (int i = 0; i < count; i++)
                {
                    if (i % 3 == 0)
                    {
                        Bullet b = this.CreateBullet();

                        b.X = this.player_x; b.Y = this.player_y;
                        b.BulletAngle = Tools.DegToRad(i * 360f / count);
                        b.SetType(BulletTypes.RoundLarge, BulletColor.Red);

                        b.Speed = 0.8f;
                    }
                }

                this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, this.player_x, this.player_y, BulletColor.White));
                this.RegisterEntity(new EntityExplosion(this.graphics, this.sound, this.player_x, this.player_y));


                this.attackPhase += 1;
            }
            else if (this.attackPhase == 5)
            {
                this.attackCounter += 1;

                // The recovery wait before the next move is 71, 53 or 33 frames.
                if (this.attackCounter > Tools.SwitchForDifficulty(70, 52, 32))
                {
                    this.attackCounter = 0;
                    this.attackPhase = 0;
                }
            }          

            return;
        }


        /// <summary>
        /// Phase 0 grows outlines around a stored player position. Independently, from timer 90
        /// onward three timed emitters fire twin pellets, an aimed huge bullet and rings of red
        /// lasers.
        /// </summary>
        private void Update_EnmS2()
        {
            this.SetSpriteAttack();

            if (this.attackPhase == 0)
            {
                if ((this.timer % 10) == 0)
                {
                    // The player position is copied only on the first wave, so all nine outlines
                    // share one centre.
                    if (this.attackCounter == 0)
                    {
                        this.player_x = player.X;
                        this.player_y = player.Y;
                    }

                    const int count = 4;

                    float y1 = Tools.SwitchForDifficulty(90, 80, 70);
                    // Side length grows by y1 each wave. With the middle values 80 and 95 it goes
                    // 95, 175, ..., 735 over attackCounter 0 to 8.
                    float y = y1 * this.attackCounter + Tools.SwitchForDifficulty(120, 95, 70);
                    float x = 24;

                    this.sound.PlaySound("sfx-attack1.wav");

                    for (int j = 0; j < count; j++)
                    {
                        // Each of the four rows has ceil(y / 24) bullets, because i is compared
                        // with the float y / x. For y = 95 that is 4 bullets, at offsets -47.5,
                        // -23.5, 0.5 and 24.5.
                        for (int i = 0; i < y / x; i++)
                        {
                            Bullet_Ex b = this.CreateBullet_Ex();

                            b.SetType(BulletTypes.RoundBlend, BulletColor.Gold);

                            b.X = this.player_x; b.Y = this.player_y;

                            float a = 0;

                            switch (j)
                            {
                                case 0: a = 0; break;
                                case 1: a = Tools.PI_2; break;
                                case 2: a = Tools.PI_1; break;
                                case 3: a = Tools.PI_3; break;
                            }

                            // Each row is pushed out by half the side length along its offset a
                            // and then spread 24 units apart across it, so the four rows form the
                            // outline's edges.
                            b.Displace(y / 2, a);
                            b.Displace(-y / 2 + i * x, a + Tools.PI_2);

                            Bullet_Ex.BulletPropSet bps;

                            // Each bullet keeps its first settings for 240 frames, and the second
                            // property set then makes it vanish.
                            bps = new Bullet_Ex.BulletPropSet();
                            bps.timer = 240;
                            b.AddPropSet(bps);

                            bps = new Bullet_Ex.BulletPropSet();
                            bps.vanish = true;
                            b.AddPropSet(bps);

                            this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, b.X, b.Y, b.BulletColor));

                        }
                    }

                    this.attackCounter += 1;

                    // Nine waves (counter 0 to 8) fire 10 frames apart. Phase 1 then waits 241
                    // frames before a new snapshot.
                    if (this.attackCounter > 8)
                    {
                        this.attackCounter = 0;
                        this.attackPhase++;
                    }
                }
            }
            else if (this.attackPhase == 1)
            {
                this.attackCounter += 1;

                if (this.attackCounter > 240)
                {
                    this.attackCounter = 0;
                    this.attackPhase = 0;
                }
            }

            // The twin pellets begin once timer reaches 90 and fire every 10, 9 or 8 frames. Their
            // heading advances 17 degrees per pair, with the second pellet opposite the first.
            if (this.timer >= 90 && (this.timer % Tools.SwitchForDifficulty(10, 9, 8)) == 0)
            {
                this.sound.PlaySound("sfx-attack3.wav");

                for (int i = 0; i < 2; i++)
                {
                    Bullet b = this.CreateBullet();

                    b.SetType(BulletTypes.Pellet, BulletColor.White);
                    b.BulletAngle = Tools.DegToRad(this.attackCounter2 * 17 + (i==0 ? 180 : 0));
                    // The displacement angle is twice the heading, so the spawn points move round
                    // the 75-unit circle at a different rate than the heading.
                    b.Displace(75, b.BulletAngle * 2);
                    b.Speed = 1.5f;

                    this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, b.X, b.Y, b.BulletColor));
                }


                this.attackCounter2 += 1;

            }

            if (this.timer >= 90 && (this.timer % Tools.SwitchForDifficulty(220, 200, 180)) == 0)
            {
                this.sound.PlaySound("sfx-attack1.wav");

                Bullet b = this.CreateBullet();

                b.SetType(BulletTypes.Huge, BulletColor.Yellow);
                // The huge bullet aims at the player's current position.
                b.BulletAngle = Tools.GetAngle(this.X, this.Y, player.X, player.Y);
                b.Speed = 2;

                this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, b.X, b.Y, b.BulletColor));
            }

            // Every 120 frames from timer 90 onward, two rings of red lasers start 100 units right
            // and left of the enemy. They start at speed 0, gain 0.1 per frame and are capped at
            // 4.
            if (this.timer >= 90 && (this.timer % 120) == 0)
            {
                int count = Tools.SwitchForDifficulty(20, 22, 24);

                this.sound.PlaySound("sfx-laser1-a1.wav");

                for (int i = 0; i < count; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        Laser l = new Laser(this.graphics, BulletColor.Red, true, 0.05f, 0f, 0.15f, 0.4f, -1, 60, 0);

                        l.SetOriginAtEnd();

                        l.X = this.X + (j == 0 ? 1 : -1) * 100; l.Y = this.Y;
                        l.Speed = 0;
                        l.SpeedChange = 0.1f;
                        l.SpeedLimit = 4f;
                        // 360 / count uses integer division, so with 22 lasers the step is 16
                        // degrees and the ring covers 0 to 336 degrees.
                        l.BulletAngle = Tools.DegToRad(i * 360 / count);

                        this.RegisterBullet(l);

                        this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, this.X, this.Y, BulletColor.Red));
                    }
                }
            }
        }

        /// <summary>
        /// Rows of black square blocks fall from above the top edge on a slow clock. Between them,
        /// phase 0 spins out white ovals, and phase 1 pauses after a random move.
        /// </summary>
        private void Update_Enm3()
        {
            // Blocks drop every 150, 120 or 95 frames.
            if ((this.timer % Tools.SwitchForDifficulty(150, 120, 95)) == 0)
            {
                float size = 75;
                // Each block side holds size / 6 = 12.5 spacing, so j takes 0, 12.5, ..., 62.5.
                // That is 6 bullets per side and 24 per block.
                float bullet_aabb = size / 6;

                float x_inc = size + 40;
                float min_x = 0;

                // Starting up to 100 units left of 0 shifts the grid at random. With an offset of
                // 0 the blocks start at 0, 115, 230 and 345, giving 4 blocks. With 100 they start
                // at -100, 15, 130, 245 and 360, giving 5.
                float help = min_x - Tools.GetRandom(100);

                this.sound.PlaySound("sfx-attack1.wav");

                while (help < 380)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        for (float j = 0; j < size; j += bullet_aabb)
                        {
                            Bullet b = this.CreateBullet();

                            b.X = help + size/2;
                            // The centre is half a block above the top. OutOfBoundsMargin = size
                            // lets these bullets exist outside the bounds before they fall in.
                            b.Y = -size/2;
                            b.OutOfBoundsMargin = size;
                            b.BulletAngle = Tools.DegToRad(180);

                            b.SetType(BulletTypes.Round, BulletColor.Black);
                            b.Speed = 1.25f + Tools.SwitchForDifficulty(0, 0.25f, 0.5f);


                            float a = 0;
                            switch (i)
                            {
                                case 0: a = 0; break;
                                case 1: a = Tools.PI_2; break;
                                case 2: a = Tools.PI_1; break;
                                case 3: a = Tools.PI_3; break;
                            }
                            // Sides are laid out relative to the 180 degree heading, so every
                            // block keeps its square shape while it moves.
                            a += b.BulletAngle;

                            b.Displace(size / 2f, a + Tools.PI_2);
                            b.Displace(j - size /2f, a);
                        }
                    }

                    help += x_inc;
                }
            }

            if (this.attackPhase == 0)
            {
                if ((this.timer % 2) == 0)
                {
                    this.sound.PlaySound("sfx-attack3.wav");

                    // Every 2 frames p ovals (4, 6 or 8) fire, evenly spaced. The ring turns
                    // 15.482 degrees per volley.
                    int p = Tools.SwitchForDifficulty(4, 6, 8);

                    for (int i = 0; i < p; i++)
                    {
                        Bullet b = this.CreateBullet();

                        b.SetType(BulletTypes.Oval, BulletColor.White);
                        b.BulletAngle = Tools.DegToRad(attackCounter * 15.482f + i * 360f / p);

                        b.Speed = 1.5f;
                        // Spawn distance grows by 2 per volley, up to 100 at counter 50, so later
                        // ovals start farther out.
                        b.Displace(attackCounter * 2, Tools.DegToRad(45 + i * 360f / p));

                        this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, b.X, b.Y, BulletColor.White));
                    }



                    this.attackCounter += 1;

                    // After 51 volleys (102 frames) the enemy starts a random move at its current
                    // Y, and phase 1 waits 111 frames.
                    if (this.attackCounter > 50)
                    {
                        this.attackCounter = 0;
                        this.attackPhase += 1;

                        this.MoveRandom(60, 40, 1.5f, this.Y, true);
                    }
                    
                }
            }
            else if(this.attackPhase == 1)
            {
                this.attackCounter += 1;

                if (this.attackCounter > 110)
                {
                    this.attackCounter = 0;
                    this.attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Five-phase sequence: a burst of four rotated square outlines, a 21-frame wait, a second
        /// burst turning the other way, another wait, then a 101-frame rest.
        /// </summary>
        private void Update_Enm2_old3()
        {
            if (this.attackPhase == 0 || this.attackPhase == 2)
            {
                float length = 100;
                // Spacing 25, 20 or 16.667 gives 4, 5 or 6 bullets on each 100-unit side.
                float bullet_aabb = Tools.SwitchForDifficulty(25f, 20f, 16.667f);

                this.sound.PlaySound("sfx-attack1.wav");

                for (int j = 0; j < 4; j++)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        for (float k = 0; k < length; k += bullet_aabb)
                        {
                            Bullet_Ex b = this.CreateBullet_Ex();

                            b.BulletAngle = Tools.DegToRad(j * 90 + attackCounter2) + (this.attackPhase == 2 ? 45 : 0);

                            BulletColor color = (BulletColor)(j % 2 == 0 ? 2 : 15);

                            b.SetType(BulletTypes.Round, color);
                            // Bullets start at speed 4 and slow by 0.1 per frame down to 0, so
                            // each square expands and then stops.
                            b.Speed = 4f;
                            b.SpeedChange = -0.1f;
                            b.SpeedLimit = 0;


                            float a = 0;
                            switch (i)
                            {
                                case 0: a = 0; break;
                                case 1: a = Tools.PI_2; break;
                                case 2: a = Tools.PI_1; break;
                                case 3: a = Tools.PI_3; break;
                            }
                            a += b.BulletAngle;

                            b.Displace(length / 2f, a + Tools.PI_2);
                            b.Displace(k - length / 2f, a);


                            Bullet_Ex.BulletPropSet bps;

                            bps = new Bullet_Ex.BulletPropSet();
                            bps.timer = 80;
                            b.AddPropSet(bps);

                            bps = new Bullet_Ex.BulletPropSet();

                            // After 80 frames each bullet turns 1.5 degrees per frame, clockwise
                            // or the other way depending on phase. It accelerates by 0.01 up to 2.
                            // Its turn limit runs from 45 degrees at k = 0 to nearly 135 at the
                            // far end of the side.
                            bps.angleChange = Tools.DegToRad(1.5f) * (this.attackPhase == 2 ? -1 : 1);
                            bps.angleRotLimit = Tools.DegToRad(45 + 90 * (k/length));

                            bps.speedChange = 1f/100f;
                            bps.speedLimit = 2;

                            bps.sound = "sfx-attack4.wav";
                            b.AddPropSet(bps);


                            this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, b.X, b.Y, BulletColor.White));
                        }
                    }
                }


                this.attackPhase += 1;
            }
            else if (this.attackPhase == 1 || this.attackPhase == 3)
            {
                this.attackCounter += 1;

                if (this.attackCounter > 20)
                {
                    this.attackCounter = 0;
                    this.attackPhase += 1;
                }
            }
            else if (this.attackPhase == 4)
            {
                this.attackCounter += 1;

                if (this.attackCounter > 100)
                {
                    this.attackCounter = 0;
                    this.attackPhase = 0;

                    // Before the next cycle attackCounter2 is set to a random whole number, which
                    // shifts the squares' angle.
                    this.attackCounter2 = (int)(Tools.GetRandom() * 10 - 5);
                }
            }
        }

        /// <summary>
        /// While phase 0 runs, every 30, 20 or 15 frames a four-sided frame of still bullets
        /// appears near the enemy at a random offset, turned toward the player. After 60 frames its
        /// bullets speed up outward.
        /// </summary>
        private void Update_Enm2_old2()
        {
            if (this.attackPhase == 0)
            {
                float length = 180;

                const int linecount = 6;

                if ((this.timer % Tools.SwitchForDifficulty(30, 20, 15)) == 0)
                {
                    // Offsets are 100 - 200 * GetRandom() horizontally and 25 - 50 * GetRandom()
                    // vertically, measured from the enemy.
                    float offx = 100 - 100 * 2 * Tools.GetRandom();
                    float offy = 25 - 25 * 2 * Tools.GetRandom();

                    this.sound.PlaySound("sfx-attack2.wav");

                    for (int i = 0; i < 4; i++)
                    {
                        for (int j = 0; j < linecount; j++)
                        {
                            Bullet_Ex b = this.CreateBullet_Ex();

                            b.X = this.X + offx;
                            b.Y = this.Y + offy;

                            BulletColor color = (BulletColor)(this.attackCounter % 2 == 0 ? 5 : 15);

                            b.SetType(BulletTypes.RoundBlend, color);
                            b.Speed = 0;

                            float a = 0;
                            switch (i)
                            {
                                case 0: a = 0; break;
                                case 1: a = Tools.PI_2; break;
                                case 2: a = Tools.PI_1; break;
                                case 3: a = Tools.PI_3; break;
                            }

                            a += Tools.GetAngle(b.X, b.Y, this.player.X, this.player.Y);

                            b.Displace(length / 2f, a + Tools.PI_2);
                            b.Displace(j * (length / linecount) - length / 2f, a);
                            // Each bullet's heading is a plus the Tools.PI_2 offset, the same
                            // direction its side was pushed out, so every side moves off as one
                            // line.
                            b.BulletAngle = a + Tools.PI_2;


                            Bullet_Ex.BulletPropSet bps;

                            bps = new Bullet_Ex.BulletPropSet();
                            bps.timer = 60;
                            b.AddPropSet(bps);


                            bps = new Bullet_Ex.BulletPropSet();

                            // Speed limits run from 0.5 to 1.2 across each side. Odd volleys
                            // reverse the order, so the lines lean one way and then the other.
                            if (this.attackCounter % 2 == 0)
                            {
                                bps.speedLimit = 0.5f + (j * 0.7f) / linecount;
                            }
                            else
                            {
                                bps.speedLimit = 0.5f + ((linecount - j) * 0.7f) / linecount;
                            }
                            // Dividing by 60 means every bullet reaches its own limit 60 frames
                            // after the waiting set ends.
                            bps.speedChange = bps.speedLimit / (60);

                            bps.sound = "sfx-attack4.wav";
                            b.AddPropSet(bps);


                            this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, b.X, b.Y, color));
                        }
                    }

                    this.attackCounter += 1;
                }
            }
        }

        /// <summary>
        /// Phase 0 never ends here. Every 8, 7 or 6 frames it fires 48 bullets: 2 pairs times 2
        /// sides times 4 directions times 3.
        /// </summary>
        private void Update_Enm1()
        {
            if (this.attackPhase == 0)
            {
                float base_width = Tools.SwitchForDifficulty(40, 42, 44);

                if ((this.timer % Tools.SwitchForDifficulty(8, 7, 6)) == 0)
                {
                    this.sound.PlaySound("sfx-attack3.wav");

                    for (int pair = 0; pair < 2; pair++)
                    {
                        for (int side = 0; side < 2; side++)
                        {
                            for (int dir = 0; dir < 4; dir++)
                            {
                                for (int pair_count = 3, i = 0; i < pair_count; i++)
                                {
                                    // da is 22.5 degrees, so each volley turns the pattern by 22.5
                                    // degrees.
                                    float da = 45f / 2;

                                    Bullet b = this.CreateBullet();
                                    b.BulletAngle = Tools.DegToRad(da * this.attackCounter);

                                    if (side == 1)
                                    {
                                        // Side 1 adds 90 - da / 2 = 78.75 degrees, and pair 1 adds
                                        // 180 degrees on top.
                                        b.BulletAngle += Tools.DegToRad(90 - da / 2);
                                    }

                                    if (pair == 1)
                                    {
                                        b.BulletAngle += Tools.DegToRad(180);
                                    }

                                    // The colour alternates by volley parity, using the enum
                                    // values cast from 2 and 15.
                                    BulletColor color = (BulletColor)(this.attackCounter % 2 == 0 ? 2 : 15);

                                    b.SetType(BulletTypes.Round, color);
                                    b.Speed = 4; //set speed last

                                    float a = 0;
                                    switch (dir)
                                    {
                                        case 0: a = 0; break;
                                        case 1: a = Tools.PI_2; break;
                                        case 2: a = Tools.PI_1; break;
                                        case 3: a = Tools.PI_3; break;
                                    }
                                    a += b.BulletAngle;

                                    b.Displace(base_width / 2f, a + Tools.PI_2);
                                    // Three bullets per direction sit at i * width / 3 - width /
                                    // 2. With width 42 that is -21, -7 and 7.
                                    b.Displace(i * (base_width / pair_count) - base_width / 2f, a);

                                    this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, b.X, b.Y, BulletColor.White));
                                }
                            }
                        }
                    }

                    this.attackCounter += 1;
                }
            }
        }

        /// <summary>
        /// Same layout as Update_Enm1, but with a 75-unit width, a 25, 20 or 15 frame interval and
        /// a 13.445 degree turn per volley. Speed alternates between 1 and 2 with volley parity.
        /// </summary>
        private void Update_Enm2_old()
        {
            if (this.attackPhase == 0)
            {
                float base_width = 75;

                if ((this.timer % Tools.SwitchForDifficulty(25, 20, 15)) == 0)
                {
                    this.sound.PlaySound("sfx-attack3.wav");

                    for (int pair = 0; pair < 2; pair++)
                    {
                        for (int side = 0; side < 2; side++)
                        {
                            for (int dir = 0; dir < 4; dir++)
                            {
                                for (int pair_count = 3, i = 0; i < pair_count; i++)
                                {
                                    float da = 13.445f;

                                    Bullet b = this.CreateBullet();
                                    b.BulletAngle = Tools.DegToRad(da * this.attackCounter);

                                    if (side == 1)
                                    {
                                        b.BulletAngle += Tools.DegToRad(90 - da / 2);
                                    }

                                    if (pair == 1)
                                    {
                                        b.BulletAngle += Tools.DegToRad(180);
                                    }

                                    BulletColor color = (BulletColor)(this.attackCounter % 2 == 0 ? 2 : 15);

                                    b.SetType(BulletTypes.Round, color);
                                    b.Speed = this.attackCounter % 2 == 0 ? 1 : 2; //set speed last

                                    float a = 0;
                                    switch (dir)
                                    {
                                        case 0: a = 0; break;
                                        case 1: a = Tools.PI_2; break;
                                        case 2: a = Tools.PI_1; break;
                                        case 3: a = Tools.PI_3; break;
                                    }
                                    a += b.BulletAngle;

                                    b.Displace(base_width / 2f, a + Tools.PI_2);
                                    b.Displace(i * (base_width / pair_count) - base_width / 2f, a);

                                    this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, b.X, b.Y, BulletColor.White));
                                }
                            }
                        }
                    }

                    this.attackCounter += 1;
                }
            }
        }
        /// <summary>
        /// Phase 0 is a 60-frame charge. Phase 1 fires two mirrored spirals for the rest of the
        /// attack.
        /// </summary>
        private void Update_Enm2()
        {
            if (this.attackPhase == 0)
            {
                this.SetSpriteAttack();

                this.attackCounter += 1;

                if (this.attackCounter == 1)
                {
                    this.sound.PlaySound("sfx-charge2.wav.wav");
                }

                // When the charge ends attackCounter2 becomes a random whole degree from 0 to 360
                // and serves as the base angle of both spirals.
                if (this.attackCounter >= 60)
                {
                    this.attackCounter = 0;
                    this.attackPhase += 1;

                    this.attackCounter2 = (int) Tools.GetRandom(360);
                }
            }
            else if (this.attackPhase == 1)
            {
                float base_width = 25;

                int wait = Tools.SwitchForDifficulty(6, 5, 4);

                if ((this.timer % wait) == 0)
                {
                    this.sound.PlaySound("sfx-attack2.wav");

                    for (int spiral = 0; spiral < 2; spiral++)
                    {
                        // Spiral 1 is skipped whenever timer is a multiple of 2 * wait, so it
                        // fires on every other volley only.
                        if (spiral == 1 && (this.timer % (wait * 2)) == 0)
                        {
                            continue;
                        }

                        for (int pair = 0; pair < 2; pair++)
                        {
                            for (int dir = 0; dir < 4; dir++)
                            {
                                for (int pair_count = 3, i = 0; i < pair_count; i++)
                                {
                                    float da = 15.53f;

                                    Bullet b = this.CreateBullet();
                                    // Spiral 1 turns at half the rate, and its whole angle, base
                                    // included, is negated, so it mirrors spiral 0. With a base of
                                    // 30 and counter 2 the angles are 61.06 and -45.53 degrees.
                                    b.BulletAngle = Tools.DegToRad(this.attackCounter2 + da * this.attackCounter * (spiral == 0 ? 1 : 0.5f)) * (spiral == 0 ? 1 : -1);

                                    if (pair == 1)
                                    {
                                        b.BulletAngle += Tools.DegToRad(180);
                                    }

                                    BulletColor color = (BulletColor)(spiral == 0 ? 2 : 15);

                                    b.SetType(BulletTypes.Round, color);


                                    // The fast spiral moves at 4, 5 or 6 and the slow one at 1.5,
                                    // 2 or 2.5, so the two separate into inner and outer streams.
                                    if (spiral == 0)
                                    {
                                        b.Speed = Tools.SwitchForDifficulty(4, 5, 6);
                                    }
                                    else
                                    {
                                        b.Speed = Tools.SwitchForDifficulty(1.5f, 2, 2.5f);
                                    }


                                    float a = 0;
                                    switch (dir)
                                    {
                                        case 0: a = 0; break;
                                        case 1: a = Tools.PI_2; break;
                                        case 2: a = Tools.PI_1; break;
                                        case 3: a = Tools.PI_3; break;
                                    }
                                    a += b.BulletAngle;

                                    b.Displace(base_width / 2f, a + Tools.PI_2);
                                    // Three bullets per direction across a 25-unit width, at
                                    // offsets -12.5, -4.17 and 4.17.
                                    b.Displace(i * (base_width / pair_count) - base_width / 2f, a);

                                    this.RegisterEntity(new EntityColourFire(this.graphics, this.sound, b.X, b.Y, BulletColor.White));
                                }
                            }
                        }
                    }

                    // The counter advances once per firing frame, not once per frame, so the
                    // spiral turns 15.53 degrees per volley.
                    this.attackCounter += 1;
                }
            }
        }
    }
}
