/*
 * Additive circle effect that first travels straight from its start point to the edge named by
 * initialSide, then circles the 380 by 440 border clockwise on screen forever. Its route is along
 * Top to the right, down Right, along Bottom to the left, then up Left. Each update moves it speed
 * units and clamps it at the limit it crosses. The clamp either ends the approach or hands it to
 * the next side, and any distance left over after the clamp is dropped. It never disposes itself,
 * and CurrentSide lets callers read which side it is on.
 */
using Microsoft.Xna.Framework;

using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Entities
{
    class EntityShooterBorder : GameEntity
    {
        /// <summary>
        /// True during the approach; once the first clamp happens it stays false.
        /// </summary>
        private bool movingToEdge;
        private BorderSide currentSide;

        public BorderSide CurrentSide
        {
            get { return currentSide; }
        }

        private float speed;

        /// <summary>
        /// Order matches the clockwise route: each side passes to the next one in this list, and
        /// Left wraps back to Top.
        /// </summary>
        public enum BorderSide { Top, Right, Bottom, Left }

        /// <summary>
        /// Initializes a new shooter entity that appears at (x,y) on the specified border, and travels to that borders edge.
        /// It then travels along the borders perimeter (Clockwise).
        /// </summary>
        public EntityShooterBorder(GraphicsHelper graphics, SoundHelper sound, float x, float y, BorderSide initialSide, float speed)
        {
            Initialize(graphics, sound, x, y, initialSide, speed);
        }

        /// <summary>
        /// Initializes the sprite.
        /// </summary>
        private void Initialize(GraphicsHelper graphics, SoundHelper sound, float x, float y, BorderSide initialSide, float speed)
        {
            base.Initialize(graphics, sound);

            // Position and border
            this.X = x;
            this.Y = y;
            this.currentSide = initialSide;
            movingToEdge = true;
            this.speed = speed;

            // Animation
            TextureName = @"Entities/Circle_effect2.png";

            Ox = 34.5f;
            Oy = 34.5f;

            SetAnimation(69, 69, 1, 1, 1, 0, LoopTypes.NoLoop);

            Opacity = 160;

            SpriteBlendType = BlendTypes.Add;

            DrawPriority = EntityDrawPriority.BeforePlayer;
        }

        public override void Update()
        {
            base.Update();

            // Animation
            Angle += 0.1f;

            // During the approach each side moves away from the field's interior: Top decreases Y,
            // Bottom increases Y, Left decreases X and Right increases X.
            if (movingToEdge)
            {
                switch (currentSide)
                {
                    case BorderSide.Top:
                        Y -= speed;
                        if (Y < 0)
                        {
                            Y = 0;
                            movingToEdge = false;
                        }
                        break;
                    case BorderSide.Bottom:
                        Y += speed;
                        if (Y > 440)
                        {
                            Y = 440;
                            movingToEdge = false;
                        }
                        break;
                    case BorderSide.Left:
                        X -= speed;
                        if (X < 0)
                        {
                            X = 0;
                            movingToEdge = false;
                        }
                        break;
                    case BorderSide.Right:
                        X += speed;
                        if (X > 380)
                        {
                            X = 380;
                            movingToEdge = false;
                        }
                        break;
                }
            }
            else
            {
                // Along the border, each side moves toward the corner where the next clockwise
                // side begins.
                switch (currentSide)
                {
                    case BorderSide.Top:
                        X += speed;
                        // Example with speed 5: at X 378 on Top the step gives 383, which is
                        // clamped to 380 and switches to Right, so the next update moves Y down by
                        // 5.
                        if (X > 380)
                        {
                            X = 380;
                            currentSide = BorderSide.Right;
                        }
                        break;
                    case BorderSide.Bottom:
                        X -= speed;
                        if (X < 0)
                        {
                            X = 0;
                            currentSide = BorderSide.Left;
                        }
                        break;
                    case BorderSide.Left:
                        Y -= speed;
                        if (Y < 0)
                        {
                            Y = 0;
                            currentSide = BorderSide.Top;
                        }
                        break;
                    case BorderSide.Right:
                        Y += speed;
                        if (Y > 440)
                        {
                            Y = 440;
                            currentSide = BorderSide.Bottom;
                        }
                        break;
                }
            }
        }
    }
}
