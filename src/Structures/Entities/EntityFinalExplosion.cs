/*
 * A burst effect that, over 61 updates, sprays debris particles around its position and ends with
 * a death sound and a screen flash. The constructor sets up a half-scale, additively blended
 * animation at a random angle. Update spawns one EntityExplosionParticle each frame through
 * RegisterEntity until the timer reaches zero, then disposes itself.
 */
using DALBEREN.Call.Core;
using DALBEREN.Call.Utilities;
using System;
using System.Xml.Serialization;

namespace DALBEREN.Call.Structures.Entities
{
    /// <summary>
    /// A piece of explosion debris created when the enemy is killed.
    /// </summary>
    public class EntityFinalExplosion : GameEntity
    {
        private int lifeTimer;      // life of this entity

        /// <summary>
        /// Creates a new enemy explosion.
        /// </summary>
        public EntityFinalExplosion(GraphicsHelper graphics, SoundHelper sound, GameSprite.RegisterEntityMethod registerEntity, float x, float y)
        {
            // basic settings
            Initialize(graphics, sound);
            this.RegisterEntity = registerEntity;
            this.X = x;
            this.Y = y;
            this.TextureName = "Entities/Anim_EnemyExplosion.png";
            SetAnimation(100, 94, 8, 5, 1, 0, LoopTypes.NoLoop);
            this.Opacity = 255;
            // The origin is half of 100 × 94, the two sizes passed first to SetAnimation, so
            // scaling and rotation stay centred on that area.
            this.Ox = 100f / 2f;
            this.Oy = 94f / 2f;
            this.X_Scale = .5f;
            this.Y_Scale = .5f;
            this.SpriteBlendType = BlendTypes.Add;
            this.Angle = new Random().Next(0, 359);
            this.DrawPriority = EntityDrawPriority.AfterBullets;

            // lifetime 
            this.lifeTimer = 61;
        }

        /// <summary>
        /// Update this entity.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // count down lifetime
            this.lifeTimer--;
            // The counter reaches zero on the 61st update, when the final sound and the flash fire
            // exactly once.
            if (this.lifeTimer == 0)
            {
                sound.PlaySound("sfx-enemydeath.wav", Tools.GetPanValue(X));
                this.RegisterEntity.Invoke(new EntityScreenFlash(this.graphics, this.sound));
                Dispose();
            }
            else if (this.lifeTimer % 1 == 0)
            {
                Random r = GameData.Instance.Random;

                float finalRotation = r.Next(360);

                float distance = 50f * (float)r.NextDouble();
                float angle = Tools.DegToRad(360 * (float)r.NextDouble());
                float tx = X; float ty = Y;
                // Copies of X and Y are displaced, so the explosion itself does not move; the
                // particle starts up to 50 pixels away in a random direction.
                Tools.Displace(ref tx, ref ty, distance, angle);

                float moveSpeed = 6f + 4 * (float)r.NextDouble();

                // Most particles live as many frames as the explosion has left, for example 57.
                // Every fourth frame instead plays a hit sound and gives a lifetime of 10 to 14
                // frames.
                int newLifetime = this.lifeTimer;
                if (this.lifeTimer % 4 == 0)
                {
                    sound.PlaySound("sfx-attack2.wav", Tools.GetPanValue(X));
                    newLifetime = 10 + r.Next(5);
                }

                // Add extra explosions for debris
                this.RegisterEntity.Invoke(new EntityExplosionParticle(this.graphics, this.sound, tx, ty, finalRotation, moveSpeed, newLifetime));
            }
        }
    }
}
