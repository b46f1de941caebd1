using System.Collections.Generic;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Enemies
{
    public class Remus : Enemy
    {
        #region Attack Vars

        int timer;
        int attackCounter;
        int attackPhase;
        float attackAngle;

        #endregion

        #region Constructors

        public Remus() { }

        public Remus(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity ) {
            Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }
                
        #endregion

        #region Overrides

        /// <summary>
        /// Initializes the enemy. Only called to set up the enemy the first time.
        /// </summary>
        /// <param name="graphics">Graphics helper handle</param>
        /// <param name="sound">Sound helper handle</param>
        /// <param name="player">Reference to player so bullets can aim at the player</param>
        /// <param name="attackList">List of attacks that this particular enemy is supposed to perform in this battle</param>
        /// <param name="registerBullet">Registration method to add a bullet to the main collision list</param>
        public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity) {
            base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);

            //Sets up starting sprite
            SetBasicSprite();
            
        }

        public override List<BackgroundLayer> GetAttackBackgrounds() {
            List<BackgroundLayer> layers = new List<BackgroundLayer>();            
            return layers;
        }
        
        public override void SetBasicSprite() {
            base.SetBasicSprite();
            TextureName = "Entities/Remus.png";
            SetAnimation(60, 92, 1, 9, 1, 0, LoopTypes.NoLoop);  
        }

        public override void SetSpriteLeft() {
            base.SetBasicSprite();
            SetAnimation(60, 92, 1, 9, 1, 2, LoopTypes.NoLoop);  
        }

        public override void SetSpriteRight() {
            base.SetBasicSprite();
            SetAnimation(60, 92, 1, 9, 1, 1, LoopTypes.NoLoop);           
        }

        public void SetSpriteAttack() {
            base.SetBasicSprite();            
            SetAnimation(60, 92, 2, 9, 1, 3, LoopTypes.NoLoop);
        }

        /// <summary>
        /// Gets the title of the SpellCall portrait of the boss and sets the cutoff x location when in a spell call.
        /// (The X value where the spell card picture won't be a part of the backdrop and instead of the actaul picture)
        /// </summary>
        /// <param name="ox">The x value where the spell card picture won't be a part of the backdrop and instead of the actaul picture</param>
        /// <returns></returns>
        public override string GetSpellPortrait(out int ox) {
            // Portrait cutoff x used during the spell call.
            ox = 65;
            return "Portraits/RomulusRemus.png";
        }

        /// <summary>
        /// Updates the enemy
        /// </summary> 
        public override void Update() {
            base.Update();

            // An index of -1 means no attack is active, so there is nothing to update.
            if (attackListIndex == -1)
                return;

            //Only update Remus' attack if the enemy is doing the attack
            //(They should be locked in battle after they appear on screen)
            if ( attackWait > 0 )
                return;

            // The timer is reset in PrepareNextAttack and counts only once attackWait has run out.
            // That keeps the every-fourth-frame firing aligned to the real start of the attack.
            timer++;

            if (CurrentState == EnemyStates.DuringAttack) {
                switch (CurrentAttack) {
                    // Attacks not listed here do nothing for this enemy.
                    default: return;
                    case GameData.EnemyAtks.Rom1: Update_Rom1(); break;
                    case GameData.EnemyAtks.RomS1: Update_RomS1(); break;
                    case GameData.EnemyAtks.Rom2: Update_Rom1(); break;
                    case GameData.EnemyAtks.RomS2: Update_Rom1(); break;
                    case GameData.EnemyAtks.Rom3: Update_Rom1(); break;
                    case GameData.EnemyAtks.RomS3: Update_Rom1(); break;
                    case GameData.EnemyAtks.Rom4: Update_Rom4(); break;                    
                    case GameData.EnemyAtks.RomS4: Update_Rom1(); break;
                    case GameData.EnemyAtks.Rom5: Update_Rom1(); break;
                    case GameData.EnemyAtks.RomS5: Update_Rom1(); break;
                }

            }
            
        }

        /// <summary>
        /// Returns the damage received since the last call and resets the health
        /// </summary>
        /// <returns></returns>
        public int GetCurrentDamage() {
            // hp is used as a damage accumulator from a base of 10000. For example, hp 9850
            // returns 150 and restores 10000. A value above 10000 would return a negative number.
            int n = (10000-hp);
            hp = 10000;
            return n;
        }

        //These are the things that need to be done before the attack starts RIGHT before it starts
        public override void PrepareNextAttack() {
            base.PrepareNextAttack();
            // Health is restored before each attack so the first GetCurrentDamage call counts only
            // damage taken during this attack.
            hp = 10000;
            timer = 0;
            attackCounter = 0;
            attackPhase = 0;
            attackAngle = 0f;
            // Each attack stores the value returned by MoveToInFrames as attackWait. Update holds
            // the attack until that wait expires.
            switch (CurrentAttack) {
                case GameData.EnemyAtks.Rom1: attackWait = MoveToInFrames(265, 100, 30); break;
                case GameData.EnemyAtks.RomS1: attackWait = MoveToInFrames(265, 100, 30); break;
                case GameData.EnemyAtks.Rom2: attackWait = MoveToInFrames(265, 100, 30); break;
                case GameData.EnemyAtks.RomS2: attackWait = MoveToInFrames(190, 220, 30); break;
                case GameData.EnemyAtks.Rom3: attackWait = MoveToInFrames(290, 100, 30); break;
                case GameData.EnemyAtks.RomS3: attackWait = MoveToInFrames(230, 150, 30); break;
                case GameData.EnemyAtks.Rom4: attackWait = MoveToInFrames(220, 100, 30); break;
                case GameData.EnemyAtks.RomS4: attackWait = MoveToInFrames(265, 100, 30); break;
                case GameData.EnemyAtks.Rom5: attackWait = MoveToInFrames(265, 140, 30); break;
                case GameData.EnemyAtks.RomS5: attackWait = MoveToInFrames(240, 120, 30); break;
                default: attackWait = MoveToInFrames(265, 100, 30); break;
            }
        }

        #endregion

        #region Attacks

        #region Romulus - Ray of Faith

        void Update_RomS1() {
            int max;
            Bullet_Ex.BulletPropSet propset;
            Bullet_Ex bul;

            switch (attackPhase) {
                case 0: //Wait
                    attackCounter++;
                    // The counter must exceed 45, so this pause lasts 46 frames before the attack
                    // sprite is shown.
                    if (attackCounter > 45) {
                        attackCounter = 0;
                        attackPhase++;
                        SetSpriteAttack();
                    }
                    break; 
                case 1: //Fire rings of arrows
                    // A ring fires only on every fourth frame. Since attackCounter advances only
                    // when a ring fires, this phase fires 61 rings (counter 0 to 60) over about
                    // 244 frames.
                    if (timer % 4 == 0) {
                        sound.PlaySound("sfx-attack3.wav");
                        max = Tools.SwitchForDifficulty(8, 9, 10);
                        
                        for (int i = 0; i < max; i++) {
                            bul = CreateBullet_Ex();
                            bul.SetType(BulletTypes.Arrow, BulletColor.Red);
                            // Ring bullets are spaced evenly at 360/max degrees. Each ring's
                            // offset grows by 9.215 degrees per ring, scaled by 8/max. With max =
                            // 8, ring 2 is offset 18.43 degrees; with max = 10 the same ring is
                            // offset 14.744 degrees.
                            bul.BulletAngle = Tools.DegToRad(i * 360f / max + (attackCounter * 9.215f) * (8f/max) );
                            bul.Speed = 4f;
                            bul.AngleChange = Tools.DegToRad(2f);
                            bul.AngleRotLimit = Tools.DegToRad(270f);

                            // Three property sets are added in this order to every bullet. The
                            // first carries only a timer, the second sets speed 0, and the third
                            // sets the slow turning release.
                            propset = new Bullet_Ex.BulletPropSet();
                            propset.timer = 30;
                            bul.AddPropSet(propset);

                            propset = new Bullet_Ex.BulletPropSet();
                            propset.speed = 0f;
                            propset.timer =30;
                            bul.AddPropSet(propset);

                            propset = new Bullet_Ex.BulletPropSet();
                            propset.speed = 1.5f;
                            // The sign follows the ring count's parity, so consecutive rings curl
                            // in opposite directions.
                            propset.angleChange = ((attackCounter % 2 == 0) ? 1 : -1) * Tools.DegToRad(1f);
                            propset.angleRotLimit = Tools.DegToRad(15);
                            propset.sound = "sfx-attack4.wav";
                            // The lambda captures this enemy, so X and Y are read when the
                            // callback runs, not when the bullet was fired. Bullets turn relative
                            // to where Remus stands at that later moment.
                            propset.callBack = be => { be.BulletAngle = Tools.GetAngle(X, Y, be.X, be.Y); };
                            bul.AddPropSet(propset);
                        }
                        // One fire effect is spawned per ring, at Remus's position.
                        RegisterEntity(new EntityColourFire(graphics, sound, X, Y, BulletColor.Red));
                        attackCounter++;
                        if (attackCounter > 60) {
                            SetBasicSprite();
                            attackAngle += 30f;
                            attackCounter = 0;
                            attackPhase++;
                        }

                    }

                    break; 
                case 2: //Wait
                    attackCounter++;
                    // The pause before repeating is 56, 41 or 26 frames depending on difficulty,
                    // then the cycle restarts at phase 0.
                    if ( attackCounter > Tools.SwitchForDifficulty(55, 40, 25) ) {
                        attackCounter = 0;
                        attackPhase = 0;
                    }
                    break;
            }
        }

        #endregion

        #region Romulus - Hammer of the Gods

        public void Update_Rom4() {
            
        }

        #endregion

        #region Romulus - Golden Curtain

        public void Update_Rom1() {

        }

        #endregion

        

        #endregion

    }
}
