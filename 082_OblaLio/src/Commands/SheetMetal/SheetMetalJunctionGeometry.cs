using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// The geometry of a bend junction: the bend geometry of its bend faces, read with the
    /// junction's bend properties.
    /// </summary>
    public class SheetMetalJunctionGeometry
    {
        private readonly ISheetMetalJunction junction;
        private readonly SheetMetalBendGeometry bendGeometry;

        private SheetMetalJunctionGeometry(ISheetMetalJunction junction, SheetMetalBendGeometry bendGeometry)
        {
            this.junction = junction;
            this.bendGeometry = bendGeometry;
        }

        /// <summary>
        /// The geometry of the junction, found from its first bend face (a face whose surface can
        /// be unfolded) at the given sheet thickness; null when there is none.
        /// </summary>
        public static SheetMetalJunctionGeometry Find(ISheetMetalJunction junction, double thickness)
        {
            if (junction == null || junction.IsDeleted)
                return null;
            foreach (INominalFace face in junction.Faces)
            {
                if (face.IsDeleted || !SheetMetalGeometry.IsUnfoldableSurface(face.ModelerFace))
                    continue;
                SheetMetalBendGeometry bendGeometry = SheetMetalBendGeometry.Find(face, thickness);
                if (bendGeometry != null)
                    return new SheetMetalJunctionGeometry(junction, bendGeometry);
            }
            return null;
        }

        /// <summary>
        /// The junction the face belongs to; null when it belongs to none.
        /// </summary>
        public static ISheetMetalJunction Find(INominalFace nomFace)
        {
            ISheetMetalJunction junction;
            return nomFace != null && nomFace.TryGetJunction(out junction) ? junction : null;
        }

        /// <summary>
        /// The junction the edge belongs to; null when it belongs to none.
        /// </summary>
        public static ISheetMetalJunction Find(INominalEdge nomEdge)
        {
            ISheetMetalJunction junction;
            return nomEdge != null && nomEdge.TryGetJunction(out junction) ? junction : null;
        }

        /// <summary>
        /// The bend's axis, reversed for a bend of negative angle, so that it points the way the
        /// bend turns. False when the bend has no axis or no angle.
        /// </summary>
        public bool TryGetAxisInBendDirection(out ILine axis)
        {
            axis = null;
            IHasAxis hasAxis = bendGeometry.GetAxis();
            double angle;
            if (hasAxis == null || !TryComputeBendAngle(out angle))
                return false;
            axis = angle < 0 ? new Line(hasAxis.Axis.Origin, -hasAxis.Axis.Direction) : hasAxis.Axis;
            return true;
        }

        /// <summary>
        /// The bend's angle from its bend properties (negative for a negative bend).
        /// </summary>
        public bool TryComputeBendAngle(out double angle)
        {
            angle = 0;
            BendProperties properties = junction.GetBendProperties();
            if (properties == null)
                return false;
            angle = properties.Angle;
            return true;
        }

        /// <summary>
        /// The bend's inner radius and the offset between its inner and outer faces (the sheet's
        /// thickness at the bend).
        /// </summary>
        public bool ComputeBendRadius(out double innerRadius, out double offset)
        {
            offset = bendGeometry.BendThickness;
            return bendGeometry.TryGetInnerRadius(out innerRadius);
        }
    }
}
