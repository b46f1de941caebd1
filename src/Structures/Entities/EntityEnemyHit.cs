/*
 * A hit flash at a given point: a 32x32 additive animation centred on that point at opacity 128,
 * drawn after the player and set to the DestroyAfter loop type.
 */
namespace DALBEREN.Call.Structures.Entities
{
    using DALBEREN.Call.Core;
    using static DALBEREN.Call.Core.GameSprite;
    using System.Runtime.CompilerServices;

    public class EntityEnemyHit : GameEntity
    {
        public EntityEnemyHit(GraphicsHelper graphics, SoundHelper sound, float x, float y)
        {
            base.Initialize(graphics, sound);
            base.X = x;
            base.Y = y;
            base.TextureName = "Entities/Anim_EnemyHit.png";
            base.SetAnimation(0x20, 0x20, 5, 4, 1, 0, LoopTypes.DestroyAfter);
            base.Ox = 16f;
            base.Oy = 16f;
            base.Opacity = 0x80;
            base.SpriteBlendType = BlendTypes.Add;
            base.DrawPriority = EntityDrawPriority.AfterPlayer;
        }
    }
}
