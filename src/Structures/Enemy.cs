/*
 * Drives a boss-style enemy through an ordered list of attacks. The attack index starts at -1.
 * PrepareNextAttack moves to the next attack and loads its time and HP from GameData, StartAttack
 * begins it and decides whether bullets can hurt it, and StopAttack ends it; callers keep that
 * order and check HasMoreAttacks before preparing another. While an attack runs, Update counts its
 * time down and CheckCollision takes damage from bullets. Three decorative circle entities created
 * in Initialize follow the enemy and appear once an attack is prepared, and all bullets and
 * entities go out through the delegates passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using DALBEREN;
using DALBEREN.Call;

using DALBEREN.Call.Core;
using DALBEREN.Call.Utilities;
using DALBEREN.Call.Structures;
using DALBEREN.Call.Structures.Bullets;

using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Structures.Geom;

namespace DALBEREN.Call.Structures
{
    public class Enemy : GameEntity
    {
        #region Properties
        public bool NoBonus
        {
            get;
            set;
        }
        
        public bool CanHit
        {
            get;
            protected set;
        }
        public EnemyStates CurrentState
        {
            get;
            protected set;
        }

        public string Name
        {
            get;
            protected set;
        }

        /// <summary>
        /// An index of -1 means no attack has been prepared yet, reported as None instead of
        /// indexing the list.
        /// </summary>
        public GameData.EnemyAtks CurrentAttack
        {
            get
            {
                if (attackListIndex < 0)
                {
                    return GameData.EnemyAtks.None;
                }
                return attackList[attackListIndex];
            }
        }

        public GameData.EnemyAtks NextAttack
        {
            get
            {
                if (!HasMoreAttacks())
                {
                    return GameData.EnemyAtks.None;
                }
                return attackList[attackListIndex + 1];
            }
        }

        /// <summary>
        /// Fraction of the current attack's HP remaining, e.g. 300 of 1200 gives 0.25; throws
        /// before PrepareNextAttack has been called.
        /// </summary>
        public float HpPerc
        {
            get
            {
                if (attackListIndex < 0) throw new Exception("Can't get hpPerc before attacks have started");

                return ((float)hp) / ((float)GameData.Instance.GetProperties(CurrentAttack).HP);
            }
        }
        public int TimeBonus
        {
            get
            {
                if (attackListIndex < 0) throw new Exception("Can't get Timebonus before attacks have started");

                if (NoBonus) return 0;

                // Survival attacks pay their full bonus. Others scale from half to full with the
                // time left: Bonus 1000, Time 60 and 30 seconds left give 1000 * 0.75 = 750,
                // truncated to int.
                if (GameData.Instance.GetProperties(CurrentAttack).isSurvival())
                {
                    return GameData.Instance.GetProperties(CurrentAttack).Bonus;
                }
                else
                {
                    return (int)(GameData.Instance.GetProperties(CurrentAttack).Bonus * (.5 + .5 * attackTimeLeft / GameData.Instance.GetProperties(CurrentAttack).Time));
                }
            }
        }

        /// <summary>
        /// Counts the attacks after the current one, so 5 attacks at index 2 leave 2; before the
        /// first is prepared the index is -1 and the whole count is returned.
        /// </summary>
        public int AttacksLeft
        {
            get
            {
                return (attackList.Count - attackListIndex - 1);
            }
        }

        public float TimeLeft
        {
            get
            {
                return attackTimeLeft;
            }
        }

        protected int hp;
        protected float attackTimeLeft;
        protected CollRectangle collisionRectangle;

        protected Player player;

        /// <summary>
        /// While true, floatTimer advances on each update and Draw bobs the sprite; Initialize
        /// turns it on.
        /// </summary>
        protected bool showFloating;
        private int floatTimer;

        /// <summary>
        /// Large rotating overlays registered with the owner in Initialize; Update keeps them on
        /// the enemy's position and Dispose disposes them along with it.
        /// </summary>
        protected GameEntity circle1;
        protected GameEntity circle2;
        protected GameEntity circle3;
        private int circleTimer;

        #endregion

        public Enemy()
        {
        }

        public Enemy(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, RegisterBulletMethod registerBullet, RegisterEntityMethod registerEntity)
        {
            this.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
        }

        public virtual void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, RegisterBulletMethod registerBullet, RegisterEntityMethod registerEntity)
        {
            // The base Initialize stores graphics and sound, which the circles below need, and the
            // delegates must be stored before the first RegisterEntity call.
            this.Initialize(graphics, sound);
            this.player = player;

            this.RegisterBullet = registerBullet;
            this.RegisterEntity = registerEntity;

            this.CanHit = false;
            this.showFloating = true;
            // Replaced by the attack's own Time in PrepareNextAttack.
            this.attackTimeLeft = 60;

            this.attackList = attackList;
            this.attackListIndex = -1;

            // Hit box relative to the enemy's position: 64 wide and 100 tall, centered on it.
            this.collisionRectangle = new CollRectangle(-32, -50, 32, 50);

            circle1 = new GameEntity(graphics, sound, 512, 512);
            // The texture is set after the constructor's 512x512 SetAnimation, so the source
            // rectangle stays one 512x512 frame.
            circle1.TextureName = "Entities/Circle_boss.png";
            circle1.Ox = 256;
            circle1.Oy = 256;
            circle1.Opacity = 200;
            circle1.SpriteBlendType = BlendTypes.Add;
            circle1.X_Scale = .8f;
            circle1.Y_Scale = circle1.X_Scale;
            // Hidden until PrepareNextAttack shows all three.
            circle1.Visible = false;
            RegisterEntity(circle1);

            circle2 = new GameEntity(graphics, sound, 512, 512);
            circle2.TextureName = "Entities/Circle_boss2.png";
            circle2.Ox = 256;
            circle2.Oy = 256;
            circle2.Opacity = 200;
            circle2.SpriteBlendType = BlendTypes.Default;
            circle2.X_Scale = circle1.X_Scale;
            circle2.Y_Scale = circle1.X_Scale;
            circle2.Visible = false;
            RegisterEntity(circle2);

            circle3 = new GameEntity(graphics, sound, 512, 512);
            circle3.TextureName = "Entities/Circle_boss3.png";
            circle3.Ox = 256;
            circle3.Oy = 256;
            circle3.Opacity = 96;
            circle3.SpriteBlendType = BlendTypes.Add;
            circle3.X_Scale = circle1.X_Scale;
            circle3.Y_Scale = circle1.X_Scale;
            circle3.Visible = false;
            RegisterEntity(circle3);
        }
        #region Update & Draw

        public override void Update()
        {
            base.Update();

            circleTimer++;
            // circle1 turns by a varying step from Tools.GetSine driven by circleTimer; the other
            // two turn by fixed negative steps each update.
            circle1.Angle += Tools.GetSine(circleTimer, 0.0f, 0.020f, 800);
            circle1.X = X;
            circle1.Y = Y;

            circle2.Angle -= 0.002f;
            circle2.X = X;
            circle2.Y = Y;

            circle3.Angle -= 0.015f;
            circle3.X = X;
            circle3.Y = Y;

            if (CurrentState == EnemyStates.DuringAttack)
            {
                // Time is in seconds and drops by 1/60 per update. Once 10 or fewer remain, the
                // timer sound plays whenever the whole-second part changes: going from 10.005 to
                // 9.988 drops the floor from 10 to 9 and plays it.
                int oldInt = (int)Math.Floor(attackTimeLeft);

                attackTimeLeft -= 1F / 60;

                if (attackTimeLeft <= 10 && oldInt != (int)Math.Floor(attackTimeLeft))
                {
                    sound.PlaySound("sfx-timer-a1.wav");
                }
            }

            // Counts down to 0 and stays there.
            if (attackWait > 0) attackWait--;

            if (showFloating)
                floatTimer++;
        }

        #endregion

        public virtual void PrepareNextAttack()
        {
            // With no attacks left, CurrentAttack indexes past the list's end and throws
            // ArgumentOutOfRangeException, so HasMoreAttacks must be checked first.
            attackListIndex++;
            attackTimeLeft = GameData.Instance.GetProperties(CurrentAttack).Time;

            hp = GameData.Instance.GetProperties(CurrentAttack).HP;
            CurrentState = EnemyStates.PreparingAttack;

            // Each new attack is eligible for its bonus again.
            NoBonus = false;

            // Spell attacks register two EntitySpellstart entities, one built with true and one
            // with false as the last argument.
            if (GameData.Instance.GetProperties(CurrentAttack).isSpell())
            {
		        EntitySpellstart new_entity = new EntitySpellstart(graphics, sound, this, true);
		        RegisterEntity(new_entity);
		        EntitySpellstart new_entity2 = new EntitySpellstart(graphics, sound, this, false);
		        RegisterEntity(new_entity2);
            }

            circle1.Visible = true;
            circle2.Visible = true;
            circle3.Visible = true;
        }

        public void StartAttack()
        {
            this.CurrentState = EnemyStates.DuringAttack;

            // Survival attacks keep CanHit false, so CheckCollision ignores every bullet for the
            // whole attack.
            if (GameData.Instance.GetProperties(CurrentAttack).isSurvival())
            {
                this.CanHit = false;
            }
            else
            {
                this.CanHit = true;
            }
        }

        public virtual void StopAttack()
        {
            CurrentState = EnemyStates.None;
            CanHit = false;

            // The next attack then starts from full opacity and the basic sprite.
            Opacity = 255;
            SetBasicSprite();
        }
		
		public virtual void SetBasicSprite() {}

		public virtual void SetSpriteLeft() {}

		public virtual void SetSpriteRight() {}

		public virtual List<BackgroundLayer> GetAttackBackgrounds() {
            return new List<BackgroundLayer>();
        }

        /// <summary>
        /// Subclasses return a portrait texture name and its x offset; here there is no portrait
        /// and the offset is 0.
        /// </summary>
        public virtual string GetSpellPortrait(out int ox)
        {
            ox = 0;
            return string.Empty;
        }

        /// <summary>
        /// True while another attack follows the current one; with index -1 it is true for any
        /// non-empty list.
        /// </summary>
        public bool HasMoreAttacks()
        {
            return (attackListIndex < attackList.Count - 1);
        }

        public virtual CollisionResult CheckCollision(Bullet b)
        {
            if (!CanHit) return CollisionResult.None;

            // The box is shifted so that the bullet sits at the origin: an enemy at (200, 100) and
            // a bullet at (190, 80) give a box from (-22, -30) to (42, 70).
            float dX = X - b.X; //X relative to bullet
            float dY = Y - b.Y; //Y relative to bullet

            CollRectangle rect = new CollRectangle(dX + collisionRectangle.X1, dY + collisionRectangle.Y1, dX + collisionRectangle.X2, dY + collisionRectangle.Y2);
            CollisionResult res = b.CheckCollisionEnemy(rect);

            if (res == CollisionResult.Hit)
            {
                // HP never goes below 0: 5 HP hit for 8 leaves 0.
                hp = Math.Max(0, hp - b.Damage);
            }

            return res;
        }


        /// <summary>
        /// The bullet starts at the enemy's position and is registered before it is returned, so
        /// callers set its movement on an object that is already registered.
        /// </summary>
        protected Bullet CreateBullet()
        {
            Bullet newBullet = new Bullet(graphics);
            newBullet.X = X;
            newBullet.Y = Y;

            RegisterBullet(newBullet);

            return newBullet;
        }

        protected Bullet_Ex CreateBullet_Ex()
        {
            // Unlike CreateBullet, this bullet also receives sound, the player and the entity
            // callback.
            Bullet_Ex newBullet = new Bullet_Ex(graphics, sound, player, RegisterEntity); //This is where it's different
            newBullet.X = X;
            newBullet.Y = Y;

            RegisterBullet(newBullet);

            return newBullet;
        }
        protected List<GameData.EnemyAtks> attackList;
        protected int attackListIndex;

        protected int attackWait;

        /// <summary>
        /// The distance is distbase plus distrandom times Tools.GetRandom(). Moves that would leave
        /// 0..380 are turned inward first, then moves ending below 50 or above 330, and any other
        /// move picks a side at random. When left is true the target is X + dist: at X = 40 with
        /// dist 60, the check 40 - 60 &lt; 0 sends it to 100. Returns the frame count from MoveTo.
        /// </summary>
        public int MoveRandom(float distbase, float distrandom, float speed, float y, bool decelerate)
        {
            bool left;

            float dist = distbase + distrandom * Tools.GetRandom();

            if (X - dist < 0)
            {
                left = true;
            }
            else if (X + dist > 380)
            {
                left = false;
            }
            else if (X - dist < 50)
            {
                left = true;
            }
            else if (X + dist > 330)
            {
                left = false;
            }
            else
            {
                left = (Tools.GetRandom() > 0.50f);
            }

            if (left)
            {
                SetSpriteRight();
                return MoveTo(X + dist, y, speed, decelerate);
            }
            else
            {
                SetSpriteLeft();
                return MoveTo(X - dist, y, speed, decelerate);
            }
        }
        public int MoveTo(float x, float y, float speed, bool decel, bool changeSprites)
        {
            // Faces the sprite toward the target; a target at the same X counts as right.
            if (changeSprites)
            {
                if (X > x) SetSpriteLeft();
                else SetSpriteRight();
            }
            return MoveTo(x, y, speed, decel);
        }

        public override void Draw()
        {
            float oldY = Y;
            // The bob offset applies only while drawing and is removed right after, so the Y used
            // for movement and collision is unchanged.
            Y += Tools.GetSine(floatTimer, 0.0f, 10.0f, 175);

            base.Draw();

            Y = oldY;
        }
        public override void Dispose()
        {
            base.Dispose();

            circle1.Dispose();
            circle2.Dispose();
            circle3.Dispose();
        }
        public virtual void PlusAction()
        {
        }

        public virtual void MinusAction()
        {
        }
        public virtual void DebugKill()
        {
            // Leaves the current attack at 1 HP with 5 seconds left.
            hp = 1;
            attackTimeLeft = 5;
        }
    }
}
