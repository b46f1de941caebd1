using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Geom
{
    /// <summary>
    /// Base type for collision shapes. Each shape tests itself against a circle, with the scale
    /// factors applied to this shape.
    /// </summary>
    public abstract class IGeometry
    {
        /// <summary>
        /// Checks for a collision against a given circle.
        /// </summary>
        /// <param name="c">The circle.</param>
        /// <param name="grazeRadius">Grazing radius of the circle.</param>
        /// <param name="x_scale">Horizontal scale of this geometry; useful for entities that can stretch.</param>
        /// <param name="y_scale">Vertical scale of this geometry; useful for entities that can stretch.</param>
        public abstract CollisionResult CheckIntersect(CollCircle c, float grazeRadius, float x_scale, float y_scale);
    }
}
