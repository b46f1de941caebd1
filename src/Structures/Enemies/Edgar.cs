/*
 * Drives the enemy Edgar: its sprites, attack backgrounds and portrait, and a set of bullet
 * patterns of which Update runs one per frame, picked by CurrentAttack while the enemy is in the
 * DuringAttack state. Each pattern is a small state machine over the shared fields timer,
 * attackPhase and attackCounter. PrepareNextAttack resets those fields before every attack and
 * starts an opening move whose result becomes attackWait. Patterns spawn helper shooter entities
 * into lists and fire bullets from their positions through CreateBullet, CreateBullet_Ex and the
 * register callbacks passed to Initialize. StopAttack disposes every shooter and smoke entity
 * still held in those lists.
 */
using System;
using System.Collections.Generic;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Utilities;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DALBEREN.Call.Structures.Enemies
{
    /// <summary>
    /// Inherits from Enemy the attack list, HpPerc, TimeLeft, attackWait and the bullet and entity
    /// helpers used below; everything added here is per-frame pattern logic and sprite setup.
    /// </summary>
    public class Edgar : Enemy
    {
        /// <summary>
        /// Frames counted by Update since the last PrepareNextAttack, advanced only while an attack
        /// is selected and attackWait is not positive; the first pattern call sees 1, so a check of
        /// timer % n == 0 first fires on frame n.
        /// </summary>
        private int timer = 0;
        /// <summary>
        /// Scratch counter shared by every pattern; a phase uses it either as a wait timer or as a
        /// volley index and resets it to 0 when it leaves, so each phase that reads it starts from
        /// 0.
        /// </summary>
        private int attackCounter = 0;
        /// <summary>
        /// Current step of the running pattern's state machine; each Update_ method gives the
        /// numbers its own meaning.
        /// </summary>
        private int attackPhase = 0;
        /// <summary>
        /// Base angle of the running pattern. EdgS4 stores radians here and adds to it directly,
        /// while Edg1, Edg2 and EdgS3 store a GetRandom(360) value and pass it through DegToRad
        /// when firing.
        /// </summary>
        private float attackAngle = 0;
        /// <summary>
        /// Accumulated circle angle used only by EdgS3; it is reset only in PrepareNextAttack, so
        /// it carries over from one EdgS3 cycle to the next.
        /// </summary>
        private float attackAngle_Circle = 0;
        /// <summary>
        /// Toggle flipped by EdgS4 after each sweep, where it mirrors the column side, and by Edg3
        /// after each fan.
        /// </summary>
        private bool attackDirection = false;
        private float attackX = 0;
        private float attackY = 0;
        /// <summary>
        /// Player position captured once per EdgS3 cycle in phase 2, so the ring that follows is
        /// built around where the player was at that moment.
        /// </summary>
        private float playerX = 0;
        private float playerY = 0;
        /// <summary>
        /// Random value added to timer in EdgS7 to shift the starting angle of its spirals; 0 means
        /// not chosen yet, so a roll that truncates to 0 is simply rolled again on the next frame.
        /// </summary>
        private int offsetEdgS7 = 0;
        /// <summary>
        /// Per-group frame counters for EdgS7: -1 marks a group whose shooters are not spawned,
        /// spawning sets 0, and the group starts firing once its counter reaches 30.
        /// </summary>
        private int timerEdgS7_1 = -1;
        private int timerEdgS7_2 = -1;
        private int timerEdgS7_3 = -1;
        private int timerEdgS7_4 = -1;
        /// <summary>
        /// Shooter entities that bullets are fired from; Edg1, Edg2, EdgS5 and EdgS7 each replace
        /// this list when they spawn, and firing indexes it directly, so the indices used must
        /// match how many shooters were added.
        /// </summary>
        private List<EntityShooter> shooters = null;
        /// <summary>
        /// Ring, column and row shooters of EdgS6, kept in separate lists so each layout can be
        /// fired and vanished as a set.
        /// </summary>
        private List<EntityShooter> shooters_circle = null;
        private List<EntityShooter> shooters_vertical = null;
        private List<EntityShooter> shooters_horizontal = null;

        /// <summary>
        /// Smoke entities spawned by EdgS1; phase 0 creates the list once and each later pass
        /// through phase 1 adds 60 more to it.
        /// </summary>
        private List<EntitySmoke> smokeList = null;

        /// <summary>
        /// Does not run Initialize, so it must be called before Update: every pattern uses
        /// graphics, sound, player and the register callbacks that Initialize hands to the base
        /// class.
        /// </summary>
        public Edgar()
            : base()
        {

        }

        /// <summary>
        /// Builds a ready enemy by running the same Initialize path that the parameterless
        /// constructor skips.
        /// </summary>
        public Edgar(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
            : base()
        {
            Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        /// <summary>
        /// The base initialization runs first, so the name and sprite set afterwards replace
        /// anything the base assigns.
        /// </summary>
        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
        {
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);

            this.Name = "Edgar Marigold";

            SetBasicSprite();
        }

        /// <summary>
        /// Returns two layers cut from the same texture region: a plain one first, then an animated
        /// copy.
        /// </summary>
        public override List<BackgroundLayer> GetAttackBackgrounds()
        {
            var backgrounds = new List<BackgroundLayer>();

            var bgLayer = new BackgroundLayer(graphics);
            bgLayer.TextureName = "Background/rage_edgar1.jpg";
            bgLayer.SourceRectangle = new Rectangle(0, 0, 380, 440);
            backgrounds.Add(bgLayer);

            bgLayer = new BackgroundLayer(graphics);
            bgLayer.TextureName = "Background/rage_edgar1.jpg";
            bgLayer.SourceRectangle = new Rectangle(0, 0, 380, 440);
            // Origin and position are both the centre of the 380 by 440 region, so the copy turns
            // and scales about its middle instead of its top-left corner.
            bgLayer.Ox = 380 / 2f;
            bgLayer.Oy = 440 / 2f;
            bgLayer.X = 380 / 2f;
            bgLayer.Y = 440 / 2f;
            // The opacity fields and the sine angle settings below animate only this copy; its 180
            // degree base angle draws it rotated half a turn from the first layer, with an
            // ExtentAngle of 4 degrees.
            bgLayer.SetBaseOpacity(60);
            bgLayer.SpeedOpacity = 280;
            bgLayer.ExtentOpacity = 35;
            bgLayer.FrameOffsetOpacity = 120;
            bgLayer.MovetypeAngle = BGMoveTypes.Sine;
            bgLayer.Angle = Tools.DegToRad(180f);
            bgLayer.ExtentAngle = Tools.DegToRad(4f);
            bgLayer.Scale = 1.2f;
            bgLayer.SpeedAngle = 360;
            backgrounds.Add(bgLayer);

            return backgrounds;
        }

        /// <summary>
        /// Resets the base sprite, then sets Edgar's texture and animation; the other sprite
        /// setters differ only in the sixth SetAnimation argument (0 here, 1 in SetSpriteLeft, 2 in
        /// SetSpriteRight, 3 in SetSpriteAttack).
        /// </summary>
        public override void SetBasicSprite()
        {
            base.SetBasicSprite();
            this.TextureName = "Entities/Edgar.png";
            SetAnimation(60, 92, 1, 9, 1, 0, LoopTypes.NoLoop);
        }

        public override void SetSpriteLeft()
        {
            // Calls the base SetBasicSprite instead of this class's override, so this class's
            // TextureName assignment is not repeated here.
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
            // Patterns switch to this sprite when they begin firing; EdgS3 goes back to
            // SetBasicSprite when its ring ends.
            base.SetBasicSprite();
            SetAnimation(60, 92, 1, 9, 1, 3, LoopTypes.NoLoop);
        }

        public override string GetSpellPortrait(out int ox)
        {
            ox = 65;
            return "Portraits/Edgar.png";
        }

        /// <summary>
        /// Runs the base update first, then advances timer and the current pattern only while an
        /// attack is selected, meaning attackListIndex is not -1, and attackWait has run out.
        /// </summary>
        public override void Update()
        {
            base.Update();

            if (this.attackListIndex == -1)
            {
                return;
            }

            // While attackWait is positive nothing below runs, so timer stays at 0 until the wait
            // set by PrepareNextAttack is over.
            if (this.attackWait > 0)
            {
                return;
            }

            // Incremented before the dispatch, so the first pattern frame sees timer 1.
            timer++;

            // Patterns run only in the DuringAttack state; in any other state, or for an attack
            // missing from the switch, only the base update and the timer advance.
            if (this.CurrentState == EnemyStates.DuringAttack)
            {
                switch (this.CurrentAttack)
                {
                    case GameData.EnemyAtks.Edg1:
                        Update_Edg1();
                        break;
                    case GameData.EnemyAtks.EdgS1:
                        Update_EdgS1();
                        break;
                    case GameData.EnemyAtks.Edg2:
                        Update_Edg2();
                        break;
                    case GameData.EnemyAtks.EdgS2:
                        Update_EdgS2();
                        break;
                    case GameData.EnemyAtks.Edg3:
                        Update_Edg3();
                        break;
                    case GameData.EnemyAtks.EdgS3:
                        Update_EdgS3();
                        break;
                    case GameData.EnemyAtks.Edg4:
                        Update_Edg4();
                        break;
                    case GameData.EnemyAtks.EdgS4:
                        Update_EdgS4();
                        break;
                    case GameData.EnemyAtks.Edg5:
                        Update_Edg5();
                        break;
                    case GameData.EnemyAtks.EdgS5:
                        Update_EdgS5();
                        break;
                    case GameData.EnemyAtks.EdgS6:
                        Update_EdgS6();
                        break;
                    case GameData.EnemyAtks.EdgS7:
                        Update_EdgS7();
                        break;
                }
            }
        }

        /// <summary>
        /// Resets all shared pattern state so the next attack starts at phase 0 with a fresh timer,
        /// then moves Edgar to its starting spot.
        /// </summary>
        public override void PrepareNextAttack()
        {
            base.PrepareNextAttack();
            timer = 0;
            attackCounter = 0;
            attackPhase = 0;
            attackAngle = 0;
            attackAngle_Circle = 0;
            attackDirection = false;

            // Marks every EdgS7 group as not spawned.
            timerEdgS7_1 = -1;
            timerEdgS7_2 = -1;
            timerEdgS7_3 = -1;
            timerEdgS7_4 = -1;
            
            // The value MoveToInFrames returns becomes attackWait, which Update waits out before
            // timer advances; EdgS6 starts from (190, 220), the centre of the 380 by 440 area the
            // backgrounds use, and every other attack from (190, 100).
            switch (this.CurrentAttack)
            {
                case GameData.EnemyAtks.EdgS6:
                    attackWait = MoveToInFrames(190, 220, 30);
                    break;
                default:
                    attackWait = MoveToInFrames(190, 100, 30);
                    break;
            }
        }

        /// <summary>
        /// Disposes each shooter in all four lists and each smoke entity still alive; lists that
        /// were never created are still null and are skipped.
        /// </summary>
        public override void StopAttack()
        {
            base.StopAttack();

            if (shooters != null)
            {
                foreach (var shooter in shooters)
                {
                    shooter.Dispose();
                }
            }

            if (shooters_circle != null)
            {
                foreach (var shooter in shooters_circle)
                {
                    shooter.Dispose();
                }
            }

            if (shooters_horizontal != null)
            {
                foreach (var shooter in shooters_horizontal)
                {
                    shooter.Dispose();
                }
            }

            if (shooters_vertical != null)
            {
                foreach (var shooter in shooters_vertical)
                {
                    shooter.Dispose();
                }
            }

            if (smokeList != null)
            {
                foreach (var smoke in smokeList)
                {
                    // Smoke entries that are null or already disposed are skipped.
                    if (smoke != null && !smoke.Disposed)
                    {
                        smoke.Dispose();
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs three overlapping streams with no attackPhase: two mirrored pellet spirals from the
        /// start, two mirrored round-bullet spirals once HpPerc is 0.8 or less or TimeLeft is under
        /// 25, and a ring of huge red bullets from Edgar whose interval shortens as HpPerc falls.
        /// </summary>
        private void Update_EdgS7()
        {
            if (offsetEdgS7 == 0)
            {
                offsetEdgS7 = (int)(Tools.GetRandom() * 100);
            }

            // Spiral angles use this shifted timer while the firing gates below use plain timer,
            // so the offset changes where the spirals start without changing when they fire.
            var _timer = timer + offsetEdgS7;

            #region Generate shooters
            // Runs once per attack: the first two shooters fly to (95, 135) and (285, 135), and
            // the group counter moves from -1 to 0.
            if (timerEdgS7_1 < 0)
            {
                SetSpriteAttack();

                shooters = new List<EntityShooter>();
                var shooter = new EntityShooter(graphics, sound, this.X, this.Y);
                shooter.MoveTo(95, 135, 8);
                shooters.Add(shooter);
                RegisterEntity(shooter);
                shooter = new EntityShooter(graphics, sound, this.X, this.Y);
                shooter.MoveTo(285, 135, 8);
                shooters.Add(shooter);
                RegisterEntity(shooter);

                timerEdgS7_1 = 0;
                sound.PlaySound("sfx-util.wav");
            }

            // The second pair, sent to (47.5, 170) and (336.5, 170), is added only once the
            // condition holds; they become shooters[2] and shooters[3], which attack 2 reads.
            if (timerEdgS7_2 < 0)
            {
                if (this.HpPerc <= 0.8 || TimeLeft < 25)
                {
                    var shooter = new EntityShooter(graphics, sound, this.X, this.Y);
                    shooter.MoveTo(47.5f, 170, 8);
                    shooters.Add(shooter);
                    RegisterEntity(shooter);
                    shooter = new EntityShooter(graphics, sound, this.X, this.Y);
                    shooter.MoveTo(336.5f, 170, 8);
                    shooters.Add(shooter);
                    RegisterEntity(shooter);

                    timerEdgS7_2 = 0;
                    sound.PlaySound("sfx-util.wav");
                }
            }
            #endregion
            
            #region Attack 1 (Pellet)
            // The counter ticks only after spawning, giving the shooters 30 frames to move out
            // before the first shot; frame 30 also plays the start sound.
            if (timerEdgS7_1 >= 0)
            {
                timerEdgS7_1++;
            }

            if (timerEdgS7_1 >= 30)
            {
                if (timerEdgS7_1 == 30)
                {
                    sound.PlaySound("sfx-attack1.wav");
                }

                if (timer % 8 == 0)
                {
                    sound.PlaySound("sfx-attack3.wav");
                }

                // On each firing frame each of the two shooters emits three pellets, displaced 0,
                // 15 and 30 units.
                if (timer % Tools.SwitchForDifficulty(5, 4, 4) == 0)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            var bullet = CreateBullet();
                            bullet.X = shooters[i].X;
                            bullet.Y = shooters[i].Y;
                            if (i == 0)
                            {
                                bullet.SetType(BulletTypes.Pellet, BulletColor.Magenta);
                            }
                            else
                            {
                                bullet.SetType(BulletTypes.Pellet, BulletColor.Green);
                            }
                            // The second shooter adds 180 degrees and then negates the whole
                            // angle, so the two spirals turn in opposite senses; with _timer 100
                            // and j 0, shooter 0 fires at 118.4 degrees and shooter 1 at -298.4
                            // degrees.
                            bullet.BulletAngle = Tools.DegToRad(_timer * 1.184f + j * 0.447f + (i == 0 ? 0 : 180)) * (i == 0 ? 1 : -1);
                            bullet.Speed = 0.75f;
                            bullet.Displace(j * 15);
                            RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                        }
                    }
                }
            }
            #endregion

            #region Attack 2 (Round)
            if (timerEdgS7_2 >= 0)
            {
                timerEdgS7_2++;
            }

            // Reachable only after the second pair exists, because timerEdgS7_2 stays -1 until
            // then, so shooters[2 + i] is in range here.
            if (timerEdgS7_2 >= 30)
            {
                if (timerEdgS7_2 == 30)
                {
                    sound.PlaySound("sfx-attack1.wav");
                }

                if (timer % Tools.SwitchForDifficulty(7, 6, 5) == 0)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            var bullet = CreateBullet();
                            bullet.X = shooters[2 + i].X;
                            bullet.Y = shooters[2 + i].Y;
                            if (i == 0)
                            {
                                bullet.SetType(BulletTypes.Round2, BulletColor.Purple);
                            }
                            else
                            {
                                bullet.SetType(BulletTypes.Round2, BulletColor.Yellow);
                            }
                            // Same mirrored spiral as attack 1, shifted by 90 degrees and turning
                            // a little faster, with two bullets displaced 0 and 20 units.
                            bullet.BulletAngle = Tools.DegToRad(90 + _timer * 1.284f + j * 0.547f + (i == 0 ? 0 : 180)) * (i == 0 ? 1 : -1);
                            bullet.Speed = 0.85f;
                            bullet.Displace(j * 20);
                            RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                        }
                    }
                }
            }
            #endregion
            
            #region Attack 3 (Circle)
            timerEdgS7_3++;

            attackCounter++;
            int timeLimit = Tools.SwitchForDifficulty(90, 75, 55);
            // The interval scales with remaining HP: a base of 90 becomes 270 frames at HpPerc 1,
            // 180 at 0.5 and stays 90 at 0; it is recomputed every frame, so falling HP can end
            // the current wait early.
            timeLimit = (int)(timeLimit * (1 + 2 * HpPerc));
            if (attackCounter > timeLimit)
            {
                int numBullets = Tools.SwitchForDifficulty(15, 20, 25);
                // The first bullet of the ring points from Edgar toward the player and the rest
                // are spaced evenly around the circle.
                var angle = Tools.GetAngle(this.X, this.Y, player.X, player.Y);
                for (int i = 0; i < numBullets; i++)
                {
                    var bullet = CreateBullet();
                    bullet.SetType(BulletTypes.Huge, BulletColor.Red);
                    bullet.Speed = 1;
                    bullet.BulletAngle = angle + Tools.DegToRad(i * 360f / numBullets);
                }
                attackCounter = 0;
            }
            #endregion
        }

        /// <summary>
        /// Two shooters above and below Edgar sweep sideways as mirror images and fire rotating
        /// laser pairs, while Edgar periodically releases two rings of cards that stop and then
        /// come back.
        /// </summary>
        private void Update_EdgS5()
        {
            if (attackPhase == 0)
            {
                shooters = new List<EntityShooter>();
                for (int i = 0; i < 2; i++)
                {
                    var shooter = new EntityShooter(graphics, sound, this.X, this.Y);
                    // Shooter 0 goes to Y + 60 and shooter 1 to Y - 60, both over 10 frames.
                    shooter.MoveToInFrames(this.X, this.Y + 60 * (i == 0 ? 1 : -1), 10);
                    RegisterEntity(shooter);
                    shooters.Add(shooter);
                }

                sound.PlaySound("sfx-util.wav");
                SetSpriteAttack();
                attackPhase = 1;
            }
            else if (attackPhase == 1)
            {
                // Waits 11 frames, as the counter must pass 10, before the sweep starts.
                attackCounter++;
                if (attackCounter > 10)
                {
                    attackCounter = 0;
                    attackPhase = 2;
                }
            }
            else if (attackPhase == 2)
            {
                attackCounter++;

                // Both shooters follow the same GetSine curve, with the counter negated for the
                // second, so they move as mirror images.
                shooters[0].X = Tools.GetSine(attackCounter, 190, 80 * 2, 300.943f);
                shooters[1].X = Tools.GetSine(-attackCounter, 190, 80 * 2, 300.943f);

                if (timer % 4 == 0 && attackCounter > 30)
                {
                    sound.PlaySound("sfx-laser2-a1.wav");
                }

                // Lasers and their sound begin only after 30 sweep frames.
                if (timer % Tools.SwitchForDifficulty(4, 3, 2) == 0 && attackCounter > 30)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            var bullet = new Laser(graphics, BulletColor.Red, true, 0.15f, 0, 0.15f, 0.05f, -1, 40, 0);
                            bullet.SetOriginAtEnd();
                            bullet.X = shooters[i].X;
                            bullet.Y = shooters[i].Y;
                            bullet.Speed = 1.5f;
                            // Each shooter fires two beams 180 degrees apart that turn 2 degrees
                            // per counter step, shooter 1 in the opposite sense; at attackCounter
                            // 45 shooter 0 fires at 90 and 270 degrees and shooter 1 at -90 and
                            // 90.
                            bullet.BulletAngle = Tools.DegToRad(attackCounter * 360f / 180 * (i == 0 ? 1 : -1) + 180 * j);
                            // Lasers are constructed directly instead of through CreateBullet, so
                            // they are registered here explicitly.
                            RegisterBullet(bullet);
                            RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                        }
                    }
                }

                if (timer % Tools.SwitchForDifficulty(180, 130, 90) == 0 && attackCounter > 30)
                {
                    var numCards = Tools.SwitchForDifficulty(70, 80, 90);
                    sound.PlaySound("sfx-attack1.wav");

                    // Both rings share one random start angle, clubs in the first ring and hearts
                    // in the second.
                    var randAngle = Tools.GetRandom(360);
                    for (int k = 0; k < 2; k++)
                    {
                        for (int i = 0; i < numCards; i++)
                        {
                            var card = CreateBullet_Ex();
                            if (k == 0)
                            {
                                card.SetType(BulletTypes.Card, BulletColor.CClubs);
                            }
                            else
                            {
                                card.SetType(BulletTypes.Card, BulletColor.CHearts);
                            }
                            card.BulletAngle = Tools.DegToRad(randAngle + i * 360f / numCards);
                            if (k == 0)
                            {
                                // Speeds cycle with i % 3, clubs 4, 5, 6 and hearts 6, 5, 4, so
                                // the two rings spread into staggered bands.
                                card.Speed = 4f + (i % 3) * 1f;
                            }
                            else
                            {
                                card.Speed = 6f - (i % 3) * 1f;
                            }

                            // Three property sets are queued in order: one holding only a 15 frame
                            // timer, one setting speed 0 for 30 frames, then one sending the card
                            // back the way it came (angle minus pi) at speed 5 with a change of
                            // -0.1 and a limit of 1.
                            var props = new Bullet_Ex.BulletPropSet();
                            props.timer = 15;
                            card.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.speed = 0;
                            props.timer = 30;
                            card.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.speed = 5f;
                            props.speedChange = -0.1f;
                            props.speedLimit = 1;
                            props.bulletAngle = card.BulletAngle - (float)Math.PI;
                            card.AddPropSet(props);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses only phase 0: every interval Edgar releases a ring of cards in eight speed layers
        /// that curve for 60 frames and then straighten, with suit, side offset and curve sense
        /// rotating with the volley count.
        /// </summary>
        private void Update_Edg4()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();
                if (timer % Tools.SwitchForDifficulty(60, 50, 40) == 0)
                {
                    sound.PlaySound("sfx-attack1.wav");

                    var randAngle = Tools.GetRandom(360);
                    int numCards = Tools.SwitchForDifficulty(18, 25, 30);
                    int numDashes = 8;

                    Bullet_Ex lastBullet = null;

                    for (int i = 0; i < numCards; i++)
                    {
                        for (int j = 0; j < numDashes; j++)
                        {
                            lastBullet = CreateBullet_Ex();

                            // attackCounter % 4 picks the suit and a 50 unit horizontal shift: 0
                            // hearts at X - 50, 1 clubs at X + 50, 2 diamonds at X - 50, 3 spades
                            // at X + 50.
                            if (attackCounter % 4 == 0)
                            {
                                lastBullet.SetType(BulletTypes.Card, BulletColor.CHearts);
                                lastBullet.X -= 50;
                            }
                            else if (attackCounter % 4 == 1)
                            {
                                lastBullet.SetType(BulletTypes.Card, BulletColor.CClubs);
                                lastBullet.X += 50;
                            }
                            else if (attackCounter % 4 == 2)
                            {
                                lastBullet.SetType(BulletTypes.Card, BulletColor.CDiamonds);
                                lastBullet.X -= 50;
                            }
                            else
                            {
                                lastBullet.SetType(BulletTypes.Card, BulletColor.CSpades);
                                lastBullet.X += 50;
                            }
                            lastBullet.Speed = 2;
                            lastBullet.BulletAngle = Tools.DegToRad(randAngle + i * 360f / numCards);
                            // The curve sign follows counter parity, so consecutive volleys bend
                            // opposite ways.
                            lastBullet.AngleChange = Tools.DegToRad(3) * (attackCounter % 2 == 0 ? 1 : -1);

                            // After 60 frames the curve stops and each of the eight copies takes
                            // speed 1 + j * 1.5 / 8, from 1.0 for j 0 to 2.3125 for j 7,
                            // stretching every ring position into a line of cards.
                            var props = new Bullet_Ex.BulletPropSet();
                            props.timer = 60;
                            lastBullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.angleChange = 0;
                            props.speed = 1 + (float)j * 1.5f / numDashes;
                            lastBullet.AddPropSet(props);
                        }
                    }

                    // Only the last card of the volley gets a fire effect, so there is one effect
                    // per volley.
                    RegisterEntity(new EntityColourFire(graphics, sound, lastBullet));

                    attackCounter++;
                }
            }
        }

        /// <summary>
        /// Sweeps columns of 20 bullets across the field, one column per interval, each bullet
        /// waiting out a 180 frame set before accelerating along its own angle; after a pause the
        /// sweep repeats from the other side.
        /// </summary>
        private void Update_EdgS4()
        {
            if (attackPhase == 0)
            {
                // Here attackAngle holds radians.
                attackAngle = Tools.DegToRad(Tools.GetRandom(360));
                attackPhase = 1;
            }
            else if (attackPhase == 1)
            {
                SetSpriteAttack();
                if (timer % Tools.SwitchForDifficulty(12, 8, 6) == 0)
                {
                    sound.PlaySound("sfx-attack4.wav");

                    int numBullets = 20;

                    for (int i = 0; i < numBullets; i++)
                    {
                        var bullet = CreateBullet_Ex();
                        if (!attackDirection)
                        {
                            bullet.SetType(BulletTypes.Round2, BulletColor.Green);
                        }
                        else
                        {
                            bullet.SetType(BulletTypes.Round2, BulletColor.Green);
                        }

                        // Column x is 40 + 15 * attackCounter and row y is 40 + 15 * i, so columns
                        // 0 to 20 span x 40 to 340; when attackDirection is set, x becomes 380 - x
                        // and the sweep runs from the right.
                        bullet.X = 40 + 300f / (numBullets) * attackCounter;
                        bullet.Y = 40 + 300f / (numBullets) * i;
                        if (attackDirection)
                        {
                            bullet.X = 380 - bullet.X;
                        }

                        var props = new Bullet_Ex.BulletPropSet();
                        props.timer = 180;
                        bullet.AddPropSet(props);

                        props = new Bullet_Ex.BulletPropSet();
                        props.speedChange = 0.01f;
                        props.speedLimit = 1.5f;
                        // The angle is read as the set is built and then advanced 5 degrees per
                        // bullet, so one column's 20 bullets fan over 95 degrees and the next
                        // column continues 100 degrees on.
                        props.bulletAngle = attackAngle;
                        bullet.AddPropSet(props);

                        RegisterEntity(new EntityColourFire(graphics, sound, bullet));

                        attackAngle += Tools.DegToRad(5);
                    }

                    attackCounter++;

                    // The check follows the increment, so the last column is the one at counter
                    // 20, giving 21 columns.
                    if (attackCounter > numBullets)
                    {
                        attackCounter = 0;
                        attackPhase = 2;
                    }
                }
            }
            else if (attackPhase == 2)
            {
                attackCounter++;

                // After the pause, phase 0 picks a new random angle and the flipped toggle moves
                // the sweep to the other side.
                if (attackCounter > Tools.SwitchForDifficulty(130, 90, 70))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                    attackDirection = !attackDirection;
                }
            }
        }

        /// <summary>
        /// Two independent streams: every interval a slow ring of huge gold bullets from Edgar
        /// aimed at the player, and every modulo frames a pair of mirrored fast spirals whose
        /// colour cycles.
        /// </summary>
        private void Update_EdgS2()
        {
            int numHes = Tools.SwitchForDifficulty(18, 22, 26);

            if (attackPhase == 0)
            {
                SetSpriteAttack();
                attackPhase = 1;
            }
            else if (attackPhase == 1)
            {
                // Gated on the shared timer, so the first ring comes only when timer reaches the
                // interval.
                if (timer % Tools.SwitchForDifficulty(100, 80, 65) == 0)
                {
                    sound.PlaySound("sfx-attack1.wav");

                    var _numBullets = Tools.SwitchForDifficulty(14, 18, 22);
                    var _angle = Tools.GetAngle(X, Y, player.X, player.Y);
                    for (int j = 0; j < _numBullets; j++)
                    {
                        var bullet = CreateBullet();
                        bullet.SetType(BulletTypes.Huge, BulletColor.Gold);
                        bullet.BulletAngle = Tools.DegToRad(_angle + j * (360f / _numBullets));
                        bullet.Speed = 1.25f;
                    }

                    attackCounter++;
                }
            }

            var modulo = Tools.SwitchForDifficulty(18, 14, 11);
            // The spiral runs in every phase and fires on timer 1, the first active frame.
            if (timer % modulo == 1)
            {
                sound.PlaySound("sfx-attack3.wav");

                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < numHes; j++)
                    {
                        var bullet = CreateBullet();
                        // Colour follows timer % (4 * modulo) in four bands; with modulo 18, timer
                        // 1 gives yellow, 19 orange, 37 red, 55 orange and 73 yellow again.
                        if (timer % (modulo * 4) < modulo)
                        {
                            bullet.SetType(BulletTypes.Round2, BulletColor.Yellow);
                        }
                        else if (timer % (modulo * 4) < modulo * 2)
                        {
                            bullet.SetType(BulletTypes.Round2, BulletColor.Orange);
                        }
                        else if (timer % (modulo * 4) < modulo * 3)
                        {
                            bullet.SetType(BulletTypes.Round2, BulletColor.Red);
                        }
                        else 
                        {
                            bullet.SetType(BulletTypes.Round2, BulletColor.Orange);
                        }
                        bullet.Speed = 2.5f;
                        // The second spiral negates the whole angle to mirror the first, and the
                        // timer * 0.0826 term slowly turns both.
                        bullet.BulletAngle = Tools.DegToRad(180 + j * 360f / (numHes) + timer * 0.0826f) * (i == 0 ? 1 : -1);
                    }
                }
                // One white fire effect at Edgar per spiral volley, not one per bullet.
                RegisterEntity(new EntityColourFire(graphics, sound, X, Y, BulletColor.White));
            }
        }

        /// <summary>
        /// Cycles through a sound, a wait, a snapshot of the player's position and a random angle,
        /// then a stream of bullet pairs placed on a growing circle around that snapshot, then a
        /// pause before the next snapshot.
        /// </summary>
        private void Update_EdgS3()
        {
            if (attackPhase == 0)
            {
                sound.PlaySound("sfx-charge2.wav.wav");
                attackPhase = 1;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;

                if (attackCounter > Tools.SwitchForDifficulty(50, 30, 10))
                {
                    attackCounter = 0;
                    SetSpriteAttack();
                    attackPhase = 2;
                }
            }
            else if (attackPhase == 2)
            {
                playerX = player.X;
                playerY = player.Y;
                // This value is passed through DegToRad when used, so attackAngle is in degrees
                // here.
                attackAngle = Tools.GetRandom(360);

                attackPhase = 3;
            }
            else if (attackPhase == 3)
            {
                // One pair every second frame; the phase ends after numBullets + 1 pairs.
                if (timer % 2 == 0)
                {
                    sound.PlaySound("sfx-attack3.wav");

                    var numBullets = Tools.SwitchForDifficulty(100, 110, 120);
                    var angleChange = Tools.SwitchForDifficulty(10f, 9f, 8f);

                    for (int i = 0; i < 2; i++)
                    {
                        var bullet = CreateBullet_Ex();
                        bullet.X = playerX;
                        bullet.Y = playerY;
                        if (i == 0)
                        {
                            bullet.SetType(BulletTypes.Round, BulletColor.Gold);
                        }
                        else
                        {
                            bullet.SetType(BulletTypes.Round, BulletColor.Brown);
                        }

                        // Radius grows 0.5 per pair from 90, reaching 140 on the last pair when
                        // numBullets is 100.
                        float circleRadius = 90 + attackCounter * 0.5f;
                        // The two bullets start 20 units to either side of the snapshot, along
                        // attackAngle + 90 and + 270 degrees, then move out by the radius in
                        // opposite circular directions.
                        bullet.Displace(20f, Tools.DegToRad(attackAngle + 90 + 180 * (i == 0 ? 0 : 1)));
                        if (i == 0)
                            bullet.Displace(circleRadius, attackAngle_Circle);
                        else
                            bullet.Displace(circleRadius, -attackAngle_Circle);
                        // The step is arc length over radius, so spacing along the circle stays
                        // near angleChange units as the radius grows; with 10 and radius 90 the
                        // angle rises about 0.111 radians, once per bullet and so twice per pair.
                        attackAngle_Circle += angleChange / circleRadius;

                        // Since sin(pi - a) = sin a and cos(pi - a) = -cos a, this point is the
                        // snapshot offset by (300 sin a, -300 cos a); each bullet's heading is
                        // taken from that point toward the bullet, so it points away from it.
                        float _x = playerX + 300 * (float)Math.Sin((float)Math.PI - Tools.DegToRad(attackAngle));
                        float _y = playerY + 300 * (float)Math.Cos((float)Math.PI - Tools.DegToRad(attackAngle));
                        bullet.BulletAngle = Tools.GetAngle(_x, _y, bullet.X, bullet.Y);

                        // The first set only counts 180 frames; the second adds a speed change of
                        // 0.01 with a limit of 1.
                        var props = new Bullet_Ex.BulletPropSet();
                        props.timer = 180;
                        bullet.AddPropSet(props);

                        props = new Bullet_Ex.BulletPropSet();
                        props.speedChange = 0.01f;
                        props.speedLimit = 1f;
                        bullet.AddPropSet(props);
                        RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                    }

                    attackCounter++;
                    if (attackCounter > numBullets)
                    {
                        attackCounter = 0;
                        attackPhase = 4;
                        SetBasicSprite();
                    }
                }
            }
            else if (attackPhase == 4)
            {
                attackCounter++;

                // With the third value the limit is 0, so the pause lasts a single frame.
                if (attackCounter > Tools.SwitchForDifficulty(40, 20, 0))
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Fires a 270 degree fan of bouncing bullets, waits, starts a random move and gives it 61
        /// frames before the next fan.
        /// </summary>
        private void Update_Edg3()
        {
            if (attackPhase == 0)
            {
                var numBullets = Tools.SwitchForDifficulty(17, 25, 34);

                sound.PlaySound("sfx-attack1.wav");

                for (int i = 0; i < numBullets; i++)
                {
                    var bullet = new Bullet_Bounce(graphics);
                    bullet.X = X;
                    bullet.Y = Y;
                    bullet.NumBounces = 1;
                    // Angles run from 225 to 495 degrees, the same direction as 135, in numBullets
                    // - 1 equal steps; with 17 bullets the step is 16.875 degrees, and the
                    // smallest count is 17, so the divisor is never 0.
                    bullet.BulletAngle = Tools.DegToRad(225 + i * 270f / (numBullets - 1));
                    bullet.Speed = 3;
                    if (attackDirection)
                        bullet.SetType(BulletTypes.Huge, BulletColor.Gold);
                    else
                        bullet.SetType(BulletTypes.Huge, BulletColor.Gold);
                    RegisterBullet(bullet);
                }

                RegisterEntity(new EntityColourFire(graphics, sound, X, Y, BulletColor.Gold));

                attackPhase = 1;
                attackDirection = !attackDirection;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;

                if (attackCounter > Tools.SwitchForDifficulty(30, 20, 10))
                {
                    attackCounter = 0;
                    attackPhase = 2;
                    // The random move starts as the wait ends, and phase 2 lets 61 frames pass
                    // before firing again.
                    MoveRandom(70, 20, 2f, 75 + Tools.GetRandom(25), true);
                }
            }
            else if (attackPhase == 2)
            {
                attackCounter++;

                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase = 0;
                }
            }
        }

        /// <summary>
        /// Releases rings of smoke, waits, fires five ring volleys 30 frames apart, waits, and
        /// releases more smoke, looping from phase 1.
        /// </summary>
        private void Update_EdgS1()
        {
            if (attackPhase == 0)
            {
                // Created once per attack; smoke from later passes is added to this same list, so
                // StopAttack reaches all of it.
                smokeList = new List<EntitySmoke>();

                SetSpriteAttack();
                attackPhase = 1;
            }
            else if (attackPhase == 1)
            {
                // Three rings of 20 smokes start at radii 0, 25 and 50 from Edgar, each ring
                // turned half a step, 9 degrees, from the previous one.
                int numSets = 20;
                
                for (int j = 0; j < 3; j++)
                {
                    for (int i = 0; i < numSets; i++)
                    {
                        float _x = this.X;
                        float _y = this.Y;
                        Tools.Displace(ref _x, ref _y, j * 25, Tools.DegToRad((i + (float)0.5f * j) * 360 / numSets));

                        var smoke = new EntitySmoke(graphics, sound, _x, _y, 1.5f, 750);
                        _x = this.X;
                        _y = this.Y;
                        // Each smoke is sent toward a point 500 units out along its own angle, so
                        // the rings spread outward.
                        Tools.Displace(ref _x, ref _y, 500f, Tools.DegToRad((i + (float)0.5f * j) * 360 / numSets));
                        smoke.MoveTo(_x, _y, 0.6f);
                        RegisterEntity(smoke);
                        smokeList.Add(smoke);
                    }
                }

                RegisterEntity(new EntityColourFire(graphics, sound, X, Y, BulletColor.Red));

                attackPhase = 2;
            }
            else if (attackPhase == 2)
            {
                attackCounter++;
                if (attackCounter > 90)
                {
                    attackCounter = 0;
                    attackPhase = 3;
                }
            }
            else if (attackPhase == 3)
            {
                // Volleys come on every 30th timer frame, so the first can come up to 29 frames
                // after the wait ends.
                if (timer % 30 == 0)
                {
                    sound.PlaySound("sfx-attack1.wav");

                    int bullets = Tools.SwitchForDifficulty(28, 38, 46);

                    var angle = Tools.GetRandom(360);
                    for (int i = 0; i < bullets; i++)
                    {
                        var bullet = CreateBullet();
                        // Every third bullet is a Round, the rest Huge.
                        if (i % 3 == 0)
                        {
                            bullet.SetType(BulletTypes.Round, BulletColor.Red);
                        }
                        else
                        {
                            bullet.SetType(BulletTypes.Huge, BulletColor.Red);
                        }
                        bullet.BulletAngle = Tools.DegToRad(i * 360f / bullets + angle);
                        // Speed is GetSine of the bullet index with 1.5, 0.5 and bullets / 6, so
                        // it varies around the ring instead of being fixed.
                        bullet.Speed = Tools.GetSine(i, 1.5f, 0.5f, bullets / 6f);
                    }

                    attackCounter++;
                    // Five volleys, counter 0 to 4, before the pause.
                    if (attackCounter > 4)
                    {
                        attackCounter = 0;
                        attackPhase = 4;
                    }
                }
            }
            else if (attackPhase == 4)
            {
                attackCounter++;
                if (attackCounter > 90)
                {
                    attackCounter = 0;
                    // Going back to phase 1 spawns another 60 smokes.
                    attackPhase = 1;
                }
            }
        }

        /// <summary>
        /// Two opposite streams of cards spin out from Edgar continuously, while Edgar starts a
        /// random move every 180 frames regardless of phase.
        /// </summary>
        private void Update_Edg5()
        {
            if (attackPhase == 0)
            {
                SetSpriteAttack();
                attackPhase = 1;
            }
            else if (attackPhase == 1)
            {
                if (timer % Tools.SwitchForDifficulty(6, 5, 4) == 0)
                {
                    sound.PlaySound("sfx-attack3.wav");

                    int numBullets = Tools.SwitchForDifficulty(5, 7, 9);
                    for (int j = 0; j < 2; j++)
                    {
                        for (int i = 0; i < numBullets; i++)
                        {
                            var bullet = CreateBullet();
                            if (j == 0)
                            {
                                if (i % 2 == 0)
                                {
                                    bullet.SetType(BulletTypes.Card, BulletColor.CClubs);
                                }
                                else
                                {
                                    bullet.SetType(BulletTypes.Card, BulletColor.CSpades);
                                }
                            }
                            else
                            {
                                if (i % 2 == 0)
                                {
                                    bullet.SetType(BulletTypes.Card, BulletColor.CDiamonds);
                                }
                                else
                                {
                                    bullet.SetType(BulletTypes.Card, BulletColor.CHearts);
                                }
                            }
                            // Within a volley the cards share one angle and differ in speed, 0.9 +
                            // 0.2 * i, from 0.9 to 1.7 for five cards, so they form a line.
                            bullet.Speed = 0.9f + i * 0.2f;
                            // Each volley turns the stream 5.41 degrees, and the second stream
                            // stays 180 degrees behind the first.
                            bullet.BulletAngle = Tools.DegToRad(attackCounter * 5.41f + (j == 0 ? 0 : 180));
                            RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                        }
                    }
                    attackCounter++;
                }
            }

            // Runs in every phase, on every 180th timer frame.
            if (timer % 180 == 0)
            {
                MoveRandom(80, 30, 1.5f, 80 + Tools.GetRandom(40), true);
            }
        }

        /// <summary>
        /// Places two shooters beside Edgar, then lays a spiral of arrows with a five-step property
        /// chain, followed by rotating white rings; the cycle then repeats from phase 1 with the
        /// same shooters.
        /// </summary>
        private void Update_Edg2()
        {
            if (attackPhase == 0)
            {
                this.shooters = new List<EntityShooter>();

                for (int i = 0; i < 2; i++)
                {
                    float _x = 0;
                    float _dist = 100;
                    switch (i)
                    {
                        case 0: _x = this.X - 1 * _dist; break;
                        case 1: _x = this.X + 1 * _dist; break;
                    }

                    var shooter = new EntityShooter(graphics, sound, this.X, this.Y);
                    // Shooters go 100 units to each side of Edgar over 30 frames, and phase 1
                    // waits 61 frames.
                    shooter.MoveToInFrames(_x, this.Y, 30);
                    RegisterEntity(shooter);
                    shooters.Add(shooter);
                }
                sound.PlaySound("sfx-util.wav");
                SetSpriteAttack();
                attackPhase = 1;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase = 2;
                }
            }
            else if (attackPhase == 2)
            {
                if (timer % 2 == 0)
                {
                    int bulletsPerSerie = 200;

                    sound.PlaySound("sfx-attack3.wav");

                    // Four counter steps per firing frame with two arrows each, so the spiral
                    // advances 20 degrees and 0.1 speed per frame fired.
                    for (int j = 0; j < 4; j++)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            var bullet = CreateBullet_Ex();
                            bullet.X = this.shooters[i].X;
                            bullet.Y = this.shooters[i].Y;
                            bullet.SetType(BulletTypes.Arrow, BulletColor.Red);
                            // Shooter 1 mirrors shooter 0 by negating the angle.
                            bullet.BulletAngle = Tools.DegToRad(attackCounter * 5 * (i == 0 ? 1 : -1));
                            bullet.Speed = 0.25f + attackCounter * 0.025f;
                            // Displacement scales with speed and shooter index: shooter 0 gets
                            // none and shooter 1 half its speed.
                            bullet.Displace(bullet.Speed * i / 2f);

                            // The five sets run in order: a 10 frame timer, a 100 frame stop, a 20
                            // frame burst at 4 plus a random amount with a slightly varied angle
                            // and a sound, a 90 frame stop, then a final leg with homeToPlayer set
                            // and another sound.
                            Bullet_Ex.BulletPropSet props;
                            props = new Bullet_Ex.BulletPropSet();
                            props.timer = 10;
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.speed = 0;
                            props.timer = 100;
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.timer = 20;
                            props.bulletAngle = bullet.BulletAngle + Tools.GetRandom(6) - 3;
                            props.speed = 4 + Tools.GetRandom(1);
                            props.sound = "sfx-attack4.wav";
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.speed = 0;
                            props.timer = 90;
                            bullet.AddPropSet(props);

                            props = new Bullet_Ex.BulletPropSet();
                            props.sound = "sfx-attack3.wav";
                            props.speed = Tools.SwitchForDifficulty(4, 4.5f, 5);
                            props.homeToPlayer = true;
                            // On even counters the final set also sets bulletAngle, with opposite
                            // signs for the two shooters.
                            if (attackCounter % 2 == 0)
                            {
                                props.bulletAngle = 45 * Tools.DegToRad(i == 0 ? 1 : -1);
                            }
                            bullet.AddPropSet(props);

                            RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                        }

                        attackCounter++;
                        // Once the counter passes 200 the pattern switches to rings with a new
                        // random angle; at four steps per firing frame that takes 51 firing
                        // frames.
                        if (attackCounter > bulletsPerSerie)
                        {
                            attackPhase = 3;
                            attackCounter = 0;
                            attackAngle = Tools.GetRandom(360);
                        }
                    }
                }
            }
            else if (attackPhase == 3)
            {
                // Every 6 frames each shooter fires a full ring of white ovals, and every eighth
                // volley turns the rings by 10.483 degrees.
                if (timer % 6 == 0)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        var numBullets = Tools.SwitchForDifficulty(7, 10, 13);
                        for (int j = 0; j < numBullets; j++)
                        {
                            var bullet = CreateBullet();
                            bullet.X = this.shooters[i].X;
                            bullet.Y = this.shooters[i].Y;
                            bullet.BulletAngle = Tools.DegToRad(attackAngle + (360f / numBullets) * j);
                            bullet.SetType(BulletTypes.Oval, BulletColor.White);
                            bullet.Speed = 2;
                        }
                    }

                    attackCounter++;
                    if (attackCounter % 8 == 0)
                    {
                        attackAngle += 10.483f;
                    }
                }

                // After 40 volleys the pattern returns to phase 1, so there is a 61 frame wait
                // before the arrow spiral restarts.
                if (attackCounter > 39)
                {
                    attackCounter = 0;
                    attackPhase = 1;
                }
            }
        }

        /// <summary>
        /// Spreads four shooters in a row, then alternates two staggered barrages with 61 frame
        /// pauses, dense card rings and then rotating round-bullet rings, each swept across the
        /// shooters from left to right with a new random angle each cycle.
        /// </summary>
        private void Update_Edg1()
        {
            if (attackPhase == 0)
            {
                this.shooters = new List<EntityShooter>();

                // Shooters land at Edgar's X minus 160, minus 80, plus 80 and plus 160, so index
                // order matches left to right.
                for (int i = 0; i < 4; i++)
                {
                    float _x = 0;
                    float _dist = 80;
                    switch (i)
                    {
                        case 0: _x = this.X - 2 * _dist; break;
                        case 1: _x = this.X - 1 * _dist; break;
                        case 2: _x = this.X + 1 * _dist; break;
                        case 3: _x = this.X + 2 * _dist; break;
                    }

                    var shooter = new EntityShooter(graphics, sound, this.X, this.Y);
                    shooter.MoveToInFrames(_x, this.Y, 30);
                    RegisterEntity(shooter);
                    shooters.Add(shooter);
                }
                sound.PlaySound("sfx-util.wav");
                SetSpriteAttack();
                attackPhase = 1;
            }
            else if (attackPhase == 1)
            {
                attackCounter++;
                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase = 2;
                }
            }
            else if (attackPhase == 2)
            {
                attackAngle = Tools.GetRandom(360);

                attackPhase = 3;
            }
            else if (attackPhase == 3)
            {
                // The counter steps once per 4 frames, and shooter j fires while it is in (10j,
                // 10j + 15]: shooter 0 at counts 1 to 15, shooter 1 at 11 to 25, up to shooter 3
                // at 31 to 45, so neighbours overlap for five counts.
                int spacing = 4;
                int minWindow = 15;
                int bulletWindow = 10;
                if (timer % spacing == 0)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (attackCounter > j * bulletWindow && attackCounter <= j * bulletWindow + minWindow)
                        {
                            sound.PlaySound("sfx-attack3.wav");

                            int numBullets = 50;
                            for (int i = 0; i < numBullets; i++)
                            {
                                var bullet = CreateBullet();
                                bullet.X = shooters[j].X;
                                bullet.Y = shooters[j].Y;
                                // Card colour is the BulletColor value 19 + j, a different one for
                                // each shooter.
                                bullet.SetType(BulletTypes.Card, (BulletColor)(19 + j));
                                // 50 cards cover the full circle in 7.2 degree steps, offset from
                                // attackAngle by the index minus 25.
                                bullet.BulletAngle = Tools.DegToRad(attackAngle + (i - numBullets / 2f) * 360f / numBullets);
                                bullet.Speed = 5;
                                RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                            }
                        }
                    }

                    attackCounter++;

                    // Ends when the counter passes 45, the end of shooter 3's window.
                    if (attackCounter > 3 * bulletWindow + minWindow)
                    {
                        attackCounter = 0;
                        attackPhase = 4;
                    }
                }
            }
            else if (attackPhase == 4)
            {
                attackCounter++;

                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    attackPhase = 5;
                }
            }
            else if (attackPhase == 5)
            {
                // Same sweep with wider windows: shooter j fires at counts 20j + 1 to 20j + 25,
                // ending after count 85.
                int spacing = 4;
                int minWindow = 25;
                int bulletWindow = 20;
                if (timer % spacing == 0)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (attackCounter > j * bulletWindow && attackCounter <= j * bulletWindow + minWindow)
                        {
                            sound.PlaySound("sfx-attack3.wav");

                            var numBullets = Tools.SwitchForDifficulty(6, 9, 12);
                            for (int i = 0; i < numBullets; i++)
                            {
                                var bullet = CreateBullet();
                                bullet.X = shooters[j].X;
                                bullet.Y = shooters[j].Y;
                                // Colour alternates between the BulletColor values 5 and 4 by
                                // shooter.
                                bullet.SetType(BulletTypes.Round, (BulletColor)(j % 2 == 0 ? 5 : 4));
                                // Each ring turns by attackCounter * 13.342 * 6 / numBullets
                                // degrees, so the turn per count shrinks as rings get denser:
                                // 13.342 degrees with 6 bullets and 6.671 with 12.
                                bullet.BulletAngle = Tools.DegToRad(attackAngle + i * 360f / numBullets + attackCounter * 13.342f * 6f / numBullets);
                                bullet.Speed = 2.5f;
                                RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                            }
                        }
                    }

                    attackCounter++;

                    if (attackCounter > 3 * bulletWindow + minWindow)
                    {
                        attackCounter = 0;
                        attackPhase = 6;
                    }
                }
            }
            else if (attackPhase == 6)
            {
                attackCounter++;

                if (attackCounter > 60)
                {
                    attackCounter = 0;
                    // Back to phase 2 for a new random angle; the shooters are not respawned.
                    attackPhase = 2;
                }
            }
        }

        /// <summary>
        /// Edgar fades, then three shooter layouts run in turn, a ring around Edgar, columns on the
        /// side edges and rows on the top and bottom edges; each spawns a step every 6 frames,
        /// holds, fires one ring per shooter, holds and vanishes, and the loop returns to the ring
        /// layout.
        /// </summary>
        private void Update_EdgS6()
        {
            // This is the number of bullets in each shooter's ring; their speed is fixed at 0.8.
            int speed = Tools.SwitchForDifficulty(10, 14, 18);

            // Hold length from timer: 90 at timer 0, 50 at 1200 and 10 at 2400; past 2400 it keeps
            // shrinking, to -10 at timer 3000, where the disp holds end after one frame.
            float disp = 10 + (int)(((float)2400 - timer) * 80 / 2400);

            if (attackPhase == 0)
            {
                sound.PlaySound("sfx-warp.wav", Tools.GetPanValue(X));
                attackPhase = 1;
            }
            else if (attackPhase == 1)
            {
                // Opacity drops by 10 per frame for 41 frames and is not raised again in this
                // pattern.
                this.Opacity -= 10;

                attackCounter++;
                if (attackCounter > 40)
                {
                    attackCounter = 0;
                    attackPhase = 2;
                }
            }
            #region Circle-------------
            else if (attackPhase == 2)
            {
                var numShooters = Tools.SwitchForDifficulty(6, 7, 8);
                if (timer % 6 == 0)
                {
                    if (attackCounter == 0)
                    {
                        // A new list at the start of each ring layout, so shooters vanished in the
                        // previous loop are no longer fired from.
                        shooters_circle = new List<EntityShooter>();
                    }
                    sound.PlaySound("sfx-util.wav");

                    var shooter = new EntityShooter(graphics, sound, this.X, this.Y);
                    shooters_circle.Add(shooter);
                    RegisterEntity(shooter);
                    var angle = Tools.DegToRad(attackCounter * 360f / numShooters);
                    // Shooter k heads 150 units out at angle k * 360 / numShooters, with sin
                    // giving x and cos giving y, so shooter 0 goes straight along +y.
                    shooter.MoveTo(shooter.X + 150 * (float)Math.Sin(angle), shooter.Y + 150 * (float)Math.Cos(angle), 6);

                    attackCounter++;

                    if (attackCounter >= numShooters)
                    {
                        attackCounter = 0;
                        attackPhase = 3;
                    }
                }
            }
            else if (attackPhase == 3)
            {
                attackCounter++;

                // The hold before firing is 60 frames plus disp.
                if (attackCounter > 60 + disp)
                {
                    attackCounter = 0;
                    attackPhase = 4;
                }
            }
            else if (attackPhase == 4)
            {
                sound.PlaySound("sfx-attack1.wav");

                // Each shooter fires one ring with its own random rotation.
                foreach (var shooter in shooters_circle)
                {
                    var angle = Tools.GetRandom(360);
                    for (int i = 0; i < speed; i++)
                    {
                        var bullet = CreateBullet();
                        bullet.X = shooter.X;
                        bullet.Y = shooter.Y;
                        bullet.SetType(BulletTypes.Round, BulletColor.Yellow);
                        bullet.BulletAngle = Tools.DegToRad(angle + i * 360f / speed);
                        bullet.Speed = 0.8f;
                        RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                    }
                }

                attackPhase = 5;
            }
            else if (attackPhase == 5)
            {
                attackCounter++;

                // After another disp frames the shooters vanish and the column layout begins.
                if (attackCounter > disp)
                {
                    foreach (var shooter in shooters_circle)
                    {
                        shooter.Vanish();
                    }
                    attackCounter = 0;
                    attackPhase = 6;
                }
            }
            #endregion-----------------
            #region Vertical-----------
            else if (attackPhase == 6)
            {
                var numShooters = Tools.SwitchForDifficulty(6, 7, 8);
                if (timer % 6 == 0)
                {
                    if (attackCounter == 0)
                    {
                        shooters_vertical = new List<EntityShooter>();
                    }

                    for (int i = 0; i < 2; i++)
                    {
                        sound.PlaySound("sfx-util.wav");
                        var shooter = new EntityShooter(graphics, sound, this.X, this.Y);
                        shooters_vertical.Add(shooter);
                        RegisterEntity(shooter);
                        // Pairs sit at x 0 and 380, with step k at y = k * 440 / (numShooters -
                        // 1); with 6 steps the y values are 0, 88, 176, 264, 352 and 440, covering
                        // both edges.
                        shooter.MoveTo(i * 380, attackCounter * 440f / (numShooters - 1), 6);
                    }

                    attackCounter++;

                    if (attackCounter >= numShooters)
                    {
                        attackCounter = 0;
                        attackPhase = 7;
                    }
                }
            }
            else if (attackPhase == 7)
            {
                attackCounter++;

                if (attackCounter > 60 + disp)
                {
                    attackCounter = 0;
                    attackPhase = 8;
                }
            }
            else if (attackPhase == 8)
            {
                sound.PlaySound("sfx-attack1.wav");

                foreach (var shooter in shooters_vertical)
                {
                    var angle = Tools.GetRandom(360);
                    for (int i = 0; i < speed; i++)
                    {
                        var bullet = CreateBullet();
                        bullet.X = shooter.X;
                        bullet.Y = shooter.Y;
                        bullet.SetType(BulletTypes.Round, BulletColor.Red);
                        bullet.BulletAngle = Tools.DegToRad(angle + i * 360f / speed);
                        bullet.Speed = 0.8f;
                        RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                    }
                }

                attackPhase = 9;
            }
            else if (attackPhase == 9)
            {
                attackCounter++;

                if (attackCounter > disp)
                {
                    foreach (var shooter in shooters_vertical)
                    {
                        shooter.Vanish();
                    }
                    attackCounter = 0;
                    attackPhase = 10;
                }
            }
            #endregion-----------------
            #region Horizontal---------
            else if (attackPhase == 10)
            {
                var numShooters = Tools.SwitchForDifficulty(6, 7, 8);
                if (timer % 6 == 0)
                {
                    if (attackCounter == 0)
                    {
                        shooters_horizontal = new List<EntityShooter>();
                    }

                    for (int i = 0; i < 2; i++)
                    {
                        sound.PlaySound("sfx-util.wav");
                        var shooter = new EntityShooter(graphics, sound, this.X, this.Y);
                        shooters_horizontal.Add(shooter);
                        RegisterEntity(shooter);
                        // Mirror of the column layout: positions x = k * 380 / (numShooters - 1)
                        // along the top and bottom edges, at y 0 and 440.
                        shooter.MoveTo(attackCounter * 380f / (numShooters - 1), i * 440, 6);
                    }

                    attackCounter++;

                    if (attackCounter >= numShooters)
                    {
                        attackCounter = 0;
                        attackPhase = 11;
                    }
                }
            }
            else if (attackPhase == 11)
            {
                attackCounter++;

                if (attackCounter > 60 + disp)
                {
                    attackCounter = 0;
                    attackPhase = 12;
                }
            }
            else if (attackPhase == 12)
            {
                sound.PlaySound("sfx-attack1.wav");

                foreach (var shooter in shooters_horizontal)
                {
                    var angle = Tools.GetRandom(360);
                    for (int i = 0; i < speed; i++)
                    {
                        var bullet = CreateBullet();
                        bullet.X = shooter.X;
                        bullet.Y = shooter.Y;
                        bullet.SetType(BulletTypes.Round, BulletColor.Green);
                        bullet.BulletAngle = Tools.DegToRad(angle + i * 360f / speed);
                        bullet.Speed = 0.8f;
                        RegisterEntity(new EntityColourFire(graphics, sound, bullet));
                    }
                }

                attackPhase = 13;
            }
            else if (attackPhase == 13)
            {
                attackCounter++;

                if (attackCounter > disp)
                {
                    foreach (var shooter in shooters_horizontal)
                    {
                        shooter.Vanish();
                    }
                    attackCounter = 0;
                    // Loops back to the ring layout; the fade of phases 0 and 1 is not repeated.
                    attackPhase = 2;
                }
            }
            #endregion-----------------
        }
    }
}
