/*
 * A boss enemy with two bullet patterns, Wen1 and WenS1. PrepareNextAttack resets the shared
 * timer, attackCounter and attackPhase fields and sets attackWait for each new attack. Update then
 * sends each frame to the matching pattern method, but only once an attack is selected, attackWait
 * has run out and the state is DuringAttack. Each pattern is a phase state machine that fires on
 * frames picked by timer modulo. attackCounter counts volleys in firing phases and frames in pause
 * phases.
 */
using Microsoft.Xna.Framework;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Enemies
{
    public class Wendy : Enemy
    {
        /// <summary>
        /// Frames since the current attack began. Each pattern method increments it before testing,
        /// so the first active frame sees 1, and timer % n == 1 fires on that frame.
        /// </summary>
        private int timer;
        private int attackCounter;
        private int attackPhase;
        /// <summary>
        /// Aim taken at the end of Wen1 phase 3 and kept for all of phase 4, so that burst does not
        /// track the player as they move.
        /// </summary>
        private float playerAngle;

        //Initialize
        public Wendy() : base()
        {

        }

        public Wendy(GraphicsHelper graphics, SoundHelper sound, Player player, System.Collections.Generic.List<GameData.EnemyAtks> attackList,
            GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity) : base()
        {
            Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, System.Collections.Generic.List<GameData.EnemyAtks> attackList,
            GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);

            Name = "Wendy Brightsky";
            SetBasicSprite();
        }

        /// <summary>
        /// Builds a new list on every call with two layers that wrap vertically. The first has no
        /// speed set here, and the second scrolls at 0.3 on Y.
        /// </summary>
        public override System.Collections.Generic.List<BackgroundLayer> GetAttackBackgrounds()
        {
            System.Collections.Generic.List<BackgroundLayer> layers = new System.Collections.Generic.List<BackgroundLayer>();
            BackgroundLayer layer;

            layer = new BackgroundLayer(graphics);
            layer.TextureName = "Background/rage_wendy1.jpg";
            layer.SourceRectangle = new Rectangle(0, 0, 380, 440);
            layer.MovetypeY = BGMoveTypes.Wrap;
            layers.Add(layer);

            layer = new BackgroundLayer(graphics);
            layer.TextureName = "Background/rage_wendy2.png";
            layer.SourceRectangle = new Rectangle(0, 0, 380, 440);
            layer.MovetypeY = BGMoveTypes.Wrap;
            layer.SpeedY = 0.3f;
            layers.Add(layer);

            return layers;
        }

        //Sprites
        public override void SetBasicSprite()
        {
            base.SetBasicSprite();
            TextureName = "Entities/Wendy.png";
            SetAnimation(60, 92, 1, 9, 1, 0, LoopTypes.NoLoop);
        }

        public override void SetSpriteLeft()
        {
            // Calls the base SetBasicSprite directly, so the texture name set by this class's
            // SetBasicSprite is not reassigned. Only the sixth SetAnimation argument differs
            // between basic (0), left (1) and right (2).
            base.SetBasicSprite();
            SetAnimation(60, 92, 1, 9, 1, 1, LoopTypes.NoLoop);
        }

        public override void SetSpriteRight()
        {
            base.SetBasicSprite();
            SetAnimation(60, 92, 1, 9, 1, 2, LoopTypes.NoLoop);
        }

        public override string GetSpellPortrait(out int ox)
        {
            ox = 70;
            return "Portraits/Wendy.png";
        }

        //Update
        public override void Update()
        {
            base.Update();

            // Checked before attackWait, so nothing runs while no attack is selected.
            if (attackListIndex == -1) { return; }

            if (attackWait > 0) { return; }

            if (CurrentState == EnemyStates.DuringAttack)
            {
                // Only Wen1 and WenS1 have patterns here; any other current attack does nothing in
                // this class.
                switch (CurrentAttack)
                {
                    case GameData.EnemyAtks.Wen1:
                        Update_Wen1();
                        break;

                    case GameData.EnemyAtks.WenS1:
                        Update_WenS1();
                        break;
                }
            }
        }

        //Change Attack
        public override void PrepareNextAttack()
        {
            base.PrepareNextAttack();

            // All three are shared by both patterns, so a new attack always restarts at phase 0
            // with timer 0.
            timer = 0;
            attackCounter = 0;
            attackPhase = 0;

            switch (CurrentAttack)
            {
                case GameData.EnemyAtks.WenS1:
                    // WenS1 passes 100 as the second argument, and every other attack passes 80.
                    // The result becomes the wait before the pattern starts.
                    attackWait = MoveToInFrames(190, 100, 30);
                    break;

                default:
                    attackWait = MoveToInFrames(190, 80, 30);
                    break;
            }
        }

        // #################################################################################################################################################################
        // ################################## ATTACKS

        private void Update_WenS1()
        {
            timer++;

            // Phase 0 fires a ring on frames 1, 13, 25 and so on. After nine rings (counter above
            // 8), phase 1 counts 91 frames and returns to phase 0. The timer keeps running, so the
            // next ring waits for the next timer % 12 == 1.
            if (attackPhase == 0)
            {
                if (timer % 12 == 1)
                {
                    // Alternates with every ring, which flips the turn direction of the second
                    // property set and the 205-degree final turn.
                    bool invertSides = attackCounter % 2 == 1;

                    int circleCount = Tools.SwitchForDifficulty(26, 35, 45);

                    Bullet_Ex sb = null;
                    for (int i = 0; i < circleCount; i++)
                    {
                        // This call sits inside the loop, so the sound is requested once per
                        // bullet.
                        sound.PlaySound("sfx-attack1.wav");

                        sb = CreateBullet_Ex();
                        sb.SetType(BulletTypes.Arrow, BulletColor.Yellow);
                        sb.Speed = 8.0f;
                        // A change of −0.2 per step, which brings 8 down to 0 in 40 steps.
                        sb.SpeedChange = -sb.Speed / 40.0f;
                        // Even spacing plus a timer-based rotation. With 26 bullets, i = 1 gives
                        // 13.85°. On the second ring, timer is 13 and adds 20.46°, so successive
                        // rings are offset.
                        sb.BulletAngle = Tools.DegToRad(i * 360.0f / circleCount + timer * 1.57371f);
                        sb.OutOfBoundsMargin = 100.0f;

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 40;
                        sb.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        ps.speed = 0;
                        ps.speedChange = 0.2f;
                        // All three difficulty values are 2.5, so the limit is the same on every
                        // difficulty.
                        ps.speedLimit = Tools.SwitchForDifficulty(2.5f, 2.5f, 2.5f);
                        ps.bulletColor = BulletColor.Orange;
                        ps.angleChange = Tools.DegToRad(6) * (invertSides ? 1 : -1);
                        ps.sound = "sfx-attack4.wav";
                        ps.timer = 40;
                        sb.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        // Computed from the launch angle at creation, so the final heading is 205°
                        // off the launch direction. For example, a 10° launch with invertSides
                        // false gives 10 − 205 = −195°.
                        ps.bulletAngle = sb.BulletAngle + Tools.DegToRad((invertSides ? 1 : -1) * 205);
                        ps.angleChange = 0;
                        ps.bulletColor = BulletColor.Red;
                        ps.sound = "sfx-attack4.wav";
                        sb.AddPropSet(ps);
                    }

                    // sb is the last bullet made by the loop. circleCount is at least 26, so sb is
                    // never null here.
                    RegisterEntity(new Entities.EntityColourFire(graphics, sound, sb.X, sb.Y, BulletColor.Yellow));

                    attackCounter++;
                    if (attackCounter > 8)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 90)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        private void Update_Wen1()
        {
            timer++;

            if (attackPhase == 0)
            {
                // Phase 0 fires a ring every 8 frames, six times. Phase 1 pauses for 11 frames.
                // Phase 2 fires six more rings, then phase 3 waits and aims. Phase 4 fires eight
                // aimed bursts, and phase 5 waits before looping to phase 0.
                if (timer % 8 == 1)
                {
                    float bulletCount = Tools.SwitchForDifficulty(9, 13, 16);
                    int squarePhase = 0;
                    for (float i = 0.0f; i < 360.0f; i += 360.0f / bulletCount)
                    {
                        Bullet b = CreateBullet();
                        // Each volley rotates by a third of the spacing. With 9 bullets the
                        // spacing is 40°, so each volley turns 13.33° and three volleys fill the
                        // gaps.
                        b.BulletAngle = Tools.DegToRad(i + attackCounter * (360.0f / bulletCount / 3.0f));

                        // Alternates by index: odd bullets are yellow squares at 2.0, and even
                        // ones are orange pellets at 1.8.
                        if (squarePhase % 2 == 1)
                        {
                            b.SetType(BulletTypes.Square, BulletColor.Yellow);
                            b.Speed = 2.0f;
                        }
                        else
                        {
                            b.SetType(BulletTypes.Pellet, BulletColor.Orange);
                            b.Speed = 1.8f;
                        }

                        squarePhase++;
                    }

                    sound.PlaySound("sfx-attack2.wav");
                    RegisterEntity(new Entities.EntityColourFire(graphics, sound, X, Y, BulletColor.Yellow));

                    attackCounter++;
                    if (attackCounter == 6)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 10)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            // A plain if, not else if, so the frame on which phase 1 ends already tests phase 2.
            // It fires only when timer % 8 == 1.
            if (attackPhase == 2)
            {
                if (timer % 8 == 1)
                {
                    // Fixed at 12 on every difficulty, which gives 30° spacing. The subtraction in
                    // the angle makes these rings rotate 10° per volley in the opposite direction
                    // to phase 0.
                    float bulletCount = 12;
                    int squarePhase = 0;
                    for (float i = 0.0f; i < 360.0f; i += 360.0f / bulletCount)
                    {
                        Bullet b = CreateBullet();
                        b.BulletAngle = Tools.DegToRad(i - attackCounter * (360.0f / bulletCount / 3.0f));

                        if (squarePhase % 2 == 1)
                        {
                            b.SetType(BulletTypes.Square, BulletColor.Yellow);
                            b.Speed = 2.0f;
                        }
                        else
                        {
                            b.SetType(BulletTypes.Pellet, BulletColor.Orange);
                            b.Speed = 1.8f;
                        }

                        squarePhase++;
                    }

                    sound.PlaySound("sfx-attack2.wav");
                    RegisterEntity(new Entities.EntityColourFire(graphics, sound, X, Y, BulletColor.Yellow));

                    attackCounter++;
                    if (attackCounter == 6)
                    {
                        MoveRandom(80, 40, 1.5f, 75 + Tools.GetRandom() * 25.0f, true);
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 3)
            {
                attackCounter++;
                // Continues once the counter passes the difficulty value, after 56, 51 or 41
                // frames.
                if (attackCounter > Tools.SwitchForDifficulty(55, 50, 40))
                {
                    SetBasicSprite();
                    attackCounter = 0;
                    attackPhase++;

                    playerAngle = Tools.GetAngle(X, Y, player.X, player.Y);
                }
            }
            else if (attackPhase == 4)
            {
                if (timer % 7 == 1)
                {
                    // Each volley has 6 colour bands with 2 mirrored bullets each, so 12 bullets
                    // per volley.
                    for (int sec = 0; sec < 6; sec++)
                    {
                        for (int c = 0; c < 2; c++)
                        {
                            sound.PlaySound("sfx-attack1.wav");

                            Bullet b = CreateBullet();

                            BulletColor color = BulletColor.None;
                            switch (sec)
                            {
                                case 0:
                                    color = BulletColor.Yellow;
                                    break;

                                case 1:
                                    color = BulletColor.Orange;
                                    break;

                                case 2:
                                    color = BulletColor.Red;
                                    break;

                                case 3:
                                    color = BulletColor.Magenta;
                                    break;

                                case 4:
                                    color = BulletColor.Purple;
                                    break;

                                case 5:
                                    color = BulletColor.Indigo;
                                    break;
                            }

                            b.SetType(BulletTypes.Square, color);

                            int invertSides = c == 0 ? 1 : -1;
                            // The band factor runs 0, 1, 2, 3, 2, 1 for sec 0 to 5, times 1°, 2°
                            // or 4° by difficulty. On the hardest level, sec 3 sits ±12° from the
                            // aim, and sec 0 gives both mirrored bullets the same heading.
                            float angle = ((sec > 3 ? (6 - sec) : sec) * Tools.DegToRad(Tools.SwitchForDifficulty(1, 2, 4)));

                            // Each volley adds attackCounter × 45°, so the eight volleys of this
                            // phase rotate the burst through a full circle from the player's
                            // direction.
                            b.BulletAngle = playerAngle + invertSides * angle + Tools.DegToRad((attackCounter) * 45);
                            // Speed falls by 0.2 per band, from 3.5 for sec 0 to 2.5 for sec 5.
                            b.Speed = 2.5f + (5 - sec) * 0.2f;
                        }
                    }

                    attackCounter++;
                    if (attackCounter == 8)
                    {
                        MoveRandom(80, 40, 1.5f, 75 + Tools.GetRandom() * 25.0f, true);
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 5)
            {
                attackCounter++;
                // Same wait as phase 3. Resetting to phase 0 loops the whole pattern, while the
                // timer keeps counting.
                if (attackCounter > Tools.SwitchForDifficulty(55, 50, 40))
                {
                    SetBasicSprite();
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }
    }
}
