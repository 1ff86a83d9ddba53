using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Defaults the sheet metal commands and tools share.
    /// </summary>
    public static class SheetMetalCommandHelper
    {
        /// <summary>
        /// The bend relief new bends get: the user's default bend relief setting.
        /// </summary>
        public static SheetMetalBendReliefType DefaultBendReliefType
        {
            get { return SheetMetalHelper.ConvertBendReliefEnumFromSettings(UserSettings.Default.SheetMetalSettings.DefaultBendReliefType); }
        }

        /// <summary>
        /// The inner radius a new bend of the sheet gets when none is given: the sheet's own.
        /// </summary>
        public static double GetDefaultInnerBendRadius(ISheetMetalBehavior behavior)
        {
            Argument.IsNotNull("behavior", behavior);
            return behavior.InnerRadius;
        }

        /// <summary>
        /// The face across the sheet thickness from the sheet face at the edge; false when the edge
        /// lies on no sheet face or that face has no thickness partner.
        /// </summary>
        public static bool TryGetOffsetNomFace(INominalEdge nomEdge, out INominalFace offsetFace)
        {
            offsetFace = SheetMetalGeometry.GetSheetOffsetFace(SheetMetalGeometry.GetSheetFace(nomEdge));
            return offsetFace != null;
        }

        /// <summary>
        /// The frame a rotation of the sheet face turns about: its origin where the point (else the middle of
        /// the face's box) meets the face, its Z the face normal there. The feature it turns with is the
        /// junction that holds the face or, for a wall face, the junction of the bordering face nearest the
        /// point; else the sheet metal feature of the face. Null (and no feature) without a behavior or face.
        /// </summary>
        public static IFrame GetFrameForRotation(ISheetMetalBehavior behavior, INominalFace face, Point3D? point, out ISheetMetalBase sheetMetalBase)
        {
            sheetMetalBase = null;
            if (behavior == null || face == null)
                return null;
            Point3D location = point ?? face.ModelerFace.GetBoundingBox(Matrix.Identity).Center;
            ISheetMetalJunction junction;
            if (face.TryGetJunction(out junction))
                sheetMetalBase = junction;
            else
            {
                double nearest = double.MaxValue;
                foreach (INominalFace adjacentFace in face.AdjacentFaces)
                {
                    ISheetMetalJunction adjacentJunction;
                    if (!adjacentFace.TryGetJunction(out adjacentJunction))
                        continue;
                    double distance = (adjacentFace.ModelerFace.ProjectPoint(location).Point - location).Magnitude;
                    if (distance < nearest)
                    {
                        nearest = distance;
                        sheetMetalBase = adjacentJunction;
                    }
                }
                if (sheetMetalBase == null)
                    SheetMetalHelper.TryGetSheetMetalFeature(face, out sheetMetalBase);
            }
            var projection = face.ModelerFace.ProjectPoint(location);
            return new Frame(projection.Point, projection.Normal);
        }
    }
}
