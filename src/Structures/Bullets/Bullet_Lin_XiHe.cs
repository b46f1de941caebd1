/*
 * A spinning bullet fades in, becomes harmful, then shrinks away, all driven by a frame counter
 * that only Update advances. It starts hidden at 1% scale. After 40 frames it shows and grows, it
 * gains collision at frame 60, and after 240 frames it shrinks until it disposes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALBEREN.Call.Utilities;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Geom;

namespace DALBEREN.Call.Structures.Bullets
{
    class Bullet_Lin_XiHe
        : Bullet
    {
        public Bullet_Lin_XiHe(GraphicsHelper graphics)
        {
            this.Initialize(graphics);

            this.TextureName = "Bullet/Bullet_Lin.png";
            this.Ox = 100;
            this.Oy = 100;
            this.SourceRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, 200, 200);
            this.collisionGeometry = new List<IGeometry>();
            this.collisionGeometry.Add(new CollCircle(0, 0, 50 + 13));
            this.X_Scale = 0.01f;
            this.Y_Scale = 0.01f;
            this.SpriteBlendType = BlendTypes.Add;
            this.Face_Move_Dir = false;

            this.Unwipable = false;
            this.Visible = false;
            this.timer = 0;
        }
        public override CollisionResult CheckCollision(CollCircle playerHit)
        {
            // Collision stays off until 60 updates have run, which is 20 frames after the bullet
            // first becomes visible.
            if (this.timer < 60)
            {
                return CollisionResult.None;
            }
            return base.CheckCollision(playerHit);
        }


        private int timer;
        public override void Update()
        {
            base.Update();

            this.Angle += 0.1f;
            this.timer++;
            // The bullet shrinks by 0.02 per frame from a scale of at most 1, so it takes about 50
            // frames to reach zero or below and call Dispose.
            if (this.timer > 240)
            {
                this.X_Scale -= 0.02f;
                this.Y_Scale = this.X_Scale;
                if (this.X_Scale <= 0)
                {
                    this.Dispose();
                }
            }
            else if (this.timer > 40)
            {
                this.Visible = true;
                // Growth is capped at 1. Starting from 0.01 at frame 41, adding 0.02 each frame
                // reaches the cap at about frame 90.
                this.X_Scale = Math.Min(1, this.X_Scale + 0.02f);
                this.Y_Scale = this.X_Scale;
            }
        }
    }
}
