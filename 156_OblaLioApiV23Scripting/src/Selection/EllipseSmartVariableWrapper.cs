/*
 * Adds ellipse values to the curve wrapper by casting the selected curve's geometry to Ellipse and
 * reading its frame, radii, axis and plane on each access. Direction is the axis direction. For a
 * non-elliptical curve the cast gives null, and every member but Ellipse throws.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Private;
using OblaLio.Api.V23.Private.Extensions;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class EllipseSmartVariableWrapper : CurveSmartVariableWrapper, IEllipseCurveItem
    {
        public Ellipse Ellipse { get => this.Curve.Shape.Geometry as Ellipse; }
        public Point Origin { get => this.Ellipse.Frame.Origin; }
        public double MinorRadius { get => this.Ellipse.MinorRadius; }
        public double MajorRadius { get => this.Ellipse.MajorRadius; }

        public Line Axis { get => this.Ellipse.Axis; }
        public Plane Plane { get => this.Ellipse.Plane; }
        public Direction Direction { get => this.Ellipse.Axis.Direction; }

        internal EllipseSmartVariableWrapper(IScriptSmartVariable smartVariable) : base(smartVariable)
        {
        }
    }
}
