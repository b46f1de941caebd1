/*
 * A slowly rotating white smoke puff drawn after bullets. While its life timer is positive it
 * fades in by 15 opacity per frame. Once the timer runs out it fades out by 5 per frame and
 * disposes itself when opacity equals 0.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Core;
using DALBEREN.Call.Utilities;
using DALBEREN.Call.Structures.Geom;

namespace DALBEREN.Call.Structures.Entities
{
    public class EntitySmoke : GameEntity
    {
        int lifeTimer;

        public EntitySmoke(GraphicsHelper graphics, SoundHelper sound, float x, float y, float scale, int lifeTime)
        {
            Initialize(graphics, sound, x, y, scale, lifeTime);
        }

        private void Initialize(GraphicsHelper graphics, SoundHelper sound, float x, float y, float scale, int lifeTime)
        {
            base.Initialize(graphics, sound);

            this.X = x;
            this.Y = y;

            this.TextureName = "Entities/Cloud_white.png";
            this.SetAnimation(64, 64, 1, 1, 1, 0, LoopTypes.Loop);
            this.Opacity = 0;
            // The origin is at the centre, so the puff rotates and scales about its middle.
            this.Ox = this.Width / 2;
            this.Oy = this.Height / 2;
            this.X_Scale = scale;
            this.Y_Scale = scale;
            // A random start angle so that puffs do not all look alike.
            this.Angle = GameData.Instance.Random.Next(0, 359);

            // Random.Next(3) adds 0, 1 or 2 frames, staggering puffs created together.
            this.lifeTimer = lifeTime + GameData.Instance.Random.Next(3);

            this.DrawPriority = EntityDrawPriority.AfterBullets;
        }

        public override void Update()
        {
            base.Update();

            this.Angle += Tools.DegToRad(0.5f);

            this.lifeTimer--;
            if (this.lifeTimer > 0)
            {
                // Opacity rises 15 per frame up to a cap of 256.
                this.Opacity = Math.Min(255 + 1, this.Opacity + 15);
            }
            else
            {
                this.Opacity -= 5;
                if (this.Opacity == 0)
                    this.Dispose();
            }
        }
    }
}
