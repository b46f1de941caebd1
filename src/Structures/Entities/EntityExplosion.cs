/*
 * An additive burst centred on a point that grows from zero scale, fades once it is large, and
 * then disposes itself.
 */
namespace DALBEREN.Call.Structures.Entities
{
    using DALBEREN.Call.Core;
    using System.Runtime.CompilerServices;

    internal class EntityExplosion : GameEntity
    {
        public EntityExplosion(GraphicsHelper graphics, SoundHelper sound, float x, float y)
        {
            this.Initialize(graphics, sound, x, y);
        }

        private void Initialize(GraphicsHelper graphics, SoundHelper sound, float x, float y)
        {
            base.Initialize(graphics, sound);
            base.X = x;
            base.Y = y;
            base.TextureName = "Entities/Anim_Explosion.png";
            base.Ox = 128f;
            base.Oy = 128f;
            base.SetAnimation(0x100, 0x100, 1, 1, 1, 0, LoopTypes.NoLoop);
            base.Opacity = 0xff;
            base.X_Scale = 0f;
            base.Y_Scale = 0f;
            base.SpriteBlendType = BlendTypes.Add;
            base.DrawPriority = EntityDrawPriority.BeforePlayer;
        }

        public override void Update()
        {
            base.Update();
            // Scale grows 0.03 per frame and passes 0.75 after about 26 frames. From then on
            // opacity falls by 8 per frame from 255, reaching zero or below roughly 32 frames
            // later, close to 58 frames in all.
            base.X_Scale += 0.03f;
            base.Y_Scale += 0.03f;
            if (base.X_Scale > 0.75f)
            {
                base.Opacity -= 8;
            }
            if (base.Opacity <= 0)
            {
                base.Dispose();
            }
        }
    }
}
