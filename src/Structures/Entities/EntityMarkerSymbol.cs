/*
 * A one-shot additive circle flash. It starts at triple size and spins while it shrinks each
 * frame, fades once it drops below normal size, and then disposes itself.
 */
namespace DALBEREN.Call.Structures.Entities
{
    using DALBEREN.Call.Core;
    using DALBEREN.Call.Structures;
    using DALBEREN.Call.Utilities;
    using Microsoft.Xna.Framework.Graphics;

    class EntityMarkerSymbol : GameEntity
    {
        public EntityMarkerSymbol(GraphicsHelper graphics, SoundHelper sound, float x, float y)
        {
            Initialize(graphics, sound, x, y);
        }

        private void Initialize(GraphicsHelper graphics, SoundHelper sound, float x, float y)
        {
            base.Initialize(graphics, sound);

            X = x;
            Y = y;

            TextureName = @"Entities/Circle_effect.png";
            // The origin sits near the centre of the 205 by 205 frame, so scaling and rotation
            // pivot around the middle.
            Ox = 103f;
            Oy = 103f;
            SetAnimation(205, 205, 1, 1, 1, 0, LoopTypes.NoLoop);

            // Set draw params
            Opacity = 255;
            X_Scale = 3;
            Y_Scale = 3;
            SpriteBlendType = BlendTypes.Add;

            // Set draw priority
            DrawPriority = EntityDrawPriority.BeforePlayer;
        }

        public override void Update()
        {
            base.Update();
            X_Scale -= 0.08f;
            Y_Scale -= 0.08f;
            Angle += 0.1f;
            // Starting from scale 3 and shrinking 0.08 per frame, the fade begins after about 25
            // updates and disposal comes near update 37, so opacity drops by roughly 240 before
            // the entity goes.
            if (X_Scale < 1) Opacity -= 20;
            if (X_Scale <= 0.1) Dispose();
        }
    }
}
