/*
 * Rotating circle wipe that lives 90 frames. It starts at half scale, turns 8 degrees per frame
 * and grows by 0.025 while under 2, which takes 60 frames. During those first 60 frames it spawns
 * two EntityEnemyFire at opposite points on its rim through the supplied RegisterEntity. In the
 * final 29 frames it grows an extra 0.1 per frame, fades over its last 9 frames and disposes
 * itself when lifeTimer reaches 0.
 */
using System;

using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Entities
{
    class EntityWipeLarge : GameEntity
    {
        private int lifeTimer;

        public EntityWipeLarge(GraphicsHelper graphics, SoundHelper sound, GameSprite.RegisterEntityMethod reg, float x, float y)
        {
            Initialize(graphics, sound);

            RegisterEntity = reg;

            X = x;
            Y = y;

            TextureName = "Entities/Circle_wipe.png";
            SetAnimation(256, 256, 1, 1, 1, 0, LoopTypes.NoLoop);
            Ox = 128;
            Oy = 128;
            X_Scale = 0.5f;
            Y_Scale = 0.5f;

            lifeTimer = 90;

            DrawPriority = EntityDrawPriority.BeforePlayer;
        }

        public override void Update()
        {
            base.Update();

            Angle -= Tools.DegToRad(8);
            if (X_Scale < 2)
            {
                X_Scale += 0.025f;
                Y_Scale += 0.025f;
            }

            lifeTimer--;
            if (lifeTimer == 0)
            {
                Dispose();
                return;
            }
            else if (lifeTimer < 30)
            {
                X_Scale += 0.1f;
                Y_Scale += 0.1f;
                if (lifeTimer < 10)
                {
                    // Integer arithmetic: lifeTimer 9 gives opacity 229, and 1 gives 25.
                    Opacity = (lifeTimer * 255 / 10);
                }
            }
            else
            {
                // Rim radius is 80% of half the 256 px texture, 102.4, times the current scale; Y
                // uses minus cosine, so an angle of 0 places the first fire at the top.
                float con = 256 * 0.8f / 2;
                RegisterEntity.Invoke(new EntityEnemyFire(graphics, sound, X + X_Scale * con * (float)Math.Sin(Angle), Y - X_Scale * con * (float)Math.Cos(Angle)));
                RegisterEntity.Invoke(new EntityEnemyFire(graphics, sound, X + X_Scale * con * (float)Math.Sin(Angle + Math.PI), Y - X_Scale * con * (float)Math.Cos(Angle + Math.PI)));
            }
        }
    }
}
