using System;

using Microsoft.Xna.Framework;

namespace DALBEREN.Call.Structures.Geom
{
    /// <summary>
    /// Represents an axis-aligned rectangle for collision checking.
    /// </summary>
    public class CollRectangle : IGeometry
    {
        /// <summary>x1 coordinate</summary>
        public float X1 { get; private set; }
        /// <summary>y1 coordinate</summary>
        public float Y1 { get; private set; }
        /// <summary>x2 coordinate</summary>
        public float X2 { get; private set; }
        /// <summary>y2 coordinate</summary>
        public float Y2 { get; private set; }

        /// <summary>Width of the rectangle</summary>
        public float Width { get { return Math.Abs(this.X1 - this.X2); } }
        /// <summary>Height of the rectangle</summary>
        public float Height { get { return Math.Abs(this.Y1 - this.Y2); } }

        /// <summary>Constructor</summary>
        public CollRectangle(float x1, float y1, float x2, float y2)
        {
            // Sorting the corners keeps X1 <= X2 and Y1 <= Y2, which every comparison below relies
            // on.
            this.X1 = Math.Min(x1, x2);
            this.Y1 = Math.Min(y1, y2);
            this.X2 = Math.Max(x1, x2);
            this.Y2 = Math.Max(y1, y2);
        }

        // Just assume that the rectangle is the only thing that has scaling, we don't need scaling with circles
        public override CollisionResult CheckIntersect(CollCircle c, float grazeRadius, float x_scale, float y_scale)
        {
            // Scaling is about the origin, not the rectangle's centre. The factors must stay
            // non-negative to keep x1 <= x2 for the tests below.
            float this_x1 = this.X1 * x_scale,
                this_x2 = this.X2 * x_scale,
                this_y1 = this.Y1 * y_scale,
                this_y2 = this.Y2 * y_scale;

            // Hit is tested first, so an overlap is never reported as a graze. A grazeRadius of
            // zero skips the second test.
            if (this.Intersects(c, 0f, this_x1, this_x2, this_y1, this_y2))
                return CollisionResult.Hit;
            else if (grazeRadius > 0f && this.Intersects(c, grazeRadius, this_x1, this_x2, this_y1, this_y2))
                return CollisionResult.Graze;
            else
                return CollisionResult.None;
        }
        /// <summary>Returns whether this rectangle intersects a rectangle.</summary>
        /// <param name="r">Other rectangle to check collision against</param>
        public CollisionResult CheckIntersect(CollRectangle r)
        {
            // Touching edges count as a hit because the comparisons are inclusive.
            if (r.X2 >= this.X1 && r.X1 <= this.X2 && r.Y2 >= this.Y1 && r.Y1 <= this.Y2)
                return CollisionResult.Hit;
            return CollisionResult.None;
        }

        /// <summary>Returns whether this rectangle intersects a circle</summary>
        /// <param name="c">Circle to check collision against</param>
        /// <param name="grazeRadius">How far from the circle to compare collisions. This controls the graze effect.</param>
        /// <param name="this_x1">X1 coordinate of the rectangle</param>
        /// <param name="this_x2">X2 coordinate of the rectangle</param>
        /// <param name="this_y1">Y1 coordinate of the rectangle</param>
        /// <param name="this_y2">Y2 coordinate of the rectangle</param>
        private bool Intersects(CollCircle c, float grazeRadius, float this_x1, float this_x2, float this_y1, float this_y2)
        {

            
            float r = c.Radius + grazeRadius;
            // Growing the rectangle by r on every side gives a bounding box for the rounded shape,
            // so anything outside it misses.
            if (!inRectangle(c.X, c.Y, this_x1 - r, this_y1 - r, this_x2 + r, this_y2 + r))
                return false;
            if (inRectangle(c.X, c.Y, this_x1 - r, this_y1, this_x2 + r, this_y2)) // if the x is in the rectangle, then the point must be in the 2 added rectangles
                return true;
            // Together with the test above, this covers the rounded shape except its four corner
            // squares.
            if (inRectangle(c.X, c.Y, this_x1, this_y1 - r, this_x2, this_y2 + r))
                return true;

            // Only a centre inside a corner square reaches here. It must be strictly closer than r
            // to that corner.
            if (Utilities.Tools.GetDistance(c.X, c.Y, this_x1, this_y1) < r)
                return true;
            if (Utilities.Tools.GetDistance(c.X, c.Y, this_x1, this_y2) < r)
                return true;
            if (Utilities.Tools.GetDistance(c.X, c.Y, this_x2, this_y1) < r)
                return true;
            if (Utilities.Tools.GetDistance(c.X, c.Y, this_x2, this_y2) < r)
                return true;

            return false;
        }

        /// <summary>Returns whether the given point is within the given rectangle</summary>
        private static bool inRectangle(float x, float y, float r_x1, float r_y1, float r_x2, float r_y2)
        {
            return (x >= r_x1 && x <= r_x2 && y >= r_y1 && y <= r_y2);
        }
    }
}
