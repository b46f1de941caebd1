/*
 * A homing bullet that spins its sprite 8 degrees per frame. For up to 240 frames, while its
 * target exists and CanHit is true, it turns its travel angle 2 degrees per frame toward the
 * target along the shorter way round. After that it keeps flying straight.
 */
using System;
using DALBEREN.Call.Core;
using DALBEREN.Call.Utilities;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Structures.Geom;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Structures.Enemies;
namespace DALBEREN.Call.Structures.Bullets
{
    class Bullet_Lin_P : Bullet
    {
        Enemy target;
        int homeTimeLeft;

        public Bullet_Lin_P(GraphicsHelper graphics, Enemy target)
        {
            Initialize(graphics);

            this.target = target;

            // 60 * 4 = 240 Update calls of steering.
            this.homeTimeLeft = 60 * 4;
        }

        public override void Update()
        {
            base.Update();

            this.Angle += Tools.DegToRad(8.0f);

            homeTimeLeft--;

            if (this.target != null && this.target.CanHit && this.homeTimeLeft > 0)
            {
                // Both angles are wrapped into one turn, so they can be compared directly.
                float getAngle = Tools.Mod(this.BulletAngle, (float)Math.PI * 2);
                float angleToEnemy = Tools.Mod(Tools.GetAngle(this.X, this.Y, this.target.X, this.target.Y), (float)Math.PI * 2);

                if (getAngle == angleToEnemy)
                    return;

                bool turnClockwise;
                // If the raw gap is more than half a turn, the shorter path crosses the 0/2π seam
                // and the turn direction flips. Example: heading 350°, target 10°. The difference
                // is −340°, its magnitude exceeds 180°, and −340 < 0 gives turnClockwise, so the
                // angle grows by 2° toward 360/0.
                if (Math.Abs(getAngle - angleToEnemy) > Math.PI)
                {
                    turnClockwise = ((angleToEnemy - getAngle) < 0);
                }
                else
                {
                    turnClockwise = ((angleToEnemy - getAngle) > 0);
                }

                // A fixed 2-degree step per frame, so the bullet can swing back and forth across
                // the target angle instead of landing on it.
                this.BulletAngle += Tools.DegToRad(2) * (turnClockwise ? 1 : -1);
            }
        }
    }
}
