/*
 * Holds a red laser at its spawn point, offset along its line by one of two distances, and after
 * 60 updates turns it a little each update, with inside and outside lasers turning opposite ways.
 */
using Microsoft.Xna.Framework;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Bullets
{
    internal class Laser_RR_Cross : Laser
    {
        private bool isInside;
        private float originX;
        private float originY;
        private int timer;

        public Laser_RR_Cross(GraphicsHelper graphics, float x, float y, bool isInside)
        {
            this.Initialize(graphics, BulletColor.Red, true, 0.1f, 0.28f, 0.33f, 0.28f, -1, 15, 60);
            this.Unwipable = true;
            this.X = x;
            this.Y = y;
            this.originX = x;
            this.originY = y;
            this.isInside = isInside;
        }

        public override void Update()
        {
            base.Update();
            // Restoring the stored spawn point before Displace keeps the offset from adding up
            // from one update to the next.
            this.X = this.originX;
            this.Y = this.originY;
            if (this.isInside)
            {
                this.Displace(-50.0f);
            }
            else
            {
                this.Displace(120.0f);
            }
            this.timer++;
            // The counter reaches 60 on the sixtieth update, so the angle stays fixed until then.
            if (this.timer < 60)
            {
                return;
            }
            float perTick =
                Tools.DegToRad(Tools.SwitchForDifficulty(0.24f, 0.27f, 0.3f));
            // The turn per update is 0.24, 0.27 or 0.3 degrees, chosen by difficulty.
            if (this.isInside)
            {
                BulletAngle += perTick;
            }
            else
            {
                BulletAngle -= perTick;
            }
        }
    }
}
