/*
 * Drives a boss enemy: each frame Update runs the shared enemy update and checks that an attack is
 * active and its lead-in wait is over. If so, it advances a frame counter and hands control to one
 * private pattern method, chosen by CurrentAttack. The pattern methods are small state machines
 * sharing timer, attackCounter and attackPhase, which PrepareNextAttack zeroes before each attack,
 * along with a few per-attack fields. They spawn bullets, property-set sequences, lasers and
 * effect entities through base-class helpers, and two of them create helper shooter entities that
 * StopAttack disposes. The graphics methods pick the sprite variant, the spell portrait and the
 * attack backgrounds.
 */
using System;
using System.Collections.Generic;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Enemies
{
    /// <summary>
    /// Boss whose attacks are picked from the GameData.EnemyAtks values handled in Update; an
    /// attack value with no case there leaves the boss firing nothing during that attack.
    /// </summary>
    public class Herelia : Enemy
    {
        #region ### Attributes ###

        /// <summary>
        /// Frames of the current attack, counted only when Update gets past its guards;
        /// PrepareNextAttack zeroes it, so the first pattern frame sees 1, and a test like timer %
        /// 60 == 0 first fires on frame 60.
        /// </summary>
        private int timer;
        /// <summary>
        /// Every pattern reuses this for two jobs: counting waiting frames inside a phase and
        /// counting volleys fired in a phase. Each phase that uses it sets it back to 0 before
        /// moving on.
        /// </summary>
        private int attackCounter;
        /// <summary>
        /// Step of the current pattern's state machine; PrepareNextAttack sets it to 0, and each
        /// pattern advances or loops it itself.
        /// </summary>
        private int attackPhase;
        /// <summary>
        /// Base angle in degrees for rings and spirals; PrepareNextAttack sets it to 1, and most
        /// patterns replace it with a random value in phase 0.
        /// </summary>
        private float attackAngle;
        /// <summary>
        /// Flag that patterns flip after a volley; PrepareNextAttack leaves it alone, so its value
        /// carries from one attack into the next.
        /// </summary>
        private bool attackDirection;
        /// <summary>
        /// Counter used by HerS5 and HerS7; PrepareNextAttack does not reset it, so HerS7's
        /// 60-frame lead-in applies only while the counter starts at 60 or below. A value left by
        /// HerS7 makes HerS5 count that many frames with zero SpeedX before its first move.
        /// </summary>
        private int moveCounter;

        /// <summary>
        /// Centre of the circle that HerS3 keeps free of bullets; chosen in its phase 0 and read
        /// again in phase 2.
        /// </summary>
        private float attackX;
        private float attackY;

        /// <summary>
        /// Which of the four dash directions HerS8 uses, 0 to 3; reset to 0 per attack and advanced
        /// modulo 4 when a run of dashes reaches its edge.
        /// </summary>
        private int HerS8_attackpattern;
        /// <summary>
        /// Frames HerS8 waits between dashes; set to 90 in its phase 0 and recomputed from TimeLeft
        /// at each change of direction.
        /// </summary>
        private int HerS8_waitTime;
        /// <summary>
        /// Colour the next HerS8 dash gives its bullets; starts at Yellow each attack and steps up
        /// the BulletColor enum, wrapping from Brown back to Red.
        /// </summary>
        private BulletColor HerS8_bulletColor;

        /// <summary>
        /// Curve direction for the homing ovals of Update_HerS9_old; reset to false per attack and
        /// flipped after each run of waves.
        /// </summary>
        private bool HerS9_HomeDirection;
        /// <summary>
        /// Spin direction of the HerS9 laser fan; flipped after each cast and not reset by
        /// PrepareNextAttack.
        /// </summary>
        private bool HerS9_SpiralDirection;

        /// <summary>
        /// Helper shooters created by HerS6 and HerS7, index 0 on the left and index 1 on the
        /// right; the patterns read their X and Y as bullet origins, and StopAttack disposes them.
        /// </summary>
        private List<EntityShooter> shooters;

        #endregion

        #region ### Constructors ###

        /// <summary>
        /// Performs no setup; the other constructor, or a later Initialize call, supplies the
        /// helpers and the sprite.
        /// </summary>
        public Herelia() { }

        /// <summary>
        /// Runs the full setup at construction by passing every argument on to Initialize.
        /// </summary>
        public Herelia(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, RegisterBulletMethod registerBullet, RegisterEntityMethod registerEntity)
        {
            Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        #endregion

        #region ### Initialize ###

        /// <summary>
        /// Runs the base setup first, then names the enemy and applies the default texture and
        /// animation on top of it.
        /// </summary>
        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, RegisterBulletMethod registerBullet, RegisterEntityMethod registerEntity)
        {
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);

            this.Name = "Herelia";
            SetBasicSprite();
        }

        #endregion

        #region ### Graphics ###

        /// <summary>
        /// Builds two layers from the same 380 by 440 region of one texture: a plain copy, and a
        /// second copy over it that carries opacity and scale animation values.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            BackgroundLayer b;
            List<BackgroundLayer> r = new List<BackgroundLayer>();

            b = new BackgroundLayer(graphics);
            b.TextureName = "Background/rage_herelia.jpg";
            b.SourceRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, 380, 440);
            r.Add(b);

            b = new BackgroundLayer(graphics);
            b.TextureName = "Background/rage_herelia.jpg";
            b.SourceRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, 380, 440);
            // Origin and position are both set to the centre of the region, 190 by 220, so this
            // layer lines up with the first while its scale is applied about the middle of the
            // picture.
            b.Ox = 380 / 2;
            b.Oy = 440 / 2;
            b.X = 380 / 2;
            b.Y = 440 / 2;
            // Opacity starts from a base of 60 with speed, extent and frame-offset values, and
            // scale starts at 1.25 with its own speed and extent; the first layer sets none of
            // these.
            b.SetBaseOpacity(60);
            b.SpeedOpacity = 280;
            b.ExtentOpacity = 35;
            b.FrameOffsetOpacity = 120;
            b.Scale = 1.25f;
            b.SpeedScale = 400;
            b.ExtentScale = .25f;
            r.Add(b);

            return r;
        }

        /// <summary>
        /// Sets the texture and animation variant 0; the three sprite methods below differ from
        /// this one only in the sixth SetAnimation argument: 1 left, 2 right, 3 attack.
        /// </summary>
        public override void SetBasicSprite()
        {
            base.SetBasicSprite();
            this.TextureName = "Entities/Herelia.png";
            SetAnimation(60, 100, 1, 9, 1, 0, LoopTypes.NoLoop);
        }

        /// <summary>
        /// Calls the base SetBasicSprite rather than the override above, so the texture assignment
        /// made there is not repeated and only the animation changes.
        /// </summary>
        public override void SetSpriteLeft()
        {
            base.SetBasicSprite();
            SetAnimation(60, 100, 1, 9, 1, 1, LoopTypes.NoLoop);
        }

        public override void SetSpriteRight()
        {
            base.SetBasicSprite();
            SetAnimation(60, 100, 1, 9, 1, 2, LoopTypes.NoLoop);
        }

        /// <summary>
        /// Attack pose; patterns switch to it as an attack sequence starts and go back to
        /// SetBasicSprite when a sweep ends or the boss has stopped moving.
        /// </summary>
        public void SetSpriteAttack()
        {
            base.SetBasicSprite();
            SetAnimation(60, 100, 1, 9, 1, 3, LoopTypes.NoLoop);
        }

        /// <summary>
        /// Returns the portrait path and hands back a horizontal offset of 140 through ox.
        /// </summary>
        public override string GetSpellPortrait(out int ox)
        {
            ox = 140;
            return "Portraits/Herelia.png";
        }

        #endregion

        #region ### Updates ###

        /// <summary>
        /// The base update always runs first, so shared enemy behaviour continues on frames where
        /// no pattern runs.
        /// </summary>
        public override void Update()
        {
            base.Update();
            // Each guard returns before timer advances: no attack selected (index -1), the lead-in
            // wait set by PrepareNextAttack still pending, or the enemy not in the DuringAttack
            // state. Because timer stops as well, pattern timings count only frames on which the
            // attack really runs.
            if (attackListIndex == -1) return;
            if (attackWait > 0) return;
            if (CurrentState != EnemyStates.DuringAttack) return;

            timer++;

            // Attack values without a case here fall through, and nothing fires for them.
            switch (CurrentAttack)
            {
                case GameData.EnemyAtks.Her1:
                    Update_Her1();
                    break;
                case GameData.EnemyAtks.HerS1:
                    Update_HerS1();
                    break;
                case GameData.EnemyAtks.Her2:
                    Update_Her2();
                    break;
                case GameData.EnemyAtks.HerS2:
                    Update_HerS2();
                    break;
                case GameData.EnemyAtks.Her3:
                    Update_Her3();
                    break;
                case GameData.EnemyAtks.HerS3:
                    Update_HerS3();
                    break;
                case GameData.EnemyAtks.Her4:
                    Update_Her4();
                    break;
                case GameData.EnemyAtks.HerS4:
                    Update_HerS4();
                    break;
                case GameData.EnemyAtks.Her5:
                    Update_Her5();
                    break;
                case GameData.EnemyAtks.HerS5:
                    Update_HerS5();
                    break;
                case GameData.EnemyAtks.Her6:
                    Update_Her6();
                    break;
                case GameData.EnemyAtks.HerS6:
                    Update_HerS6();
                    break;
                case GameData.EnemyAtks.Her7:
                    Update_Her7();
                    break;
                case GameData.EnemyAtks.HerS7:
                    Update_HerS7();
                    break;
                case GameData.EnemyAtks.HerS8:
                    Update_HerS8();
                    break;
                case GameData.EnemyAtks.HerS9:
                    Update_HerS9();
                    break;
            }
        }

        /// <summary>
        /// Resets the shared pattern state and sends the boss to its opening spot before the new
        /// attack begins.
        /// </summary>
        public override void PrepareNextAttack()
        {
            base.PrepareNextAttack();
            timer = 0;
            attackCounter = 0;
            attackPhase = 0;
            // attackDirection, moveCounter, HerS9_SpiralDirection, attackX, attackY,
            // HerS8_waitTime and shooters are not touched here, so they keep whatever the previous
            // attack left.
            attackAngle = 1f;
            HerS8_attackpattern = 0;
            HerS8_bulletColor = BulletColor.Yellow;
            HerS9_HomeDirection = false;

            // The value MoveToInFrames returns becomes attackWait, which Update checks before any
            // pattern runs, so the pattern starts only after that wait. HerS8 starts from the
            // top-left corner (0, 0); every other attack, the three grouped cases included, goes
            // to (190, 100) with 30 as the third argument.
            switch (CurrentAttack)
            {
                case GameData.EnemyAtks.HerS6:
                case GameData.EnemyAtks.Her7:
                case GameData.EnemyAtks.HerS7:
                    attackWait = MoveToInFrames(190, 100, 30);
                    break;
                case GameData.EnemyAtks.HerS8:
                    attackWait = MoveToInFrames(0, 0, 30);
                    break;
                default:
                    attackWait = MoveToInFrames(190, 100, 30);
                    break;
            }
        }

        public override void StopAttack()
        {
            // Base stop logic runs first, then any helper shooters from HerS6 or HerS7 are
            // disposed; the list stays assigned until one of those patterns builds a new one in
            // its phase 0.
            base.StopAttack();

            if (shooters != null)
                foreach (EntityShooter e in shooters)
                    e.Dispose();
        }

        /// <summary>
        /// Five expanding rings that stop and then split into colour-coded directions, a 121-frame
        /// pause, one large gold spiral, another pause, and then phase 0 picks a new random angle
        /// and repeats.
        /// </summary>
        private void Update_HerS2()
        {
            int cycleLength;

            if (attackPhase == 0)
            {
                attackAngle = Tools.GetRandom(360f);
                attackPhase++;

                SetSpriteAttack();
            }
            else if (attackPhase == 1)
            {
                // A ring fires on every tenth frame of timer; attackCounter counts rings, and once
                // it passes 4 the phase moves on, giving five rings numbered 0 to 4.
                if (timer % 10 == 0)
                {
                    sound.PlaySound("sfx-attack1.wav");

                    const int change = 30;
                    // 1 × 4 × 30 = 120 bullets, 3 degrees apart, turned by the random angle from
                    // phase 0.
                    cycleLength = (1 * 4 * change);
                    for (int i = 0; i < cycleLength; i++)
                    {
                        Bullet_Ex b = CreateBullet_Ex();
                        b.SetType(BulletTypes.Oval, BulletColor.White);
                        // Later rings start faster: ring 0 at 4 and ring 4 at 6, each losing 0.1
                        // per frame until it stops, so ring 0 halts after 40 frames and ring 4
                        // after 60.
                        b.Speed = 4f + .5f * attackCounter;
                        b.SpeedChange = -.1f;
                        b.SpeedLimit = 0;
                        b.BulletAngle = Tools.DegToRad((i * 360f) / (cycleLength) + attackAngle);

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        // The first property set holds only a timer, which shrinks by 30 per ring:
                        // 170 for ring 0 down to 50 for ring 4.
                        ps.timer = 170 - attackCounter * change;
                        b.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        // i modulo 4 gives a repeating four-bullet pattern: 0 and 2 keep their
                        // course in green, 1 turns 30 degrees one way in red, and 3 turns 30
                        // degrees the other way in blue.
                        if (i % (1 * 4) < 1 * 1)
                        {
                            ps.bulletColor = BulletColor.Green;
                            ps.bulletAngle = b.BulletAngle;
                        }
                        else if (i % (1 * 4) < 1 * 2)
                        {
                            ps.bulletColor = BulletColor.Red;
                            ps.bulletAngle = b.BulletAngle + Tools.DegToRad(30);
                        }
                        else if (i % (1 * 4) < 1 * 3)
                        {
                            ps.bulletColor = BulletColor.Green;
                            ps.bulletAngle = b.BulletAngle;
                        }
                        else
                        {
                            ps.bulletColor = BulletColor.Blue;
                            ps.bulletAngle = b.BulletAngle + Tools.DegToRad(-30);
                        }

                        // Whatever the branch, the second set speeds the bullet up again by 0.1
                        // per frame to 1.5 and plays a sound.
                        ps.speedChange = .1f;
                        ps.speedLimit = 1.5f;
                        ps.sound = "sfx-attack4.wav";

                        b.AddPropSet(ps);
                    }

                    attackCounter++;
                    if (attackCounter > 4)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 2)
            {
                // attackCounter must pass 120, so the pause lasts 121 frames before the spiral.
                attackCounter++;
                if (attackCounter > 120)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 3)
            {
                sound.PlaySound("sfx-attack1.wav");

                // 16 arms of 8 bullets: bullet i of arm j gets speed 0.75 + 0.5 i and angle (j +
                // 0.5 i) × 22.5 degrees plus a random offset. Faster bullets lean further round,
                // so each arm curls; bullet 7 moves at 4.25 and sits 78.75 degrees past its arm.
                const int cycles = 16;
                const int cycleLength2 = 8;
                float angle = Tools.GetRandom(360f);
                Bullet b = null;
                for (int j = 0; j < cycles; j++)
                    for (int i = 0; i < cycleLength2; i++)
                    {
                        b = CreateBullet();
                        b.SetType(BulletTypes.RoundLarge, BulletColor.Gold);
                        b.Speed = 0.75f + i * .5f;
                        b.BulletAngle = Tools.DegToRad((j + .5f * i) * (360f / cycles) + angle);
                    }

                // b holds the last bullet created when the loops end, so a single effect is
                // registered for the whole volley.
                RegisterEntity(new EntityColourFire(graphics, sound, b));

                attackPhase++;
            }
            else if (attackPhase == 4)
            {
                // Another 121-frame pause, then phase 0 picks a new angle and the cycle starts
                // again.
                attackCounter++;
                if (attackCounter > 120)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
            else if (attackPhase == 5)
            {
                if (timer % 10 == 0)
                {
                    sound.PlaySound("sfx-attack1.wav");

                    const int change = 30;
                    cycleLength = (2 * 70);
                    for (int i = 0; i < cycleLength; i++)
                    {
                        Bullet_Ex b = CreateBullet_Ex();
                        b.OutOfBoundsMargin = 150;
                        b.SetType(BulletTypes.Oval, BulletColor.White);
                        b.Speed = 4f + .5f * attackCounter;
                        b.SpeedChange = -.1f;
                        b.SpeedLimit = 0;
                        b.BulletAngle = Tools.DegToRad((i * 360f) / (cycleLength) + attackAngle);

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 130 - attackCounter * change;
                        b.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        if (i % (2 * 4) < 2 * 1)
                        {
                            ps.bulletColor = BulletColor.Green;
                        }
                        else if (i % (2 * 4) < 2 * 2)
                        {
                            ps.bulletColor = BulletColor.Red;
                            ps.bulletAngle = b.BulletAngle + Tools.DegToRad(180);
                        }
                        else if (i % (2 * 4) < 2 * 3)
                        {
                            ps.bulletColor = BulletColor.Green;
                        }
                        else
                        {
                            int d = i % (2 * 4) % 2; //0,1
                            ps.bulletColor = BulletColor.Blue;
                            ps.bulletAngle = b.BulletAngle +
                                Tools.DegToRad(90) * (d == 0 ? +1 : -1);
                        }

                        ps.speedChange = .1f;
                        ps.speedLimit = 1.5f;
                        ps.sound = "sfx-attack4.wav";

                        b.AddPropSet(ps);
                    }

                    attackCounter++;
                    if (attackCounter > 4)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 6)
            {
                attackCounter++;
                if (attackCounter > 120)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 7)
            {
                sound.PlaySound("sfx-attack1.wav");

                const int cycles = 16;
                const int cycleLength2 = 8;
                float angle = Tools.GetRandom(360f);
                Bullet b = null;
                for (int j = 0; j < cycles; j++)
                    for (int i = 0; i < cycleLength2; i++)
                    {
                        b = CreateBullet();
                        b.SetType(BulletTypes.RoundLarge, BulletColor.Gold);
                        b.Speed = 0.75f + i * .5f;
                        b.BulletAngle = Tools.DegToRad((j + .5f * i) * (360f / cycles) + angle);
                    }

                RegisterEntity(new EntityColourFire(graphics, sound, b));

                attackPhase++;
            }
            else if (attackPhase == 8)
            {
                attackCounter++;
                if (attackCounter > 120)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Marks a safe spot, then fills the field with huge bullets everywhere except a 65-pixel
        /// circle around it and outlines that circle; the boss then moves, pauses and repeats. Gold
        /// ovals drift down from the top on every frame throughout.
        /// </summary>
        private void Update_HerS3()
        {
            if (attackPhase == 0)
            {
                // The safe spot shares the boss's current X and gets a random Y between 225 and
                // 400.
                attackX = X;
                attackY = Tools.GetRandom(175f) + 225f;

                sound.PlaySound("sfx-warp.wav");
                RegisterEntity(new EntityHerS3Marker(graphics, sound, attackX, attackY));

                SetSpriteAttack();
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                // The charge sound plays halfway through the 121-frame warning.
                if (attackCounter == 60)
                    sound.PlaySound("sfx-charge1.wav.wav");

                if (attackCounter > 120)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 2)
            {
                sound.PlaySound("sfx-attack1.wav");

                // Each of the 350 bullets keeps drawing a random position on the 380 by 440 field
                // until it lies at least 65 pixels from the safe spot, so the circle stays empty;
                // the retry loop ends because the circle covers only part of the field.
                for (int i = 0; i < 350; i++)
                {
                    Bullet_Ex b = CreateBullet_Ex();
                    do
                    {
                        b.X = Tools.GetRandom(380f);
                        b.Y = Tools.GetRandom(440f);
                    } while (Tools.GetDistance(b.X, b.Y, attackX, attackY) < 65f);
                    b.SetType(BulletTypes.Huge, BulletColor.White);
                    b.SpriteBlendType = Core.BlendTypes.Add;

                    Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                    // Time before vanishing grows with height on screen: Y 0 gives 80 frames, Y
                    // 220 gives 90 and Y 440 gives 100, so the field clears from the top down.
                    ps.timer = 80 + (int)(b.Y * 20 / 440);
                    b.AddPropSet(ps);

                    ps = new Bullet_Ex.BulletPropSet();
                    ps.vanish = true;
                    b.AddPropSet(ps);

                    RegisterEntity(new EntityColourFire(graphics, sound, b));
                }
                const int cycles = 20;
                // 20 bullets at 18-degree steps placed exactly on the 65-pixel edge outline the
                // safe circle; their lifetimes follow the same height rule.
                for (int i = 0; i < cycles; i++)
                {
                    Bullet_Ex b = CreateBullet_Ex();
                    b.X = attackX;
                    b.Y = attackY;
                    b.Displace(65f, Tools.DegToRad(i * 360f / cycles));
                    b.SetType(BulletTypes.Huge, BulletColor.White);
                    b.SpriteBlendType = Core.BlendTypes.Add;

                    Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                    ps.timer = 80 + (int)(b.Y * 20 / 440);
                    b.AddPropSet(ps);

                    ps = new Bullet_Ex.BulletPropSet();
                    ps.vanish = true;
                    b.AddPropSet(ps);

                    RegisterEntity(new EntityColourFire(graphics, sound, b));
                }

                // After the blast the boss moves to a random new spot, with its current Y passed
                // as one of the arguments.
                MoveRandom(125f, 40f, 2f, Y, true);

                attackPhase++;
            }
            else if (attackPhase == 3)
            {
                // 121-frame pause before the next safe spot is chosen.
                attackCounter++;
                if (attackCounter > 120)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }

            // Runs on every pattern frame whatever the phase: two gold ovals at random X on the
            // top edge, with speeds from 0.8 to 0.95.
            for (int i = 0; i < 2; i++)
            {
                Bullet b = CreateBullet();
                b.X = Tools.GetRandom(380f);
                b.Y = 0;
                b.SetType(BulletTypes.Oval, BulletColor.Gold);
                b.Speed = .8f + Tools.GetRandom(.15f);
                b.BulletAngle = 80 + Tools.GetRandom(20f);

                RegisterEntity(new EntityColourFire(graphics, sound, b));
            }
        }

        /// <summary>
        /// Two timed layers: every 60 frames a ring of lasers, and every 160 frames, offset by 80,
        /// a burst of green rings aimed relative to the player. Phase 0 only switches to the attack
        /// sprite.
        /// </summary>
        private void Update_HerS1()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                if (timer % 60 == 0)
                {
                    sound.PlaySound("sfx-laser2-a1.wav");

                    // 40 spokes 9 degrees apart from a random start, with two lasers each: 80
                    // lasers per volley.
                    const int cycles = 40;
                    float angle = Tools.GetRandom(360f);
                    for (int i = 0; i < cycles; i++)
                        for (int j = 0; j < 2; j++)
                        {
                            BulletColor c = j == 0 ? BulletColor.Indigo : BulletColor.Purple;
                            // j chooses both the colour and the side the laser faces: indigo
                            // turned +90 degrees from its spoke, purple turned −90.
                            Laser l = new Laser(graphics, c, true, 0.1f, 0f, 
                                0.1f, .125f, -1, 120, 0);
                            // The origin moves to the laser's end before placement; each laser is
                            // then pushed 75 pixels out along its spoke from the boss, so the
                            // pairs sit on a circle and lie along its edge.
                            l.SetOriginAtEnd();
                            l.X = X;
                            l.Y = Y;
                            float angle2 = Tools.DegToRad(angle + i * 360f / cycles);
                            l.BulletAngle = angle2 +
                                Tools.DegToRad(90) * (j == 0 ? +1 : -1);
                            l.Displace(75f, (angle2));
                            // The laser starts still and gains 2 / 40 = 0.05 per frame, reaching
                            // its limit of 2 after 40 frames.
                            l.Speed = 0f;
                            l.SpeedLimit = 2f;
                            l.SpeedChange = l.SpeedLimit / 40;
                            RegisterBullet(l);
                            RegisterEntity(new EntityColourFire(graphics, sound, l.X, l.Y, BulletColor.White));
                        }
                }

                // The offset of 80 puts these bursts between laser volleys, at timers 80, 240, 400
                // and so on.
                if (timer % 160 == 80)
                {
                    sound.PlaySound("sfx-attack1.wav");

                    // 15 copies of a 22-bullet ring: bullet i of each copy is displaced 40 pixels
                    // at i × 360 / 22 degrees, and copy j travels along the player direction
                    // turned by j × 24 degrees, so copy 0 heads straight at the player.
                    const int cycles2 = 15;
                    const int cycleLength = 22;
                    for (int j = 0; j < cycles2; j++)
                        for (int i = 0; i < cycleLength; i++)
                        {
                            Bullet b = CreateBullet();
                            b.SetType(BulletTypes.Round, BulletColor.Green);
                            b.Displace(40f, Tools.DegToRad(i * 360f / cycleLength));
                            b.BulletAngle = Tools.GetAngle(X, Y, player.X, player.Y) +
                                Tools.DegToRad(j * 360f / cycles2);
                            b.Speed = 1.5f;

                            RegisterEntity(new EntityColourFire(graphics, sound, b));
                        }
                }
            }
        }

        /// <summary>
        /// Five arms of bullets spread outward over 20 volleys, each arm turning 4 degrees per
        /// volley; the bullets hold, turn gold, then fly off across their arm. The turning sense
        /// flips each cycle.
        /// </summary>
        private void Update_HerS6_Old2()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();
                // The player direction taken once here anchors every arm for the whole cycle.
                attackAngle = Tools.GetAngle(X, Y, player.X, player.Y);
                attackPhase++;
            }

            if (attackPhase == 1)
            {
                if (timer % 4 == 0)
                {
                    sound.PlaySound("sfx-attack3.wav");

                    for (int i = 0; i < 5; i++)
                        for (int j = 0; j < 1; j++)
                            for (int k = 0; k < 3; k++)
                            {
                                Bullet_Ex b = CreateBullet_Ex();
                                b.SetType(BulletTypes.Round2, BulletColor.White);
                                // Arm angle for arm i and volley n: 45 + 72 i degrees, plus 4 n
                                // degrees in the current sense, plus the player angle, minus 45
                                // degrees in that same sense; i × 360 / 5 is integer maths and
                                // comes out at exactly 72 i.
                                float angle = Tools.DegToRad(45 + i * 360 / 5) +
                                    Tools.DegToRad(attackCounter * 4) * (attackDirection ? 1 : -1) +
                                    attackAngle + 45 * Tools.DegToRad(attackDirection ? -1 : 1);
                                // Heading is 90 degrees off the arm, and each volley sits 25 n
                                // pixels further out, so volley 19 is 475 pixels away; k shifts
                                // the three bullets 0, 2 and 4 pixels along the heading.
                                b.BulletAngle = angle - Tools.DegToRad(90) * (attackDirection ? 1 : -1);
                                b.Displace(attackCounter * 25, angle);
                                b.Displace(2 * k, b.BulletAngle);
                                b.OutOfBoundsMargin = 25;

                                Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                                ps = new Bullet_Ex.BulletPropSet();
                                ps.timer = 90;
                                b.AddPropSet(ps);

                                ps = new Bullet_Ex.BulletPropSet();
                                ps.effectColour = BulletColor.Yellow;
                                ps.sound = "sfx-attack4.wav";
                                ps.bulletColor = BulletColor.Gold;
                                // The colour-change delay shrinks as volleys go on: 60 frames for
                                // volley 0, 41 for volley 19, so later bullets change sooner after
                                // the shared 90-frame hold.
                                ps.timer = 30 + (30 - attackCounter);
                                b.AddPropSet(ps);

                                ps = new Bullet_Ex.BulletPropSet();
                                ps.speedChange = 0.1f;
                                // Final speed differs by k, 0.7, 0.88 and 1.06, so each trio draws
                                // apart as it leaves.
                                ps.speedLimit = k * .18f + .7f;
                                b.AddPropSet(ps);
                            }

                    attackCounter++;
                    // 20 volleys, counter 0 to 19, then the turning sense flips for the next
                    // cycle.
                    if (attackCounter >= 20)
                    {
                        attackCounter = 0;
                        attackPhase++;
                        attackDirection = !attackDirection;
                    }
                }
            }
            else if (attackPhase == 2)
            {
                // 61-frame pause, then phase 0 aims at the player again.
                attackCounter++;
                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Phase 1 sweeps two mirrored lasers, set 120 pixels left and right of the boss, through
        /// about three turns; a 181-frame pause follows before the next sweep. Every 90 frames,
        /// whatever the phase, a double ring of ovals bursts out and curls.
        /// </summary>
        private void Update_HerS4()
        {
            if (attackPhase == 0)
            {
                attackAngle = Tools.GetRandom(360f);

                SetSpriteAttack();
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                const int duration = 70;

                if (timer % 2 == 0)
                {
                    if (timer % 4 == 0) sound.PlaySound("sfx-laser2-a1.wav");
                    for (int i = 0; i < 2; i++)
                    {
                        // The later the volley, the shorter the value: volley 0 gives 140, volley
                        // 35 gives 70 and volley 70 gives 0; the constructor takes it plus 80 and
                        // plus 30 in two of its arguments.
                        int tempDuration = (duration - attackCounter) * 2;

                        Laser l = new Laser(graphics, BulletColor.White, false, 1f / 40, 1, 1f / 5, 1,
                            tempDuration + 80, 20, tempDuration + 30);
                        l.X = X + 120 * (i == 0 ? 1 : -1);
                        l.Y = Y - 20;
                        // The left and right lasers use opposite angles, so their sweeps mirror
                        // each other.
                        l.BulletAngle = Tools.DegToRad(attackAngle * (i == 0 ? 1 : -1));
                        RegisterBullet(l);
                        RegisterEntity(new EntityColourFire(graphics, sound, l));
                    }
                    // 1080 / 70 ≈ 15.43 degrees per volley; volleys run for counter 0 to 70, 71 in
                    // all on every second frame, about 1095 degrees in total.
                    attackAngle += 1080f / duration;

                    attackCounter++;
                    if (attackCounter > duration)
                    {
                        // The basic sprite returns as the sweep ends, before the pause.
                        SetBasicSprite();
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 2)
            {
                attackCounter++;
                if (attackCounter > 60 * 3)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }

            if (timer % 90 == 0)
            {
                sound.PlaySound("sfx-attack1.wav");

                // The starting angle comes from the frame count, so each burst is turned 90 ×
                // 2.387 degrees against the previous one.
                float firstAngle = timer * 2.387f;
                const int cycles = 45;
                // 45 directions 8 degrees apart, each with a cyan and a green oval at speed 6.
                for (int i = 0; i < cycles; i++)
                    for (int j = 0; j < 2; j++)
                    {
                        Bullet_Ex b = CreateBullet_Ex();
                        b.OutOfBoundsMargin = 150;
                        if (j == 0)
                            b.SetType(BulletTypes.Oval, BulletColor.Cyan);
                        else
                            b.SetType(BulletTypes.Oval, BulletColor.Green);
                        b.Speed = 6f;
                        b.BulletAngle = Tools.DegToRad(firstAngle + i * 360f / cycles);

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        // After 18 frames at speed 6 both ovals drop to speed 1 and start turning
                        // 0.5 degree per frame, cyan one way and green the other, up to 80
                        // degrees, so each pair splits apart.
                        ps.timer = 18;
                        b.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        ps.speed = 1f;
                        ps.angleChange = Tools.DegToRad(.5f) * (j == 0 ? +1 : -1);
                        ps.angleRotLimit = Tools.DegToRad(80f);
                        b.AddPropSet(ps);
                    }
            }
        }

        /// <summary>
        /// Follows the player sideways, drops a laser down the player's column, and keeps two
        /// streams going: curving card rings every 12 frames and red rings every 40.
        /// </summary>
        private void Update_HerS5()
        {
            // Movement is reconsidered only while SpeedX is zero; a positive moveCounter is
            // counted down first, and otherwise the boss heads for the player's X at speed 2 when
            // more than 50 pixels away.
            if (SpeedX == 0)
            {
                if (moveCounter > 0)
                    moveCounter--;
                else if (Math.Abs(X - player.X) > 50)
                {
                    MoveTo(player.X, Y, 2f, true, true);
                    moveCounter = 0;
                }
            }

            // Phase 0 flows into phase 1 on the same frame because the next test is a separate if.
            if (attackPhase == 0)
            {
                attackAngle = Tools.GetRandom(360f);
                attackPhase++;
            }
            if (attackPhase == 1)
            {
                // The laser starts above the top edge at the player's X at this moment and points
                // at 180 degrees; phase 2 plays the big laser sound after 91 frames, and phase 3
                // waits 361 frames before the next laser.
                Laser l = new Laser(graphics, BulletColor.White, false, 1 / 40f, 1, 5, 1,
                    360, 30, 90);
                l.X = player.X;
                l.Y = -80;
                l.BulletAngle = Tools.DegToRad(180);
                l.Unwipable = true;
                RegisterBullet(l);

                sound.PlaySound("sfx-laser2-a1.wav");
                sound.PlaySound("sfx-charge1.wav.wav");

                attackPhase++;
            }
            else if (attackPhase == 2)
            {
                attackCounter++;
                if (attackCounter > 90)
                {
                    sound.PlaySound("sfx-laserbig.wav");
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 3)
            {
                attackCounter++;
                if (attackCounter > 360)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }

            if (timer % 12 == 0)
            {
                sound.PlaySound("sfx-attack3.wav");

                // 20 cards 18 degrees apart: even ones gold, curving +1 degree per frame, odd ones
                // brown, curving −1, each up to 90 degrees, so neighbours cross.
                const int cycles = 20;
                for (int i = 0; i < cycles; i++)
                {
                    // Bullets from CreateBullet are never passed to RegisterBullet in this file,
                    // while the Laser objects built directly always are.
                    Bullet b = CreateBullet();
                    b.BulletAngle = Tools.DegToRad(i * 360f / cycles + attackAngle);
                    b.Speed = 1f;
                    b.AngleChange = Tools.DegToRad(1) * (i % 2 == 0 ? +1 : -1);
                    b.AngleRotLimit = Tools.DegToRad(90);
                    if (i % 2 == 0)
                        b.SetType(BulletTypes.Card, BulletColor.Gold);
                    else
                        b.SetType(BulletTypes.Card, BulletColor.Brown);
                }

                RegisterEntity(new EntityColourFire(graphics, sound, X, Y, BulletColor.Gold));

                // Rotation added to the card ring per volley, in degrees.
                attackAngle += 9.439f;
            }
            if (timer % 40 == 0)
            {
                // 16 red bullets at 22.5-degree steps shifted by half a step, at 11.25, 33.75 and
                // so on; no stored angle is used, so every ring repeats the same directions.
                const int cycles = 16;
                for (int i = 0; i < cycles; i++)
                {
                    Bullet b = CreateBullet();
                    b.BulletAngle = Tools.DegToRad((i + .5f) * 360f / cycles);
                    b.Speed = 1.25f;
                    b.SetType(BulletTypes.Round2, BulletColor.Red);
                }
            }
        }

        /// <summary>
        /// Charge, seven shard bursts walking round a 120-pixel half circle, a random move, a
        /// 150-frame rest, and repeat; Her2, Her3 and Her7 keep this shape with other counts.
        /// </summary>
        private void Update_Her1()
        {
            if (attackPhase == 0)
            {
                // Phase 0 and the end of phase 1 return after changing phase, so the new phase
                // first runs on the next frame.
                RegisterEntity(new EntityEnemyCharge(graphics, sound, RegisterEntity, X, Y, 30));
                sound.PlaySound("sfx-charge1.wav.wav");
                SetSpriteAttack();
                attackPhase++;
                return;
            }
            if (attackPhase == 1)
            {
                // Charge wait: the counter must pass 30, so 31 frames.
                attackCounter++;
                if (attackCounter > 30)
                {
                    attackCounter = 0;
                    attackPhase++;
                    return;
                }
            }
            if (attackPhase == 2)
            {
                // One burst every 15 frames.
                if (timer % 15 == 0)
                {
                    sound.PlaySound("sfx-attack1.wav");

                    const int cycles = 6;
                    const int cycleLength = 22;
                    const int cycleLength2 = 8;
                    float angle = Tools.GetRandom(360f);
                    Bullet_Ex b = null;
                    // 22 directions 360 / 22 degrees apart from a random start, with 8 speed
                    // layers each: 176 shards per burst, gold on even bursts and white on odd.
                    for (int j = 0; j < cycleLength; j++)
                        for (int i = 0; i < cycleLength2; i++)
                        {
                            b = CreateBullet_Ex();
                            if (attackCounter % 2 == 0)
                                b.SetType(BulletTypes.Shard, BulletColor.Gold);
                            else
                                b.SetType(BulletTypes.Shard, BulletColor.White);
                            // Integer maths: n × 180 / 6 is 30 n, so burst n sits 120 pixels out
                            // at −90 + 30 n degrees: −90 for burst 0, 0 for burst 3, 90 for burst
                            // 6.
                            b.Displace(120, Tools.DegToRad(-90 + attackCounter * 180 / cycles));
                            // Speed 3 + 0.5 i, losing a twentieth of that per frame, so every
                            // layer stops after 20 frames and faster layers stop further out.
                            b.Speed = 3f + i * .5f;
                            b.SpeedChange = -b.Speed / 20;
                            b.SpeedLimit = 0;
                            b.BulletAngle = Tools.DegToRad(angle + j * 360f / cycleLength);

                            Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                            // After a 120-frame hold, layer i speeds up again to 0.75 + 0.25 i
                            // over 60 frames.
                            ps.timer = 120;
                            b.AddPropSet(ps);

                            ps = new Bullet_Ex.BulletPropSet();
                            ps.speedLimit = .75f + i * .25f;
                            ps.speedChange = ps.speedLimit / 60;
                            b.AddPropSet(ps);
                        }

                    // Every shard of a burst receives the same displacement, so the last one's
                    // position marks where the flash and explosion go.
                    RegisterEntity(new EntityColourFire(graphics, sound, b));

                    RegisterEntity(new EntityExplosion(graphics, sound, b.X, b.Y));

                    attackCounter++;
                    // Seven bursts, counter 0 to 6; counter 7 ends the phase.
                    if (attackCounter > cycles)
                    {
                        attackCounter = 0;
                        attackPhase++;
                        return;
                    }
                }
            }
            else if (attackPhase == 3)
            {
                // Random move; attackCounter is bumped here as well, so the rest phase counts on
                // from 1.
                MoveRandom(40, 30, 1.5f, 100 + Tools.GetRandom(10f), true);
                attackCounter++;
                attackPhase++;
                return;
            }
            else if (attackPhase == 4)
            {
                // The basic sprite returns once the move is over; when the counter passes 150,
                // phase 0 charges again.
                attackCounter++;
                if (SpeedX == 0 && SpeedY == 0)
                    SetBasicSprite();
                if (attackCounter > 30 * 5)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                    return;
                }
            }

        }

        /// <summary>
        /// Her1's sequence with twelve faster bursts of 132 shards and a longer rest.
        /// </summary>
        private void Update_Her2()
        {
            if (attackPhase == 0)
            {
                RegisterEntity(new EntityEnemyCharge(graphics, sound, RegisterEntity, X, Y, 30));
                sound.PlaySound("sfx-charge1.wav.wav");
                SetSpriteAttack();
                attackPhase++;
                return;
            }
            if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 30)
                {
                    attackCounter = 0;
                    attackPhase++;
                    return;
                }
            }
            if (attackPhase == 2)
            {
                // One burst every 5 frames.
                if (timer % 5 == 0)
                {
                    sound.PlaySound("sfx-attack1.wav");

                    const int cycles = 11;
                    const int cycleLength = 22;
                    const int cycleLength2 = 6;
                    float angle = Tools.GetRandom(360f);
                    Bullet_Ex b = null;
                    for (int j = 0; j < cycleLength; j++)
                        for (int i = 0; i < cycleLength2; i++)
                        {
                            b = CreateBullet_Ex();
                            if (attackCounter % 2 == 0)
                                b.SetType(BulletTypes.Shard, BulletColor.Indigo);
                            else
                                b.SetType(BulletTypes.Shard, BulletColor.Green);
                            // With 11 as divisor the integer steps are uneven: burst 1 sits at −74
                            // degrees, since 180 / 11 truncates to 16, burst 2 at −58, and burst
                            // 11 at exactly +90.
                            b.Displace(120, Tools.DegToRad(-90 + attackCounter * 180 / cycles));
                            b.Speed = 3f + i * .5f;
                            b.SpeedChange = -b.Speed / 20;
                            b.SpeedLimit = 0;
                            b.BulletAngle = Tools.DegToRad(angle + j * 360f / cycleLength);

                            Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                            ps.timer = 120;
                            b.AddPropSet(ps);

                            ps = new Bullet_Ex.BulletPropSet();
                            ps.speedLimit = .75f + i * .25f;
                            ps.speedChange = ps.speedLimit / 60;
                            b.AddPropSet(ps);
                        }

                    RegisterEntity(new EntityColourFire(graphics, sound, b));

                    RegisterEntity(new EntityExplosion(graphics, sound, b.X, b.Y));

                    attackCounter++;
                    // Twelve bursts, counter 0 to 11.
                    if (attackCounter > cycles)
                    {
                        attackCounter = 0;
                        attackPhase++;
                        return;
                    }
                }
            }
            else if (attackPhase == 3)
            {
                MoveRandom(40, 30, 1.5f, 100 + Tools.GetRandom(10f), true);
                attackCounter++;
                attackPhase++;
                return;
            }
            else if (attackPhase == 4)
            {
                attackCounter++;
                if (SpeedX == 0 && SpeedY == 0)
                    SetBasicSprite();
                // After the move the rest lasts until the counter passes 210.
                if (attackCounter > 30 * 7)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                    return;
                }
            }
        }

        /// <summary>
        /// Her2's timing with 120 shards per burst and holds that change from burst to burst.
        /// </summary>
        private void Update_Her3()
        {
            if (attackPhase == 0)
            {
                RegisterEntity(new EntityEnemyCharge(graphics, sound, RegisterEntity, X, Y, 30));
                sound.PlaySound("sfx-charge1.wav.wav");
                SetSpriteAttack();
                attackPhase++;
                return;
            }
            if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 30)
                {
                    attackCounter = 0;
                    attackPhase++;
                    return;
                }
            }
            if (attackPhase == 2)
            {
                if (timer % 5 == 0)
                {
                    sound.PlaySound("sfx-attack1.wav");

                    const int cycles = 11;
                    const int cycleLength = 24;
                    const int cycleLength2 = 5;
                    float angle = Tools.GetRandom(360f);
                    Bullet_Ex b = null;
                    for (int j = 0; j < cycleLength; j++)
                        for (int i = 0; i < cycleLength2; i++)
                        {
                            b = CreateBullet_Ex();
                            if (attackCounter % 2 == 0)
                                b.SetType(BulletTypes.Shard, BulletColor.Magenta);
                            else
                                b.SetType(BulletTypes.Shard, BulletColor.Red);
                            b.Displace(120, Tools.DegToRad(-90 + attackCounter * 180 / cycles));
                            b.Speed = 3f + i * .5f;
                            b.SpeedChange = -b.Speed / 20;
                            b.SpeedLimit = 0;
                            b.BulletAngle = Tools.DegToRad(angle + j * 360f / cycleLength);

                            Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                            // Hold falls by 5 per burst and even bursts get 60 more: burst 0 holds
                            // 175 frames, burst 1 holds 110, burst 10 holds 125 and burst 11 holds
                            // 60.
                            ps.timer = 60 + (cycles - attackCounter) * 5;
                            if (attackCounter % 2 == 0) ps.timer += 60;
                            b.AddPropSet(ps);

                            ps = new Bullet_Ex.BulletPropSet();
                            // Final speeds run higher than Her1's: 1, 1.25, 1.5, 1.75 and 2 for
                            // layers 0 to 4.
                            ps.speedLimit = 1f + i * .25f;
                            ps.speedChange = ps.speedLimit / 60;
                            b.AddPropSet(ps);
                        }

                    RegisterEntity(new EntityColourFire(graphics, sound, b));

                    RegisterEntity(new EntityExplosion(graphics, sound, b.X, b.Y));

                    attackCounter++;
                    if (attackCounter > cycles)
                    {
                        attackCounter = 0;
                        attackPhase++;
                        return;
                    }
                }
            }
            else if (attackPhase == 3)
            {
                MoveRandom(40, 30, 1.5f, 100 + Tools.GetRandom(10f), true);
                attackCounter++;
                attackPhase++;
                return;
            }
            else if (attackPhase == 4)
            {
                attackCounter++;
                if (SpeedX == 0 && SpeedY == 0)
                    SetBasicSprite();
                // Rest until the counter passes 200.
                if (attackCounter > 200)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                    return;
                }
            }
        }

        /// <summary>
        /// No phases: the boss shuffles sideways after standing still for over 30 frames, and a
        /// shard burst fires every 40 frames whatever it is doing.
        /// </summary>
        private void Update_Her4()
        {
            // Only while fully stopped: each stopped frame resets the sprite and counts up.
            if (SpeedX == 0 && SpeedY == 0)
            {
                SetBasicSprite();
                attackCounter++;
                if (attackCounter > 30)
                {
                    // Moves left 40 to 65 pixels if it is right of the player and more than 50
                    // from the left edge, or within 50 of the right edge; otherwise it moves right
                    // by the same range.
                    if ((X > player.X && X > 50) || X > Constants.GAME_WIDTH - 50)
                    {
                        MoveTo(X - 40 - Tools.GetRandom(25f), Y, .5f);
                        SetSpriteLeft();
                        attackCounter = 0;
                    }
                    else
                    {
                        MoveTo(X + 40 + Tools.GetRandom(25f), Y, .5f);
                        SetSpriteRight();
                        attackCounter = 0;
                    }
                }
            }

            if (timer % 40 == 0)
            {
                sound.PlaySound("sfx-attack1.wav");

                const int cycles = 6;
                const int cycleLength = 29;
                const int cycleLength2 = 10;
                float angle = Tools.GetRandom(360f);
                // A random value below 6 sets the burst origin 80 pixels out at −90 + 30 × value
                // degrees: 0 gives −90, 3 gives 0, and values near 6 approach +90.
                float angle2 = Tools.GetRandom(6f);
                Bullet_Ex b = null;
                // 29 directions × 10 layers = 290 shards per burst.
                for (int j = 0; j < cycleLength; j++)
                    for (int i = 0; i < cycleLength2; i++)
                    {
                        b = CreateBullet_Ex();
                        // Every third burst, when timer is a multiple of 120, is orange; the
                        // others are yellow.
                        if (timer % 120 == 0)
                            b.SetType(BulletTypes.Shard, BulletColor.Orange);
                        else
                            b.SetType(BulletTypes.Shard, BulletColor.Yellow);
                        b.Displace(80, Tools.DegToRad(-90 + angle2 * 180 / cycles));
                        b.Speed = 3f + i * .5f;
                        b.SpeedChange = -b.Speed / 20;
                        b.SpeedLimit = 0;
                        b.BulletAngle = Tools.DegToRad(angle + j * 360f / cycleLength);

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 120;
                        b.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        ps.speedLimit = .75f + i * .25f;
                        ps.speedChange = ps.speedLimit / 60;
                        b.AddPropSet(ps);
                    }

                RegisterEntity(new EntityColourFire(graphics, sound, b));

                RegisterEntity(new EntityExplosion(graphics, sound, b.X, b.Y));
            }
        }

        /// <summary>
        /// Her4's sideways shuffle with a burst every 20 frames.
        /// </summary>
        private void Update_Her5()
        {
            if (SpeedX == 0 && SpeedY == 0)
            {
                SetBasicSprite();
                attackCounter++;
                if (attackCounter > 30)
                {
                    if ((X > player.X && X > 50) || X > Constants.GAME_WIDTH - 50)
                    {
                        MoveTo(X - 40 - Tools.GetRandom(25f), Y, .5f);
                        SetSpriteLeft();
                        attackCounter = 0;
                    }
                    else
                    {
                        MoveTo(X + 40 + Tools.GetRandom(25f), Y, .5f);
                        SetSpriteRight();
                        attackCounter = 0;
                    }
                }
            }

            if (timer % 20 == 0)
            {
                sound.PlaySound("sfx-attack1.wav");

                const int cycles = 6;
                const int cycleLength = 23;
                const int cycleLength2 = 7;
                float angle = Tools.GetRandom(360f);
                float angle2 = Tools.GetRandom(6f);
                Bullet_Ex b = null;
                // 23 directions × 7 layers = 161 shards; the colour alternates per burst, magenta
                // when timer is a multiple of 40 and indigo otherwise.
                for (int j = 0; j < cycleLength; j++)
                    for (int i = 0; i < cycleLength2; i++)
                    {
                        b = CreateBullet_Ex();
                        if (timer % 40 == 0)
                            b.SetType(BulletTypes.Shard, BulletColor.Magenta);
                        else
                            b.SetType(BulletTypes.Shard, BulletColor.Indigo);
                        b.Displace(80, Tools.DegToRad(-90 + angle2 * 180 / cycles));
                        // No starting speed or hold is set here; the one property set brings layer
                        // i up to 1.75 + 0.25 i, gaining a twentieth of that per frame.
                        b.BulletAngle = Tools.DegToRad(angle + j * 360f / cycleLength);

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.speedLimit = 1.75f + i * .25f;
                        ps.speedChange = ps.speedLimit / 20;
                        b.AddPropSet(ps);
                    }

                RegisterEntity(new EntityColourFire(graphics, sound, b));

                RegisterEntity(new EntityExplosion(graphics, sound, b.X, b.Y));
            }
        }

        /// <summary>
        /// Charge, then shard bursts every 20 frames with no closing phase; the burst origin cycles
        /// through six points on the half circle.
        /// </summary>
        private void Update_Her6()
        {
            if (attackPhase == 0)
            {
                RegisterEntity(new EntityEnemyCharge(graphics, sound, RegisterEntity, X, Y, 30));
                sound.PlaySound("sfx-charge1.wav.wav");
                SetSpriteAttack();
                attackPhase++;
                return;
            }
            if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 30)
                {
                    attackCounter = 0;
                    attackPhase++;
                    return;
                }
            }
            if (attackPhase == 2)
            {
                if (timer % 20 == 0)
                {
                    sound.PlaySound("sfx-attack1.wav");

                    const int cycles = 6;
                    const int cycleLength = 24;
                    const int cycleLength2 = 6;
                    float angle = Tools.GetRandom(360f);
                    Bullet_Ex b = null;
                    // 24 directions × 6 layers = 144 shards per burst.
                    for (int j = 0; j < cycleLength; j++)
                        for (int i = 0; i < cycleLength2; i++)
                        {
                            b = CreateBullet_Ex();
                            if (attackCounter % 2 == 0)
                                b.SetType(BulletTypes.Shard, BulletColor.Red);
                            else
                                b.SetType(BulletTypes.Shard, BulletColor.Purple);
                            // n % 6 × 180 / 5 places the origins at −90, −54, −18, 18, 54 and 90
                            // degrees in turn, then repeats, since attackCounter keeps rising.
                            b.Displace(120, Tools.DegToRad(-90 + (attackCounter % cycles) * 180 / (cycles - 1)));
                            b.Speed = 3f + i * .5f;
                            b.SpeedChange = -b.Speed / 20;
                            b.SpeedLimit = 0;
                            b.BulletAngle = Tools.DegToRad(angle + j * 360f / cycleLength);

                            Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                            // A 90-frame hold instead of Her1's 120.
                            ps.timer = 90;
                            b.AddPropSet(ps);

                            ps = new Bullet_Ex.BulletPropSet();
                            ps.speedLimit = .75f + i * .25f;
                            ps.speedChange = ps.speedLimit / 60;
                            b.AddPropSet(ps);
                        }

                    RegisterEntity(new EntityColourFire(graphics, sound, b));

                    RegisterEntity(new EntityExplosion(graphics, sound, b.X, b.Y));

                    attackCounter++;
                }
            }
        }

        /// <summary>
        /// Her1's sequence with 256 shards per burst and no move between rounds.
        /// </summary>
        private void Update_Her7()
        {
            if (attackPhase == 0)
            {
                RegisterEntity(new EntityEnemyCharge(graphics, sound, RegisterEntity, X, Y, 30));
                sound.PlaySound("sfx-charge1.wav.wav");
                SetSpriteAttack();
                attackPhase++;
                return;
            }
            if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 30)
                {
                    attackCounter = 0;
                    attackPhase++;
                    return;
                }
            }
            if (attackPhase == 2)
            {
                if (timer % 15 == 0)
                {
                    sound.PlaySound("sfx-attack1.wav");

                    const int cycles = 6;
                    const int cycleLength = 32;
                    const int cycleLength2 = 8;
                    float angle = Tools.GetRandom(360f);
                    Bullet_Ex b = null;
                    // 32 directions × 8 layers = 256 shards, gold on even bursts and black on odd.
                    for (int j = 0; j < cycleLength; j++)
                        for (int i = 0; i < cycleLength2; i++)
                        {
                            b = CreateBullet_Ex();
                            if (attackCounter % 2 == 0)
                                b.SetType(BulletTypes.Shard, BulletColor.Gold);
                            else
                                b.SetType(BulletTypes.Shard, BulletColor.Black);
                            b.Displace(120, Tools.DegToRad(-90 + attackCounter * 180 / cycles));
                            b.Speed = 3f + i * .5f;
                            b.SpeedChange = -b.Speed / 20;
                            b.SpeedLimit = 0;
                            b.BulletAngle = Tools.DegToRad(angle + j * 360f / cycleLength);

                            Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                            ps.timer = 120;
                            b.AddPropSet(ps);

                            ps = new Bullet_Ex.BulletPropSet();
                            ps.speedLimit = .75f + i * .25f;
                            ps.speedChange = ps.speedLimit / 60;
                            b.AddPropSet(ps);
                        }

                    RegisterEntity(new EntityColourFire(graphics, sound, b));

                    RegisterEntity(new EntityExplosion(graphics, sound, b.X, b.Y));

                    attackCounter++;
                    if (attackCounter > cycles)
                    {
                        attackCounter = 0;
                        attackPhase++;
                        return;
                    }
                }
            }
            else if (attackPhase == 3)
            {
                // Only starts the rest counter at 1; Her1 also moves the boss at this step.
                attackCounter++;
                attackPhase++;
                return;
            }
            else if (attackPhase == 4)
            {
                attackCounter++;
                if (SpeedX == 0 && SpeedY == 0)
                    SetBasicSprite();
                if (attackCounter > 30 * 5)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                    return;
                }
            }
        }

        /// <summary>
        /// Sends out two shooters, then alternates homing arrow rings from the left and the right
        /// one with 121-frame pauses between; a rotating four-way stream of white bullets runs
        /// throughout.
        /// </summary>
        private void Update_HerS6()
        {
            const int phase1 = 60;

            if (attackPhase == 0)
            {
                // A new list is built whenever phase 0 runs; both shooters start at the boss and
                // travel to fixed points near the side edges at height 170.
                shooters = new List<EntityShooter>();

                EntityShooter s = new EntityShooter(graphics, sound, X, Y);
                s.MoveTo(47.5f, 170f, 8);
                shooters.Add(s);
                RegisterEntity(s);
                s = new EntityShooter(graphics, sound, X, Y);
                s.MoveTo(336.5f, 170f, 8);
                shooters.Add(s);
                RegisterEntity(s);

                sound.PlaySound("sfx-util.wav");

                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                // 61-frame wait while the shooters move into place.
                attackCounter++;
                if (attackCounter > phase1)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 2 || attackPhase == 4)
            {
                sound.PlaySound("sfx-attack1.wav");

                int cycles = 30;
                // Phase 2 fires from shooter 0 on the left and phase 4 from shooter 1 on the
                // right; each arrow starts 50 pixels from its shooter, forming a ring around it.
                int cycle = attackPhase == 2 ? 0 : 1;
                for (int i = 0; i < cycles; i++)
                {
                    Bullet_Ex b = CreateBullet_Ex();
                    b.X = shooters[cycle].X;
                    b.Y = shooters[cycle].Y;
                    b.OutOfBoundsMargin = 250;
                    b.SetType(BulletTypes.Arrow, BulletColor.Yellow);
                    b.Displace(50.0f, Tools.DegToRad(i * 360f / cycles));

                    // Each arrow gets five sets in order: home at 1.5 for 100 frames, brake to 0
                    // by a twentieth of 1.5 per frame for 40 frames, home again, brake again, and
                    // a last homing set; j picks the colour of the homing sets, unchanged yellow,
                    // then orange, then red.
                    for (int j = 0; j < 3; j++)
                    {
                        float speed = 1.5f;
                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.homeToPlayer = true;
                        ps.speed = speed;
                        ps.speedChange = 0;
                        ps.timer = 100;
                        b.AddPropSet(ps);

                        switch (j)
                        {
                            case 0:
                                break;
                            case 1:
                                ps.bulletColor = BulletColor.Orange;
                                break;
                            case 2:
                                ps.bulletColor = BulletColor.Red;
                                break;
                        }

                        if (j < 2)
                        {
                            ps = new Bullet_Ex.BulletPropSet();
                            ps.speedChange = -speed / 20;
                            ps.speedLimit = 0;
                            ps.timer = 40;
                            b.AddPropSet(ps);
                        }
                    }

                    RegisterEntity(new EntityColourFire(graphics, sound, b));
                }

                if (attackPhase == 2)
                    attackPhase++;
                else
                    attackPhase += 1;
            }
            else if (attackPhase == 3 || attackPhase == 5)
            {
                // Phase 3 leads on to phase 4 (right shooter) and phase 5 back to phase 2 (left
                // shooter), each after 121 frames.
                attackCounter++;
                if (attackCounter > 120)
                {
                    attackCounter = 0;
                    if (attackPhase == 5)
                        attackPhase = 2;
                    else
                        attackPhase++;
                }
            }

            // Runs on every fourth frame in every phase, the shooter wait included.
            if (timer % 4 == 0)
            {
                sound.PlaySound("sfx-attack3.wav");

                for (int j = 0; j < 4; j++)
                {
                    Bullet_Ex b = CreateBullet_Ex();
                    if (j % 2 == 0)
                        b.SetType(BulletTypes.RoundBlend, BulletColor.White);
                    else if (j == 1)
                        b.SetType(BulletTypes.RoundBlend, BulletColor.White);
                    else
                        b.SetType(BulletTypes.RoundBlend, BulletColor.White);
                    // Four directions 90 degrees apart, turned 3.43 degrees per frame of timer.
                    b.BulletAngle = Tools.DegToRad(timer * 3.43f + j * 90);
                    b.Speed = 1;

                    // Only bullets 1 and 3 get property sets; 0 and 2 travel straight at speed 1.
                    // The sets: hold 130 or 150 frames, a set with speedChange Speed / 30 and
                    // limit 0 held for 60 frames, then speed 1 turning +90 degrees in black (j 1)
                    // or −90 in grey (j 3).
                    if (j % 2 == 1)
                    {
                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 120 + j * 10;
                        b.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        ps.speedChange = b.Speed / 30;
                        ps.speedLimit = 0f;
                        ps.timer = 60;
                        b.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        ps.speedChange = 0;
                        ps.speed = 1f;
                        ps.bulletAngle = b.BulletAngle + Tools.DegToRad(90) * (j == 1 ? 1 : -1);
                        ps.bulletColor = j == 1 ? BulletColor.Black : BulletColor.Grey;
                        b.AddPropSet(ps);

                    }
                }
            }
        }

        /// <summary>
        /// Two ring layers without phases: every 4 frames an 18-bullet ring turning 4 degrees per
        /// ring, every 16 frames a 5-bullet ring turning the other way with timer; a sound plays
        /// every 6 frames.
        /// </summary>
        private void Update_HerS6_old4()
        {
            if (timer % 6 == 0)
            {
                sound.PlaySound("sfx-attack3.wav");
            }
            if (timer % 4 == 0)
            {
                float spearW = 45;
                const int cycles = 18;
                for (int i = 0; i < cycles; i++)
                {
                    Bullet b = CreateBullet();
                    if (i % 2 == 0)
                        b.SetType(BulletTypes.RoundBlend, BulletColor.Indigo);
                    else
                        b.SetType(BulletTypes.RoundBlend, BulletColor.Blue);
                    // 18 bullets at 17.5-degree steps span 297.5 degrees and leave a gap in every
                    // ring; the first sits 202.5 degrees past attackAngle.
                    b.BulletAngle = Tools.DegToRad(attackAngle + 180 + spearW / 2 +
                        i * (360f - spearW) / cycles);
                    b.Speed = 1;
                }
                attackAngle += 4;

                RegisterEntity(new EntityColourFire(graphics, sound, X, Y, BulletColor.White));
            }
            if (timer % 16 == 0)
            {
                const int cycles = 5;
                for (int i = 0; i < cycles; i++)
                {
                    Bullet b = CreateBullet();
                    // This block runs only on multiples of 16, so timer % 48 is 0, 16 or 32 and
                    // the colours go yellow, green, cyan in turn.
                    if ((timer % 48) < 16)
                        b.SetType(BulletTypes.Round2, BulletColor.Yellow);
                    else if ((timer % 48) < 32)
                        b.SetType(BulletTypes.Round2, BulletColor.Green);
                    else
                        b.SetType(BulletTypes.Round2, BulletColor.Cyan);
                    // Rotation runs backward as timer grows, and i × 360 / 5 is integer maths
                    // giving 72-degree steps.
                    b.BulletAngle = Tools.DegToRad(-timer * .981f + i * 360 / cycles);
                    b.Speed = 0.8f;
                }
            }
        }

        /// <summary>
        /// Two shooters move out, then every 240 frames the boss throws an eight-sector scatter of
        /// large bullets laid out from the player direction. After the first 60 frames the shooters
        /// keep emitting mirrored rotating card streams.
        /// </summary>
        private void Update_HerS7()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();

                shooters = new List<EntityShooter>();

                EntityShooter s = new EntityShooter(graphics, sound, X, Y);
                s.MoveTo(75f, 135f, 8);
                shooters.Add(s);
                RegisterEntity(s);
                s = new EntityShooter(graphics, sound, X, Y);
                s.MoveTo(305f, 135f, 8);
                shooters.Add(s);
                RegisterEntity(s);

                sound.PlaySound("sfx-util.wav");

                attackPhase++;
            }
            // Separate ifs let phase 0 fall into phase 1 on the same frame; the wait ends when
            // attackCounter reaches 120.
            if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter >= 120)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            if (attackPhase == 2)
            {
                // 8 sectors 45 degrees apart with 30 bullets each; every bullet is jittered up to
                // ±16.875 degrees (0.75 × 45 / 2) around its sector centre and given a random
                // speed from 1.25 to 3.75. Even sectors are black, odd ones white.
                const int cycles = 8;
                const float spread = .75f;
                const int cycleLength = 30;

                float fireAngle = Tools.GetAngle(X, Y, player.X, player.Y);

                sound.PlaySound("sfx-attack1.wav");
                for (int j = 0; j < cycles; j++)
                    for (int i = 0; i < cycleLength; i++)
                    {
                        Bullet b = CreateBullet();
                        b.BulletAngle = fireAngle + Tools.DegToRad(j * 360f / cycles);
                        b.BulletAngle += Tools.DegToRad((Tools.GetRandom(spread * 360f / cycles) -
                            spread * 360f / cycles / 2));
                        b.Speed = 1.25f + Tools.GetRandom(2.5f);
                        if (j % 2 == 0)
                            b.SetType(BulletTypes.RoundLarge, BulletColor.Black);
                        else
                            b.SetType(BulletTypes.RoundLarge, BulletColor.White);
                    }

                attackPhase++;
            }
            // 240 frames between scatters; the loop goes back to phase 2 rather than phase 0, so
            // the shooters are built only once per attack.
            if (attackPhase == 3)
            {
                attackCounter++;
                if (attackCounter >= 240)
                {
                    attackCounter = 0;
                    attackPhase = 2;
                }
            }

            // moveCounter rises whatever the phase; phase 0 has already created the shooters by
            // the time this block reads them.
            moveCounter++;
            if (moveCounter > 60 && moveCounter % 4 == 0)
            {
                if (moveCounter % 4 == 0)
                {
                    sound.PlaySound("sfx-attack3.wav");
                }

                const int cycles = 3;
                for (int j = 0; j < 2; j++)
                    for (int i = 0; i < cycles; i++)
                    {
                        Bullet b = CreateBullet();
                        b.X = shooters[j].X;
                        b.Y = shooters[j].Y;
                        // Three cards 120 degrees apart per shooter, turning 6.935 degrees per
                        // frame; the right shooter's angle is negated, so its stream mirrors the
                        // left one.
                        b.BulletAngle = Tools.DegToRad(moveCounter * 6.935f + i * 360f / cycles);
                        if (j == 1)
                            b.BulletAngle *= -1;
                        // An extra displacement along the heading comes from GetSine of
                        // moveCounter with the given arguments, so the starting distance varies
                        // over time.
                        b.Displace(Tools.GetSine(moveCounter, 25, 50 / 2, 163.38f));
                        b.Speed = .65f;
                        if (j == 0)
                            b.SetType(BulletTypes.Card, BulletColor.Grey);
                        else
                            b.SetType(BulletTypes.Card, BulletColor.Grey);

                        RegisterEntity(new EntityColourFire(graphics, sound, b));
                    }
            }
        }

        /// <summary>
        /// Charges for 50 frames, then releases six 90-bullet arms whose speeds and angles come
        /// from sine curves; the bullets freeze white for 120 frames and then leave at half speed
        /// in their own colour. The cycle restarts after 330 frames.
        /// </summary>
        private void Update_HerS7_bleh()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();
                RegisterEntity(new EntityEnemyCharge(graphics, sound, RegisterEntity, X, Y, 50));
                sound.PlaySound("sfx-charge2.wav.wav");
                attackPhase++;
                return;
            }

            if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter >= 50)
                {
                    attackCounter = 0;
                    attackPhase++;
                    return;
                }
            }

            if (attackPhase == 2)
            {
                const int cycles = 6;
                const int cycleLength = 90;

                for (int j = 0; j < cycles; j++)
                    for (int i = 0; i < cycleLength; i++)
                    {
                        Bullet_Ex b = CreateBullet_Ex();
                        // Bullets with i % 6 below 3 are small yellow ones and the rest large
                        // orange ones, in blocks of three along each arm.
                        if (i % 6 < 3)
                            b.SetType(BulletTypes.Round, BulletColor.Yellow);
                        else if (i % 6 < 6)
                            b.SetType(BulletTypes.RoundLarge, BulletColor.Orange);
                        else
                            b.SetType(BulletTypes.Huge, BulletColor.Red);

                        // Both curves take the bullet's running index plus timer, so each release
                        // is shaped differently from the last.
                        b.Speed = Tools.GetSine(i + cycleLength * j + timer, 6, 2.5f, 14.3726f);
                        b.BulletAngle = Tools.DegToRad(Tools.GetSine(i + cycleLength * j + timer,
                            0, 360f / cycles, 12.428f) + j * 360f / cycles);

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 30;
                        b.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        ps.speed = 0f;
                        ps.bulletColor = BulletColor.White;
                        ps.timer = 120;
                        b.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        // The colour read at creation lets this last set restore the colour that
                        // the white phase replaced; the speed is half the starting speed.
                        ps.speed = b.Speed / 2;
                        ps.bulletColor = b.BulletColor;
                        b.AddPropSet(ps);
                    }

                attackPhase++;
                return;
            }

            if (attackPhase == 3)
            {
                attackCounter++;
                // Sounds play at 30, 100 and 150 frames into the pause.
                if (attackCounter == 30)
                    sound.PlaySound("sfx-attack1.wav");
                if (attackCounter == 100)
                    sound.PlaySound("sfx-charge2.wav.wav");
                if (attackCounter == 150)
                    sound.PlaySound("sfx-attack4.wav");
                if (attackCounter >= 330)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Places a Bullet_HerExplode at the player's position with a marker over it, then waits
        /// 181 frames before placing the next one.
        /// </summary>
        private void Update_HerS7_old2()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();

                sound.PlaySound("sfx-attack4.wav");

                // It receives both register callbacks, the player and 90, so it can create bullets
                // and entities of its own.
                Bullet b = new Bullet_HerExplode(graphics, sound, RegisterBullet, RegisterEntity, 30*3, player);
                b.X = player.X;
                b.Y = player.Y;

                RegisterBullet(b);
                RegisterEntity(new EntityMarkerSymbol(graphics, sound, player.X, player.Y));

                attackPhase++;
                return;
            }

            if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 30 * 6)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        private void Update_HerS7_old()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();

                Bullet b = null;
                b.X = Constants.GAME_WIDTH / 2;
                b.Y = 0;
                b.BulletAngle = Tools.DegToRad(180);
                b.OutOfBoundsMargin = 100;
                b.Speed = 5;
                b.SpeedChange = -.1f;
                b.SpeedLimit = 0;
                RegisterBullet(b);

                attackPhase++;
                return;
            }

            if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 30 * 12)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// One large double spiral: 360 bullets leave in 15 speed layers, slow to a stop, hold,
        /// then turn 90 degrees and drift. After 481 frames it fires again and advances
        /// HerS8_attackpattern.
        /// </summary>
        private void Update_HerS6_Old()
        {
            if (attackPhase == 0)
            {
                const int cycleLength = 12;
                const int cycles = 15;
                float angleChange = 8.48f;

                sound.PlaySound("sfx-attack1.wav");
                for (int k = 0; k < 2; k++)
                    for (int j = 0; j < cycles; j++)
                        for (int i = 0; i < cycleLength; i++)
                        {
                            Bullet_Ex b = CreateBullet_Ex();
                            if (k == 0)
                                b.SetType(BulletTypes.RoundLarge, BulletColor.Gold);
                            else
                                b.SetType(BulletTypes.RoundLarge, BulletColor.Brown);
                            // 12 spokes 30 degrees apart; the brown set is shifted half a spoke
                            // (15 degrees), and layer j twists its spoke by 8.48 j degrees,
                            // positive for gold and negative for brown.
                            b.BulletAngle = Tools.DegToRad((i + k * .5f) * 360f / cycleLength +
                                angleChange * j * (k == 0 ? +1 : -1));
                            // Layer speed (j + 1) × 350 / 60 / 15 runs from about 0.39 for layer 0
                            // to about 5.83 for layer 14; each loses 1/120 of it per frame, so all
                            // layers stop together after 120 frames.
                            b.Speed = (j + 1) * 350f / 60f / cycles;
                            b.SpeedChange = -b.Speed / 120f;
                            b.SpeedLimit = 0;
                            b.OutOfBoundsMargin = 200f;

                            Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                            ps.timer = 180;
                            b.AddPropSet(ps);

                            ps = new Bullet_Ex.BulletPropSet();
                            // After the 180-frame hold, gold bullets turn −90 degrees and brown
                            // ones +90, speeding up by 0.0175 per frame to 0.75.
                            ps.bulletAngle = b.BulletAngle - Tools.DegToRad(90) * (k == 0 ? +1 : -1);
                            ps.speedChange = .0175f;
                            ps.speedLimit = .75f;
                            b.AddPropSet(ps);
                        }

                attackPhase++;
                return;
            }

            if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 480)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                    HerS8_attackpattern++;
                }
            }
        }

        /// <summary>
        /// Fades out, then dashes across the screen in straight lines, each dash leaving a laser
        /// and a 65-bullet trail along its path. Runs of dashes step down, left, up and left, and
        /// the direction changes when an edge is reached.
        /// </summary>
        private void Update_HerS8()
        {
            int changeInFrames2 = 90;
            if (attackPhase == 0)
            {
                HerS8_waitTime = 90;

                sound.PlaySound("sfx-warp.wav", Tools.GetPanValue(X));
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                // Opacity drops by 10 on each of 41 frames.
                this.Opacity -= 10;
                attackCounter++;
                if (attackCounter > 40)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 2)
            {
                // The dash starts at the current position; the switch picks its end.
                float x2 = X;
                float y2 = Y;
                float x1 = 0;
                float y1 = 0;

                switch (HerS8_attackpattern)
                {
                    // Pattern 0 crosses to the far side horizontally and 62 pixels down: from (0,
                    // 0) the first dash ends at (GAME_WIDTH, 62) and the next at (0, 124).
                    case 0:
                        x1 = (X < Constants.GAME_WIDTH / 2) ?
                            Constants.GAME_WIDTH : 0;
                        y1 = Y + 62;
                        break;
                    // Patterns 1 and 3 step 63 pixels left and cross to the far edge vertically;
                    // pattern 2 crosses horizontally and steps 62 pixels up.
                    case 1:
                        x1 = X - 63;
                        y1 = (Y < Constants.GAME_HEIGHT/2) ?
                            Constants.GAME_HEIGHT : 0;
                        break;
                    case 2:
                        x1 = (X < Constants.GAME_WIDTH / 2) ?
                            Constants.GAME_WIDTH : 0;
                        y1 = Y - 62;
                        break;
                    case 3:
                        x1 = X - 63;
                        y1 = (Y < Constants.GAME_HEIGHT / 2) ?
                            Constants.GAME_HEIGHT : 0;
                        break;
                }

                // Starts a move to the end point with 90 / 18 = 5 as the frame count; x2 and y2
                // keep the start point for the laser and trail below.
                MoveToInFrames(x1, y1, changeInFrames2 / 18);

                {
                    Laser l = new Laser(graphics, BulletColor.White, false, 0.1f, 1, 0.1f, 1,
                        30, 0, 0);
                    l.X = x2;
                    l.Y = y2;
                    l.BulletAngle = Tools.GetAngle(x2, y2, x1, y1);
                    RegisterBullet(l);

                    // 65 bullets placed len / 65 apart from the start toward the end, each with a
                    // random heading; bullet i starts at (0.9 / 60) × i / 65, almost still, speeds
                    // up to 0.9, and takes this dash's colour after 30 frames.
                    const int cycles = 65; 
                    float len = Tools.GetDistance(x2, y2, x1, y1);
                    for (int i = 0; i < cycles; i++)
                    {
                        Bullet_Ex b = CreateBullet_Ex();
                        b.X = x2;
                        b.Y = y2;
                        b.Displace(len * i / cycles, l.BulletAngle);
                        b.SetType(BulletTypes.Oval, BulletColor.White);
                        b.BulletAngle = Tools.GetRandom(360f);
                        b.SpeedLimit = .9f;
                        b.SpeedChange = b.SpeedLimit / 60;
                        b.Speed = (b.SpeedChange) * i / cycles;

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 30;
                        b.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        ps.bulletColor = HerS8_bulletColor;
                        b.AddPropSet(ps);

                        // Moves each bullet a further Speed × i / 65 along its heading, a fraction
                        // of a pixel.
                        b.Displace(b.Speed*i/cycles);
                    }

                    // The next dash uses the next enum value; after Brown it wraps to Red.
                    HerS8_bulletColor = (BulletColor)((int)HerS8_bulletColor + 1);
                    if ((int)HerS8_bulletColor > (int)BulletColor.Brown)
                        HerS8_bulletColor = BulletColor.Red;

                    sound.PlaySound("sfx-attack1.wav");

                    attackPhase++;
                }
            }
            else if (attackPhase == 3)
            {
                attackCounter++;
                // The wait between dashes lasts HerS8_waitTime frames plus one, then phase 2 runs
                // the next dash.
                if (attackCounter > HerS8_waitTime)
                {
                    attackCounter = 0;
                    attackPhase = 2;

                    // A run ends near its edge: pattern 0 when Y is within 10 of the bottom,
                    // patterns 1 and 3 when X is within 10 of the left, pattern 2 when Y is within
                    // 10 of the top.
                    if (HerS8_attackpattern == 0 && Y >= Constants.GAME_HEIGHT - 10
                        || HerS8_attackpattern == 1 && X <= 10
                        || HerS8_attackpattern == 2 && Y <= 10
                        || HerS8_attackpattern == 3 && X <= 10
                        )
                    {
                        HerS8_attackpattern = (HerS8_attackpattern + 1) % 4;
                        // The wait shrinks with TimeLeft: 45 gives 85 frames, 9 gives 41 and 0
                        // gives 30.
                        HerS8_waitTime = (30 + (int)(55f * TimeLeft / 45));
                    }
                }
            }
        }

        /// <summary>
        /// After the same fade as HerS8, fires on every second frame a ring of still bullets at a
        /// shrinking radius, each launching after 20 frames.
        /// </summary>
        private void Update_HerS8_old()
        {
            // Radius is 125 + 50 × TimeLeft / 60, plus 100 − attackCounter while the counter is
            // under 90: with TimeLeft 60 and counter 0 that is 275, and the extra part shrinks by
            // 1 per volley.
            float radius = 125f + 50f * TimeLeft / 60f;
            if (attackCounter < 90)
                radius += 100 - attackCounter;

            if (attackPhase == 0)
            {
                sound.PlaySound("sfx-warp.wav", Tools.GetPanValue(X));
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                this.Opacity -= 10;
                attackCounter++;
                if (attackCounter > 40)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            if (timer % 2 == 0 && attackPhase > 1)
            {
                float firstAngle = attackCounter * 11.56f + 20f;
                if (timer % 4 == 0)
                    sound.PlaySound("sfx-attack3.wav");

                for (int k = 0; k < 2; k++)
                    for (int i = 0; i < 5; i++)
                        for (int j = 0; j < 2; j++)
                        {
                            Bullet_Ex b = CreateBullet_Ex();
                            float angle = Tools.DegToRad(firstAngle + i * 360 / 3);
                            if (k == 0)
                            {
                                b.SetType(BulletTypes.Pellet, BulletColor.Cyan);
                                b.SpriteBlendType = Core.BlendTypes.Add;
                            }
                            else
                            {
                                b.SetType(BulletTypes.Shard, BulletColor.Green);
                                b.BulletAngle *= -1;
                            }
                            // Each pair sits on one spoke at the radius, aimed 15 degrees either
                            // side of outward; k 0 gives cyan pellets with additive blending, k 1
                            // gives green shards.
                            b.BulletAngle = angle + Tools.DegToRad(15f) * (j == 0 ? +1 : -1);
                            b.Displace(radius, angle);
                            b.Speed = 0f;

                            // Still for 20 frames, then speeding up by 0.1 per frame; this set
                            // gives no limit.
                            Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                            ps.timer = 20;
                            b.AddPropSet(ps);

                            ps = new Bullet_Ex.BulletPropSet();
                            ps.speedChange = .1f;
                            b.AddPropSet(ps);
                        }

                // The counter rises once per volley, which turns firstAngle by 11.56 degrees each
                // time and closes the radius.
                attackCounter++;
            }
        }

        /// <summary>
        /// Casts a fan of 34 spinning lasers and recasts after a wait that grows with remaining
        /// health. Three streams run alongside: red ovals rising from the bottom every 4 frames, an
        /// aimed ring with a gap every 120 frames, and homing magenta volleys at an interval set by
        /// health.
        /// </summary>
        private void Update_HerS9()
        {
            const int spinnerDurationLength = 180;
            const int spinnerDuration = 90;
            const int spinnerTrapDuration = 120;
            const int spinnerFrequency = 4;
            

            if (attackPhase == 0)
            {
                SetSpriteAttack();

                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                const int cycles = 34;
                float angle = Tools.GetRandom(360f);

                sound.PlaySound("sfx-laser1-a1.wav");
                for (int i = 0; i < cycles; i++)
                {
                    BulletColor c = ((i % 2 == 0)) ? BulletColor.Cyan : BulletColor.Magenta;
                    // Colours alternate cyan and magenta; the lasers are 360 / 34 degrees apart
                    // from a random start, and the constructor takes 270 (180 + 90), 30 and 180 as
                    // its last three arguments.
                    Laser l = new Laser(graphics, c, false, 0.01f, 1, 0.3f, 1,
                        spinnerDurationLength + spinnerDuration, 30, spinnerDurationLength);
                    l.X = X;
                    l.Y = Y;
                    l.BulletAngle = Tools.DegToRad(i * 360f / cycles + angle);
                    // The turn rate starts at 4 degrees per frame and loses 4 / 150 degree each
                    // frame, reaching zero 150 frames after the cast; both values flip sign when
                    // HerS9_SpiralDirection is set, and AngleChangeLimit gets the positive size.
                    l.AngleChange = Tools.DegToRad(4);
                    l.AngleChangeChange = -l.AngleChange /
                        (spinnerDurationLength - 30);
                    if (HerS9_SpiralDirection)
                    {
                        l.AngleChange *= -1;
                        l.AngleChangeChange *= -1;
                    }
                    l.AngleChangeLimit = Math.Abs(l.AngleChange);
                    RegisterBullet(l);
                }
                // The next fan spins the other way.
                HerS9_SpiralDirection = !HerS9_SpiralDirection; 
                
                attackPhase++;
            }
            else if (attackPhase == 2)
            {
                attackCounter++;
                if (attackCounter == spinnerDurationLength)
                {
                    sound.PlaySound("sfx-laser2-a1.wav");
                }
                // Recast delay is 180 + HpPerc × 120: full health gives 300 frames, half 240, none
                // 180; a sound marks frame 180 and another the recast.
                if (attackCounter >= spinnerDurationLength + (int)(HpPerc * 120f))
                {
                    sound.PlaySound("sfx-laser2-a1.wav");
                    attackCounter = 0;
                    attackPhase = 1;
                }
            }

            if (timer % spinnerFrequency == 0)
            {
                const int cycles = 1;
                sound.PlaySound("sfx-attack3.wav");
                for (int i = 0; i < cycles; i++)
                {
                    Bullet b = CreateBullet();
                    b.SetType(BulletTypes.Oval, BulletColor.Red);
                    // X comes from GetSine of timer taken modulo 400 and shifted 10 left, plus up
                    // to 5 random pixels; each oval starts on the bottom edge at angle 0 with
                    // speed 0.325 to 0.475.
                    b.X = Tools.GetSine((timer) * cycles + i, 1000, 1000 * 2, 73.492f) % 400f - 10;
                    b.X += Tools.GetRandom(5f);
                    b.Y = Constants.GAME_HEIGHT;
                    b.BulletAngle = Tools.DegToRad(0);
                    b.Speed = .325f + Tools.GetRandom(.15f);

                    RegisterEntity(new EntityColourFire(graphics, sound, b));
                }
            }

            if (timer % spinnerTrapDuration == 0)
            {
                const int cycles = 30;
                float angle = Tools.GetAngle(X, Y, player.X, player.Y);
                sound.PlaySound("sfx-attack1.wav");
                for (int j = 0; j < cycles; j++)
                    for (int i = 0; i < 5; i++)
                    {
                        // Gap width in degrees is 25 + 35 × HpPerc: 60 at full health, 25 at none.
                        float spread = 25f + HpPerc * 35f;

                        Bullet b = CreateBullet();
                        b.SetType(BulletTypes.Huge, BulletColor.Red);
                        // Bullet j sits at the player angle plus spread / 2 plus j × (360 −
                        // spread) / 30. With spread 60 the first is at +30, the step is 10 and the
                        // last is at +320, that is −40, so the player direction lies inside the
                        // gap; the five i layers move at 1 to 3.
                        b.BulletAngle = angle + Tools.DegToRad(j * (360f - spread) / cycles + spread / 2);
                        b.Speed = 1f + .5f * i;
                    }
            }

            // Recomputed each frame from health: 330 at full, 285 at half, 240 at none; a volley
            // fires only when timer is a multiple of the current value.
            int shardSpeed = (int)(240 + HpPerc * 90f);
            if (timer % shardSpeed == 0)
            {
                const int cycles = 10;
                bool dir = attackDirection;
                sound.PlaySound("sfx-attack2.wav");

                const int GAWidth = 6;
                for (int j = 0; j < cycles; j++)
                    for (int i = 0; i < GAWidth; i++)
                    {
                        Bullet_Ex b = CreateBullet_Ex();
                        b.SetType(BulletTypes.Round2, BulletColor.Magenta);
                        // Every bullet heads 135 degrees, or 225 when the flag is false, and the
                        // flag flips after each volley.
                        b.BulletAngle = Tools.DegToRad(135);
                        if (!dir) b.BulletAngle += Tools.DegToRad(90);
                        // Ten speeds from 1 to 7.75, each slowing to 0 over 120 frames; the six
                        // copies per speed differ only in their later homing speed, 0.5 to 1.5.
                        b.Speed = 1f + j * .75f;
                        b.SpeedChange = -b.Speed / 120;
                        b.SpeedLimit = 0;

                        // Two sets holding 120 and then 60 frames come before the homing set.
                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 120;
                        b.AddPropSet(ps);
                        ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 60;
                        b.AddPropSet(ps);
                        ps = new Bullet_Ex.BulletPropSet();
                        ps.homeToPlayer = true;
                        ps.speed = .5f + i * .2f;
                        ps.speedChange = 0;
                        ps.speedLimit = 0;
                        b.AddPropSet(ps);
                    }

                RegisterEntity(new EntityColourFire(graphics, sound, X,Y, BulletColor.White));

                attackDirection = !attackDirection;
            }
        }

        /// <summary>
        /// After frame 180, fires 26 waves of five curving yellow ovals that later turn red and
        /// home on the player, then flips their curve direction. Every 180 frames, offset by 90, a
        /// 100-bullet spiral also fires.
        /// </summary>
        private void Update_HerS9_old()
        {
            if (attackPhase == 0 && timer > 180)
            {
                if (timer % 5 == 0)
                {
                    const int waves = 25;
                    const int cycles = 5;
                    sound.PlaySound("sfx-attack3.wav");
                    for (int i = 0; i < cycles; i++)
                    {
                        Bullet_Ex b = CreateBullet_Ex();
                        b.BulletAngle = 0f;
                        b.SetType(BulletTypes.Oval, BulletColor.Yellow);
                        b.Speed = 1.5f;
                        b.AngleChange = Tools.DegToRad(8f / 7) * (HerS9_HomeDirection ? +1 : -1);
                        b.AngleRotLimit = Tools.DegToRad(225);
                        // Five ovals side by side at offsets −25, −15, −5, 5 and 15 pixels along
                        // 90 degrees, all heading at angle 0 and curving 8/7 degree per frame up
                        // to 225 degrees.
                        b.Displace((i - cycles / 2f) * 10f, Tools.DegToRad(90));

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        // After 210 frames each oval turns red, plays a sound and homes at 0.95.
                        ps.timer = 210;
                        b.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        ps.homeToPlayer = true;
                        ps.speed = .95f;
                        ps.sound = "sfx-attack4.wav";
                        ps.bulletColor = BulletColor.Red;
                        b.AddPropSet(ps);

                        RegisterEntity(new EntityColourFire(graphics, sound, b));
                    }

                    attackCounter++;
                    if (attackCounter > waves)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 1)
            {
                // The counter passes 0 on the first frame here, so this phase lasts one frame and
                // only flips the curve direction.
                attackCounter++;
                if (attackCounter > 0)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                    HerS9_HomeDirection = !HerS9_HomeDirection;
                }
            }

            if (timer % 180 == 90)
            {
                const int cycles = 20;
                const int cycles2 = 5;
                float angleChange = 8.48f;
                sound.PlaySound("sfx-attack1.wav");
                for (int j = 0; j < cycles2; j++)
                    for (int i = 0; i < cycles; i++)
                    {
                        Bullet_Ex b = CreateBullet_Ex();
                        if (HerS9_SpiralDirection)
                        {
                            b.SetType(BulletTypes.RoundLarge, BulletColor.Gold);
                        }
                        else
                        {
                            b.SetType(BulletTypes.RoundLarge, BulletColor.Yellow);
                        }
                        // 20 spokes 18 degrees apart, layer j twisted by 8.48 j degrees one way or
                        // the other; layer speeds (j + 1) × 150 / 60 / 5 run from 0.5 to 2.5, and
                        // each stops after 120 frames.
                        b.BulletAngle = Tools.DegToRad(i * 360f / cycles +
                            angleChange * j * (HerS9_SpiralDirection ? +1 : -1));
                        b.Speed = (j + 1) * 150 / 60f / cycles2;
                        b.SpeedChange = -b.Speed / 120f;
                        b.SpeedLimit = 0;
                        b.OutOfBoundsMargin = 200f;
                        b.DrawOrder = BulletDrawOrder.First;

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 90;
                        b.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        // After the 90-frame hold the bullets turn 90 degrees against the twist
                        // and speed up to 0.75.
                        ps.bulletAngle = b.BulletAngle - Tools.DegToRad(90) * (HerS9_SpiralDirection ? -1 : +1);
                        ps.speedChange = .0175f;
                        ps.speedLimit = .75f;
                        b.AddPropSet(ps);
                    }

                HerS9_SpiralDirection = !HerS9_SpiralDirection;
            }
        }

        #endregion
    }
}
