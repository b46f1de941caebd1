/*
 * A bullet that, the first time it leaves the play area, is wrapped to the opposite edge instead
 * of being handled normally, and its colour changes to brown. Once no wraps remain, the base
 * out-of-bounds handling applies. The edges are taken as 380 wide and 440 high, extended on each
 * side by the sprite's scaled size plus the margin.
 */
namespace DALBEREN.Call.Structures.Bullets
{
    using DALBEREN.Call.Core;
    using DALBEREN.Call.Utilities;
    using System.Runtime.CompilerServices;

    internal class Bullet_Mirror : Bullet
    {
        /// <summary>
        /// Number of wraps remaining; it starts at 1.
        /// </summary>
        private int mirrorsLeft;

        public Bullet_Mirror(GraphicsHelper graphics)
        {
            base.Initialize(graphics);
            this.mirrorsLeft = 1;
        }

        public override void HandleOutOfBounds()
        {
            if (this.mirrorsLeft > 0)
            {
                this.mirrorsLeft--;
                if (this.mirrorsLeft == 0)
                {
                    base.BulletColor = BulletColor.Brown;
                }
                else
                {
                    base.BulletColor = BulletColor.Black;
                }
                // Only the first matching edge is wrapped. For example, leaving past the left edge
                // puts X just beyond the right edge, so the bullet is placed on the opposite side.
                if (base.X < ((-base.SourceRectangle.Width * base.X_Scale) - this.OutOfBoundsMargin))
                {
                    base.X = (380f + (base.SourceRectangle.Width * base.X_Scale)) + this.OutOfBoundsMargin;
                }
                else if (base.Y < ((-base.SourceRectangle.Height * base.Y_Scale) - this.OutOfBoundsMargin))
                {
                    base.Y = (440f + (base.SourceRectangle.Height * base.Y_Scale)) + this.OutOfBoundsMargin;
                }
                else if (base.X > ((380f + (base.SourceRectangle.Width * base.X_Scale)) + this.OutOfBoundsMargin))
                {
                    base.X = (-base.SourceRectangle.Width * base.X_Scale) - this.OutOfBoundsMargin;
                }
                else if (base.Y > ((440f + (base.SourceRectangle.Height * base.Y_Scale)) + this.OutOfBoundsMargin))
                {
                    base.Y = (-base.SourceRectangle.Height * base.Y_Scale) - this.OutOfBoundsMargin;
                }
            }
            else
            {
                base.HandleOutOfBounds();
            }
        }
    }
}
