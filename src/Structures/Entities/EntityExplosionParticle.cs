/*
 * An additive particle that waits a given number of frames, then moves in a straight line at a
 * fixed speed along its angle and fades out, disposing itself once its opacity reaches zero or
 * below.
 */
namespace DALBEREN.Call.Structures.Entities
{
    using DALBEREN.Call.Core;
    using static DALBEREN.Call.Core.GameSprite;
    using System;
    using System.Runtime.CompilerServices;

    public class EntityExplosionParticle : GameEntity
    {
        /// <summary>
        /// Frames spent moving; fading begins once it exceeds 10.
        /// </summary>
        private int moveTimer;
        private float speed;
        private int timer;

        public EntityExplosionParticle(GraphicsHelper graphics, SoundHelper sound, float x, float y, float angle, float speed, int delay)
        {
            base.Initialize(graphics, sound);
            base.X = x;
            base.Y = y;
            base.TextureName = "Entities/Anim_ChargeParticle.png";
            base.SetAnimation(0x40, 0x40, 1, 1, 1, 0, LoopTypes.NoLoop);
            base.Ox = 32f;
            base.Oy = 32f;
            base.SpriteBlendType = BlendTypes.Add;
            this.timer = delay;
            this.moveTimer = 0;
            this.speed = speed;
            base.Angle = angle;
            base.DrawPriority = EntityDrawPriority.AfterPlayer;
        }

        public override void Update()
        {
            base.Update();
            this.timer--;
            if (this.timer <= 0)
            {
                // Angle 0 moves toward negative Y. For example, an angle of π/2 with speed 3 moves
                // 3 units in +X per frame.
                base.X += this.speed * ((float) Math.Sin((double) base.Angle));
                base.Y -= this.speed * ((float) Math.Cos((double) base.Angle));
                this.moveTimer++;
                if (this.moveTimer > 10)
                {
                    // Opacity drops by 10 per frame starting from the 11th moving frame.
                    base.Opacity -= 10;
                }
                if (base.Opacity <= 0)
                {
                    base.Dispose();
                }
            }
        }
    }
}
