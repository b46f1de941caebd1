/*
 * Runs the Lila Marigold boss. Update advances a shared timer and, while an attack is running,
 * hands each frame to the pattern method for CurrentAttack. Each pattern is a small state machine
 * over attackPhase and attackCounter that spawns bullets, lasers and helper entities through
 * CreateBullet, CreateBullet_Ex, RegisterBullet and RegisterEntity. Before a pattern starts,
 * PrepareNextAttack zeroes most of the shared counters and sets attackWait from a move toward a
 * per-attack start point, and Update does no pattern work until that wait is over. Shooter
 * entities made by the spell patterns are kept in two lists so that StopAttack can dispose them.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Core;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Enemies
{
    /// <summary>
    /// Reads CurrentAttack and CurrentState but never assigns them itself; this class supplies only
    /// the per-frame pattern logic, the sprite rows, the portrait and the spell background.
    /// </summary>
    public class Lila : Enemy
    {
        /// <summary>
        /// Counts Update calls since the last PrepareNextAttack. It is incremented before the
        /// pattern method runs, so the first pattern call sees 1. Patterns test it with modulo to
        /// pace volleys and sounds, and Update_LilS3 sets it back to zero on entry.
        /// </summary>
        int timer;
        /// <summary>
        /// Per-phase counter. Most phases count frames or volleys in it and zero it when they
        /// advance attackPhase, so each phase starts counting from zero.
        /// </summary>
        int attackCounter;
        /// <summary>
        /// Current step of the running pattern's state machine. PrepareNextAttack zeroes it, so
        /// each attack begins at its setup step.
        /// </summary>
        int attackPhase;
        /// <summary>
        /// Cycle count that Update_Lil2 uses to turn each new set of spirals. It is zeroed per
        /// attack, so the first cycle starts unrotated.
        /// </summary>
        int attackCounterLil2;
        /// <summary>
        /// Base rotation in degrees for rings and lasers. PrepareNextAttack does not reset it, so
        /// Update_LilS6's lasers start from whatever value an earlier pattern left, and Update_Lil3
        /// keeps adding 10 to it.
        /// </summary>
        float startAngle;
        /// <summary>
        /// The unit of this angle depends on the pattern. Update_Lil1 and Update_Lil4 pass it
        /// straight to Displace as radians, and Update_LilS4 builds it from Tools.GetAngle.
        /// Update_LilS6 feeds it to Tools.DegToRad, so there it is treated as degrees.
        /// </summary>
        float attackAngle;
        /// <summary>
        /// Chooses which side each laser in a ring is pushed to in Update_Lil2 and Update_LilS6. It
        /// is flipped after every laser ring, so consecutive rings alternate.
        /// </summary>
        bool Lil2LaserDirection;

        /// <summary>
        /// Rotating shooters made by the setup step of Update_Lil5, Update_LilS6 and
        /// Update_LilS5_old3. Firing phases read indices 0 and 1, so both shooters must have been
        /// added before any firing phase runs.
        /// </summary>
        List<EntityShooterRotate> Lil5Shooters;
        /// <summary>
        /// Border shooters made by the setup step of the LilS1 to LilS4 patterns and of
        /// Update_LilS5_old: index 0 starts on the top side and index 1 on the bottom. Firing code
        /// reads both indices every time it fires.
        /// </summary>
        List<EntityShooterBorder> LilSpellShooters;

        /// <summary>
        /// Does no setup of its own. The other constructor shows the Initialize call that supplies
        /// the graphics, sound, player and registration callbacks.
        /// </summary>
        public Lila() : base() { }

        public Lila(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {
            // Forwards every dependency unchanged to Initialize, so both construction routes end
            // in the same setup.
            Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
            Name = "Lila Marigold";
            // SetBasicSprite assigns TextureName. SetSpriteLeft, SetSpriteRight and
            // SetSpriteAttack set no texture themselves, so they rely on the value assigned here.
            SetBasicSprite();
        }

        /// <summary>
        /// Builds two 600 by 440 layers that wrap horizontally at equal speeds in opposite
        /// directions. The second layer has an opacity of 128 so that it mixes with the first.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            BackgroundLayer bg;
            List<BackgroundLayer> layers = new List<BackgroundLayer>();

            bg = new BackgroundLayer(graphics);
            bg.TextureName = "Background/rage_lila1.jpg";
            bg.SourceRectangle = new Rectangle(0, 0, 600, 440);
            bg.MovetypeX = BGMoveTypes.Wrap;
            bg.SpeedX = 0.15f;
            layers.Add(bg);

            bg = new BackgroundLayer(graphics);
            bg.TextureName = "Background/rage_lila2.jpg";
            bg.SourceRectangle = new Rectangle(0, 0, 600, 440);
            bg.MovetypeX = BGMoveTypes.Wrap;
            // The opposite sign to the first layer's SpeedX makes the two textures slide against
            // each other.
            bg.SpeedX = -0.15f;
            bg.Opacity = 128;
            layers.Add(bg);

            return layers;
        }

        public override void SetBasicSprite()
        {
            base.SetBasicSprite();
            TextureName = "Entities/Lila.png";
            // The four sprite setters pass identical SetAnimation arguments except the sixth: 0
            // here, 1 for left, 2 for right and 3 for the attack pose.
            SetAnimation(60, 92, 1, 9, 1, 0, LoopTypes.NoLoop);
        }

        public override void SetSpriteLeft()
        {
            // Calls the base SetBasicSprite, not this class's override, so TextureName is not
            // reassigned before index 1 is selected.
            base.SetBasicSprite();
            SetAnimation(60, 92, 1, 9, 1, 1, LoopTypes.NoLoop);
        }

        public override void SetSpriteRight()
        {
            base.SetBasicSprite();
            SetAnimation(60, 92, 1, 9, 1, 2, LoopTypes.NoLoop);
        }

        public void SetSpriteAttack()
        {
            base.SetBasicSprite();
            // Used by Update_Lil1, Update_Lil2, Update_Lil4 and the two-shooter patterns when
            // firing starts. Update_Lil1 returns to the basic sprite when its arm ends.
            SetAnimation(60, 92, 1, 9, 1, 3, LoopTypes.NoLoop);
        }

        public override string GetSpellPortrait(out int ox)
        {
            // The portrait path and ox go back to the caller together; 65 is the value reported
            // for this portrait.
            ox = 65;
            return "Portraits/Lila.png";
        }

        public override void Update()
        {
            // The base update runs before the early returns below, so base behaviour continues
            // even while no attack is selected or attackWait is positive.
            base.Update();

            // With attackListIndex at -1, neither timer nor any pattern advances.
            if (attackListIndex == -1)
                return;

            // attackWait comes from PrepareNextAttack's move to the start point. Until it is no
            // longer positive, timer stays put and no pattern runs.
            if (attackWait > 0)
                return;

            // timer advances before the state check, so it also counts frames in states other than
            // DuringAttack.
            timer++;
            if (CurrentState == EnemyStates.DuringAttack)
            {
                // An attack value with no case here gets no pattern work this frame. Lil5 and
                // LilS5 go to Update_Lil5 and Update_LilS5.
                switch (CurrentAttack)
                {
                    case GameData.EnemyAtks.Lil1:
                        Update_Lil1();
                        break;
                    case GameData.EnemyAtks.LilS1:
                        Update_LilS1();
                        break;
                    case GameData.EnemyAtks.Lil2:
                        Update_Lil2();
                        break;
                    case GameData.EnemyAtks.LilS2:
                        Update_LilS2();
                        break;
                    case GameData.EnemyAtks.Lil3:
                        Update_Lil3();
                        break;
                    case GameData.EnemyAtks.LilS3:
                        Update_LilS3();
                        break;
                    case GameData.EnemyAtks.Lil4:
                        Update_Lil4();
                        break;
                    case GameData.EnemyAtks.LilS4:
                        Update_LilS4();
                        break;
                    case GameData.EnemyAtks.Lil5:
                        Update_Lil5();
                        break;
                    case GameData.EnemyAtks.LilS5:
                        Update_LilS5();
                        break;
                    case GameData.EnemyAtks.LilS6:
                        Update_LilS6();
                        break;
                }
            }
        }

        public override void PrepareNextAttack()
        {
            // The switch below reads CurrentAttack only after base.PrepareNextAttack has returned.
            // Every counter, angle and laser flag used by the patterns is zeroed here except
            // startAngle and the shooter lists.
            base.PrepareNextAttack();
            timer = 0;
            attackCounter = 0;
            attackPhase = 0;
            attackAngle = 0;
            attackCounterLil2 = 0;
            Lil2LaserDirection = false;

            switch (CurrentAttack)
            {
                case GameData.EnemyAtks.LilS6:
                    // Every target shares x 190, half of the 380 right edge used in
                    // Callback_LilS4, so the boss moves to the horizontal centre. The y is 120 for
                    // LilS6, 220 for LilS1 to LilS4 and Lil5, 125 for Lil1, and 100 for LilS5 and
                    // all other attacks. The result becomes attackWait, which holds Update back
                    // until it runs out.
                    attackWait = MoveToInFrames(190, 120, 30);
                    break;
                case GameData.EnemyAtks.LilS1:
                case GameData.EnemyAtks.LilS2:
                case GameData.EnemyAtks.LilS3:
                case GameData.EnemyAtks.LilS4:
                    attackWait = MoveToInFrames(190, 220, 30);
                    break;
                case GameData.EnemyAtks.LilS5:
                    attackWait = MoveToInFrames(190, 100, 30);
                    break;
                case GameData.EnemyAtks.Lil5:
                    attackWait = MoveToInFrames(190, 220, 30);
                    break;
                case GameData.EnemyAtks.Lil1:
                    attackWait = MoveToInFrames(190, 125, 30);
                    break;
                default:
                    attackWait = MoveToInFrames(190, 100, 30);
                    break;
            }
        }

        public override void StopAttack()
        {
            base.StopAttack();
            // Each list is disposed only when it exists. The lists are not cleared or set to null
            // here, and each setup step replaces its list with a new one, so a call reaches the
            // shooters from the latest setup of each list.
            if (LilSpellShooters != null)
            {
                foreach (EntityShooterBorder entity in LilSpellShooters)
                {
                    entity.Dispose();
                }
            }
            if (Lil5Shooters != null)
            {
                foreach (EntityShooterRotate entity in Lil5Shooters)
                {
                    entity.Dispose();
                }
            }
        }

        /// <summary>
        /// Three-step pattern: create two rotating shooters on the player, wait 61 frames, then
        /// fire from both every 8 frames with no end step.
        /// </summary>
        void Update_LilS5_old3()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();

                Lil5Shooters = new List<EntityShooterRotate>();
                // Both shooters start at the player's position, half a turn apart at 0 and 180
                // degrees, and also receive the player reference.
                EntityShooterRotate shooter = new EntityShooterRotateLilS5(graphics, sound, player.X, player.Y, Tools.DegToRad(0), 100, 16.58f, player);
                RegisterEntity(shooter);
                Lil5Shooters.Add(shooter);
                shooter = new EntityShooterRotateLilS5(graphics, sound, player.X, player.Y, Tools.DegToRad(180), 100, 16.58f, player);
                RegisterEntity(shooter);
                Lil5Shooters.Add(shooter);

                sound.PlaySound("sfx-util.wav");

                                    attackPhase++;
            }

            else if (attackPhase == 1)
            {
                
                attackCounter++;
                // Because the check is > 60, the counter runs from 1 to 61, so firing begins after
                // 61 frames.
                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }


            else if (attackPhase == 2)
            {

                // One bullet per shooter every 8 timer frames. The loop reads Lil5Shooters[0] and
                // [1], which phase 0 created.
                if (timer % 8 == 0)
                {
                    sound.PlaySound("sfx-attack2.wav");

                    for (int i = 0; i < 2; i++)
                    {

                        EntityShooterRotate pos = Lil5Shooters[i];

                        Bullet_Ex bullet = CreateBullet_Ex();
                        bullet.SetType(BulletTypes.Round, BulletColor.White);
                        bullet.X = pos.X;
                        bullet.Y = pos.Y;

                        Bullet_Ex.BulletPropSet props = new Bullet_Ex.BulletPropSet();
                        // The first prop set carries only a timer of 60. The movement, colour and
                        // aim follow in a second set added after it.
                        props.timer = 60;
                        bullet.AddPropSet(props);

                        props = new Bullet_Ex.BulletPropSet();
                        props.speedLimit = 1.5f;
                        // speedChange is speedLimit / 30, which is 0.05, so rising from zero would
                        // reach the 1.5 limit in 30 steps.
                        props.speedChange = props.speedLimit / 30f;
                        props.bulletColor = BulletColor.Lilac;
                        // The aim is computed now, from the spawn point toward the player's
                        // current position, and stored in the set. It is not recomputed when the
                        // set takes effect.
                        props.bulletAngle = Tools.GetAngle(bullet.X, bullet.Y, player.X, player.Y);
                        bullet.AddPropSet(props);

                        RegisterEntity(new EntityColourFire(this.graphics, this.sound, bullet));

                    }

                }

            }


        }

        /// <summary>
        /// Phase 0 lays 31 pairs of 12-bullet rings at growing radii, one pair every 5 frames.
        /// Phase 1 waits 77 frames. Phase 2 spawns 16 further ring pairs in a single frame. Phase 3
        /// waits 191 frames and returns to phase 2.
        /// </summary>
        void Update_LilS5_old2()
        {
            if (attackPhase == 0)
            {
                // 12 bullets per ring, spaced 30 degrees apart; the integer division i * 360 / se1
                // is exact for this count.
                int se1 = 12;

                if (timer % 5 == 0)
                {
                    sound.PlaySound("sfx-attack2.wav");

                    for (int k = 0; k < 2; k++)
                    {

                        for (int i = 0; i < se1; i++)
                        {
                            Bullet_Ex bullet = CreateBullet_Ex();
                            float dir;
                            if (k == 0)
                            {
                                bullet.SetType(BulletTypes.Oval, BulletColor.Lilac);
                                // The lilac ring turns forward and the magenta ring backward by
                                // attackCounter * 10 / 1.675 degrees per volley, and magenta also
                                // starts half a spacing (15 degrees) ahead. At volley 5 the turn
                                // is 50 / 1.675 ≈ 29.85, so lilac starts at 29.85 and magenta at
                                // 15 − 29.85 = −14.85 degrees.
                                dir = Tools.DegToRad(i * 360 / se1 + attackCounter * 10 / 1.675f);
                            }
                            else
                            {
                                bullet.SetType(BulletTypes.Oval, BulletColor.Magenta);
                                dir = Tools.DegToRad((i + .5f) * 360 / se1 - attackCounter * 10 / 1.675f);
                            }

                            // The radius grows by 16 per volley (attackCounter * 480 / 30 in
                            // integers) and reaches 480 at volley 30. Setting BulletAngle to 180
                            // degrees plus dir turns each bullet to face back toward the ring's
                            // centre.
                            bullet.Displace(attackCounter * 480 / 30, dir);
                            bullet.BulletAngle = Tools.DegToRad(180) + dir;
                            // The margin of 1000 exceeds the largest spawn radius of 480 used in
                            // this phase.
                            bullet.OutOfBoundsMargin = 1000;

                            RegisterEntity(new EntityColourFire(graphics, sound, bullet));

                            Bullet_Ex.BulletPropSet props = new Bullet_Ex.BulletPropSet();
                            // The hold is (40 − attackCounter) * 5 + 30: 230 for volley 0 and 80
                            // for volley 30. Volleys are 5 frames apart and each hold is 5
                            // shorter, so all holds end on the same frame. For example, volley 10
                            // spawns 50 frames after volley 0 and holds 180, ending at 230.
                            props.timer = (40 - attackCounter) * 5 + 30;
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.speedChange = 0.125f;
                            props.speedLimit = 1.25f;
                            props.sound = "sfx-attack4.wav";
                            // 360 / 720 * 30 is 15, so the rotation limit is 15 degrees in
                            // radians.
                            props.angleRotLimit = Tools.DegToRad(360f / 720f * 30);
                            // Flips the sign of whatever angleChange the new set holds, for
                            // volleys whose counter ends in 0 to 4. Groups of five volleys are
                            // treated one way and the next five the other.
                            if (attackCounter % 10 < 5)
                                props.angleChange *= -1;
                            // timer is the spawn radius divided by the 1.25 speed limit. At volley
                            // 10 that is 160 / 1.25 = 128, enough steps at the limit to travel the
                            // 160 back toward the centre before the vanish set.
                            props.timer = (int)(attackCounter * 480 / 30 * 1f / props.speedLimit);
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.vanish = true;
                            bullet.AddPropSet(props);
                        }
                        // Counts rings, two per volley.
                        attackCounterLil2++;
                    }


                    attackCounter++;
                    // The check is > 30, so phase 0 fires 31 volleys (counter 0 to 30), one every
                    // 5 frames.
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
                // Waits 77 frames before the single-frame burst.
                if (attackCounter > 76)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            else if (attackPhase == 2)
            {
                // Phase 2 emits everything in one frame: 16 × 2 × 12 = 384 bullets. Here l + 30
                // stands where attackCounter stood in phase 0, so the radii run from 480 to 720 in
                // steps of 16 and the ring rotation continues past volley 30.
                int timeperattack = 30;
                int counters = 12;
                int repeats = 16;

                for (int l = 0; l < repeats; l++)
                {
                    for (int k = 0; k < 2; k++)
                    {

                        for (int i = 0; i < counters; i++)
                        {
                            Bullet_Ex bullet = CreateBullet_Ex();
                            float dir;
                            if (k == 0)
                            {
                                bullet.SetType(BulletTypes.Oval, BulletColor.Lilac);
                                dir = Tools.DegToRad(i * 360 / counters + (l + timeperattack) * 10 / 1.675f);
                            }
                            else
                            {
                                bullet.SetType(BulletTypes.Oval, BulletColor.Magenta);
                                dir = Tools.DegToRad((i + .5f) * 360 / counters - (l + timeperattack) * 10 / 1.675f);
                            }

                            bullet.Displace((l + timeperattack) * 480 / 30, dir);
                            bullet.BulletAngle = Tools.DegToRad(180) + dir;
                            bullet.OutOfBoundsMargin = 1000;

                            Bullet_Ex.BulletPropSet props;

                            props = new Bullet_Ex.BulletPropSet();
                            props.speedChange = 0.05f;
                            props.speedLimit = 1.25f;
                            props.angleRotLimit = Tools.DegToRad(360f / 720f * 30);
                            // attackCounter is 0 throughout phase 2, because phases 1 and 3 zero
                            // it before entering. So 0 % 10 < 5 holds and the flip applies to
                            // every bullet.
                            if (attackCounter % 10 < 5)
                                props.angleChange *= -1;
                            // Unlike phase 0, no timer-only set precedes this one. timer is again
                            // radius / 1.25; for l = 0 that is 480 / 1.25 = 384.
                            props.timer = (int)((l + timeperattack) * 480 / 30 * 1f / props.speedLimit);
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.vanish = true;
                            bullet.AddPropSet(props);

                        }
                    }
                    attackCounterLil2++;
                }

                // Advancing straight after the loop makes the burst happen once per pass through
                // phase 2.
                attackPhase++;
            }

            else if (attackPhase == 3)
            {
                attackCounter++;
                // 191 frames pass before the next burst.
                if (attackCounter > 190)
                {
                    attackCounter = 0;
                    attackPhase = 2;
                }
            }
        }

        /// <summary>
        /// Repeating cycle: a charge effect, a 50-frame wait, twin spiral streams for maxFrames + 1
        /// frames, then a reposition and pause before charging again.
        /// </summary>
        void Update_LilS5()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();

                // Charge effect at the boss position. Its 50 matches the 50-frame wait in phase 1.
                RegisterEntity(new EntityEnemyCharge(graphics, sound, RegisterEntity, X, Y, 50));

                sound.PlaySound("sfx-charge2.wav.wav");
                
                attackPhase++;
            }

            else if (attackPhase == 1)
            {
                attackCounter++;
                // With >= 50, the counter reaches 50 on the 50th frame.
                if (attackCounter >= 50)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            else if (attackPhase == 2)
            {

                // maxFrames sets both how long the firing phase lasts and how fast the spiral
                // turns.
                int maxFrames = Tools.SwitchForDifficulty(160, 200, 250);

                // Each frame the magenta arm gets basebullets / 2 in integer division (2, 3 or 4)
                // and the lilac arm gets basebullets (5, 6 or 8).
                int basebullets = Tools.SwitchForDifficulty(5, 6, 8); 
                // timer % 1 is 0 for every integer, so this block runs every frame.
                if (timer % 1 == 0)
                {
                    if (timer % 4 == 0)
                        sound.PlaySound("sfx-attack3.wav");
                    for (int i = 0; i < 2; i++)
                        for (int j = 0; j < (i == 0 ? basebullets / 2 : basebullets); j++)
                        {

                            // break leaves only the magenta inner loop, so lilac keeps firing
                            // through the last 60 frames. With maxFrames 200, magenta stops once
                            // attackCounter exceeds 140.
                            if (i == 0 && attackCounter > maxFrames - 60) break; //Purple bullets dissappear at end of pattern

                            Bullet bullet = CreateBullet();
                            // The angle is attackCounter * 1800 / maxFrames degrees, five full
                            // turns over the phase. With maxFrames 200 and counter 20 it is 180
                            // degrees, and magenta adds 180 more.
                            bullet.BulletAngle = Tools.DegToRad(attackCounter * 360f * 5f / maxFrames);
                            if (i == 0)
                            {
                                bullet.BulletAngle += Tools.DegToRad(180);
                                bullet.SetType(BulletTypes.Arrow, BulletColor.Magenta);
                                // Speed rises with j inside each arm, starting at 2 × 0.65 = 1.3.
                                // With basebullets 6, magenta's last bullet (j = 2) reaches 2 ×
                                // (0.65 + 0.35 × 2 / 6) ≈ 1.53. Lilac uses 3.5, so it starts at
                                // 2.275.
                                bullet.Speed = 2f * (.65f + .35f * j / basebullets);
                                // The arms are shifted sideways in opposite directions (90 and −90
                                // degrees) by a distance that grows from 0 to 100 over the phase,
                                // so their sources spread apart as it goes on.
                                bullet.Displace(attackCounter * 100f / maxFrames, Tools.DegToRad(90f));
                            }
                            else
                            {

                                bullet.SetType(BulletTypes.RoundBlend, BulletColor.Lilac);
                                bullet.Speed = 3.5f * (.65f + .35f * j / basebullets);
                                bullet.Displace(attackCounter * 100f / maxFrames, Tools.DegToRad(-90f));
                            }
                            bullet.OutOfBoundsMargin = 200;
                            // After the sideways shift, the one-argument Displace adds a further
                            // 50, as other patterns do with 8 for their spawn offset.
                            bullet.Displace(50f);

                            RegisterEntity(new EntityColourFire(graphics, sound, bullet));

                        }

                    attackCounter++;
                    // The check is > maxFrames, so firing lasts maxFrames + 1 frames.
                    if (attackCounter > maxFrames)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }


            }



            else if (attackPhase == 3)
            {
                attackCounter++;
                if (attackCounter == 30)
                {
                    // 30 frames into the pause, MoveRandom picks a new position; its fourth
                    // argument is 90 plus a random amount up to 20.
                    MoveRandom(125f, 25f, 2.5f, 90f + Tools.GetRandom(20f), true);
                }

                if (attackCounter >= 100)
                {
                    attackCounter = 0;
                    // Returning to phase 0 replays the charge and the 50-frame wait. timer is not
                    // reset, so the sound pacing by timer % 4 simply continues.
                    attackPhase = 0;
                }
            }

        }

        /// <summary>
        /// Border-shooter cycle: set up two shooters, fire one tsu bullet, reposition, fire aimed
        /// pairs, then lines, then a rain from the top, and loop back to the tsu shot. A
        /// random-coloured stream from the shooters runs through every phase from 2 on.
        /// </summary>
        void Update_LilS5_old()
        {
            if (attackPhase == 0)
            {
                LilSpellShooters = new List<EntityShooterBorder>();

                EntityShooterBorder spawn = new EntityShooterBorder(graphics, sound, X, Y, EntityShooterBorder.BorderSide.Top, 5.138f);
                RegisterEntity(spawn); LilSpellShooters.Add(spawn);
                spawn = new EntityShooterBorder(graphics, sound, X, Y, EntityShooterBorder.BorderSide.Bottom, 5.138f);
                RegisterEntity(spawn); LilSpellShooters.Add(spawn);
                sound.PlaySound("sfx-util.wav");

                // Keeps the current X and sends the boss to y 125.
                MoveTo(X, 125, 1.5f, true);

                attackPhase++;
            }

            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 50)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            else if (attackPhase == 2)
            {
                // With totalattacks at 1, each pass fires one tsu bullet with second argument (1 −
                // 0) × 6 + 60 = 66, aimed straight at the player.
                int totalattacks = 1;

                if (timer % 6 == 0)
                {
                    if (attackCounter == 0)
                        attackAngle = Tools.GetAngle(X, Y, player.X, player.Y);

                    sound.PlaySound("sfx-attack4.wav");
                    // The callback passed is Callback_LilS4, which sizes its waves from
                    // CurrentAttack: by difficulty during LilS5, and none for other attacks.
                    Bullet_Lil_Tsu bullet = new Bullet_Lil_Tsu(graphics, (totalattacks - attackCounter) * 6 + 60, attackAngle + Tools.DegToRad(attackCounter * 360f / totalattacks), Callback_LilS4);
                    bullet.X = X;
                    bullet.Y = Y;
                    bullet.Displace(60f);

                    RegisterBullet(bullet);
                    RegisterEntity(new EntityColourFire(graphics, sound, bullet));

                    attackCounter++;
                    if (attackCounter >= totalattacks)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }

            }
            //Change Direction
            else if (attackPhase == 3)
            {
                attackCounter++;
                // The sound and the MoveRandom happen once, on frame 60. The next frame moves on
                // to phase 4.
                if (attackCounter == 60)
                {
                    sound.PlaySound("sfx-attack1.wav");
                    MoveRandom(50, 80, 1.5f, Y, true);

                }

                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            else if (attackPhase == 4)
            {
                // Every 4 frames each shooter fires one white bullet aimed at the player. The
                // counter counts these volleys, so 13 fire (0 to 12).
                if (timer % 4 == 0)
                {

                    for (int i = 0; i < 2; i++)
                    {
                        Bullet bullet = CreateBullet();
                        bullet.X = LilSpellShooters[i].X;
                        bullet.Y = LilSpellShooters[i].Y;
                        bullet.SetType(BulletTypes.RoundBlend, BulletColor.White);
                        bullet.Speed = Tools.SwitchForDifficulty(1.25f, 1.5f, 1.75f);

                        bullet.BulletAngle = Tools.GetAngle(bullet.X, bullet.Y, player.X, player.Y);

                    }

                    attackCounter++;
                    if (attackCounter > 12)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }
            }

            else if (attackPhase == 5)
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty(40, 30, 20))
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }


            else if (attackPhase == 6)
            {
                // The line interval shortens with difficulty: every 9, 7 or 5 frames.
                if (timer % Tools.SwitchForDifficulty(9, 7, 5) == 0)
                {

                    for (int k = 0; k < 2; k++)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            Bullet bullet = CreateBullet();
                            bullet.X = LilSpellShooters[k].X;
                            bullet.Y = LilSpellShooters[k].Y;
                            bullet.SetType(BulletTypes.RoundBlend, BulletColor.Brown);
                            bullet.Speed = .75f;

                            // Each shooter fires straight into the field from its edge. The edge
                            // placements in Callback_LilS4 show 180 degrees entering from the top
                            // at y 0 and 0 degrees entering from the bottom at y 440. Left and
                            // Right cover the other CurrentSide values that EntityShooterBorder
                            // can report.
                            switch (LilSpellShooters[k].CurrentSide)
                            {
                                case EntityShooterBorder.BorderSide.Top:
                                    bullet.BulletAngle = Tools.DegToRad(180);
                                    break;
                                case EntityShooterBorder.BorderSide.Bottom:
                                    bullet.BulletAngle = Tools.DegToRad(0);
                                    break;
                                case EntityShooterBorder.BorderSide.Left:
                                    bullet.BulletAngle = Tools.DegToRad(90);
                                    break;
                                case EntityShooterBorder.BorderSide.Right:
                                    bullet.BulletAngle = Tools.DegToRad(270);
                                    break;
                            }

                            bullet.OutOfBoundsMargin = 40;

                            // The one-argument Displace offsets the three bullets by 0, −10 and
                            // −20, forming a short line.
                            bullet.Displace(i * -10);
                        }
                    }
                }

                // The counter runs every frame here, not only on firing frames, so the phase lasts
                // 121 frames.
                attackCounter++;
                if (attackCounter > 120)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            else if (attackPhase == 7)
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty(40, 30, 20))
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            else if (attackPhase == 8)
            {
                int timebetweenbullets = 2;
                // Each rain shot holds amountperarm + 2 bullets: 3, 4 or 5.
                int amountperarm = Tools.SwitchForDifficulty(1, 2, 3);
                if (timer % timebetweenbullets == 0)
                    for (int i = 0; i < amountperarm + 2; i++)
                    {
                        Bullet_Ex bullet = CreateBullet_Ex();
                        // x comes from Tools.GetSine of a sample index, folded by % 380 to the
                        // field width, plus up to 5 of random jitter. The index timer *
                        // amountperarm + i gives each bullet in a shot its own sample.
                        bullet.X = (Tools.GetSine((timer * amountperarm + i), 1000, 2000, 73.492f) % 380);
                        bullet.X += Tools.GetRandom(5f);
                        bullet.Y = 0;
                        bullet.SetType(BulletTypes.RoundBlend, BulletColor.Red);
                        bullet.BulletAngle = Tools.DegToRad(180);
                        bullet.Speed = 5f;

                        // The first two bullets decelerate by −(5 / 2) × 5 / 200 = −0.0625 per
                        // step. The rest decelerate by −12.5 / 300 ≈ −0.0417 and also get a
                        // SpeedLimit of 1 plus a Tools.GetSine term of timer.
                        if (i < 2)
                            bullet.SpeedChange = (-bullet.Speed / 2f) * (bullet.Speed) / 200f;
                        else
                        {
                            bullet.SpeedChange = (-bullet.Speed / 2f) * (bullet.Speed) / 300f;
                            bullet.SpeedLimit = 1f + Tools.GetSine(timer, .2f, .2f, 5f);
                        }
                    }

                attackCounter++;
                if (attackCounter > 80)
                {
                    attackCounter = 0;
                    attackPhase++;
                }

            }

            else if (attackPhase == 9)
            {
                attackCounter++;
                if (attackCounter > Tools.SwitchForDifficulty(40, 30, 20))
                {
                    attackCounter = 0;
                    // Loops back to the single tsu shot, not to the shooter setup, so the same two
                    // shooters keep serving.
                    attackPhase = 2;
                }
            }

            // Runs after the phase step in the same frame for every phase from 2 up, so this
            // stream overlaps all later phases. Every second frame each shooter drops three
            // bullets within ±10 of its position.
            if (attackPhase >= 2)
            {
                int framesperpellet = 2;
                if (timer % framesperpellet == 0)
                {
                    if (timer % 4 == 0)
                        sound.PlaySound("sfx-attack3.wav");

                    for (int k = 0; k < 2; k++)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            Bullet_Ex bullet = CreateBullet_Ex();
                            bullet.X = LilSpellShooters[k].X;
                            bullet.Y = LilSpellShooters[k].Y;

                            bullet.X += Tools.GetRandom(20f) - 10f;
                            bullet.Y += Tools.GetRandom(20f) - 10f;

                            // Tools.GetRandom() is split at 1/4, 1/2 and 3/4 to pick blue, red or
                            // brown; anything above 3/4 gives white.
                            float num = Tools.GetRandom();
                            if (num < 1f / 4f)
                                bullet.SetType(BulletTypes.RoundBlend, BulletColor.Blue);
                            else if (num < 2f / 4f)
                                bullet.SetType(BulletTypes.RoundBlend, BulletColor.Red);
                            else if (num < 3f / 4f)
                                bullet.SetType(BulletTypes.RoundBlend, BulletColor.Brown);
                            else
                                bullet.SetType(BulletTypes.RoundBlend, BulletColor.White);

                            // Only the first bullet of each three keeps SpawnsBonusItem; the other
                            // two have it cleared.
                            if (i != 0)
                                bullet.SpawnsBonusItem = false;

                            Bullet_Ex.BulletPropSet props = new Bullet_Ex.BulletPropSet();
                            // A 300-step timer set comes before the vanish set.
                            props.timer = 300;
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.vanish = true;
                            bullet.AddPropSet(props);

                        }
                    }
                }
            }

        }

        /// <summary>
        /// Receives a Bullet_Lil_Tsu, an edge in dir and a counter. On even counters below 30 (0,
        /// 2, …, 28, so 15 values) it emits blue bullets from that edge of the 380 by 440 field in
        /// two mirrored spins.
        /// </summary>
        public void Callback_LilS4(Bullet_Lil_Tsu t_b, Bullet_Lil_Tsu.Directions dir, int counter)
        {
            // The water sound plays only when counter is 0.
            if (counter == 0)
                sound.PlaySound("sfx-water.wav");

            if (counter % 2 == 0 && counter < 30)
            {
                for (int i = 0; i < 2; i++)
                {
                    int waves = 0;
                    // Waves per spin: 2 for LilS4, 1, 2 or 3 by difficulty for LilS5, and 0 for
                    // any other attack, which then makes no bullets.
                    switch (CurrentAttack)
                    {
                        case (GameData.EnemyAtks.LilS4):
                            waves = 2;
                            break;
                        case (GameData.EnemyAtks.LilS5):
                            waves = Tools.SwitchForDifficulty(1, 2, 3);
                            break;
                    }
                    for (int j = 0; j < waves; j++)
                    {
                        Bullet bullet = CreateBullet();
                        float additional = 0;
                        switch (dir)
                        {
                            // Each case puts the bullet on the named edge at t_b's coordinate
                            // along that edge. additional is the angle pointing into the field:
                            // 180 from the top, 90 from the left, 0 from the bottom and 270 from
                            // the right.
                            case (Bullet_Lil_Tsu.Directions.Top):
                                additional = 180;
                                bullet.X = t_b.X;
                                bullet.Y = 0;
                                break;
                            case (Bullet_Lil_Tsu.Directions.Left):
                                additional = 90;
                                bullet.X = 0;
                                bullet.Y = t_b.Y;
                                break;
                            case (Bullet_Lil_Tsu.Directions.Bottom):
                                additional = 0;
                                bullet.X = t_b.X;
                                bullet.Y = 440;
                                break;
                            case (Bullet_Lil_Tsu.Directions.Right):
                                additional = 270;
                                bullet.X = 380;
                                bullet.Y = t_b.Y;
                                break;
                        }
                        // counter * 60 / 20 is integer arithmetic equal to counter * 3. It is
                        // added for i = 0 and subtracted for i = 1; counter 10 from the top gives
                        // 210 and 150 degrees. The result goes through Tools.GetRandom, which
                        // elsewhere in this class yields a value from zero up to its argument.
                        bullet.BulletAngle = Tools.GetRandom(Tools.DegToRad(additional + counter * 60 / 20 * (i == 0 ? 1 : -1)));
                        bullet.SetType(BulletTypes.RoundBlend, BulletColor.Blue);
                        // Speeds range from 0.5 up to 1.1.
                        bullet.Speed = .5f + Tools.GetRandom(.6f);
                    }
                }
            }
        }

        /// <summary>
        /// Sets up two border shooters and moves up, then loops: charge for 61 frames, fire eight
        /// tsu bullets in a ring, reposition and wait. A blue stream from the shooters runs from
        /// phase 2 on.
        /// </summary>
        void Update_LilS4()
        {
            if (attackPhase == 0)
            {
                LilSpellShooters = new List<EntityShooterBorder>();

                EntityShooterBorder spawn = new EntityShooterBorder(graphics, sound, X, Y, EntityShooterBorder.BorderSide.Top, 5.138f);
                RegisterEntity(spawn); LilSpellShooters.Add(spawn);
                spawn = new EntityShooterBorder(graphics, sound, X, Y, EntityShooterBorder.BorderSide.Bottom, 5.138f);
                RegisterEntity(spawn); LilSpellShooters.Add(spawn);
                sound.PlaySound("sfx-util.wav");

                // Keeps X and targets y 125, after PrepareNextAttack has already moved the boss to
                // y 220.
                MoveTo(X, 125, 1.5f, true);

                attackPhase++;
            }

            else if (attackPhase == 1)
            {
                attackCounter++;
                // 51 frames pass before the first charge.
                if (attackCounter > 50)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            else if (attackPhase == 2)
            {
                // The charge sound plays on the first frame of each pass through this 61-frame
                // phase.
                if (attackCounter == 0)
                    sound.PlaySound("sfx-charge2.wav.wav");

                attackCounter++;
                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }



            else if (attackPhase == 3)
            {
                // Eight tsu bullets, one every 6 frames, spaced 45 degrees apart. The ring is
                // oriented by the aim taken at the first shot.
                int totalattacks = 8;

                if (timer % 6 == 0)
                {
                    if (attackCounter == 0)
                        attackAngle = Tools.GetAngle(X, Y, player.X, player.Y);

                    sound.PlaySound("sfx-attack4.wav");
                    // The second argument (8 − attackCounter) × 6 + 60 falls from 108 to 66 in
                    // steps of 6 while shots come 6 frames apart. So spawn frame plus that value
                    // is the same for all eight.
                    Bullet_Lil_Tsu bullet = new Bullet_Lil_Tsu(graphics, (totalattacks - attackCounter) * 6 + 60, attackAngle + Tools.DegToRad(attackCounter * 360f / totalattacks), Callback_LilS4);
                    bullet.X = X;
                    bullet.Y = Y;
                    // Each tsu bullet starts 60 out from the boss.
                    bullet.Displace(60f);

                    RegisterBullet(bullet);
                    RegisterEntity(new EntityColourFire(graphics, sound, bullet));

                    attackCounter++;
                    if (attackCounter >= totalattacks)
                    {
                        attackCounter = 0;
                        attackPhase++;
                    }
                }

            }
            //Change Direction
            else if (attackPhase == 4)
            {
                attackCounter++;
                if (attackCounter == 60)
                {
                    sound.PlaySound("sfx-attack1.wav");
                    MoveRandom(50, 80, 1.5f, Y, true);

                }

                // The threshold is 375, 290 or 200 minus 60, giving 315, 230 or 140. Each is above
                // 60, so the move on frame 60 happens at every difficulty before the loop returns
                // to the charge.
                if (attackCounter > Tools.SwitchForDifficulty(350 + 25, 265 + 25, 175 + 25) - 60)
                {
                    attackCounter = 0;
                    attackPhase = 2;
                }
            }




            // Runs after the phase step, so the blue stream also flows during the charge, the tsu
            // volley and the wait.
            if (attackPhase >= 2)
            {
                int framesperpellet = 2;
                if (timer % framesperpellet == 0)
                {
                    if (timer % 4 == 0)
                        sound.PlaySound("sfx-attack3.wav");

                    for (int k = 0; k < 2; k++)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            Bullet_Ex bullet = CreateBullet_Ex();
                            bullet.X = LilSpellShooters[k].X;
                            bullet.Y = LilSpellShooters[k].Y;

                            bullet.X += Tools.GetRandom(20f) - 10f;
                            bullet.Y += Tools.GetRandom(20f) - 10f;
                            bullet.SetType(BulletTypes.RoundBlend, BulletColor.Blue);

                            if (i != 0)
                                bullet.SpawnsBonusItem = false;

                            Bullet_Ex.BulletPropSet props = new Bullet_Ex.BulletPropSet();
                            props.timer = 300;
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.vanish = true;
                            bullet.AddPropSet(props);

                        }
                    }
                }
            }


        }

        /// <summary>
        /// Sets up border shooters and moves up, waits 51 frames, then stays in phase 2. There a
        /// red stream from the shooters runs together with a rain from the top that timer switches
        /// on and off.
        /// </summary>
        void Update_LilS3()
        {
            if (attackPhase == 0)
            {
                // Zeroing timer here makes the rain windows count from this setup frame.
                timer = 0;

                LilSpellShooters = new List<EntityShooterBorder>();

                EntityShooterBorder spawn = new EntityShooterBorder(graphics, sound, X, Y, EntityShooterBorder.BorderSide.Top, 5.138f);
                RegisterEntity(spawn); LilSpellShooters.Add(spawn);
                spawn = new EntityShooterBorder(graphics, sound, X, Y, EntityShooterBorder.BorderSide.Bottom, 5.138f);
                RegisterEntity(spawn); LilSpellShooters.Add(spawn);
                sound.PlaySound("sfx-util.wav");

                MoveTo(X, 125, 1.5f, true);

                attackPhase++;
            }

            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 50)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            else if (attackPhase == 2)
            {
                if (timer % 2 == 0)
                {
                    if (timer % 4 == 0)
                        sound.PlaySound("sfx-attack3.wav");

                    for (int k = 0; k < 2; k++)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            Bullet_Ex bullet = CreateBullet_Ex();
                            bullet.X = LilSpellShooters[k].X;
                            bullet.Y = LilSpellShooters[k].Y;

                            bullet.X += Tools.GetRandom(20f) - 10f;
                            bullet.Y += Tools.GetRandom(20f) - 10f;
                            bullet.SetType(BulletTypes.RoundBlend, BulletColor.Red);

                            if (i != 0)
                                bullet.SpawnsBonusItem = false;

                            Bullet_Ex.BulletPropSet props = new Bullet_Ex.BulletPropSet();
                            props.timer = 300;
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.vanish = true;
                            bullet.AddPropSet(props);

                        }
                    }
                }


                int timebetweenbullets = 3;
                int amountperarm = Tools.SwitchForDifficulty(2, 4, 6);
                // Rain fires every 3 frames once timer passes 160, and only while timer % 240 is
                // below 180: timer 161 to 179, 240 to 419, 480 to 659 and so on, with 60-frame
                // gaps. Each shot holds 4, 6 or 8 bullets.
                if (timer % timebetweenbullets == 0 && timer > 160 && ((timer % (160 + 80)) < 180))
                    for (int i = 0; i < amountperarm + 2; i++)
                    {
                        Bullet_Ex bullet = CreateBullet_Ex();
                        bullet.X = (Tools.GetSine((timer * amountperarm + i), 1000, 2000, 73.492f) % 380);
                        bullet.X += Tools.GetRandom(5f);
                        bullet.Y = 0;
                        bullet.SetType(BulletTypes.RoundBlend, BulletColor.Red);
                        bullet.BulletAngle = Tools.DegToRad(180);
                        bullet.Speed = 5f;

                        // The divisor is 200 + 175 × (1 − HpPerc): 200 when HpPerc is 1 and 375
                        // when it is 0. So the first two bullets' deceleration eases from −0.0625
                        // to about −0.0333 as HpPerc falls.
                        if (i < 2)
                            bullet.SpeedChange = (-bullet.Speed / 2f) * (bullet.Speed) / (200 + (175 * (1 - HpPerc)));
                        else
                        {
                            bullet.SpeedChange = (-bullet.Speed / 2f) * (bullet.Speed) / 300f;
                            bullet.SpeedLimit = 1f + Tools.GetSine(timer, .2f, .2f, 5f);
                        }
                    }

            }
        }

        /// <summary>
        /// Border-shooter spell whose phase 2 combines a red stream, pellet rings from the boss and
        /// timed lines from the shooters.
        /// </summary>
        void Update_LilS3_old()
        {
            if (attackPhase == 0)
            {
                LilSpellShooters = new List<EntityShooterBorder>();

                EntityShooterBorder spawn = new EntityShooterBorder(graphics, sound, X, Y, EntityShooterBorder.BorderSide.Top, 5.138f);
                RegisterEntity(spawn); LilSpellShooters.Add(spawn);
                spawn = new EntityShooterBorder(graphics, sound, X, Y, EntityShooterBorder.BorderSide.Bottom, 5.138f);
                RegisterEntity(spawn); LilSpellShooters.Add(spawn);
                sound.PlaySound("sfx-util.wav");

                MoveTo(X, 125, 1.5f, true);

                attackPhase++;
            }

            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 50)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }


            else if (attackPhase == 2)
            {
                if (timer % 2 == 0)
                {
                    if (timer % 4 == 0)
                        sound.PlaySound("sfx-attack3.wav");

                    for (int k = 0; k < 2; k++)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            Bullet_Ex bullet = CreateBullet_Ex();
                            bullet.X = LilSpellShooters[k].X;
                            bullet.Y = LilSpellShooters[k].Y;

                            bullet.X += Tools.GetRandom(20f) - 10f;
                            bullet.Y += Tools.GetRandom(20f) - 10f;
                            bullet.SetType(BulletTypes.RoundBlend, BulletColor.Red);

                            if (i != 0)
                                bullet.SpawnsBonusItem = false;

                            Bullet_Ex.BulletPropSet props = new Bullet_Ex.BulletPropSet();
                            props.timer = 300;
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.vanish = true;
                            bullet.AddPropSet(props);

                        }
                    }
                }

                // A ring every 60, 50 or 40 frames; attackCounter counts the rings.
                int timebetweenbullets = Tools.SwitchForDifficulty(60, 50, 40);
                if (timer % timebetweenbullets == 0)
                {
                    int amount = Tools.SwitchForDifficulty(9, 11, 13);
                    sound.PlaySound("sfx-attack2.wav");
                    for (int i = 0; i < amount; i++)
                    {

                        Bullet bullet = CreateBullet();
                        bullet.SetType(BulletTypes.Pellet, BulletColor.Red);
                        // The pellets use additive blending.
                        bullet.SpriteBlendType = BlendTypes.Add;
                        bullet.Speed = .8f;
                        // Rings with an even attackCounter are shifted half a spacing, so
                        // consecutive rings interleave. With 9 bullets, one ring sits at 20, 60, …
                        // degrees and the next at 0, 40, ….
                        bullet.BulletAngle = Tools.DegToRad((i + (attackCounter % 2 == 0 ? .5f : 0)) * 360f / amount);
                    }

                    attackCounter++;
                }

                int timebetweenbullets2 = 2;
                if (timer % timebetweenbullets2 == 0)
                {
                    // Lines fire only while timer % 50 exceeds 35, 30 or 25, that is for 14, 19 or
                    // 24 of every 50 frames, and only on even frames within that window.
                    if (timer % 50 > Tools.SwitchForDifficulty(35, 30, 25))
                        for (int i = 0; i < 2; i++)
                        {

                            Bullet bullet = CreateBullet();
                            bullet.X = LilSpellShooters[i].X;
                            bullet.Y = LilSpellShooters[i].Y;

                            bullet.SetType(BulletTypes.RoundBlend, BulletColor.Red);
                            bullet.Speed = Tools.SwitchForDifficulty(.7f, .85f, 1f);

                            switch (LilSpellShooters[i].CurrentSide)
                            {
                                case EntityShooterBorder.BorderSide.Top:
                                    bullet.BulletAngle = Tools.DegToRad(180);
                                    break;
                                case EntityShooterBorder.BorderSide.Bottom:
                                    bullet.BulletAngle = Tools.DegToRad(0);
                                    break;
                                case EntityShooterBorder.BorderSide.Left:
                                    bullet.BulletAngle = Tools.DegToRad(90);
                                    break;
                                case EntityShooterBorder.BorderSide.Right:
                                    bullet.BulletAngle = Tools.DegToRad(270);
                                    break;
                            }

                            bullet.OutOfBoundsMargin = 40;
                        }
                }
            }

        }

        /// <summary>
        /// Border-shooter spell: a brown stream from the shooters, turning rings from the boss, and
        /// short columns fired from the shooters every 21 frames.
        /// </summary>
        void Update_LilS2()
        {
            if (attackPhase == 0)
            {
                LilSpellShooters = new List<EntityShooterBorder>();

                EntityShooterBorder spawn = new EntityShooterBorder(graphics, sound, X, Y, EntityShooterBorder.BorderSide.Top, 5.138f);
                RegisterEntity(spawn); LilSpellShooters.Add(spawn);
                spawn = new EntityShooterBorder(graphics, sound, X, Y, EntityShooterBorder.BorderSide.Bottom, 5.138f);
                RegisterEntity(spawn); LilSpellShooters.Add(spawn);
                sound.PlaySound("sfx-util.wav");

                MoveTo(X, 125, 1.5f, true);

                attackPhase++;
            }

            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 50)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }


            else if (attackPhase == 2)
            {


                if (timer % 2 == 0)
                {
                    if (timer % 4 == 0)
                        sound.PlaySound("sfx-attack3.wav");

                    for (int k = 0; k < 2; k++)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            Bullet_Ex bullet = CreateBullet_Ex();
                            bullet.X = LilSpellShooters[k].X;
                            bullet.Y = LilSpellShooters[k].Y;

                            bullet.X += Tools.GetRandom(20f) - 10f;
                            bullet.Y += Tools.GetRandom(20f) - 10f;
                            bullet.SetType(BulletTypes.RoundBlend, BulletColor.Brown);

                            if (i != 0)
                                bullet.SpawnsBonusItem = false;

                            Bullet_Ex.BulletPropSet props = new Bullet_Ex.BulletPropSet();
                            props.timer = 300;
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.vanish = true;
                            bullet.AddPropSet(props);

                        }
                    }
                }

                // A ring every 35, 28 or 20 frames, of 14, 20 or 26 bullets.
                int timebetweenbullets = Tools.SwitchForDifficulty(35, 28, 20);
                if (timer % timebetweenbullets == 0)
                {
                    int amount = Tools.SwitchForDifficulty(14, 20, 26);
                    sound.PlaySound("sfx-attack2.wav");
                    for (int i = 0; i < amount; i++)
                    {

                        Bullet bullet = CreateBullet();
                        
                        bullet.SetType(BulletTypes.Round2, BulletColor.Brown);
                        bullet.Speed = 1.25f;
                        // Each ring turns 12.28 degrees from the last. With 20 bullets the spacing
                        // is 18 degrees and ring 3 starts at 36.84.
                        bullet.BulletAngle = Tools.DegToRad(i * 360f / amount + attackCounter * 12.28f);
                    }

                    attackCounter++;
                }

                // Every 21 frames each shooter fires 6, 7 or 8 bullets offset by j × −10 into a
                // column. SwitchForDifficulty is evaluated again in the loop condition on each
                // iteration.
                int timebetweenbullets2 = 21;
                if (timer % timebetweenbullets2 == 0)
                {
                    for (int i = 0; i < 2; i++)
                        for (int j = 0; j < Tools.SwitchForDifficulty(6, 7, 8); j++)
                        {

                            Bullet bullet = CreateBullet();
                            bullet.X = LilSpellShooters[i].X;
                            bullet.Y = LilSpellShooters[i].Y;

                            bullet.SetType(BulletTypes.RoundBlend, BulletColor.Brown);
                            bullet.Speed = .75f;

                            switch (LilSpellShooters[i].CurrentSide)
                            {
                                case EntityShooterBorder.BorderSide.Top:
                                    bullet.BulletAngle = Tools.DegToRad(180);
                                    break;
                                case EntityShooterBorder.BorderSide.Bottom:
                                    bullet.BulletAngle = Tools.DegToRad(0);
                                    break;
                                case EntityShooterBorder.BorderSide.Left:
                                    bullet.BulletAngle = Tools.DegToRad(90);
                                    break;
                                case EntityShooterBorder.BorderSide.Right:
                                    bullet.BulletAngle = Tools.DegToRad(270);
                                    break;
                            }

                            // A margin of 100 exceeds the 70 offset of the last bullet in the
                            // longest column.
                            bullet.OutOfBoundsMargin = 100;
                            bullet.Displace(j * -10);
                        }
                }
            }

        }

        /// <summary>
        /// Border-shooter spell: a white stream from the shooters plus aimed white pairs whose
        /// on-time per 100-frame cycle depends on difficulty.
        /// </summary>
        void Update_LilS1()
        {
            if (attackPhase == 0)
            {
                LilSpellShooters = new List<EntityShooterBorder>();

                EntityShooterBorder spawn = new EntityShooterBorder(graphics, sound, X, Y, EntityShooterBorder.BorderSide.Top, 5.138f);
                RegisterEntity(spawn); LilSpellShooters.Add(spawn);
                spawn = new EntityShooterBorder(graphics, sound, X, Y, EntityShooterBorder.BorderSide.Bottom, 5.138f);
                RegisterEntity(spawn); LilSpellShooters.Add(spawn);
                sound.PlaySound("sfx-util.wav");

                MoveTo(X, 125, 1.5f, true);

                attackPhase++;
            }

            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 50)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            else if (attackPhase == 2)
            {
                if (timer % 2 == 0)
                {
                    if (timer % 4 == 0)
                        sound.PlaySound("sfx-attack3.wav");

                    for (int k = 0; k < 2; k++)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            Bullet_Ex bullet = CreateBullet_Ex();
                            bullet.X = LilSpellShooters[k].X;
                            bullet.Y = LilSpellShooters[k].Y;

                            bullet.X += Tools.GetRandom(20f) - 10f;
                            bullet.Y += Tools.GetRandom(20f) - 10f;
                            bullet.SetType(BulletTypes.RoundBlend, BulletColor.White);

                            if (i != 0)
                                bullet.SpawnsBonusItem = false;

                            Bullet_Ex.BulletPropSet props = new Bullet_Ex.BulletPropSet();
                            props.timer = 300;
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.vanish = true;
                            bullet.AddPropSet(props);

                        }
                    }
                }

                attackCounter++;
                // attackCounter rises every frame, and % 100 makes a 100-frame cycle. Aimed pairs
                // fire every 4 frames once the cycle position reaches 35, 20 or 0. Easy fires for
                // 65 of every 100 frames; on the hardest setting the threshold is 0 and the gap
                // disappears.
                if (attackCounter % 100 >= Tools.SwitchForDifficulty(35, 20, 0) && timer % 4 == 0)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        Bullet bullet = CreateBullet();
                        bullet.X = LilSpellShooters[i].X;
                        bullet.Y = LilSpellShooters[i].Y;
                        bullet.SetType(BulletTypes.RoundBlend, BulletColor.White);
                        bullet.Speed = Tools.SwitchForDifficulty(1.25f, 1.66f, 2.25f);

                        bullet.BulletAngle = Tools.GetAngle(bullet.X, bullet.Y, player.X, player.Y);

                    }
                }
            }

        }

        /// <summary>
        /// Creates two LilS6 rotating shooters at the boss and waits 61 frames. Phase 2 then runs
        /// with no end step, mixing periodic huge rings, laser rings and bursts from both shooters.
        /// </summary>
        void Update_LilS6()
        {
            if (attackPhase == 0)
            {
                //Set up shooters


                Lil5Shooters = new List<EntityShooterRotate>();
                // The shooters start at 0 and 180 degrees, with 15 × 0.9 = 13.5 as their last
                // numeric argument.
                EntityShooterRotate shooter = new EntityShooterRotateLilS6(graphics, sound, X, Y, Tools.DegToRad(0), 90, 15f * .9f, true);
                RegisterEntity(shooter);
                Lil5Shooters.Add(shooter);
                shooter = new EntityShooterRotateLilS6(graphics, sound, X, Y, Tools.DegToRad(180), 90, 15f * .9f, true);
                RegisterEntity(shooter);
                Lil5Shooters.Add(shooter);

                sound.PlaySound("sfx-util.wav");

                attackPhase++;
            }

            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            else if (attackPhase == 2)
            {
                // Cycle length is 220, 190 or 160. The huge ring fires at mid-cycle and the laser
                // ring on the cycle's last frame.
                int mod = Tools.SwitchForDifficulty(220, 190, 160);

                if (attackCounter % mod == mod / 2)
                {
                    int amount = Tools.SwitchForDifficulty(14, 17, 21);
                    sound.PlaySound("sfx-attack1.wav");
                    for (int i = 0; i < amount; i++)
                    {

                        Bullet bullet = CreateBullet();
                        bullet.SetType(BulletTypes.Huge, BulletColor.Purple);
                        // attackAngle starts at 0 and grows by 2.58 each phase-2 frame, so at
                        // counter c it is 2.58c degrees. With mod 190, the first ring at c = 95 is
                        // turned 245.1 degrees.
                        bullet.BulletAngle = Tools.DegToRad(i * 360f / amount + attackAngle);
                        bullet.Speed = 2f;
                    }
                }

                else if (attackCounter % mod == mod - 1)
                {
                    sound.PlaySound("sfx-laser1-a1.wav");
                    int lasers = Tools.SwitchForDifficulty(15, 22, 30);
                    for (int i = 0; i < lasers; i++)
                    {
                        Laser l = new Laser(graphics, BulletColor.Lilac, true, .05f, 0, .15f, .3f, -1, 60, 0);
                        l.SetOriginAtEnd();
                        l.X = X;
                        l.Y = Y;

                        // This pattern never sets startAngle, so the laser ring's base rotation is
                        // whatever an earlier pattern left, or 0 if none changed it.
                        l.BulletAngle = Tools.DegToRad(startAngle + i * 360f / lasers);
                        // Each laser is pushed 80 out at 60 degrees to one side of its own
                        // direction. Lil2LaserDirection picks the side and is flipped after each
                        // ring.
                        l.Displace(80f, l.BulletAngle + Tools.DegToRad(360f / 6f) * (Lil2LaserDirection ? 1 : -1));
                        // Lasers start still, gain 0.08 per step and are capped at 3.
                        l.Speed = 0;
                        l.SpeedChange = .08f;
                        l.SpeedLimit = 3f;

                        RegisterBullet(l);

                        RegisterEntity(new EntityColourFire(graphics, sound, X, Y, BulletColor.Red));

                    }

                    Lil2LaserDirection = !Lil2LaserDirection;

                }

                // The % 5 test does not depend on i, so both shooters burst on the same frames,
                // every fifth counter value, and the sound plays once per shooter.
                for (int i = 0; i < 2; i++)
                    if (attackCounter % 5 == 0)
                    {
                        int baseprojectiles = Tools.SwitchForDifficulty(5, 7, 8);
                        sound.PlaySound("sfx-attack3.wav");
                        for (int j = 0; j < baseprojectiles; j++)
                        {
                            Bullet_Ex bullet = CreateBullet_Ex();
                            bullet.X = Lil5Shooters[i].X;
                            bullet.Y = Lil5Shooters[i].Y;
                            if (i == 0)
                            {
                                if (j % 2 == 0)
                                    bullet.SetType(BulletTypes.Oval, BulletColor.Lilac);
                                else
                                    bullet.SetType(BulletTypes.Oval, BulletColor.Magenta);
                            }
                            else
                            {
                                if (j % 2 == 0)
                                    bullet.SetType(BulletTypes.Oval, BulletColor.Purple);
                                else
                                    bullet.SetType(BulletTypes.Oval, BulletColor.Indigo);
                            }
                            // The burst direction combines attackAngle, the j spacing and
                            // Tools.GetAngle from the boss to the shooter, all passed through
                            // DegToRad together.
                            bullet.BulletAngle = Tools.DegToRad(attackAngle + j * 360f / baseprojectiles + Tools.GetAngle(X, Y, bullet.X, bullet.Y));
                            bullet.Displace(8f);

                            Bullet_Ex.BulletPropSet props = new Bullet_Ex.BulletPropSet();
                            // A 40-step hold, then acceleration by 0.15 up to 1, with a sound.
                            props.timer = 40;
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.speedChange = 0.15f;
                            props.speedLimit = 1f;
                            props.sound = "sfx-attack4.wav";
                            bullet.AddPropSet(props);

                            RegisterEntity(new EntityColourFire(this.graphics, this.sound, bullet));
                        }
                    }

                attackCounter++;
                attackAngle += 2.58f;

            }

        }

        /// <summary>
        /// Creates two plain rotating shooters at the boss, waits 61 frames, then fires short
        /// bursts from both shooters in a repeating 33-frame rhythm with no end step.
        /// </summary>
        void Update_Lil5()
        {
            if (attackPhase == 0)
            {
                //Set up shooters


                Lil5Shooters = new List<EntityShooterRotate>();
                // The shooters start half a turn apart, at 0 and 180 degrees, both with arguments
                // 200 and 7.
                EntityShooterRotate shooter = new EntityShooterRotate(graphics, sound, X, Y, Tools.DegToRad(0), 200, 7, true);
                RegisterEntity(shooter);
                Lil5Shooters.Add(shooter);
                shooter = new EntityShooterRotate(graphics, sound, X, Y, Tools.DegToRad(180), 200, 7, true);
                RegisterEntity(shooter);
                Lil5Shooters.Add(shooter);

                sound.PlaySound("sfx-util.wav");

                attackPhase++;
            }

            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            else if (attackPhase == 2)
            {
                for (int i = 0; i < 2; i++)
                {
                    bool longer = false;
                    // 33 is a multiple of 3, so counter % 3 == 0 and counter % 33 < 8 hold
                    // together only at cycle offsets 0, 3 and 6. That gives three bursts per
                    // shooter in every 33 frames.
                    longer = (attackCounter % 33) < 8;

                    if (attackCounter % 3 == 0 )
                    {
                        if (longer)
                        {
                            int baseprojectiles = Tools.SwitchForDifficulty(5, 7, 9);
                            sound.PlaySound("sfx-attack2.wav");
                            for (int j = 0; j < baseprojectiles; j++)
                            {
                                Bullet_Ex bullet = CreateBullet_Ex();
                                bullet.X = Lil5Shooters[i].X;
                                bullet.Y = Lil5Shooters[i].Y;
                                if (i == 0)
                                    bullet.SetType(BulletTypes.Oval, BulletColor.Lilac);
                                else
                                    bullet.SetType(BulletTypes.Oval, BulletColor.Magenta);
                                bullet.BulletAngle = Tools.DegToRad(j * 360f / baseprojectiles + Tools.GetAngle(X, Y, bullet.X, bullet.Y));
                                bullet.Displace(8f);

                                Bullet_Ex.BulletPropSet props = new Bullet_Ex.BulletPropSet();
                                // A 60-step hold, then acceleration by 0.1 up to 0.5.
                                props.timer = 60;
                                bullet.AddPropSet(props);

                                props = new Bullet_Ex.BulletPropSet();
                                props.speedChange = 0.1f;
                                props.speedLimit = 0.5f;
                                props.sound = "sfx-attack4.wav";
                                bullet.AddPropSet(props);

                                RegisterEntity(new EntityColourFire(this.graphics, this.sound, bullet));
                            }

                        }
                    }
                }

                attackCounter++;

            }

        }

        /// <summary>
        /// Aims at the player, lays 13 rings along that line outward from the boss, pauses, moves,
        /// waits, and aims again.
        /// </summary>
        void Update_Lil4()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();

                // The aim is taken once per cycle, in radians, and used as the direction the rings
                // are laid along.
                attackAngle = Tools.GetAngle(X, Y, player.X, player.Y);

                attackPhase++;
            }

            // This is a plain if, not else if, so the frame that aims in phase 0 also runs phase
            // 1's check.
            if (attackPhase == 1)
            {
                if (timer % 6 == 0)
                {
                    int baseprojectiles = Tools.SwitchForDifficulty(5, 7, 9);
                    // extra is a sideways jitter of up to ±15, applied across the aim line.
                    float extra = Tools.GetRandom(30f) - 15;

                    sound.PlaySound("sfx-attack2.wav");

                    // A random rotation for each ring, so rings do not line up with each other.
                    float ang = Tools.GetRandom(360f);

                    for (int j = 0; j < baseprojectiles; j++)
                    {
                        Bullet_Ex bullet = CreateBullet_Ex();
                        bullet.SetType(BulletTypes.Oval, BulletColor.Lilac);

                        bullet.BulletAngle = Tools.DegToRad(ang + j * 360f / baseprojectiles);
                        bullet.Displace(8f);
                        // Rings are placed 30 apart along the aim line: 0 to 360 over counters 0
                        // to 12, at one ring every 6 frames.
                        bullet.Displace(attackCounter * 30, attackAngle);
                        bullet.Displace(extra, attackAngle + Tools.DegToRad(90));

                        Bullet_Ex.BulletPropSet props;
                        props = new Bullet_Ex.BulletPropSet();
                        // A 90-step hold, then acceleration up to 1.5 as the bullets turn white.
                        props.timer = 90;
                        bullet.AddPropSet(props);

                        props = new Bullet_Ex.BulletPropSet();
                        props.speedChange = 0.15f;
                        props.speedLimit = 1.5f;
                        props.bulletColor = BulletColor.White;
                        props.effectColour = BulletColor.White;
                        props.sound = "sfx-attack4.wav";
                        bullet.AddPropSet(props);

                        RegisterEntity(new EntityColourFire(this.graphics, this.sound, bullet));

                    }

                    attackCounter ++;
                    if (attackCounter > 12)
                    {
                        attackPhase++;
                        attackCounter = 0;
                    }
                }
            }

            else if (attackPhase == 2)
            {
                attackCounter++;
                // Waits 26, 16 or 6 frames, then starts a MoveRandom as the phase advances.
                if (attackCounter > Tools.SwitchForDifficulty(25,15,5))
                {
                    attackCounter = 0;
                    attackPhase++;

                    MoveRandom(80, 30, 1.5f, Y, true);
                }
            }

            else if (attackPhase == 3)
            {
                attackCounter++;
                // Waits 101, 91 or 81 frames, then returns to phase 0 to aim again.
                if (attackCounter > Tools.SwitchForDifficulty(100,90,80))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }


        }

        /// <summary>
        /// Moves to a new random spot every 182 frames: one frame in phase 0 plus 181 in phase 1.
        /// Independently of the phases, a many-ring volley fires every 30 frames.
        /// </summary>
        void Update_Lil3()
        {
            if (attackPhase == 0)
            {
                MoveRandom(90, 20, .8f, 90 + Tools.GetRandom(15f), true);

                attackPhase++;
            }

            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 180)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }

            // Each volley adds 10 to startAngle. startAngle is not reset per attack, so the
            // starting rotation depends on earlier patterns.
            if (timer % 30 == 0)
            {
                int bulletpervolley = Tools.SwitchForDifficulty(5, 7, 9);
                // Volleys contain 15, 17 or 17 small rings of 5, 7 or 9 bullets: 75, 119 or 153
                // bullets in all.
                int volleys = Tools.SwitchForDifficulty(15, 17, 17);
                
                startAngle += 10;

                sound.PlaySound("sfx-attack2.wav");
                for (int j = 0; j < volleys; j++)
                    for (int i = 0; i < bulletpervolley; i++)
                    {

                        Bullet_Ex bullet = CreateBullet_Ex();
                        // Colour alternates by ring index. With an odd ring count, the first and
                        // last rings, which are neighbours on the circle, are both lilac.
                        if (j % 2 == 0)
                        bullet.SetType(BulletTypes.Oval, BulletColor.Lilac);
                        else
                        bullet.SetType(BulletTypes.Oval, BulletColor.Magenta);
                    
                        bullet.BulletAngle = Tools.DegToRad(startAngle + i * 360f / bulletpervolley);

                        bullet.Displace(8f);
                        // Ring centres sit 80 from the boss at evenly spaced angles; 15 rings are
                        // 24 degrees apart.
                        bullet.Displace(80, Tools.DegToRad(startAngle + j * 360f / volleys));

                        Bullet_Ex.BulletPropSet props;

                        props = new Bullet_Ex.BulletPropSet();
                        // A hold of only 10 before acceleration, far shorter than other patterns'
                        // holds.
                        props.timer = 10;
                        bullet.AddPropSet(props);
                        
                        props = new Bullet_Ex.BulletPropSet();
                        props.speedChange = 0.15f;
                        props.speedLimit = 1.35f;
                        props.sound = "sfx-attack4.wav";
                        bullet.AddPropSet(props);
                                                
                        RegisterEntity(new EntityColourFire(this.graphics, this.sound, bullet));

                    }
                
            }


        }

        /// <summary>
        /// Lays three spirals of rings at growing radii (phases 1 to 3), pauses, fires a laser
        /// ring, pauses again, and repeats with the rings turned further.
        /// </summary>
        void Update_Lil2()
        {
            // Evaluated every frame, before the phase checks.
            int bulletpervolley = Tools.SwitchForDifficulty(5, 7, 9);

            if (attackPhase == 0)
            {

                // The rotation for the cycle comes from attackCounterLil2. With 7 bullets, cycle 1
                // gives 360 / 7 / 1.91 ≈ 26.93 degrees; cycle 0 gives 0.
                startAngle = attackCounterLil2 * 360f / bulletpervolley / 1.91f;
                attackCounterLil2++;
                SetSpriteAttack();
                attackPhase++;
            }

            // Phases 1 to 3 lay one ring every second frame; the switch picks that spiral's
            // colour, radius and step count.
            if (attackPhase >= 1 && attackPhase < 4)
            {
                if (timer % 2 == 0)
                {
                    BulletColor bcolor = BulletColor.None;
                    float dir = 0;
                    int framesforfullrot = 0;
                    float startof = 0;
                    float mod = 1;

                    // Radius and steps per turn: 40 and 10, then 60 and 14 (reversed, half a step
                    // ahead), then 80 and 19.
                    switch (attackPhase)
                    {
                        case 1:
                            bcolor = BulletColor.Lilac;
                            dir = 40;
                            framesforfullrot = 10;
                            break;

                        case 2:
                            bcolor = BulletColor.Magenta;
                            dir = 60;
                            framesforfullrot = 14;
                            startof = 0.5f;
                            mod = -1;
                            break;

                        case 3:
                            bcolor = BulletColor.Purple;
                            dir = 80;
                            framesforfullrot = 19;
                            break;

                    }
                    sound.PlaySound("sfx-attack3.wav");
                    for (int j = 0; j < bulletpervolley; j++)
                    {

                        Bullet_Ex bullet = CreateBullet_Ex();
                        bullet.SetType(BulletTypes.Oval, bcolor);

                        bullet.BulletAngle = Tools.DegToRad(startAngle + j * 360f / bulletpervolley);

                        bullet.Displace(8f);
                        // The ring centre sits at angle mod × (counter + startof) × 360 /
                        // framesforfullrot. In phase 2 at counter 3 that is −3.5 × 360 / 14 = −90
                        // degrees.
                        bullet.Displace(dir, Tools.DegToRad(mod * (attackCounter + startof) * 360 / framesforfullrot));

                        Bullet_Ex.BulletPropSet props;

                        props = new Bullet_Ex.BulletPropSet();
                        props.timer = 160;
                        bullet.AddPropSet(props);

                        props = new Bullet_Ex.BulletPropSet();
                        props.speedChange = 0.15f;
                        props.speedLimit = 1.5f;
                        props.sound = "sfx-attack4.wav";
                        // effectColour copies the colour the bullet already has.
                        props.effectColour = bullet.BulletColor;
                        bullet.AddPropSet(props);
                        
                        RegisterEntity(new EntityColourFire(this.graphics, this.sound, bullet, true));
                    }


                    attackCounter ++;
                    // Counters 0 to framesforfullrot inclusive give framesforfullrot + 1 rings, so
                    // the last ring repeats the first position one turn later. At one ring per 2
                    // frames, phase 1 takes 22 frames.
                    if (attackCounter > framesforfullrot)
                    {
                        attackCounter = 0;
                        attackPhase ++;
                    }
                }

                

            }

            else if (attackPhase == 4)
            {
                attackCounter++;
                // Pauses 6 frames before the laser ring.
                if (attackCounter > 5)
                {
                    attackCounter = 0;
                    attackPhase++;
                }
            }

            else if (attackPhase == 5)
            {
                sound.PlaySound("sfx-laser1-a1.wav");
                // 10, 15 or 20 lasers, placed and offset as in Update_LilS6, using this cycle's
                // startAngle.
                int lasers = Tools.SwitchForDifficulty(10, 15, 20);
                for (int i = 0; i < lasers; i++)
                {
                    Laser l = new Laser(graphics, BulletColor.Lilac, true, .05f, 0, .15f, .3f, -1, 60, 0);
                    l.SetOriginAtEnd();
                    l.X = X;
                    l.Y = Y;

                    l.BulletAngle = Tools.DegToRad(startAngle + i * 360f / lasers);
                    l.Displace(80f, l.BulletAngle + Tools.DegToRad(360f / 6f) * (Lil2LaserDirection ? 1 : -1));
                    l.Speed = 0;
                    l.SpeedChange = .08f;
                    l.SpeedLimit = 3f;

                    RegisterBullet(l);

                    RegisterEntity(new EntityColourFire(graphics, sound, X, Y, BulletColor.Red));
                    
                }

                attackPhase++;
                // Flipped after the ring, so the next cycle's lasers are pushed to the other side.
                Lil2LaserDirection = !Lil2LaserDirection;
            }

            else if (attackPhase == 6)
            {
                attackCounter++;
                // After 11 frames, phase 0 computes startAngle again from attackCounterLil2.
                if (attackCounter > 10)
                {
                    attackCounter = 0;
                    attackPhase = 0;

                    attackAngle = 0;
                }
            }
        }

        /// <summary>
        /// Fires 61 rings along a bending arm, one every 3 frames, pauses 61 frames, and starts a
        /// new arm with a fresh random rotation.
        /// </summary>
        void Update_Lil1()
        {
            if (attackPhase == 0)
            {
                // Called on every phase-0 frame, so the attack pose stays while the arm fires.
                SetSpriteAttack();
                if (timer % 3 == 0)
                {

                    // A random base rotation, chosen once at the start of each arm.
                    if (attackCounter == 0)
                        startAngle = Tools.GetRandom(360f);
                    if (timer % 6 == 0)
                        sound.PlaySound("sfx-attack3.wav");

                    int amount = Tools.SwitchForDifficulty(5, 7, 9);
                    for (int i = 0; i < amount; i++)
                    {

                        Bullet_Ex bullet = CreateBullet_Ex();
                        bullet.SetType(BulletTypes.Oval, BulletColor.Lilac);
                        bullet.BulletAngle = Tools.DegToRad(startAngle + i * 360f / amount);
                        bullet.Displace(8f);
                        // Each ring sits 4 further out than the last along attackAngle, which is
                        // passed straight to Displace as radians.
                        bullet.Displace(attackCounter * 4, attackAngle);

                        Bullet_Ex.BulletPropSet props = new Bullet_Ex.BulletPropSet();
                        // A 90-step hold, then acceleration up to 1.5 as the bullets turn red.
                        props.timer = 90;
                        bullet.AddPropSet(props);

                        props = new Bullet_Ex.BulletPropSet();
                        props.speedChange = 0.15f;
                        props.speedLimit = 1.5f;
                        props.sound = "sfx-attack4.wav";
                        props.effectColour = BulletColor.Red;
                        props.bulletColor = BulletColor.Red;
                        bullet.AddPropSet(props);

                        RegisterEntity(new EntityColourFire(this.graphics, this.sound, bullet));

                    }
                    // attackAngle grows by 30 / (4c + 1): 30 after ring 0, 6 after ring 1, about
                    // 3.33 after ring 2 and about 0.12 after ring 60. The arm's direction changes
                    // quickly near the boss and slowly further out.
                    attackAngle += 30f / (attackCounter * 4 + 1);
                    attackCounter++;

                    // 61 rings (counter 0 to 60), after which the sprite goes back to the basic
                    // pose.
                    if (attackCounter > 60)
                    {
                        SetBasicSprite();
                        attackCounter = 0;
                        attackPhase++;
                    }
                }

            }

            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                    // Waits 61 frames, then zeroes attackAngle so the next arm starts from
                    // direction 0.
                    attackAngle = 0;
                }
            }
        }

    }
}
