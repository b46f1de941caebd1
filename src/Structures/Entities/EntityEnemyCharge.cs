using DALBEREN.Call.Core;
using DALBEREN.Call.Utilities;
using System;
using System.Xml.Serialization;

namespace DALBEREN.Call.Structures.Entities
{
    /// <summary>
    /// Particle with homing powers for an enemy charging up an attack
    /// </summary>
    public class EntityEnemyCharge : GameEntity
    {
        private int lifeTimer;      // life of this entity

        /// <summary>
        /// Add a new entity spark.
        /// </summary>
        public EntityEnemyCharge(GraphicsHelper graphics, SoundHelper sound, GameSprite.RegisterEntityMethod registerEntity, float x, float y, int lifetime)
        {
            // basic settings
            Initialize(graphics, sound);
            this.RegisterEntity = registerEntity;
            this.X = x;
            this.Y = y;
            // This entity is never drawn itself; it only spawns particles around its position.
            this.Visible = false;

            // lifetime
            this.lifeTimer = lifetime;
        }

        /// <summary>
        /// Update this entity.
        /// </summary>
        public override void Update()
        {
            base.Update();

            // count down lifetime
            this.lifeTimer--;
            // The timer is decremented before the check, so a lifetime of 1 or less disposes on
            // the first update without spawning anything.
            if (this.lifeTimer <= 0)
            {
                Dispose();
                return;
            }
            else if (this.lifeTimer % 2 == 0)
            {
                // add extra child entities
                for (int i = 0; i < 2; i++)
                {
                    Random r = GameData.Instance.Random;
                    float a = Tools.DegToRad(r.Next(360));
                    // Two particles spawn on each even tick, each on a circle of radius 150 around
                    // the centre; angle 0 gives (X, Y + 150). A lifetime of 30 spawns on 28, 26
                    // ... 2, which makes 28 particles.
                    float nx = X + 150f * (float)Math.Sin(-a);
                    float ny = Y + 150f * (float)Math.Cos(-a);
                    this.RegisterEntity.Invoke(new EntityEnemyChargeParticle(this.graphics, this.sound, nx, ny, a));
                }
            }
        }
    }
}
