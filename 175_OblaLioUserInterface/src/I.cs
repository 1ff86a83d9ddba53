/*
 * Contracts for dimension geometry: evaluating an IUIDimensionGeometry at a target point yields an
 * IUIDimensionGeometryEvaluation with the measured value, its points, anchor lines, plane and base
 * curve. A separate interface lets an object adjust the selectable modes it is offered.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface ICustomUIDimensionSelectability
    {
        UIDimension.SelectableModes GetSelectableModes(UIDimension.SelectableModes mode);
        bool AllowOffPlaneDimension { get; }
    }
    public interface IUIDimensionGeometry
    {
        IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint);
        bool EqualValues(double a, double b);
        bool IsValidFor(Point3D targetPoint);
        ValueInfo ValueInfo { get; }
        bool CoincidentWith(IUIDimensionGeometry other);
        /// <summary>
        /// Returns the geometries that give the requested value within the sketch plane; the
        /// collection may hold several or none.
        /// </summary>
        ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value);
    }
    public interface IUIDimensionGeometryEvaluation
    {
        double Value { get; }
        ILine GetEndAnchorLine(Direction dirZ);
        ILine GetStartAnchorLine(Direction dirZ);
        Point3D StartPoint { get; }
        /// <summary>
        /// Nullable, so an evaluation may have no base point.
        /// </summary>
        Point3D? BasePoint { get; }
        Point3D TargePoint { get; }
        IPlane GetPlane(Direction preferredDirZ);
        ITrimmedCurve GetBaseCurve(double modelSpaceOffset, IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine);
    }
}
