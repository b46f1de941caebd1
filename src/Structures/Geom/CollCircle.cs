/*
 * Circle collision shape that sorts another circle's overlap with it into a hit, a graze or
 * nothing.
 */
namespace DALBEREN.Call.Structures.Geom
{
    using System;
    using DALBEREN.Call.Utilities;

    public class CollCircle : IGeometry
    {
        public float X
        {
            get;
            private set;
        }

        public float Y
        {
            get;
            private set;
        }

        public float Radius
        {
            get;
            private set;
        }

        /// <summary>
        /// Radius keeps its default of 0, so this circle is a point at the origin.
        /// </summary>
        public CollCircle()
        {
            X = 0f;
            Y = 0f;
        }

        public CollCircle(float x, float y, float radius)
        {
            X = x;
            Y = y;
            Radius = radius;
        }

        /// <summary>
        /// Only equal scales are allowed, and only this circle's radius is scaled. With radius 4,
        /// scale 2, other radius 3 and graze radius 5: a distance of 11 or less is a hit, and a
        /// distance of 16 or less is a graze.
        /// </summary>
        public override CollisionResult CheckIntersect(CollCircle c, float grazeRadius, float x_scale, float y_scale)
        {
            if (x_scale != 1f || y_scale != 1f)
                if (x_scale != y_scale)
                    throw new Exception("Use ellipses for scalable circles, dumbass");

            double dist = Tools.GetDistance(this.X, this.Y, c.X, c.Y);

            if (dist <= this.Radius * x_scale + c.Radius)
            {
                return CollisionResult.Hit;
            }
            else if ((grazeRadius > 0f) && (dist <= this.Radius * x_scale + c.Radius + grazeRadius))
            {
                return CollisionResult.Graze;
            }
            return CollisionResult.None;
        }
    }
}
