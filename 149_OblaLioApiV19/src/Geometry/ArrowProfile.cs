/*
 * Builds a seven-vertex arrow outline in the plane's UV coordinates from head and shaft
 * dimensions, then rotates and moves it by Angle and Location before PolygonProfile caches it and
 * maps it to 3D. Transforming the profile keeps every dimension and the placement and maps only
 * the plane, so the outline is rebuilt on the new plane.
 */
using System;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Hatching;

namespace OblaLio.Api.V19.Geometry
{
    [Serializable]
    public class ArrowProfile : PolygonProfile, IArrow, IPolygon, IHasPlanarPlacement
    {
        public ArrowProfile(Plane plane, double headLength, double headWidth, double shaftLength, double shaftWidth, double overlap, PointUV location = default(PointUV), double angle = 0) : base(plane)
        {
            this.HeadLength = headLength;
            this.HeadWidth = headWidth;
            this.ShaftLength = shaftLength;
            this.ShaftWidth = shaftWidth;
            this.Overlap = overlap;
            this.Location = location;
            this.Angle = angle;
        }

        public ArrowProfile(Plane plane, IArrow arrow, IHasPlanarPlacement placement) : this(plane, arrow.HeadLength, arrow.HeadWidth, arrow.ShaftLength, arrow.ShaftWidth, arrow.Overlap, placement.Location, placement.Angle)
        {
        }

        public PointUV Location { get; private set; }

        public double Angle { get; private set; }

        public double HeadLength { get; private set; }

        public double HeadWidth { get; private set; }

        public double ShaftLength { get; private set; }

        public double ShaftWidth { get; private set; }

        public double Overlap { get; private set; }

        public static ArrowProfile operator *(Matrix trans, ArrowProfile profile)
        {
            if (profile == null)
                return null;
            return (ArrowProfile)profile.CreateTransformedCopy(trans);
        }

        protected override Profile CreateTransformedCopy(Matrix trans)
        {
            // Passes this as both the arrow dimensions and the placement, so only the plane
            // changes.
            return new ArrowProfile(trans * this.Plane, this, this);
        }

        protected override PointUV[] CreatePointsUV()
        {
            return PlanarPlacementHelper.ApplyPlacement(CreatePointsUV(this), this);
        }

        /// <summary>
        /// The tip sits at the origin and points toward +U. The head's back corners are at
        /// -HeadLength, the shaft joins the head Overlap ahead of them, and the vertices run
        /// counterclockwise. Example: head 2 by 2, shaft 3 by 1 and overlap 0.5 give (0,0), (-2,1),
        /// (-1.5,0.5), (-4.5,0.5), (-4.5,-0.5), (-1.5,-0.5), (-2,-1).
        /// </summary>
        static PointUV[] CreatePointsUV(IArrow arrow)
        {
            var hw = arrow.HeadWidth / 2;
            var sw = arrow.ShaftWidth / 2;
            var tipU = -arrow.HeadLength;
            var headEndU = arrow.Overlap - arrow.HeadLength;
            var shaftEndU = headEndU - arrow.ShaftLength;

            return new PointUV[] { PointUV.Create(0, 0), PointUV.Create(tipU, hw), PointUV.Create(headEndU, sw), PointUV.Create(shaftEndU, sw), PointUV.Create(shaftEndU, -sw), PointUV.Create(headEndU, -sw), PointUV.Create(tipU, -hw) };
        }
    }
}
