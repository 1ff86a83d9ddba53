using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// The joggle a sheet metal bend-up makes: the bend of its two bends (angle, inner radius,
    /// bend allowance override), its height, the anchor (the point and face that stay in place),
    /// the point picked on the joggle's side (null when none was sent) and its lines.
    /// </summary>
    public class JoggleParams : BendParams
    {
        public JoggleParams(double angle, double radius, double? bendAllowanceOverride, double height, Point3D anchorPoint, INominalFace anchorFace,
            Point3D? joggleSideAnchorPoint, ICollection<BendUpSheetMetalCommand.BendLine> bendLines)
            : base(angle, radius, bendAllowanceOverride)
        {
            Height = height;
            AnchorPoint = anchorPoint;
            AnchorFace = anchorFace;
            JoggleSideAnchorPoint = joggleSideAnchorPoint;
            BendLines = bendLines;
        }

        public double Height { get; private set; }

        public Point3D AnchorPoint { get; private set; }

        public INominalFace AnchorFace { get; private set; }

        public Point3D? JoggleSideAnchorPoint { get; private set; }

        public ICollection<BendUpSheetMetalCommand.BendLine> BendLines { get; private set; }
    }
}
