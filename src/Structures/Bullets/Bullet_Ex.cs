/*
 * Runs a bullet through an ordered list of property sets, one step at a time. Update counts
 * updates. When the active set's timer runs out, or the bullet comes within that set's border
 * tolerance of the checked bounds, it moves to the next set. UpdateProps then applies every field
 * that set specifies and leaves the rest as they were. Sets are added before the bullet runs, and
 * the last set stays active for good. A set can also start a fade-out that ends in Dispose, play a
 * sound, spawn a colour effect or call back into code.
 */
using System;
using System.Collections.Generic;
using DALBEREN.Call.Core;
using DALBEREN.Call.Utilities;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DALBEREN.Call.Structures.Bullets
{
    // A Bullet that can change its own properties over time.
    public class Bullet_Ex : Bullet
    {
        /// <summary>
        /// Defines a set of properties for a Bullet, and a timer for activation.
        /// </summary>
        public class BulletPropSet
        {
            #region Class Members

            /// <summary>
            /// Updates to wait after this set is applied before the next set takes over; left at
            /// Int32.MaxValue, a set effectively ends only through borderToleranceForNext.
            /// </summary>
            public int timer = Int32.MaxValue;

            /// <summary>
            /// When set, the next set also starts as soon as X or Y lies closer than this to the
            /// bounds checked in Update, whatever the timer says.
            /// </summary>
            public float? borderToleranceForNext = null;

            public string sound;

            /// <summary>
            /// A null value leaves the bullet's matching property as it was.
            /// </summary>
            public float? speed,
                          bulletAngle,
                          speedChange,
                          speedLimit,
                          angleChange,
                          angleRotLimit,
                          angleChangeChange,
                          angleChangeLimit,
                          spriteAngle;

            /// <summary>
            /// BulletTypes.None and BulletColor.None mean no change; given together they go through
            /// SetType, and given alone each is assigned by itself.
            /// </summary>
            public BulletTypes bulletType;
            public BulletColor bulletColor;

            public BlendTypes spriteBlendType;

            /// <summary>
            /// Only a true value acts; null and false both do nothing.
            /// </summary>
            public bool? homeToPlayer = null,
                         vanish = null;

            /// <summary>
            /// Anything but None spawns an EntityColourFire of this colour at the bullet's current
            /// position.
            /// </summary>
            public BulletColor effectColour;

            public BulletExCallback callBack;

            #endregion // Class Members
        }

        /// <summary>
        /// Called last in UpdateProps, with the bullet after all of the set's values have been
        /// applied.
        /// </summary>
        public delegate void BulletExCallback(Bullet_Ex b);

        #region Class Members

        private SoundHelper sound;

        private List<BulletPropSet> propList;

        /// <summary>
        /// Updates since the active set was applied; UpdateProps puts it back to 0.
        /// </summary>
        private int timer;

        /// <summary>
        /// Index of the active set in propList, or -1 before the first set is applied.
        /// </summary>
        private int list_index;

        private Player player;

        private bool isVanishing;

        #endregion // Class Members

        public Structures.Bullets.Bullet_Ex.BulletPropSet CurrentPropSet 
        {
            get
            {
                // Null until the first Update applies a set, and again after ClearPropSets.
                if (list_index >= 0) return propList[list_index];
                return null;
            }
        }

        #region Constructors

        protected Bullet_Ex()
            : base()
        {
        }

        public Bullet_Ex(GraphicsHelper graphics, SoundHelper sound, Player player, GameSprite.RegisterEntityMethod registerEntity)
        {
            Initialize(graphics, sound, player, registerEntity);
        }

        /// <summary>
        /// Calling this again drops any sets and starts the list over from the beginning.
        /// </summary>
        public void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, GameSprite.RegisterEntityMethod registerEntity)
        {
            base.Initialize(graphics);
            this.sound = sound;
            propList = new List<BulletPropSet>();
            timer = 0;
            list_index = -1;

            isVanishing = false;
            this.player = player;

            this.RegisterEntity = registerEntity;
        }

        #endregion // Constructors

        #region Manage BulletPropSets

        // NOTE: Not allowed when the bullet is alive.
        public void AddPropSet(BulletPropSet propSet)
        {
            this.propList.Add(propSet);
        }

        /// <summary>
        /// The index goes back to -1, so the next Update applies the first set of the new list;
        /// timer keeps counting until UpdateProps resets it.
        /// </summary>
        public void ClearPropSets()
        {
            this.propList = new List<BulletPropSet>();
            this.list_index = -1;
        }

        #endregion // Manage BulletPropSets

        #region Update

        private void UpdateProps()
        {
            BulletPropSet curPropSet = propList[list_index];
            // Because the count restarts here, a set with timer 60 stays active for 60 further
            // updates before Update moves on.
            timer = 0;

            if (curPropSet.speed.HasValue)
            {
                this.Speed = curPropSet.speed.Value;
            }

            if (curPropSet.bulletAngle.HasValue)
            {
                this.BulletAngle = curPropSet.bulletAngle.Value;
            }

            if (curPropSet.spriteAngle.HasValue)
            {
                this.Angle = curPropSet.spriteAngle.Value;
            }

            if (curPropSet.speedChange.HasValue)
            {
                this.SpeedChange = curPropSet.speedChange.Value;
            }

            if (curPropSet.speedLimit.HasValue)
            {
                this.SpeedLimit = curPropSet.speedLimit.Value;
            }

            if (curPropSet.bulletType != BulletTypes.None)
            {
                // Type given.
                if (curPropSet.bulletColor != BulletColor.None)
                {
                    // Colour given also.
                    this.SetType(curPropSet.bulletType, curPropSet.bulletColor);
                }
                else
                {
                    // Colour not given.
                    this.BulletType = curPropSet.bulletType;
                }
            }
            else if (curPropSet.bulletColor != BulletColor.None)
            {
                this.BulletColor = curPropSet.bulletColor;
            }

            if (curPropSet.spriteBlendType != BlendTypes.None)
            {
                this.SpriteBlendType = curPropSet.spriteBlendType;
            }

            // A new angle change rate or rotation limit zeroes angleChanged, and a new
            // angleChangeChange or angleChangeLimit zeroes angleChangeChanged, so each set starts
            // that tracking afresh.
            if (curPropSet.angleChange.HasValue)
            {
                this.AngleChange = curPropSet.angleChange.Value;
                this.angleChanged = 0.0f;
            }

            if (curPropSet.angleRotLimit.HasValue)
            {
                this.AngleRotLimit = curPropSet.angleRotLimit.Value;
                this.angleChanged = 0.0f;
            }

            if (curPropSet.angleChangeChange.HasValue)
            {
                this.AngleChangeChange = curPropSet.angleChangeChange.Value;
                this.angleChangeChanged = 0.0f;
            }

            if (curPropSet.angleChangeLimit.HasValue)
            {
                this.AngleChangeLimit = curPropSet.angleChangeLimit.Value;
                this.angleChangeChanged = 0.0f;
            }

            // The bulletAngle assigned above is replaced by the direction to the player, and the
            // same value is then added on top as an offset from that aim.
            if (curPropSet.homeToPlayer.HasValue && curPropSet.homeToPlayer.Value)
            {
                this.BulletAngle = Tools.GetAngle(this.X, this.Y, player.X, player.Y);
                if (curPropSet.bulletAngle.HasValue)
                {
                    this.BulletAngle += curPropSet.bulletAngle.Value;
                }
            }

            // The bullet stops hitting at once, and Update fades it by 15 opacity per update, so
            // from 255 it is disposed after 17 updates.
            if (curPropSet.vanish.HasValue && curPropSet.vanish.Value)
            {
                this.isVanishing = true;
                this.CanHit = false; // Just in case.
            }

            if (curPropSet.sound != null)
            {
                this.sound.PlaySound(curPropSet.sound);
            }

            if (curPropSet.effectColour != BulletColor.None)
            {
                this.RegisterEntity.Invoke(new Structures.Entities.EntityColourFire(this.graphics,
                    this.sound, X, Y, curPropSet.effectColour));
            }

            // The callback runs after every other property, so it sees the set fully applied.
            if (curPropSet.callBack != null)
            {
                curPropSet.callBack.Invoke(this);
            }
        }

        public override void Update()
        {
            // Counted before anything else, so the first update after a set was applied sees timer
            // 1.
            ++timer;

            // First check if we should disappear...
            if (this.isVanishing)
            {
                this.Opacity -= 15;
                if (this.Opacity <= 0)
                {
                    this.Dispose();
                    // Returning here keeps a disposed bullet from changing sets or running
                    // base.Update.
                    return;
                }
            }

            // ...continue checking for whether to update the propset...
            bool changeProps = false;
            // With no active set, the first Update applies set 0 at once; an empty list, or
            // sitting at the last set, blocks any advance.
            if ((list_index < 0 || timer >= propList[list_index].timer) &&
                list_index + 1 < propList.Count)
            {
                changeProps = true;
            }
            else if (this.list_index >= 0 && this.list_index + 1 < propList.Count &&
                propList[this.list_index].borderToleranceForNext.HasValue)
            {
                // The set advances when the bullet is within tol of 0 or 380 on X, or of 0 or 440
                // on Y; for example, tol 10 and X 375 gives 380 - 375 = 5, which is below 10.
                float tol = propList[this.list_index].borderToleranceForNext.Value;
                if (X < tol || Y < tol ||
                    380f - X < tol ||
                    440f - Y < tol)
                    changeProps = true;
            }

            // ...update the propset if necessary.
            if (changeProps)
            {
                // At most one set is applied per update, even if several in a row would already
                // have expired.
                this.list_index++;
                this.UpdateProps();
            }

            base.Update();
        }

        #endregion // Update
    }
}
