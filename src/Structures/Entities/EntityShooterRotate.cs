/*
 * Moves a glowing marker straight out from a start point and then circles that point. While
 * movingToEdge is set, it steps speed units per frame along initialAngle. Once it is farther than
 * radius from the start, it switches to sitting on the circle at currentAngle, which then advances
 * each frame. The switch and the first placement on the circle happen in the same Update.
 */
using System;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Core;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Entities
{
    class EntityShooterRotate : GameEntity
    {
        protected float currentAngle = 0;
        protected bool movingToEdge = false;
        protected float originX;
        protected float originY;
        protected float initialAngle;
        protected float radius;
        protected float speed;
        protected bool isClockwise;

        public float CurrentAngle { get { return currentAngle; } }

        /// <summary>
        /// Leaves all state unset until the protected Initialize is called.
        /// </summary>
        public EntityShooterRotate() {}

        public EntityShooterRotate(GraphicsHelper graphics, SoundHelper sound, float x, float y, float initialAngle, float radius, float speed, bool isClockwise)
        {
            Initialize(graphics, sound, x, y, initialAngle, radius, speed, isClockwise);
        }

        protected virtual void Initialize(GraphicsHelper graphics, SoundHelper sound, float x, float y, float initialAngle, float radius, float speed, bool isClockwise)
        {
            base.Initialize(graphics, sound);

            X = x;
            Y = y;
            originX = x;
            originY = y;
            this.initialAngle = initialAngle;
            this.radius = radius;
            movingToEdge = true;
            currentAngle = initialAngle;
            this.speed = speed;
            this.isClockwise = isClockwise;

            TextureName = @"Entities/Circle_effect2.png";
            Ox = 34.5f;
            Oy = 34.5f;
            SetAnimation(69, 69, 1, 1, 1, 0, LoopTypes.NoLoop);

            // Set draw params
            Opacity = 160;
            SpriteBlendType = BlendTypes.Add;

            // Set draw priority
            DrawPriority = EntityDrawPriority.BeforePlayer;
        }

        public override void Update()
        {
            base.Update();
            Angle += 0.1f;
            if (movingToEdge)
            {
                // sin(π−a) equals sin a and cos(π−a) equals −cos a, so angle 0 heads up the screen
                // and π/2 heads right, with Y growing downward.
                X += speed * (float)Math.Sin(MathHelper.Pi - initialAngle);
                Y += speed * (float)Math.Cos(MathHelper.Pi - initialAngle);

                if (Tools.GetDistance(X, Y, originX, originY) > radius)
                {
                    movingToEdge = false;
                }
            }
            // This is not an else, so on the frame the edge is crossed the entity snaps onto the
            // circle at once, in the direction it travelled out along.
            if (!movingToEdge)
            {
                X = originX + radius * (float)Math.Sin(MathHelper.Pi - currentAngle);
                Y = originY + radius * (float)Math.Cos(MathHelper.Pi - currentAngle);
                // Dividing by radius makes each frame's arc length equal speed; for example, speed
                // 4 and radius 100 turn 0.04 radians per frame, about 157 frames a lap. A positive
                // step turns clockwise on screen, and currentAngle is never wrapped.
                currentAngle += speed / radius * (isClockwise ? 1 : -1);
            }
        }
    }
}
