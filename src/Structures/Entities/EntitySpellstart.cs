/*
 * An additive ring that follows an enemy and turns every frame, fading in while its life timer is
 * positive, then fading out and disposing itself. The primary variant starts larger, reaches
 * higher opacity, and turns in the opposite direction to the other variant. Both grow slowly for
 * as long as they exist.
 */
namespace DALBEREN.Call.Structures.Entities
{
    using DALBEREN.Call;
    using DALBEREN.Call.Core;
    using System;

    internal class EntitySpellstart : GameEntity
    {
        private Enemy enemy;
        private int lifeTimer;
        private bool primaryEntity;

        public EntitySpellstart(GraphicsHelper graphics, SoundHelper sound, Enemy enemy, bool primaryEntity)
        {
            this.Initialize(graphics, sound, enemy, primaryEntity);
        }

        private void Initialize(GraphicsHelper graphics, SoundHelper sound, Enemy enemy, bool primaryEntity)
        {
            base.Initialize(graphics, sound);
            this.enemy = enemy;
            this.primaryEntity = primaryEntity;
            base.TextureName = "Entities/Eff_Spellstart.png";
            base.Ox = 125f;
            base.Oy = 125f;
            base.SetAnimation(0x100, 0x100, 1, 1, 1, 0, LoopTypes.NoLoop);
            base.Opacity = 0;
            if (primaryEntity)
            {
                base.X_Scale = 2f;
                base.Y_Scale = 2f;
            }
            else
            {
                base.X_Scale = 1.33f;
                base.Y_Scale = 1.33f;
            }
            base.SpriteBlendType = BlendTypes.Add;
            base.DrawPriority = EntityDrawPriority.AfterBullets;
            // Counted down before the test, so the fade-in covers frames 1 to 89.
            this.lifeTimer = 90;
        }

        public override void Update()
        {
            base.Update();
            // The enemy must be non-null, because it is read every frame.
            base.X = this.enemy.X;
            base.Y = this.enemy.Y;
            base.X_Scale += 0.01f;
            base.Y_Scale += 0.01f;
            if (this.primaryEntity)
            {
                base.Angle += 0.01f;
            }
            else
            {
                base.Angle -= 0.01f;
            }
            this.lifeTimer--;
            if (this.lifeTimer > 0)
            {
                // Opacity rises by 20 per frame from 0 and is capped at 180 for the primary ring
                // or 100 for the other, reaching the cap after 9 or 5 frames.
                base.Opacity += 20;
                if (this.primaryEntity)
                {
                    base.Opacity = Math.Min(180, base.Opacity);
                }
                else
                {
                    base.Opacity = Math.Min(100, base.Opacity);
                }
            }
            else
            {
                // Falls by 2 per frame. Both caps are even, so opacity lands exactly on 0 after 90
                // or 50 frames, and the equality test catches it.
                base.Opacity -= 2;
                if (base.Opacity == 0)
                {
                    base.Dispose();
                }
            }
        }
    }
}
