/*
 * An additive laser that follows the player at a fixed offset, keeps a 20-entry trail of its past
 * positions, and draws each trail point as a column of stacked segments reaching the top of the
 * screen. Enemy hits are only evaluated on every third collision check, and damage alternates so
 * that every fourth evaluated hit deals 7 instead of 6. Calling FadeOut starts a gradual opacity
 * drop that ends with the laser being disposed.
 */
namespace DALBEREN.Call.Structures.Bullets
{
    using Microsoft.Xna.Framework;
    using DALBEREN.Call;
    using DALBEREN.Call.Core;
    using DALBEREN.Call.Structures.Entities;
    using DALBEREN.Call.Structures.Geom;
    using DALBEREN.Call.Utilities;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class Bullet_Mau_P : Bullet
    {
        /// <summary>
        /// Counts down collision checks; a hit is only evaluated when it reaches zero, after which
        /// it resets to 3.
        /// </summary>
        private int collisionTimer;
        /// <summary>
        /// Counts evaluated hits and is used to choose the heavier damage value.
        /// </summary>
        private int damageTimer;
        private bool isFadingOut;
        /// <summary>
        /// Multiplier applied to every drawn opacity; when fading it falls by 0.05 per frame, so it
        /// reaches zero after 20 frames.
        /// </summary>
        private float laserOpacityFactor = 1f;
        /// <summary>
        /// Queues of past X and Y positions, oldest first, created on the first Update.
        /// </summary>
        private Queue<float> oldXCoordQueue;
        private Queue<float> oldYCoordQueue;
        private Player player;
        private float offsetX;
        private float offsetY;

        public Bullet_Mau_P(GraphicsHelper graphics, Player player, float offsetX, float offsetY)
        {
            base.Initialize(graphics);
            base.SpriteBlendType = BlendTypes.Add;
            this.player = player;
            this.offsetX = offsetX;
            this.offsetY = offsetY;
            base.Unwipable = true;
            base.UseBoundingBox = false;
            base.Damage = 6;
        }

        public override CollisionResult CheckCollisionEnemy(CollRectangle enemyHit)
        {
            // On the first call the timer goes from 0 to -1, so that check is evaluated at once;
            // after that, one check in three is evaluated. damageTimer 1 gives 7, values 2 to 4
            // give 6, and 5 gives 7 again.
            this.collisionTimer--;
            if (this.collisionTimer <= 0)
            {
                this.collisionTimer = 3;
                this.damageTimer++;
                if ((this.damageTimer % 4) == 1)
                {
                    base.Damage = 7;
                }
                else
                {
                    base.Damage = 6;
                }
                return base.CheckCollisionEnemy(enemyHit);
            }
            return CollisionResult.None;
        }

        public void FadeOut()
        {
            this.isFadingOut = true;
        }

        public override void Update()
        {
            // The laser snaps to the player every frame; with a null player it stays where it is.
            if (this.player != null)
            {
                base.X = this.player.X + this.offsetX;
                base.Y = this.player.Y + this.offsetY;
            }
            if (this.isFadingOut)
            {
                this.laserOpacityFactor -= 0.05f;
                if (this.laserOpacityFactor <= 0f)
                {
                    // There is no return after Dispose, so the rest of Update still runs on this
                    // frame.
                    base.Dispose();
                }
            }
            // The trail is seeded with 20 copies of the current position, so it starts collapsed
            // on the laser.
            if (this.oldXCoordQueue == null)
            {
                this.oldXCoordQueue = new Queue<float>();
                this.oldYCoordQueue = new Queue<float>();
                for (int i = 0; i < 20; i++)
                {
                    this.oldXCoordQueue.Enqueue(base.X);
                    this.oldYCoordQueue.Enqueue(base.Y);
                }
            }
            // Enqueuing before dequeuing keeps each queue at exactly 20 entries.
            this.oldXCoordQueue.Enqueue(base.X);
            this.oldYCoordQueue.Enqueue(base.Y);
            this.oldXCoordQueue.Dequeue();
            this.oldYCoordQueue.Dequeue();
        }

        public override void Draw()
        {
            // Draw needs Update to have run at least once, because the queues are only created
            // there.
            Queue<float>.Enumerator enumerator = this.oldXCoordQueue.GetEnumerator();
            Queue<float>.Enumerator enumerator2 = this.oldYCoordQueue.GetEnumerator();
            float x = base.X;
            float y = base.Y;
            float oy = base.Oy;
            Rectangle sourceRectangle = base.SourceRectangle;
            // Alpha rises by 4 per trail point from oldest to newest: 10, 14, … up to 78 at point
            // 17. After that point it becomes 82, which is at least 80, so it jumps to 200. The
            // two newest points are therefore drawn at 200 × 0.6 = 120 when fully visible.
            int alpha = 10;
            while (enumerator.MoveNext() && enumerator2.MoveNext())
            {
                base.X = enumerator.Current;
                base.Y = enumerator2.Current;
                base.Opacity = (int) ((alpha * this.laserOpacityFactor) * 0.6f);
                base.Draw();
                // Above each trail point, 37x25 segments start 45 units higher and step up by 25
                // until Y is 0 or less. The do-while always draws at least one segment.
                base.Y -= 45f;
                base.Oy = 25f;
                base.SourceRectangle = new Rectangle(0, 0, 0x25, 0x19);
                do
                {
                    base.Opacity = (int) ((alpha * this.laserOpacityFactor) * 0.6f);
                    base.Draw();
                    base.Y -= 25f;
                }
                while (base.Y > 0f);
                alpha += 4;
                if (alpha >= 80)
                {
                    alpha = 200;
                }
                // Restores the real position, origin and frame, so the sprite's state after Draw
                // matches its state before Draw.
                base.SourceRectangle = sourceRectangle;
                base.X = x;
                base.Y = y;
                base.Oy = oy;
            }
        }
    }
}
