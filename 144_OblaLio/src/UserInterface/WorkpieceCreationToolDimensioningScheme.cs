/*
 * Rebuilds the editable dimensions shown while a workpiece is being created. Update clears every
 * existing dimension and then adds new ones based on the workpiece's runtime type: axis dimensions
 * for the ends of a box or cylinder, and radius dimensions for a cylinder or sphere. Every
 * dimension is created as non-informational without a ruler. AddDimension moves focus to each new
 * dimension's text, so the dimension added last ends up focused. Edits reach callers through the
 * ValueChanged delegate, and Reset clears the display without rebuilding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    internal class WorkpieceCreationToolDimensioningScheme : DimensioningScheme
    {
        public WorkpieceCreationToolDimensioningScheme(RootUIObject rootObject)
        :base(rootObject)
        {

        }

        public void Reset()
        {
            RemoveAllDimensions();
        }

        public bool Update(ICollection<INominalBody> nomBodies, IWorkpiece workpiece, ISolidBody body, bool showSymmetricDimensions)
        {
            RemoveAllDimensions();

            BoxWorkpiece boxWorkpiece = workpiece as BoxWorkpiece;
            if (boxWorkpiece != null)
            {
                // With symmetric display only one end per axis is shown (X Max, Y Min, Z Max);
                // otherwise both ends are shown. In both cases the box's Z Max dimension is added
                // last and so keeps focus.
                if (!showSymmetricDimensions)
                {
                    AddBoxWorkpieceAxisDimension(boxWorkpiece, nomBodies, boxWorkpiece.GetNormalLine(BoxWorkpieceCushion.Axis.X, BoxWorkpieceCushion.End.Min), BoxWorkpieceCushion.Axis.X, BoxWorkpieceCushion.End.Min);
                }
                AddBoxWorkpieceAxisDimension(boxWorkpiece, nomBodies, boxWorkpiece.GetNormalLine(BoxWorkpieceCushion.Axis.X, BoxWorkpieceCushion.End.Max), BoxWorkpieceCushion.Axis.X, BoxWorkpieceCushion.End.Max);
                if (!showSymmetricDimensions)
                {
                    AddBoxWorkpieceAxisDimension(boxWorkpiece, nomBodies, boxWorkpiece.GetNormalLine(BoxWorkpieceCushion.Axis.Y, BoxWorkpieceCushion.End.Max), BoxWorkpieceCushion.Axis.Y, BoxWorkpieceCushion.End.Max);
                }
                AddBoxWorkpieceAxisDimension(boxWorkpiece, nomBodies, boxWorkpiece.GetNormalLine(BoxWorkpieceCushion.Axis.Y, BoxWorkpieceCushion.End.Min), BoxWorkpieceCushion.Axis.Y, BoxWorkpieceCushion.End.Min);
                if (!showSymmetricDimensions)
                {
                    AddBoxWorkpieceAxisDimension(boxWorkpiece, nomBodies, boxWorkpiece.GetNormalLine(BoxWorkpieceCushion.Axis.Z, BoxWorkpieceCushion.End.Min), BoxWorkpieceCushion.Axis.Z, BoxWorkpieceCushion.End.Min);
                }
                AddBoxWorkpieceAxisDimension(boxWorkpiece, nomBodies, boxWorkpiece.GetNormalLine(BoxWorkpieceCushion.Axis.Z, BoxWorkpieceCushion.End.Max), BoxWorkpieceCushion.Axis.Z, BoxWorkpieceCushion.End.Max);
            }

            // The three type tests are independent. A workpiece matching none of them leaves the
            // scheme empty, yet the method still returns true.
            CylinderWorkpiece cylinderWorkpiece = workpiece as CylinderWorkpiece;
            if (cylinderWorkpiece != null)
            {
                if (!showSymmetricDimensions)
                {
                    // Cylinder ends are tagged with the box Z axis values, and in symmetric mode
                    // only the Max end is shown. The radius is added after the ends, so it takes
                    // focus.
                    AddWorkpieceAxisDimension(nomBodies, cylinderWorkpiece.GetAxisNormalLine(CylinderWorkpiece.End.Min), BoxWorkpieceCushion.Axis.Z, BoxWorkpieceCushion.End.Min);
                }
                AddWorkpieceAxisDimension(nomBodies, cylinderWorkpiece.GetAxisNormalLine(CylinderWorkpiece.End.Max), BoxWorkpieceCushion.Axis.Z, BoxWorkpieceCushion.End.Max);
                AddWorkpieceCylinderRadiusDimension(cylinderWorkpiece);
            }

            SphereWorkpiece sphereWorkpiece = workpiece as SphereWorkpiece;
            if (sphereWorkpiece != null)
            {
                AddWorkpieceSphereRadiusDimension(sphereWorkpiece);
            }

            return true;
        }

        private void AddBoxWorkpieceAxisDimension(BoxWorkpiece boxWorkpiece, ICollection<INominalBody> nomBodies, ILine normalLine, BoxWorkpieceCushion.Axis axis, BoxWorkpieceCushion.End end)
        {
            // The outward normal line is reversed so that it points back toward the box. The
            // smaller intersection parameter is its first crossing of boxWorkpiece.Box, which
            // becomes the target, while the anchor stays at the normal line's origin. If the
            // reversed line misses the box, no dimension is added.
            ILine reverseLine = normalLine.Reverse;
            double minParam, maxParam;
            if (boxWorkpiece.Box.Intersect(reverseLine, out minParam, out maxParam))
            {
                UIDimension dimension = new AxisDimension(rootObject, new ShortestDistanceUIDimensionGeometry(normalLine.Origin), axis, end);
                dimension.TargetPoint = reverseLine.Evaluate(minParam).Point;
                dimension.IsInformational = false;
                dimension.DrawRuler = false;
                AddDimension(dimension);
            }
        }

        private void AddWorkpieceAxisDimension(ICollection<INominalBody> nomBodies, ILine normalLine, BoxWorkpieceCushion.Axis axis, BoxWorkpieceCushion.End end)
        {
            // The origin's parameter is computed by projection rather than assumed to be zero, and
            // distances along the line are measured from it.
            double originParam = normalLine.ProjectPoint(normalLine.Origin).Param;
            double nearestParam = 0;
            Point3D? nearestPoint = null;
            foreach (INominalBody nomBody in nomBodies)
            {
                Point3D point;
                // Each body contributes its extreme point in the line's direction, projected onto
                // the line, and the projection whose parameter is closest to the origin is kept.
                // For example, with an origin parameter of 0 and bodies at -3 and -1, the body at
                // -1 wins. Bodies without an extreme point are skipped.
                if (nomBody.TryGetExtremePoint(normalLine.Direction, Direction.Zero, Direction.Zero, out point))
                {
                    ICurveEvaluation evaluation = normalLine.ProjectPoint(point);
                    if (!nearestPoint.HasValue)
                    {
                        nearestPoint = evaluation.Point;
                        nearestParam = evaluation.Param;
                    }
                    else if (Math.Abs(evaluation.Param - originParam) < Math.Abs(nearestParam - originParam))
                    {
                        nearestPoint = evaluation.Point;
                        nearestParam = evaluation.Param;
                    }
                }
            }
            // If the collection is empty or no body produced a point, no dimension is added for
            // this end.
            if (nearestPoint.HasValue)
            {
                UIDimension dimension = new AxisDimension(rootObject, new ShortestDistanceUIDimensionGeometry(normalLine.Origin), axis, end);
                dimension.TargetPoint = nearestPoint.Value;
                dimension.IsInformational = false;
                dimension.DrawRuler = false;
                AddDimension(dimension);
            }
        }

        private void AddWorkpieceCylinderRadiusDimension(CylinderWorkpiece cylinderWorkpiece)
        {
            Point3D pointOnAxis = cylinderWorkpiece.Axis.MidPoint;
            Direction directionPerpendicularToAxis = cylinderWorkpiece.Axis.GetCurve<ILine>().Direction.ArbitraryPerpendicular;
            // Both points lie on one ray from the axis midpoint, so the dimension spans the gap
            // between the two radii. For example, a TightRadius of 40 and a Radius of 45 give
            // points 5 units apart.
            Point3D tightPoint = pointOnAxis + directionPerpendicularToAxis * cylinderWorkpiece.TightRadius;
            Point3D innerPoint = pointOnAxis + directionPerpendicularToAxis * cylinderWorkpiece.Radius;
            UIDimension dimension = new RadiusDimension(rootObject, new ShortestDistanceUIDimensionGeometry(tightPoint));
            dimension.TargetPoint = innerPoint;
            dimension.IsInformational = false;
            dimension.DrawRuler = false;
            AddDimension(dimension);
        }

        private void AddWorkpieceSphereRadiusDimension(SphereWorkpiece sphereWorkpiece)
        {
            Point3D center = sphereWorkpiece.Origin;
            // The sphere's radial offset is measured along the fixed X direction from its origin,
            // with the anchor at TightRadius and the target at Radius, as for the cylinder.
            Direction direction = Direction.DirX;
            Point3D tightPoint = center + direction * sphereWorkpiece.TightRadius;
            Point3D innerPoint = center + direction * sphereWorkpiece.Radius;
            UIDimension dimension = new RadiusDimension(rootObject, new ShortestDistanceUIDimensionGeometry(tightPoint));
            dimension.TargetPoint = innerPoint;
            dimension.IsInformational = false;
            dimension.DrawRuler = false;
            AddDimension(dimension);
        }

        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            // The dimension's sender and event arguments are forwarded unchanged. The null check
            // covers the case where nothing has been assigned to the delegate.
            if (ValueChanged != null)
            {
                ValueChanged.Invoke(sender, e);
            }
        }

        protected override void AddDimension(UIDimension dimension)
        {
            base.AddDimension(dimension);
            // Focus moves to every dimension as it is added, so after Update the last dimension
            // added keeps it.
            rootObject.SetFocus(dimension.DimensionText);
        }

        /// <summary>
        /// This is a public delegate field rather than an event, so callers assign to it or combine
        /// with += directly.
        /// </summary>
        public EventHandler<ValueChangedEventArgs<double>> ValueChanged;

        public class Dimension : UIDimension
        {
            public Dimension(UIObject parent, IUIDimensionGeometry dimensionGeometry)
                : base(parent, true, dimensionGeometry, true)
            {

            }

            /// <summary>
            /// Every dimension in this scheme reports false for AllowReanchoring.
            /// </summary>
            public override bool AllowReanchoring
            {
                get { return false; }
            }
        }

        public class AxisDimension : Dimension
        {
            /// <summary>
            /// Keeps the axis and end given at creation in readonly fields, so a value change can
            /// be matched to the workpiece face it belongs to.
            /// </summary>
            public AxisDimension(UIObject parent, IUIDimensionGeometry dimensionGeometry, BoxWorkpieceCushion.Axis axis, BoxWorkpieceCushion.End end)
            : base(parent, dimensionGeometry)
            {
                this.axis = axis;
                this.end = end;
            }

            public BoxWorkpieceCushion.Axis Axis
            {
                get { return axis; }
            }
            private readonly BoxWorkpieceCushion.Axis axis;

            public BoxWorkpieceCushion.End End
            {
                get { return end; }
            }
            private readonly BoxWorkpieceCushion.End end;
        }

        public class RadiusDimension : Dimension
        {
            /// <summary>
            /// Adds no members of its own; only its type distinguishes radius dimensions from axis
            /// dimensions.
            /// </summary>
            public RadiusDimension(UIObject parent, IUIDimensionGeometry dimensionGeometry)
                : base(parent, dimensionGeometry)
            {
            }
        }
    }
}
