/*
 * A full-screen white sprite drawn after the player that starts fully opaque, loses 5 opacity per
 * update and disposes itself when opacity reaches zero.
 */
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Structures.Entities
{
    class EntityScreenFlash : GameEntity
    {
        public EntityScreenFlash(GraphicsHelper graphics, SoundHelper sound)
        {
            Initialize(graphics, sound);
            X = 0; Y = 0;
            SetAnimation(380, 440, 1, 1, 1, 0, LoopTypes.Loop);
            Ox = 0; Oy = 0;
            TextureName = "UI/white_full.jpg";
            Opacity = 255;
            SpriteBlendType = BlendTypes.Default;
            DrawPriority = EntityDrawPriority.AfterPlayer;
        }

        public override void Update()
        {
            base.Update();
            Opacity -= 5;
            // The equality test works because 255 minus 5 per step lands exactly on 0 after 51
            // steps.
            if (Opacity == 0) Dispose();
        }
    }
}
