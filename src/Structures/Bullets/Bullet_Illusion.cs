/*
 * A bullet that blinks between a solid, hittable phase and a faint, harmless phase on a 270-frame
 * cycle, with offset shifting the phase.
 */
using Microsoft.Xna.Framework;
using DALBEREN.Call.Core;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Structures.Geom;

namespace DALBEREN.Call.Structures.Bullets
{
    class Bullet_Illusion : Bullet
    {
        int offset, timer;
        public Bullet_Illusion(GraphicsHelper graphics, int offset)
        {
            Initialize(graphics);
            this.offset = offset;
            this.timer = 0;
        }

        public override void Update()
        {
            base.Update();

            int onTime = 90;
            int offTime = 180;
            timer++;
            // With offset 0, timer 61 gives 1 and the bullet is solid, while timer 152 gives 92
            // and it is faint. Before timer reaches 60 minus offset the remainder is negative, so
            // the bullet stays solid.
            if ((timer - 60 + offset) % (onTime + offTime) > onTime)
            {
                CanHit = false;
                Opacity = 48;
            }
            else
            {
                CanHit = true;
                Opacity = 255;
            }                
        }
    }
}
