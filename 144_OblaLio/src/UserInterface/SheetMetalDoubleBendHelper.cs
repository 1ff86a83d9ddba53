using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Bends stacked about one axis (a double bend: one bend inside the other).
    /// </summary>
    internal static class SheetMetalDoubleBendHelper
    {
        /// <summary>
        /// The bend next inside the one whose inner face is given: the bend of the face of the same
        /// body about the same axis with the largest radius below that face's; null when there is
        /// none (the bend is the innermost).
        /// </summary>
        public static SheetMetalBendGeometry GetInnerBendGeometry(ISheetMetalBehavior behavior, INominalFace innerFace)
        {
            IHasAxis axisGeometry = innerFace.ModelerFace?.GetGeometry<IHasAxisGeometry>();
            double radius;
            if (axisGeometry == null || !SheetMetalBendGeometry.TryGetRadius(innerFace, out radius))
                return null;

            ILine axis = axisGeometry.Axis;
            INominalFace nextInside = null;
            double nextRadius = 0;
            foreach (INominalFace face in innerFace.Parent.Faces)
            {
                if (face == innerFace)
                    continue;
                IHasAxis other = face.ModelerFace?.GetGeometry<IHasAxisGeometry>();
                double faceRadius;
                if (other == null || !SheetMetalBendGeometry.TryGetRadius(face, out faceRadius))
                    continue;
                if (faceRadius >= radius - Accuracy.LinearResolution || faceRadius <= nextRadius)
                    continue;
                if (!axis.ContainsPoint(other.Axis.Origin) || !axis.ContainsPoint(other.Axis.Evaluate(1.0).Point))
                    continue;
                nextInside = face;
                nextRadius = faceRadius;
            }

            return nextInside == null ? null : SheetMetalBendGeometry.Find(nextInside, behavior.Thickness);
        }
    }
}
