/*
 * A large blue bullet waits a set number of frames, then moves at speed 3 along its angle. Each
 * frame it is within 25 units of the 0–380 by 0–440 bounds, it passes itself, that side and a
 * running count to the caller's callback.
 */
namespace DALBEREN.Call.Structures.Bullets
{
    public class Bullet_Lil_Tsu : Bullet
    {
        /// <summary>
        /// Movement starts only on the Update where this reaches exactly zero, so waitTime must be
        /// positive; for example, 30 starts movement on the 30th call.
        /// </summary>
        private int waitTimer;
        /// <summary>
        /// The callback sees the count before it is incremented, so the first call gets 0.
        /// </summary>
        private int callbackCounter;
        private bool isMoving;
        public delegate void BulletLilTsuCallback(Bullet_Lil_Tsu b, Directions dir, int counter);
        private BulletLilTsuCallback callback;

        public enum Directions
        {
            Top,
            Left,
            Bottom,
            Right
        }

        public Bullet_Lil_Tsu(Core.GraphicsHelper graphics, int waitTime, float angle, BulletLilTsuCallback callback)
        {
            Initialize(graphics);
            this.callback = callback;

            waitTimer = waitTime;
            SetType(BulletTypes.Huge, BulletColor.Blue);
            BulletAngle = angle;
        }

        public override void Update()
        {
            base.Update();

            waitTimer--;
            if (waitTimer == 0)
            {
                isMoving = true;
                Speed = 3.0f;
            }

            int margin = 25;

            if (isMoving)
            {
                // Edges are tested left, top, right, bottom, and each hit returns. At most one
                // callback fires per frame, a corner reports Left, and the call repeats every
                // frame the bullet stays inside the margin.
                if (X < margin)
                {
                    callback(this, Directions.Left, callbackCounter);
                    callbackCounter++;
                    return;
                }
                if (Y < margin)
                {
                    callback(this, Directions.Top, callbackCounter);
                    callbackCounter++;
                    return;
                }
                if (X > 380 - margin)
                {
                    callback(this, Directions.Right, callbackCounter);
                    callbackCounter++;
                    return;
                }
                if (Y > 440 - margin)
                {
                    callback(this, Directions.Bottom, callbackCounter);
                    callbackCounter++;
                }
            }
        }
    }
}
