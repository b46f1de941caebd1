/*
 * Tests a circle against an axis-aligned ellipse, returning hit, graze or none. It compares the
 * distance between centres with the circle's radius plus the ellipse's radius in the circle's
 * direction. The ellipse cannot change once built; its centre and radii are scaled on each call,
 * while the circle is used as given.
 */
#region Using Statements
using System;
using System.Xml.Serialization;
using DALBEREN.Call.Utilities;
#endregion

namespace DALBEREN.Call.Structures.Geom
{
    /// <summary>
    /// Represents an ellipse.
    /// </summary>
    public class CollEllipse : IGeometry
    {
        public float X { get; private set; }
        public float Y { get; private set; }
        public float RadiusX { get; private set; }
        public float RadiusY { get; private set; }

        public CollEllipse(float x, float y, float radiusX, float radiusY)
        {
            this.X = x;
            this.Y = y;
            this.RadiusX = radiusX;
            this.RadiusY = radiusY;
        }

        /// <summary>
        /// Check if this geometry intersects with another.
        /// </summary>
        public override CollisionResult CheckIntersect(CollCircle c, float grazeRadius, float x_scale, float y_scale)
        {
            float x = this.X * x_scale;
            float y = this.Y * y_scale;
            float rx = this.RadiusX * x_scale;
            float ry = this.RadiusY * y_scale;

            // distance to center
            float dispersion = 0;
            float dx = c.X - x;
            float dy = c.Y - y;
            float dist = Tools.GetDistance(c.X, c.Y, x, y);

            // solve for x/y plane
            if (dx == 0)
            {
                // Directly above or below the centre the radius is ry; when dx and dy are both 0,
                // this branch is taken too.
                dispersion = ry;
            }
            else if (dy == 0)
            {
                dispersion = rx;
            }
            else
            {
                float ratio = dy / dx;

                // solve for |dx|: Find dx and dy from the slope
                float signed_dx = (float)Math.Sqrt(1.0 / (1.0 / Math.Pow(rx, 2) + Math.Pow(ratio, 2) / Math.Pow(ry, 2)));
                float signed_dy = ratio * signed_dx;

                // solve for b: Vector length for least radius.
                dispersion = (float)Math.Sqrt(Math.Pow(signed_dy, 2) + Math.Pow(signed_dx, 2));
            }

            // determine result
            if (dist <= c.Radius + dispersion)
                return CollisionResult.Hit;
            else if (grazeRadius > 0 && dist <= c.Radius + dispersion + grazeRadius)
                return CollisionResult.Graze;
            else
                return CollisionResult.None;
        }
    }
}
