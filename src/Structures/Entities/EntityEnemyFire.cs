using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Structures.Entities
{
    /// <summary>
    /// Additive cloud puff that fades in while its timer runs, then fades out and disposes itself.
    /// </summary>
    public class EntityEnemyFire : GameEntity
    {
        private int lifeTimer;
        /// <summary>
        /// Create an entity enemy fire at x,y
        /// </summary>
        /// <param name="graphics">Graphics</param>
        /// <param name="sound">Sound</param>
        /// <param name="x">Xpos</param>
        /// <param name="y">Ypos</param>
        public EntityEnemyFire(GraphicsHelper graphics, SoundHelper sound, float x, float y)
        {
            Initialize(graphics, sound, x, y, 1f, 5);
        }

        /// <summary>
        /// Create an entity enemy fire at x,y with a scale factor
        /// </summary>
        /// <param name="graphics">Graphics</param>
        /// <param name="sound">Sound</param>
        /// <param name="x">Xpos</param>
        /// <param name="y">Ypos</param>
        /// <param name="scale">Scale factor</param>
        public EntityEnemyFire(GraphicsHelper graphics, SoundHelper sound, float x, float y, float scale)
        {
            Initialize(graphics, sound, x, y, scale, 5);
        }

        /// <summary>
        /// Create an entity enemy fire at x,y with a scale factor and a specific lifetime
        /// </summary>
        /// <param name="graphics">Graphics</param>
        /// <param name="sound">Sound</param>
        /// <param name="x">Xpos</param>
        /// <param name="y">Ypos</param>
        /// <param name="scale">Scale factor</param>
        /// <param name="lifeTime">Lifetime</param>
        public EntityEnemyFire(GraphicsHelper graphics, SoundHelper sound, float x, float y, float scale, int lifeTime)
        {
            Initialize(graphics, sound, x, y, scale, lifeTime);
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="graphics">Graphics</param>
        /// <param name="sound">Sound</param>
        /// <param name="x">Xpos</param>
        /// <param name="y">Ypos</param>
        /// <param name="scale">Scale factor</param>
        /// <param name="lifeTime">Lifetime</param>
        private void Initialize(GraphicsHelper graphics, SoundHelper sound, float x, float y, float scale, int lifeTime)
        {
            Initialize(graphics, sound);

            X = x;
            Y = y;

            TextureName = "Entities/Cloud_white.png";
            SetAnimation(64, 64, 1, 1, 1, 0, LoopTypes.Loop);

            // Starts invisible and fades in during Update.
            Opacity = 0;
            // Origin at the centre of the 64x64 frame, so rotation and scaling happen about the
            // centre.
            Ox = 64 / 2;
            Oy = 64 / 2;
            X_Scale = scale;
            Y_Scale = scale;

            SpriteBlendType = BlendTypes.Add;

            Angle = GameData.Instance.Random.Next(0, 359);

            // Random.Next(3) adds 0 to 2 updates, so spawned puffs do not all expire on the same
            // frame.
            lifeTimer = lifeTime + GameData.Instance.Random.Next(3);

            DrawPriority = EntityDrawPriority.AfterBullets;
        }

        /// <summary>
        /// Update the fire expansion
        /// </summary>
        public override void Update()
        {
            base.Update();

            lifeTimer--;

            if (lifeTimer > 0)
            {
                // Each step adds 15 and is capped at 128. With the default lifetime of 5 to 7, the
                // timer is decremented first, so fade-in lasts 4 to 6 updates and peaks at 60 to
                // 90, below the cap.
                Opacity = Math.Min(128, Opacity + 15);
            }
            else
            {
                // Fade-out phase, 5 opacity per update.
                Opacity -= 5;
                if (Opacity == 0) Dispose();
            }
        }
    }
}
