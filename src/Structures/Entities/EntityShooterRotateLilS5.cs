/*
 * A rotating shooter whose rotation centre follows the player, taking the player's position as its
 * origin on every update.
 */
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Structures.Entities {
    class EntityShooterRotateLilS5 : EntityShooterRotate {
        Player player;
        public EntityShooterRotateLilS5(GraphicsHelper graphics, SoundHelper sound, float x, float y, float initialAngle, float radius, float speed, Player player) {
            Initialize(graphics, sound, x, y, initialAngle, radius, speed, player);
        }
        protected void Initialize(GraphicsHelper graphics, SoundHelper sound, float x, float y, float initialAngle, float radius, float speed, Player player) {
            base.Initialize(graphics, sound, x, y, initialAngle, radius, speed, true);
            this.player = player;
        }
        public override void Update() {
            // The origin is moved before base.Update runs, so this update's rotation uses the
            // player's current position rather than last frame's.
            this.originX = player.X;
            this.originY = player.Y;
            base.Update();
        }
    }
}
