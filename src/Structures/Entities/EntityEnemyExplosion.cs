/*
 * Three field entities built on GameEntity and EntityShooterRotate. The explosion takes a random
 * angle, draws additively and grows 10% per update until its animation ends and destroys it. The
 * cannon fades in by 15 opacity per update and turns toward the player while trackPlayer is set.
 * Once delete is set, it fades out and disposes itself. The rotating shooter lets its base class
 * move it, then rewrites its radius from a sine of its own timer.
 */
using System;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Utilities;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DALBEREN.Call.Structures.Entities
{
    // Encapsulates the Enemy explosion animation which appears
    // on the field every time an enemy is hit.
    public class EntityEnemyExplosion : GameEntity
    {
        #region Constructors

        public EntityEnemyExplosion(GraphicsHelper graphics, SoundHelper sound, float x, float y)
        {
            this.Initialize(graphics, sound);
            this.X = x;
            this.Y = y;
            this.TextureName = "Entities/Anim_EnemyExplosion.png";
            // Ox and Oy below are half of the 100 and 94 given here.
            this.SetAnimation(100, 94, 8, 5, 1, 0, LoopTypes.DestroyAfter);

            this.Opacity = 255;
            this.Ox = 50.0f;
            this.Oy = 47.0f;
            this.X_Scale = 0.5f;
            this.Y_Scale = 0.5f;
            this.SpriteBlendType = BlendTypes.Add;
            this.Angle = GameData.Instance.Random.Next(0, 359);
            this.DrawPriority = EntityDrawPriority.AfterBullets;
        }

        #endregion // Constructors

        #region Update

        /// <summary>
        /// Update this EntityEnemyExplosion.
        /// </summary>
        public override void Update()
        {
            base.Update();
            // Scale compounds from 0.5: after 10 updates it is 0.5 × 1.1^10, about 1.30.
            this.X_Scale *= 1.1f;
            this.Y_Scale *= 1.1f;
        }

        #endregion // Update
    }

    public class EntityAlexCannon : GameEntity
    {
        /// <summary>
        /// Setting delete from outside starts the fade-out, and clearing trackPlayer keeps the last
        /// aimed angle.
        /// </summary>
        public bool delete, trackPlayer;
        Player player;

        // constructors
        public EntityAlexCannon(GraphicsHelper graphics, SoundHelper sound, float x, float y, Player player)
        {
            this.Initialize(graphics, sound);
            this.X = x;
            this.Y = y;
            TextureName = "Entities/AlexCannon.png";
            this.SetAnimation(40, 40, 1, 1, 1, 0, LoopTypes.NoLoop);

            Ox = 20;
            Oy = 20;
            // The cannon starts invisible and fades in through Update.
            this.Opacity = 0;
            this.DrawPriority = EntityDrawPriority.BeforePlayer;
            this.Angle = (float)Math.PI;
            this.player = player;
            this.trackPlayer = true;
        }

        public override void Update()
        {
            base.Update();
            if (this.trackPlayer && player != null)
            {
                this.Angle = Tools.GetAngle(this.X, this.Y, player.X, player.Y);
            }

            if (this.delete)
            {
                this.Opacity -= 15;//opacity lock
                // From 255, 17 steps of 15 reach 0, and then the cannon is disposed.
                if (this.Opacity == 0)
                {
                    this.Dispose();
                    return;
                }
            }
            else
            {
                this.Opacity += 15;//opacity lock
            }
        }
    }
    class EntityShooterRotateLilS6 : EntityShooterRotate
    {
        private float baseRadius;
        private int timer;

        public EntityShooterRotateLilS6(GraphicsHelper graphics, SoundHelper sound, float x, float y, float initialAngle,
            float radius, float speed, bool isClockwise)
        {
            this.Initialize(graphics, sound, x, y, initialAngle, radius, speed, isClockwise);

        }

        protected override void Initialize(GraphicsHelper graphics, SoundHelper sound, float x, float y, float initialAngle,
            float radius, float speed, bool isClockwise)
        {
            base.Initialize(graphics, sound, x, y, initialAngle, radius, speed, isClockwise);
            // This is kept apart from radius, which Update overwrites each step, so every value is
            // computed from the starting radius.
            this.baseRadius = radius;
        }

        public override void Update()
        {
            base.Update();
            
            // The radius is rewritten after base.Update, and only while not moving to the edge;
            // timer pauses meanwhile, so the wave resumes where it stopped.
            if (!this.movingToEdge)
            {
                this.radius = Tools.GetSine(this.timer, baseRadius, 50f, 90);
                ++this.timer;
            }
        }

    }
}
