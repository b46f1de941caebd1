/*
 * A spinning circle that grows from half scale and emits two EntityEnemyFire entities every frame
 * at opposite points inside its rim. It fades over its last frames and disposes itself after 60
 * frames.
 */
namespace DALBEREN.Call.Structures.Entities
{
    using DALBEREN.Call.Core;
    using static DALBEREN.Call.Core.GameSprite;
    using DALBEREN.Call.Utilities;
    using System;
    using System.Runtime.CompilerServices;

    internal class EntityWipeSmall : GameEntity
    {
        private int lifeTimer;

        public EntityWipeSmall(GraphicsHelper graphics, SoundHelper sound, RegisterEntityMethod reg, float x, float y)
        {
            base.Initialize(graphics, sound);
            base.RegisterEntity = reg;
            base.X = x;
            base.Y = y;
            base.TextureName = "Entities/Circle_wipe.png";
            base.SetAnimation(0x100, 0x100, 1, 1, 1, 0, LoopTypes.NoLoop);
            base.Ox = 128f;
            base.Oy = 128f;
            base.X_Scale = 0.5f;
            base.Y_Scale = 0.5f;
            this.lifeTimer = 60;
            base.DrawPriority = EntityDrawPriority.BeforePlayer;
        }

        public override void Update()
        {
            base.Update();
            base.Angle -= Tools.DegToRad(8f);
            // Scale grows about 0.0117 per frame, which is 0.7 over 60 frames, taking it from 0.5
            // toward 1.2.
            if (base.X_Scale < 1.2)
            {
                base.X_Scale += 0.01166667f;
                base.Y_Scale += 0.01166667f;
            }
            this.lifeTimer--;
            // After the decrement, values 59 to 10 (50 frames) emit fire, values 9 to 1 fade
            // linearly, and 0 disposes. For example, 5 gives 5 × 255 / 10 = 127.
            if (this.lifeTimer == 0)
            {
                base.Dispose();
            }
            else if (this.lifeTimer < 10)
            {
                base.Opacity = (this.lifeTimer * 0xff) / 10;
            }
            else
            {
                // The fire is placed at 80% of the circle's scaled radius (256 times X_Scale,
                // halved), at the current angle and at the angle plus π. The two sources sit on
                // opposite sides and turn with the circle by 8 degrees per frame.
                base.RegisterEntity(new EntityEnemyFire(this.graphics, base.sound, base.X + (((base.X_Scale * 256f) * 0.8f) / 2f) * ((float) Math.Sin((double) base.Angle)), base.Y - (((base.X_Scale * 256f) * 0.8f) / 2f) * ((float) Math.Cos((double) base.Angle))));
                base.RegisterEntity(new EntityEnemyFire(this.graphics, base.sound, base.X + (((base.X_Scale * 256f) * 0.8f) / 2f) * ((float) Math.Sin(base.Angle + 3.1415926535897931)), base.Y - (((base.X_Scale * 256f) * 0.8f) / 2f) * ((float) Math.Cos(base.Angle + 3.1415926535897931))));
            }
        }
    }
}
