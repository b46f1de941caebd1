/*
 * Rotating additive circle effect that stays at a fixed point and spins by 0.1 per frame. A
 * lifeTimer of -1, used by the four-argument constructor, keeps it alive until Vanish is called. A
 * positive value counts down once per frame, and at 0 the opacity falls by 15 per frame from 160,
 * so the entity disposes itself eleven frames later. Vanish sets lifeTimer to 0 and so starts that
 * fade at once, even for an unlimited effect.
 */
using Microsoft.Xna.Framework;

using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Entities
{
    class EntityShooter : GameEntity
    {
        private int lifeTimer;

        /// <summary>
        /// Does no setup; Initialize has to be called before use.
        /// </summary>
        public EntityShooter() { }

        public EntityShooter(GraphicsHelper graphics, SoundHelper sound, float x, float y)
        {
            Initialize(graphics, sound, x, y, -1);
        }

        public EntityShooter(GraphicsHelper graphics, SoundHelper sound, float x, float y, int lifeTimer)
        {
            Initialize(graphics, sound, x, y, lifeTimer);
        }

        /// <summary>
        /// Initializes the sprite.
        /// </summary>
        protected virtual void Initialize(GraphicsHelper graphics, SoundHelper sound, float x, float y, int lifeTimer)
        {
            base.Initialize(graphics, sound);
            
            // Position
            this.X = x;
            this.Y = y;

            // Animation
            TextureName = @"Entities/Circle_effect2.png";

            Ox = 34.5f;
            Oy = 34.5f;

            SetAnimation(69, 69, 1, 1, 1, 0, LoopTypes.NoLoop);

            Opacity = 160;

            SpriteBlendType = BlendTypes.Add;
	
            DrawPriority = EntityDrawPriority.BeforePlayer;

            this.lifeTimer = lifeTimer;
        }

        public void Vanish()
        {
            lifeTimer = 0;
        }

        public override void Update()
        {
            base.Update();
	
            // Animation
            Angle += 0.1f;
	
	        if (lifeTimer > -1)
	        {
		        if (lifeTimer > 0)
		        {
			        lifeTimer--;
		        }
		
		        if (lifeTimer == 0)
		        {
			        Opacity -= 15;
			        if (Opacity <= 0)
			        {
                        Dispose();
			        }
		        }
	        }
        }
    }
}
