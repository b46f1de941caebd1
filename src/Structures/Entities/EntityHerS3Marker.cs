/*
 * Drives a one-off marker sprite through a timed life: it blinks for its first 90 updates, then
 * holds fully visible, and from update 181 fades out and disposes itself.
 */
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Structures.Entities {
    class EntityHerS3Marker : GameEntity {
        int lifeTimer;
        public EntityHerS3Marker() {
        }
        public EntityHerS3Marker(GraphicsHelper graphics, SoundHelper sound, float x, float y) {
            Initialize(graphics, sound, x, y);
        }
        protected virtual void Initialize(GraphicsHelper graphics, SoundHelper sound, float x, float y) {
            base.Initialize(graphics, sound);
            this.X = x;
            this.Y = y;
            this.TextureName = "Entities/Circle_hers3.png";
            // The origin is half of the 96 by 96 frame, so the sprite is centred on X and Y.
            this.Ox = 48f;
            this.Oy = 48f;
            SetAnimation(96, 96, 1, 1, 1, 0, LoopTypes.NoLoop);
            this.Opacity = 255;
            this.SpriteBlendType = BlendTypes.Add;
            this.DrawPriority = EntityDrawPriority.BeforePlayer;
        }
        public override void Update() {
            base.Update();
            lifeTimer++;
            if (lifeTimer < 90) {
                // Shows for 5 updates, then hides for 5 (a 10-update period); at update 89 it is
                // hidden.
                this.Opacity = lifeTimer % 10 < 5 ? 255 : 0;
                return;
            }
            // Restores full opacity, because the last blink step left the sprite hidden.
            if (lifeTimer == 90) {
                this.Opacity = 255;
            }
            if (lifeTimer > 180) {
                // Starting from 255, 64 steps reach -1, so disposal happens at update 244.
                this.Opacity -= 4;
                if (this.Opacity <= 0) {
                    Dispose();
                }
            }
        }
    }
}
