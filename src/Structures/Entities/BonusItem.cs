/*
 * A point item that stays still for 10 frames and then moves 10 units per frame toward the player.
 * It carries a flag, set at construction and only readable outside the class, that says whether it
 * increases wipe.
 */
namespace DALBEREN.Call.Structures.Entities
{
    using DALBEREN.Call.Core;
    using DALBEREN.Call.Utilities;
    using System;
    using System.Runtime.CompilerServices;

    internal class BonusItem : GameEntity
    {
        protected Player player;
        private int timer;

        public BonusItem(GraphicsHelper graphics, SoundHelper sound, Player player, bool increasesWipe)
        {
            this.Initialize(graphics, sound, player, increasesWipe);
        }

        public void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, bool increasesWipe)
        {
            base.Initialize(graphics, sound);
            this.player = player;
            this.timer = 10;
            base.TextureName = "Entities/Point.png";
            base.SetAnimation(8, 10, 1, 1, 1, 0, LoopTypes.NoLoop);
            // Sets the origin at the centre, rounding up for odd sizes; for example, a width of 9
            // gives 5.
            base.Ox = (base.SourceRectangle.Width + 1) / 2;
            base.Oy = (base.SourceRectangle.Height + 1) / 2;
            this.IncreasesWipe = increasesWipe;
        }

        public override void Update()
        {
            base.Update();
            this.timer--;
            if (this.timer <= 0)
            {
                float angle = Tools.GetAngle(base.X, base.Y, this.player.X, this.player.Y);
                // Steps 10 units toward the player; angle 0 moves toward negative Y because Y is
                // reduced by the cosine. The player must be non-null once the delay ends.
                base.X += 10f * ((float) Math.Sin((double) angle));
                base.Y -= 10f * ((float) Math.Cos((double) angle));
            }
        }

        public bool IncreasesWipe { get; private set; }
    }
}
