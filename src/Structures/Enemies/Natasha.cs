/*
 * Drives one boss enemy's bullet patterns in a frame-by-frame state machine. Update forwards each
 * frame to one Update_* method chosen by CurrentAttack, and only while an attack is running and
 * any attackWait has expired. PrepareNextAttack clears the shared timer, attackCounter,
 * attackPhase and attackDirRight fields before each attack and sets the wait for the approach
 * move. Each attack method steps through numbered phases: some phases spawn bullets, lasers and
 * fire effects, and others only count frames before moving to the next phase or wrapping back to
 * phase 0. The sprite and background methods supply the look used during these attacks.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Utilities;
using Microsoft.Xna.Framework;

namespace DALBEREN.Call.Structures.Enemies
{
    /// <summary>
    /// Every attack method shares the fields below, so only one attack pattern can run at a time,
    /// and PrepareNextAttack must reset them whenever CurrentAttack changes.
    /// </summary>
    public class Natasha : Enemy
    {
        /// <summary>
        /// Counts the frames in which the current attack actually ran, because Update increments it
        /// only after the early returns. Spawning is scheduled with checks such as timer % 6 == 0,
        /// and some attacks also use the value as a rotating angle.
        /// </summary>
        private int timer;
        /// <summary>
        /// attackPhase selects the step of the current attack's state machine, and attackCounter
        /// counts volleys or wait frames within that step. Every phase change sets attackCounter
        /// back to 0.
        /// </summary>
        private int attackCounter, attackPhase;
        /// <summary>
        /// Used only by Nat1 and Nat3 to mirror their movement. PrepareNextAttack sets it to true.
        /// </summary>
        private bool attackDirRight;
        /// <summary>
        /// A random base rotation in degrees. NatS1 and Nat3 reroll it so that consecutive rings do
        /// not line up.
        /// </summary>
        private float angleOffset;

        /// <summary>
        /// The icicle target point and firing angle that NatS2 chooses in phase 0 and reuses for
        /// every volley in phase 1.
        /// </summary>
        private float icicleX, icicleY, icicleAngle;

        #region Standard setup

        public Natasha() { }
        public Natasha(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {
            Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }
        /// <summary>
        /// Runs the base setup first and then applies this enemy's name and sprite, so the sprite
        /// values are not overwritten by the base setup.
        /// </summary>
        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
            this.Name = "Natasha Zoyenka Medved";
            SetBasicSprite();
        }

        /// <summary>
        /// Returns a fresh list of two layers on each call. The first is a still image, and the
        /// second scrolls 0.3 per step on both axes and wraps. Both layers crop a 380×440 region,
        /// which matches the 380 width and 440 height the attacks below use as play-area bounds.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            BackgroundLayer layer;

            List<BackgroundLayer> list = new List<BackgroundLayer>();
            layer = new BackgroundLayer(this.graphics);
            layer.TextureName = "Background/rage_natasha1.jpg";
            layer.SourceRectangle = new Rectangle(0, 0, 380, 440);
            list.Add(layer);

            layer = new BackgroundLayer(this.graphics);
            layer.TextureName = "Background/rage_natasha2.png";
            layer.SourceRectangle = new Rectangle(0, 0, 380, 440);
            layer.MovetypeX = BGMoveTypes.Wrap;
            layer.MovetypeY = BGMoveTypes.Wrap;
            layer.SpeedX = 0.3f;
            layer.SpeedY = 0.3f;
            list.Add(layer);

            return list;
        }

        /// <summary>
        /// The four sprite methods pass the same SetAnimation arguments except the sixth: 0 here, 1
        /// for right, 2 for left and 3 for attack. Only this method sets TextureName.
        /// </summary>
        public override void SetBasicSprite()
        {
            base.SetBasicSprite();
            this.TextureName = "Entities/Natasha.png";
            this.SetAnimation(60, 92, 1, 9, 1, 0, LoopTypes.NoLoop);
        }
        public override void SetSpriteLeft()
        {
            // Calls base.SetBasicSprite rather than the override, so TextureName stays as this
            // class last set it and only the animation arguments change.
            base.SetBasicSprite();
            this.SetAnimation(60, 92, 1, 9, 1, 2, LoopTypes.NoLoop);
        }
        public override void SetSpriteRight()
        {
            base.SetBasicSprite();
            this.SetAnimation(60, 92, 1, 9, 1, 1, LoopTypes.NoLoop);
        }
        public void SetSpriteAttack()
        {
            base.SetBasicSprite();
            this.SetAnimation(60, 92, 1, 9, 1, 3, LoopTypes.NoLoop);
        }

        public override string GetSpellPortrait(out int ox)
        {
            // The offset 110 is passed back through the out parameter together with the portrait
            // path.
            ox = 110;
            return "Portraits/Natasha.png";
        }
        #endregion

        /// <summary>
        /// The base update runs first so that attackWait and the state can change before this
        /// method checks them. If attackWait is still positive, timer is not advanced, which means
        /// the modulo schedules inside the attacks start counting only once the approach move has
        /// finished.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // An index of -1 means no attack list entry is active, so no pattern logic runs.
            if (this.attackListIndex == -1)
                return;

            if (this.attackWait > 0)
                return;

            timer++;

            if (this.CurrentState == EnemyStates.DuringAttack)
            {
                // Any attack value not listed here is ignored, and timer still advances for it.
                switch (this.CurrentAttack)
                {
                    case GameData.EnemyAtks.Nat1:
                        Update_Nat1();
                        break;
                    case GameData.EnemyAtks.NatS1:
                        Update_NatS1();
                        break;

                    case GameData.EnemyAtks.Nat2:
                        Update_Nat2();
                        break;

                    case GameData.EnemyAtks.NatS2:
                        Update_NatS2();
                        break;

                    case GameData.EnemyAtks.Nat3:
                        Update_Nat3();
                        break;
                    case GameData.EnemyAtks.NatS3:
                        Update_NatS3();
                        break;

                    case GameData.EnemyAtks.NatS4:
                        Update_NatS4();
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the shared state left over from the previous attack so that each pattern starts
        /// at phase 0 facing right. Nat1 moves to (60, 100), the X at which its phase 0 path begins
        /// when attackCounter is 0. Every other attack, NatS4 included, uses (190, 100).
        /// </summary>
        public override void PrepareNextAttack()
        {
            base.PrepareNextAttack();
            timer = 0;
            attackCounter = 0;
            attackPhase = 0;
            attackDirRight = true;

            switch (this.CurrentAttack)
            {
                case GameData.EnemyAtks.Nat1:
                    attackWait = MoveToInFrames(60, 100, 30);
                    break;
                case GameData.EnemyAtks.NatS4:
                    attackWait = MoveToInFrames(190, 100, 30);
                    break;

                default:
                    attackWait = MoveToInFrames(190, 100, 30);
                    break;
            }
        }

        #region Attack methods
        /// <summary>
        /// Spawns white rain every 6 frames from both sides, and fires a large three-stage burst
        /// each time attackCounter % 180 equals 30. attackCounter goes up on every call, so the
        /// bursts happen at counts 30, 210, 390 and so on.
        /// </summary>
        private void Update_NatS4()
        {
            if (timer % 6 == 0)
            {
                SetSpriteAttack();
                sound.PlaySound("sfx-attack3.wav");
                // i = 0 scatters bullets from the left edge, and i = 1 mirrors each X as 380 - X
                // so the same spread falls from the right edge.
                for (int i = 0; i < 2; i++)
                {
                    float range = 190;
                    float multMax = Tools.SwitchForDifficulty(0.4f, 0.4f, 0.4f);
                    float multMin = Tools.SwitchForDifficulty(0.2f, 0.2f, 0.2f);
                    // max sets both how far in from the edge the bullets may start and how many
                    // spawn. timer / 5 uses integer division, so the input to the sine changes
                    // only once every 5 frames.
                    float max = Tools.GetSine(timer / 5, range * multMax, range * multMin, 40);
                    // The count is the number of integers below max / 15. For example, with max =
                    // 76, 76 / 15 ≈ 5.07, so b runs from 0 to 5 and six bullets spawn.
                    for (int b = 0; b < max / 15; b++)
                    {
                        Bullet bullet = CreateBullet();
                        bullet.SetType(BulletTypes.Oval, BulletColor.White);
                        bullet.X = Tools.GetRandom() * max;
                        if (i == 1)
                            bullet.X = 380 - bullet.X;
                        bullet.Y = 0;
                        bullet.BulletAngle = Tools.DegToRad(180);
                        bullet.Speed = 1.15f + Tools.GetRandom() * 0.2f;
                    }
                }
            }
            attackCounter++;

            if (attackCounter % 180 == 30)
            {
                sound.PlaySound("sfx-attack4.wav");
                // The burst creates setMax × max × max3 bullets, which is 6 × 5 × 4 = 120 for the
                // first set of values. All three loops later divide by their count minus one, and
                // every value here is at least 4, so that division is never by zero.
                int setMax = Tools.SwitchForDifficulty(6, 7, 7);
                int max = Tools.SwitchForDifficulty(5, 6, 6);
                int max3 = Tools.SwitchForDifficulty(4, 5, 7);
                // A small random shift applied to the whole fan, so that successive bursts do not
                // repeat exactly.
                float angle = 5 - Tools.GetRandom(10);

                for (int i = 0; i < setMax; i++)
                {
                    for (int j = 0; j < max; j++)
                    {
                        for (int k = 0; k < max3; k++)
                        {
                            Bullet_Ex b = CreateBullet_Ex();

                            // This local timer hides the timer field for the rest of the inner
                            // loop. Every prop-set duration and speed division below therefore
                            // uses 60, not the frame count.
                            int timer = 60;

                            b.SetType(BulletTypes.Oval, BulletColor.White);
                            // Spreads the setMax directions evenly across 170°. With setMax = 6,
                            // the step is 170 / 5 = 34°, so i = 0 points at 455° + angle and i = 5
                            // at 625° + angle.
                            b.BulletAngle = Tools.DegToRad(angle + 180 + 275 + i * 170f / (setMax - 1));
                            b.Speed = 4;
                            // Lowers speed from 4 toward the limit of 0 across the 60 frames: -4 /
                            // 60 ≈ -0.067 per frame.
                            b.SpeedChange = -b.Speed / timer;
                            b.SpeedLimit = 0;

                            RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.White, EntityDrawPriority.AfterPlayer, true));

                            // The first prop set carries only the 60-frame timer, so it adds no
                            // property of its own. The sets are added in order: pause, cyan turn,
                            // blue spread.
                            Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                            ps.timer = timer;
                            b.AddPropSet(ps);

                            // Projects where the heading will point after 60 frames of the
                            // bullet's current AngleChange, so that the next stage's angle is
                            // measured from that heading.
                            float angle2 = b.BulletAngle + b.AngleChange * timer;

                            ps = new Bullet_Ex.BulletPropSet();
                            ps.bulletColor = BulletColor.Cyan;
                            ps.sound = "sfx-attack4.wav";
                            // Turns each direction by 155° to 205°, spread across the i index: i =
                            // 0 gets 155° and i = setMax - 1 gets 205°.
                            ps.bulletAngle = angle2 + Tools.DegToRad(155 + 50f * i / (setMax - 1));
                            // Turn rate in degrees per frame, spread by j: 0.5 × (-1.5 + 3j / (max
                            // - 1)). This gives -0.75° for j = 0 and +0.75° for j = max - 1, so
                            // across 60 frames the cyan stage bends between -45° and +45°.
                            ps.angleChange = 0.5f * Tools.DegToRad(-90f / timer + 180f / timer * j / (max - 1));
                            ps.timer = timer;
                            ps.speed = 6;
                            ps.speedChange = -b.Speed / timer;
                            ps.speedLimit = 0;

                            // Only the first bullet of each j row gets an effect colour, which
                            // keeps the number of effects down.
                            if (j == 0)
                            {
                                ps.effectColour = BulletColor.Cyan;
                            }

                            b.AddPropSet(ps);

                            // Adds the cyan stage's total turn (rate × 60 frames) to the projected
                            // heading, so the blue stage starts from where the cyan stage ends.
                            angle2 += ps.angleChange.Value * timer;

                            ps = new Bullet_Ex.BulletPropSet();
                            ps.bulletColor = BulletColor.Blue;
                            ps.sound = "sfx-attack4.wav";
                            // Offsets the blue stage from that heading by +60° for j = 0 down to
                            // -60° for j = max - 1.
                            ps.bulletAngle = angle2 - Tools.DegToRad(-60 + 120f * j / (max - 1));
                            // The k index spreads the turn rate from -2.25° to +2.25° per frame:
                            // 1.5 × (-1.5 + 3k / (max3 - 1)). angleRotLimit is then set to ten
                            // frames' worth of that rate.
                            ps.angleChange = 1.5f * Tools.DegToRad(-90f / timer + 180f / timer * k / (max3 - 1));
                            ps.angleRotLimit = Math.Abs(ps.angleChange.Value * 10);
                            ps.speed = 3;
                            // Divides by 50 (timer - 10) instead of 60, so this stage's per-frame
                            // speed change is -4 / 50 = -0.08.
                            ps.speedChange = -b.Speed / (timer - 10);
                            ps.speedLimit = Tools.SwitchForDifficulty(0.8f, 1f, 1.25f);

                            if (k == 0)
                            {
                                ps.effectColour = BulletColor.Blue;
                            }

                            b.AddPropSet(ps);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Cycles through four phases: a grid of white lasers, a short wait followed by a move,
        /// sweeping brown rows and columns of bullets, and then a long wait before the next loop.
        /// </summary>
        private void Update_NatS3()
        {
            // The laser spacing shrinks from 100 to 80 to 65 across the values picked, so the grid
            // gets denser.
            float lasStep = Tools.SwitchForDifficulty(100, 80, 65);
            // Centres the grid by splitting the leftover width evenly. With a spacing of 100,
            // (int)(380 / 100) = 3, and (380 - 300) / 2 = 40. Along Y, (int)(440 / 100) = 4, and
            // (440 - 400) / 2 = 20.
            float offsetX = (380 - lasStep * (int)(380 / lasStep)) / 2;
            float offsetY = (440 - lasStep * (int)(440 / lasStep)) / 2;

            if (attackPhase == 0)
            {
                if (timer % 4 == 0)
                {
                    SetSpriteAttack();
                    sound.PlaySound("sfx-laser2-a1.wav");
                    // Each grid step places one vertical laser that starts above the field and one
                    // horizontal laser that starts left of it. OutOfBoundsMargin is 1000 so that a
                    // laser which begins 75 units outside the field still counts as in bounds.
                    Laser laser = new Laser(graphics, BulletColor.White, false, 0.025f, 1.5f, 0.1f, 1.5f, 240, 30, 60);
                    laser.X = offsetX + attackCounter * lasStep;
                    laser.Y = -75;
                    laser.BulletAngle = Tools.DegToRad(180);
                    laser.OutOfBoundsMargin = 1000;
                    RegisterBullet(laser);

                    laser = new Laser(graphics, BulletColor.White, false, 0.025f, 1.5f, 0.1f, 1.5f, 240, 30, 60);
                    laser.X = -75;
                    laser.Y = offsetY + attackCounter * lasStep;
                    laser.BulletAngle = Tools.DegToRad(90);
                    laser.OutOfBoundsMargin = 1000;
                    RegisterBullet(laser);

                    attackCounter++;
                    // The comparison is made in float, so with a spacing of 100 the limit is 4.4.
                    // Counter values 0 to 4 fire, which gives five laser pairs, one pair every 4
                    // frames.
                    if (attackCounter > 440 / lasStep)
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
                    // Waits 90 frames for the lasers to play out, then moves, then starts the
                    // bullet sweep.
                    MoveRandom(80, 40, 2, this.Y, true);
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 2)
            {
                if (timer % 2 == 0)
                {
                    float wid = 10f;

                    if (timer % 4 == 0)
                        sound.PlaySound("sfx-attack4.wav");

                    // On every even frame, one bullet is placed per grid column at height 10 ×
                    // attackCounter, and a matching bullet per grid row at x = 10 × attackCounter.
                    // This makes a diagonal front that advances 10 units each wave.
                    for (float i = offsetX; i <= 380; i += lasStep)
                    {
                        Bullet_Ex b = CreateBullet_Ex();
                        b.X = i;
                        b.Y = wid * attackCounter;
                        b.SetType(BulletTypes.Oval, BulletColor.Brown);
                        // Counters whose value mod 8 is 5, 6 or 7 aim the bullet at 45°, and all
                        // other counters aim it at 225°, which produces alternating bands.
                        b.BulletAngle = Tools.DegToRad(attackCounter % 8 > 4 ? 45 : 225);
                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        // Later waves wait for a shorter time: wave 0 holds for 120 frames and
                        // wave 44 for 76. The next set then speeds the bullet up by 0.65 / 90 per
                        // frame, up to a limit of 0.65.
                        ps.timer = 120 - attackCounter;
                        b.AddPropSet(ps);
                        ps = new Bullet_Ex.BulletPropSet();
                        ps.speedLimit = 0.65f;
                        ps.speedChange = ps.speedLimit / 90;
                        ps.sound = "sfx-attack4.wav";
                        b.AddPropSet(ps);

                        RegisterEntity(new EntityColourFire(graphics, sound, b));
                    }

                    for (float i = offsetY; i <= 440; i += lasStep)
                    {
                        Bullet_Ex b = CreateBullet_Ex();
                        b.X = wid * attackCounter;
                        b.Y = i;
                        b.SetType(BulletTypes.Oval, BulletColor.Brown);
                        b.BulletAngle = Tools.DegToRad(attackCounter % 8 > 4 ? -45 : -225);
                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 120 - attackCounter;
                        b.AddPropSet(ps);
                        ps = new Bullet_Ex.BulletPropSet();
                        ps.speedLimit = 0.65f;
                        ps.speedChange = ps.speedLimit / 90;
                        ps.sound = "sfx-attack4.wav";
                        b.AddPropSet(ps);

                        RegisterEntity(new EntityColourFire(graphics, sound, b));
                    }


                    attackCounter++;
                    // 440 / 10 = 44, so waves 0 to 44 spawn, 45 in total, over about 90 frames.
                    if (attackCounter > 440 / wid)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 3)
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty(300, 275, 250))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }
        /// <summary>
        /// Sprays rotating cyan arrows on a fixed schedule, and in parallel runs a three-phase
        /// icicle cycle: pick a target, fire volleys at it, then wait.
        /// </summary>
        private void Update_NatS2()
        {
            // With a period of 10, 9 or 8, each shot makes 2 × 3 arrows.
            if (timer % Tools.SwitchForDifficulty(10, 9, 8) == 0)
            {
                SetSpriteAttack();
                sound.PlaySound("sfx-attack3.wav");
                for (int j = 0; j < 2; j++)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        Bullet bullet = CreateBullet();
                        bullet.SetType(BulletTypes.Arrow, BulletColor.Cyan);
                        // The fan turns 1.5° for every frame of timer, and j = 1 fires the same
                        // fan from the opposite side, 180° around.
                        float offset = Tools.DegToRad(timer * 1.5f);
                        if (j == 1)
                            offset += Tools.DegToRad(180);
                        // Each fan's three arrows head 67.5°, 90° and 112.5° off its displacement
                        // direction.
                        bullet.BulletAngle = offset - Tools.DegToRad(67.5f + i * 22.5f);
                        bullet.Displace(Tools.GetSine(timer, 80, 30, 480), offset);
                        bullet.Speed = 1.5f;

                        RegisterEntity(new EntityColourFire(graphics, sound, bullet.X, bullet.Y, BulletColor.White));
                    }
                }
            }

            // Pick a random location for the ice target
            if (attackPhase == 0)
            {
                // For example, a random value of 0.5 gives X = 50 + 190 - 100 = 140. Y then rises
                // with the distance from the centre line at 190: 50 + 50 × 50 / 190 ≈ 63.2.
                icicleX = 50 + Tools.GetRandom() * 380 - 100;
                icicleY = 50 + 50 * (Math.Abs(190 - icicleX) / 190);
                // The angle is taken once, here, from the player's position at this moment. Later
                // volleys keep aiming at this spot even if the player moves.
                icicleAngle = Tools.GetAngle(icicleX, icicleY, player.X, player.Y);
                attackPhase++;
            }
            // Shoot icicles at the selected location
            else if (attackPhase == 1)
            {
                int space = 5;
                int max = Tools.SwitchForDifficulty(6, 7, 8);
                if (timer % space == 0)
                {
                    sound.PlaySound("sfx-attack1.wav");
                    int max2 = Tools.SwitchForDifficulty(4, 5, 6);

                    for (int i = 0; i < max2; i++)
                    {
                        Bullet_Ex b = CreateBullet_Ex();
                        b.X = icicleX;
                        b.Y = icicleY + Tools.GetRandom() * 50;
                        // Spreads the volleys sideways, perpendicular to the aim. With max = 6,
                        // the offset is 10 × (attackCounter - 3), so the six volleys land from -30
                        // to +20 units across, each with up to 5 units of jitter.
                        b.Displace(0.5f * (attackCounter - max / 2f) * 20 + Tools.GetRandom() * 5, icicleAngle - (float)(Math.PI / 2f));
                        b.SetType(BulletTypes.Oval, BulletColor.White);
                        b.BulletAngle = icicleAngle;
                        // Places each bullet of a volley further along the aim line, 15 units
                        // apart.
                        b.Displace(i * 15, icicleAngle);
                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        // Earlier volleys hold longer so that the volleys fire close together.
                        // With max = 6 and space = 5, volley 0 holds 60 + 6 × 4 = 84 frames and
                        // volley 5 holds 64 frames.
                        ps.timer = 60 + (max - attackCounter) * (space - 1);
                        b.AddPropSet(ps);

                        ps = new Bullet_Ex.BulletPropSet();
                        ps.sound = "sfx-attack4.wav";
                        // Bullets further forward accelerate harder and reach a higher top speed:
                        // 1.5 + 0.25 per step of i.
                        ps.speedChange = 0.1f + i * 0.035f;
                        ps.speedLimit = 1.5f + i * 0.25f;
                        b.AddPropSet(ps);

                        RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.White));
                    }
                    attackCounter++;
                    // Counter values 0 to max - 1 each fire a volley, so max volleys go out, 5
                    // frames apart.
                    if (attackCounter >= max)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 2)
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty(90, 60, 40))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Phase 0 fires all of its rings in a single frame. Phase 1 then waits between 105 and 150
        /// frames before returning to phase 0 for another burst.
        /// </summary>
        private void Update_NatS1()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();
                this.angleOffset = Tools.GetRandom() * 360;
                sound.PlaySound("sfx-attack2.wav");
                RegisterEntity(new EntityColourFire(graphics, sound, this.X, this.Y, DALBEREN.Call.Structures.Bullets.BulletColor.White));

                int max1 = Tools.SwitchForDifficulty(5, 6, 6);
                int max2 = Tools.SwitchForDifficulty(50, 55, 65);

                for (int j = 0; j < max1; j++)
                {
                    for (int i = 0; i < max2; i++)
                    {
                        // Bullets form blocks of five around each ring, and the pattern flips
                        // between rings. For example, on ring j = 0 bullets 0–4 are blue homing
                        // arrows and bullets 5–9 are cyan ovals, while on ring j = 1 this is
                        // reversed.
                        bool secondary = ((i / 5) % 2) == (j % 2);
                        Bullet_Ex b = CreateBullet_Ex();
                        if (secondary)
                        {
                            b.SetType(BulletTypes.Arrow, BulletColor.Blue);
                        }
                        else
                        {
                            b.SetType(BulletTypes.Oval, BulletColor.Cyan);
                        }
                        float fraction = 360f / max2;
                        b.BulletAngle = Tools.DegToRad(i * fraction + angleOffset);
                        // Inner rings start slower: ring 0 starts at 9, and ring 5 starts at 9 - 3
                        // = 6. All rings lose 0.25 per frame down to 0, then hold for 100 frames.
                        b.Speed = 9 - j * 0.6f;
                        b.SpeedChange = -0.25f;
                        b.SpeedLimit = 0;

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 100;
                        b.AddPropSet(ps);
                        ps = new Bullet_Ex.BulletPropSet();
                        ps.sound = "sfx-attack4.wav";
                        if (secondary)
                        {
                            ps.homeToPlayer = true;
                            ps.speedChange = 0.2f - j * 0.035f;
                            ps.speedLimit = 2.5f - j * 0.2f;
                        }
                        else
                        {
                            ps.speedChange = 0.2f - j * 0.035f;
                            ps.speedLimit = 2.5f - j * 0.38f;
                            // The cyan ovals resume with alternating 15° turns, even bullets
                            // turning one way and odd bullets the other, which opens crossing
                            // lanes.
                            if (i % 2 == 0)
                            {
                                ps.bulletAngle = b.BulletAngle + Tools.DegToRad(15);
                            }
                            else
                            {
                                ps.bulletAngle = b.BulletAngle - Tools.DegToRad(15);
                            }
                        }
                        b.AddPropSet(ps);
                    }
                }


                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty(150, 125, 105))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Runs a seven-phase loop. Phases 0–3 run once with attackDirRight set to true (move
        /// right, fire four volleys, pause) and once more mirrored to the left. The enemy then
        /// returns to the centre for phases 4–6, a rain of cyan bullets, and the loop starts again
        /// facing right.
        /// </summary>
        private void Update_Nat3()
        {
            if (attackPhase == 0)
            {
                if (attackDirRight)
                {
                    SetSpriteRight();
                    this.MoveTo(300, 80, 10);
                }
                else
                {
                    SetSpriteLeft();
                    this.MoveTo(80, 80, 10);
                }
                attackPhase++;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 30)
                {
                    SetBasicSprite();
                    attackCounter = 0;
                    angleOffset = Tools.GetRandom() * 360;
                    attackPhase++;
                }
            }
            else if (attackPhase == 2)
            {
                int fir = 10;

                if (timer % 10 == 0)
                {
                    SetSpriteAttack();
                    int max = Tools.SwitchForDifficulty(9, 11, 13);
                    for (int i = 0; i < max; i++)
                    {
                        sound.PlaySound("sfx-attack2.wav");
                        int max2 = Tools.SwitchForDifficulty(6, 7, 8);
                        Bullet_Ex b = null;
                        for (int j = 0; j < max2; j++)
                        {
                            b = CreateBullet_Ex();
                            b.SetType(BulletTypes.Oval, BulletColor.White);
                            // The volleys interleave. With max = 9, each volley is split into 360
                            // / 36 = 10° slots and takes every fourth one, so volley 0 fills 0°,
                            // 40°, and so on, and volley 1 fills 10°, 50°, and so on. Four volleys
                            // together cover 36 even directions.
                            float fraction = 360f / (4 * max);
                            b.BulletAngle = Tools.DegToRad((i * 4 + attackCounter) * fraction + angleOffset);
                            b.Speed = 7 - j * 0.25f;
                            b.SpeedChange = -0.25f;
                            b.SpeedLimit = 0;

                            Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                            // The hold time depends on the volley: 130 frames for volley 0, 150
                            // for volley 1, 170 for volley 2 and 130 for volley 3. Volleys are
                            // fired 10 frames apart.
                            ps.timer = 100 + (attackCounter == 0 ? 3 * fir : attackCounter == 1 ? 30 + 2 * fir : attackCounter == 2 ? 60 + fir : 30);
                            b.AddPropSet(ps);
                            ps = new Bullet_Ex.BulletPropSet();
                            ps.sound = "sfx-attack4.wav";
                            ps.speedChange = 0.2f - j * 0.025f;
                            ps.speedLimit = 3 - j * 0.2f;
                            b.AddPropSet(ps);
                        }
                        // b is the last bullet made in the j loop, so the fire effect appears at
                        // that bullet's position.
                        RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.White));
                    }

                    attackCounter++;
                    if (attackCounter == 4)
                    {
                        SetBasicSprite();
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 3)
            {
                attackCounter++;
                if (attackCounter > 20)
                {
                    attackCounter = 0;
                    // The first pass through here flips to the left and repeats phases 0–3. The
                    // second pass flips back to the right and moves on to the centred rain.
                    if (attackDirRight)
                    {
                        attackDirRight = false;
                        this.attackPhase = 0;
                    }
                    else
                    {
                        attackDirRight = true;
                        this.MoveTo(190, 100, 6);
                        SetSpriteRight();
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 4)
            {
                attackCounter++;
                if (attackCounter > 30)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 5)
            {
                if (timer % 3 == 0)
                {
                    int max = Tools.SwitchForDifficulty(4, 7, 10);

                    int anglemult = 50;

                    SetSpriteAttack();
                    sound.PlaySound("sfx-attack3.wav");
                    for (int i = 0; i < max; i++)
                    {
                        Bullet b = CreateBullet();

                        // Offsets each bullet by a random amount minus the enemy's own X, along a
                        // direction that moves from 70° to 110° as attackCounter goes from 0 to
                        // 50. This makes 51 waves, one every 3 frames.
                        float rand = Tools.GetRandom() * 380 - X;
                        float anglerand = Tools.DegToRad(70 + (attackCounter * 40f) / anglemult);

                        b.SetType(BulletTypes.Round, BulletColor.Cyan);
                        b.Displace(rand, anglerand);
                        b.SpeedChange = 0.01f;
                        b.SpeedLimit = 1.9f + Tools.GetRandom() * 0.3f;
                        b.BulletAngle = Tools.GetRandom() * 360;

                        RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.White));
                    }

                    attackCounter++;
                    if (attackCounter > anglemult)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 6)
            {
                attackCounter++;
                if (attackCounter > 30)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Phase 0 fires a single large two-colour ring, and phase 1 waits while the enemy moves.
        /// Phase 2 fires lasers aimed at the player in widening pairs, and phase 3 waits before the
        /// cycle repeats.
        /// </summary>
        private void Update_Nat2()
        {
            if (attackPhase == 0)
            {
                // max is the number of directions, and max2 is the number of bullets per
                // direction. For example, 70 × 5 = 350 bullets come from this one frame.
                int max = Tools.SwitchForDifficulty(70, 95, 120);
                int max2 = Tools.SwitchForDifficulty(5, 5, 5);
                float offset = Tools.GetRandom() * 360;
                sound.PlaySound("sfx-attack2.wav");
                for (int i = 0; i < max; i++)
                {
                    Bullet_Ex b = null;
                    for (int j = 0; j < max2; j++)
                    {
                        b = CreateBullet_Ex();
                        if (i % 2 == 0)
                        {
                            b.SetType(BulletTypes.Oval, BulletColor.White);
                        }
                        else
                        {
                            b.SetType(BulletTypes.Oval, BulletColor.Cyan);
                        }
                        b.BulletAngle = Tools.DegToRad(i * 360f / max + offset);
                        // Bullets along each direction start 0.5 slower per step of j, so they
                        // stop at different distances. Their hold times also grow by 10 frames per
                        // step of j.
                        b.Speed = 8 - j * 0.5f;
                        b.SpeedChange = -0.25f;
                        b.SpeedLimit = 0;

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 100 + j * 10;
                        b.AddPropSet(ps);
                        ps = new Bullet_Ex.BulletPropSet();
                        ps.sound = "sfx-attack4.wav";
                        // Even directions are white and slow (up to a speed of 1.25), and odd
                        // directions are cyan and fast (up to 2.5). The ±22.5° turn alternates
                        // with j and is reversed between the two colours, so the two streams
                        // cross.
                        if (i % 2 == 0)
                        {
                            ps.speedChange = 0.05f;
                            ps.speedLimit = 1.25f;
                            if (j % 2 == 0)
                            {
                                ps.bulletAngle = b.BulletAngle + Tools.DegToRad(22.5f);
                            }
                            else
                            {
                                ps.bulletAngle = b.BulletAngle - Tools.DegToRad(22.5f);
                            }
                        }
                        else
                        {
                            ps.speedChange = 0.15f;
                            ps.speedLimit = 2.5f;
                            if (j % 2 == 1)
                            {
                                ps.bulletAngle = b.BulletAngle + Tools.DegToRad(22.5f);
                            }
                            else
                            {
                                ps.bulletAngle = b.BulletAngle - Tools.DegToRad(22.5f);
                            }
                        }
                        b.AddPropSet(ps);
                    }
                }


                attackCounter = 0;
                attackPhase++;
                this.MoveRandom(120, 40, 4, 80 + Tools.GetRandom() * 30, true);
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 60)
                {
                    SetBasicSprite();
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 2)
            {
                if (timer % 10 == 0)
                {
                    // The first shot is one laser aimed straight at the player. Each later shot is
                    // a pair at ±step × attackCounter degrees from the player. With a step of 15,
                    // the shots open out to ±150° by attackCounter 10.
                    int laserCount = (attackCounter == 0 ? 1 : 2);
                    for (int i = 0; i < laserCount; i++)
                    {
                        Laser laser = new Laser(graphics, BulletColor.White, true, 0.1f, 0, 0.125f, 0.2f, -1, 40, 0);
                        laser.SetOriginAtEnd();
                        laser.X = this.X;
                        laser.Y = this.Y;
                        laser.Speed = 3.5f;
                        laser.BulletAngle = Tools.GetAngle(this.X, this.Y, player.X, player.Y) + Tools.DegToRad(Tools.SwitchForDifficulty(15, 12, 8) * attackCounter * (i == 0 ? 1 : -1));
                        RegisterBullet(laser);
                    }
                    
                    sound.PlaySound("sfx-laser1-a1.wav");

                    RegisterEntity(new EntityColourFire(graphics, sound, this.X, this.Y, DALBEREN.Call.Structures.Bullets.BulletColor.White));


                    attackCounter++;
                    // Counter values 0 to 10 fire, which is 11 shots, one every 10 frames.
                    if (attackCounter > 10)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }
            else if (attackPhase == 3)
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty(100, 80, 60))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// The enemy sweeps across the top of the field while firing delayed rings, waits, fires a
        /// single mixed ring that includes homing bullets, then waits and reverses direction for
        /// the next loop.
        /// </summary>
        private void Update_Nat1()
        {
            if (attackPhase == 0)
            {
                int max = 80;
                int space = 16;

                if (attackDirRight)
                {
                    SetSpriteRight();
                }
                else
                {
                    SetSpriteLeft();
                }
                // X goes from 60 at counter 0 to 60 + 80 × 260 / 80 = 320 at counter 80. When
                // moving left, it is mirrored as 380 - X, so the sweep runs from 320 back to 60.
                this.X = 60 + attackCounter * 260f / max;
                this.Y = 100 - Tools.GetSine(attackCounter, 0, 50, max * 2);
                if (!attackDirRight)
                {
                    this.X = 380 - X;
                }

                // A ring fires at counter values 0, 16, 32, 48, 64 and 80, so six rings go out
                // during the sweep.
                if (attackCounter % space == 0)
                {
                    sound.PlaySound("sfx-attack2.wav");
                    int max2 = Tools.SwitchForDifficulty(13, 16, 19);
                    int max3 = 4;
                    for (int i = 0; i < max2; i++)
                    {
                        Bullet_Ex b = null;
                        for (int j = 0; j < max3; j++)
                        {
                            b = CreateBullet_Ex();
                            b.SetType(BulletTypes.Round, BulletColor.White);
                            // The ring's base angle uses timer / 3 in float, so each ring is
                            // rotated slightly relative to the one before.
                            b.BulletAngle = Tools.DegToRad(i * 360f / max2 + timer / 3f);
                            b.Displace(50);
                            Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                            // The hold time plus the counter at spawn always adds up to 80 (0 +
                            // 80, 16 + 64, …, 80 + 0), so every ring is timed to finish its hold
                            // at the same point in the sweep. The four bullets per direction then
                            // move off at different speeds, 1.25 up to 2.3.
                            ps.timer = max - attackCounter;
                            b.AddPropSet(ps);
                            ps = new Bullet_Ex.BulletPropSet();
                            ps.speedChange = 0.01f + 0.015f * j;
                            ps.speedLimit = 1.25f + 0.35f * j;
                            ps.sound = "sfx-attack4.wav";
                            b.AddPropSet(ps);
                        }
                        RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.White));
                    }
                }
                // This check runs before the increment on the next line. At counter 80, the
                // counter is reset to 0 and then incremented, so phase 1 begins counting from 1.
                if (attackCounter == max)
                {
                    SetBasicSprite();
                    attackCounter = 0;
                    attackPhase++;
                }
                attackCounter++;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty(120, 100, 80))
                {
                    SetBasicSprite();
                    attackCounter = 0;
                    attackPhase++;
                }
            }
            else if (attackPhase == 2)
            {
                sound.PlaySound("sfx-attack1.wav");
                int max = Tools.SwitchForDifficulty(36, 44, 52);
                int max2 = 4;
                float offset = Tools.GetRandom() * 360;
                for (int i = 0; i < max; i++)
                {
                    Bullet_Ex b = null;
                    for (int j = 0; j < max2; j++)
                    {
                        b = CreateBullet_Ex();
                        // Every third direction is a white oval that homes on the player, and the
                        // rest are cyan ovals with a higher top speed of 3.
                        if (i % 3 == 0)
                        {
                            b.SetType(BulletTypes.Oval, BulletColor.White);
                        }
                        else
                        {
                            b.SetType(BulletTypes.Oval, BulletColor.Cyan);
                        }
                        b.BulletAngle = Tools.DegToRad(i * 360f / max + offset);
                        b.Speed = 5 - j * 0.5f;
                        b.SpeedChange = -0.25f;
                        b.SpeedLimit = 0;

                        Bullet_Ex.BulletPropSet ps = new Bullet_Ex.BulletPropSet();
                        ps.timer = 50 + j * 10;
                        b.AddPropSet(ps);
                        ps = new Bullet_Ex.BulletPropSet();
                        if (i % 3 == 0)
                        {
                            ps.speedChange = 0.1f;
                            ps.speedLimit = 2f;
                            ps.homeToPlayer = true;
                        }
                        else
                        {
                            ps.speedChange = 0.15f;
                            ps.speedLimit = 3f;
                        }
                        b.AddPropSet(ps);
                    }
                    RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, BulletColor.White));
                }


                attackPhase++;
            }
            else if (attackPhase == 3)
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty(100, 80, 60))
                {
                    SetBasicSprite();
                    attackCounter = 0;
                    attackPhase = 0;
                    // Flipping the direction makes the next sweep run the other way.
                    attackDirRight = !attackDirRight;
                }
            }

        }
        #endregion
    }
}
