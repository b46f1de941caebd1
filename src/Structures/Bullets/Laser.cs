/*
 * Laser bullets drawn from one tall additive sprite whose scale grows over time. Initialize picks
 * the texture from the color and the thin or thick style, puts the origin near the base of the
 * sprite and builds collision shapes in unscaled local coordinates. Update spends the warmup
 * frames first, then steps the scale toward its final size, and fades out and disposes the laser
 * when lifeTime reaches zero. Laser_Enm_Ama is a preset thin red laser that swings its angle one
 * way and then the other, playing a sound twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Core;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Structures.Geom;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Bullets
{
    // Big laser death beams
    class Laser : Bullet
    {
        protected int growTime;        // Frames it takes for the laser to grow to its final image size
        protected int warmupTime;      // Frames it takes for the laser to "warm up." There, the laser is un-collidable and invisible. Frames are counted per tick.
        protected int lifeTime;        // Frames before the laser starts to fade out and disappear. ***Set to -1 for "infinite life time.***
        /// <summary>
        /// Counts frames while IsGrazed is set, and on the 11th frame it resets and clears
        /// IsGrazed.
        /// </summary>
        private int grazeTimer;

        /// <summary>
        /// These are scale factors that get copied into X_Scale and Y_Scale, not pixel sizes.
        /// </summary>
        protected float initialWidth = 1.0f,
            initialHeight = 1.0f;
        protected float finalWidth = 1.0f,
            finalHeight = 1.0f;

        #region Constructors
        /// <summary>
        /// Lets subclasses skip the full constructor and call Initialize themselves.
        /// </summary>
        protected Laser() : base() { }
        public Laser(GraphicsHelper graphics,
                   BulletColor color,
                   bool thinType,
                   float initialWidth,
                   float initialHeight,
                   float finalWidth,
                   float finalHeight,
                   int lifeTime, int growTime, int warmupTime)
        {
            Initialize(graphics, color, thinType, initialWidth, initialHeight, finalWidth, finalHeight, lifeTime, growTime, warmupTime);

        }

        public void Initialize(GraphicsHelper graphics,
                   BulletColor color,
                   bool thinType,
                   float initialWidth,
                   float initialHeight,
                   float finalWidth,
                   float finalHeight,
                   int lifeTime, int growTime, int warmupTime)
        {
            Initialize(graphics);          
            this.initialWidth = initialWidth;
            this.initialHeight = initialHeight;
            this.finalWidth = finalWidth;
            this.finalHeight = finalHeight;
            this.lifeTime = lifeTime;
            this.growTime = growTime;
            this.warmupTime = warmupTime;
            this.BulletColor = color;


            // The thick set has no Yellow or Lilac texture, so those colors fall through to the
            // red default.
            if(!thinType)
            {
                switch (BulletColor)
                {
                    case BulletColor.Default:
                    case BulletColor.Red: TextureName = "Bullet/laser_red.png"; break;
                    case BulletColor.White: TextureName = "Bullet/laser_white.png"; break;
                    case BulletColor.Green: TextureName = "Bullet/laser_green.png"; break;
                    case BulletColor.Purple: TextureName = "Bullet/laser_purple.png"; break;
                    default: TextureName = "Bullet/laser_red.png"; break;
                }
            }
            else
            {
                switch (BulletColor)
                {
                    case BulletColor.Default:
                    case BulletColor.Red: TextureName = "Bullet/laser2_red.png"; break;
                    case BulletColor.White: TextureName = "Bullet/laser2_white.png"; break;
                    case BulletColor.Purple: TextureName = "Bullet/laser2_purple.png"; break;
                    case BulletColor.Green: TextureName = "Bullet/laser2_green.png"; break;
                    case BulletColor.Yellow: TextureName = "Bullet/laser2_yellow.png"; break;
                    case BulletColor.Lilac: TextureName = "Bullet/laser2_lilac.png"; break;
                    default: TextureName = "Bullet/laser2_red.png"; break;
                }
            }
            
            // The origin sits at the horizontal middle, 14 px above the bottom of the 700 px
            // source, so the beam extends toward negative y, and the collision shapes below use
            // negative y to match.
            Ox = (128 / 2);
            Oy = (700 - 14);
            SpriteBlendType = BlendTypes.Add;

            SourceRectangle = new Rectangle(0, 0, 127, 700);

            // CollRectangle.CheckIntersect multiplies its corners by the x and y scale it is
            // given, so these shapes are the unscaled size.
            collisionGeometry = new List<IGeometry>();

            if(thinType)
            {
                collisionGeometry.Add(new CollRectangle(-17.0f, -195.0f, 17.0f, -477.0f));  // Collision rectangle in the middle of the laser
                collisionGeometry.Add(new CollEllipse(0.0f, -175.0f, 18.0f, 170.0f)); // First ellipse at the laser origin
                collisionGeometry.Add(new CollEllipse(0.0f, -505.0f, 18.0f, 170.0f)); // Second ellipse at the laser opposite end
            }
            else
            {
                collisionGeometry.Add(new CollRectangle(-15.0f, -195.0f, 15.0f, -477.0f));  // Collision rectangle in the middle of the laser
                collisionGeometry.Add(new CollEllipse(0.0f, -191.0f, 16.0f, 117.0f)); // First ellipse at the laser origin
                collisionGeometry.Add(new CollEllipse(0.0f, -481.0f, 16.0f, 117.0f)); // Second ellipse at the laser opposite end
            }

            Face_Move_Dir = true;
            UseBoundingBox = false;
            X_Scale = initialWidth;
            Y_Scale = initialHeight;
        }
        #endregion

        public void SetOriginAtEnd()
        {
            this.Oy = 14f;

            // This needs the list that Initialize creates. The new shapes lie at positive y to
            // match an origin near the top of the sprite, and they use the 15/16-wide sizes
            // whichever style was chosen.
            this.collisionGeometry.Clear();
            collisionGeometry.Add(new CollRectangle(-15.0f, 175.0f, 15.0f, 507.0f));  // Collision rectangle in the middle of the laser
            collisionGeometry.Add(new CollEllipse(0.0f, 171.0f, 16.0f, 117.0f)); // First ellipse at the laser origin
            collisionGeometry.Add(new CollEllipse(0.0f, 547.0f, 16.0f, 117.0f)); // Second ellipse at the laser opposite end
            // This is the full scaled length of the sprite, so finalHeight 1 gives 700.
            this.OutOfBoundsMargin = this.finalHeight * this.SourceRectangle.Height;
        }

        public override void Update()
        {
            base.Update();

            // Growth waits for warmup to reach zero, but lifeTime below counts down from the first
            // frame, so the warmup frames are part of the lifetime.
            if (warmupTime > 0)
                warmupTime--;
            else if (this.X_Scale < this.finalWidth || this.Y_Scale < this.finalHeight)
            {
                // Each frame adds an even step. For Laser_Enm_Ama the width goes from 0.025 to 0.1
                // over 30 frames, adding 0.0025 per frame, and a height of 1 to 1 adds nothing.
                // The check comes before the add, so the last step can overshoot the final size
                // slightly.
                this.X_Scale += (finalWidth-initialWidth) / (float)growTime;
                this.Y_Scale += (finalHeight - initialHeight) / (float)growTime;        
            }

            // A lifeTime of -1 never counts down and never equals zero, so that laser never fades.
            // At zero, Opacity drops by 8 each frame and the laser is disposed once Opacity is at
            // or below zero.
            if (lifeTime > 0) lifeTime--;
            if (lifeTime == 0)
            {
                Opacity -= 8;
                if (Opacity <= 0) Dispose();
            }

            if (IsGrazed)
            {
                grazeTimer++;
                if (grazeTimer > 10)
                {
                    grazeTimer = 0;
                    IsGrazed = false;
                }
            }
        }

        override public DALBEREN.Call.Structures.Geom.CollisionResult CheckCollision(DALBEREN.Call.Structures.Geom.CollCircle playerHit)
        {
            // No hit or graze is reported during warmup or the fade-out; otherwise the base check
            // applies.
            if (warmupTime > 0 || lifeTime == 0)
                return DALBEREN.Call.Structures.Geom.CollisionResult.None;

            return base.CheckCollision(playerHit);
        }
    }

    class Laser_Enm_Ama : Laser
    {
        SoundHelper sound;
        public Laser_Enm_Ama(GraphicsHelper graphics, SoundHelper sound)
        {
            this.sound = sound;
            // Builds a thin red beam with width scale 0.025 to 0.1 and height 1, a lifetime of 420
            // frames, and growth over 30 frames after a 60-frame warmup.
            this.Initialize(graphics, BulletColor.Red, true, 0.025f, 1f, 0.1f, 1f, 420, 30, 60);
        }

        int timer;
        float speed;
        public override void Update()
        {
            base.Update();

            timer += 1;
            float amt = 0.125f;

            // Speed is in degrees per frame and moves by amt/15 per frame toward each phase's
            // limit. It rises to 0.125 from frame 61, falls back to 0 after 150, drops to -0.125
            // after 210, and returns to 0 after 360, so the beam swings one way and then back.
            if (timer > 360)
                speed = Math.Min(speed + amt / 15, 0);

            else if (timer > 210)
                speed = Math.Max(speed - amt / 15, -amt);

            else if (timer > 150)
                speed = Math.Max(speed - amt / 15, 0);

            else if (timer > 60)
                speed = Math.Min(speed + amt / 15, amt);

            // Frame 60 is where warmup has just reached zero, and frame 210 is where the reverse
            // swing starts.
            if (timer == 60 || timer == 210)
                sound.PlaySound(Constants.SND_LASER1);

            BulletAngle += Utilities.Tools.DegToRad(speed);
        }
    }
}
