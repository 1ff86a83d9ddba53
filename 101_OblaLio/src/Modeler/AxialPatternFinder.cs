/*
 * Supplies the rules for finding copies of a face set arranged around a line. The base class asks
 * it for a face frame, whose strength score drops with each fallback, and for an order of the
 * found copies. TransformIsSuitable limits transforms to those that fix the axis. Sorting reads
 * each transform's rotation angle about one shared axis direction.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    public class AxialPatternFinder : PatternFinder
    {
        readonly ILine axis;

        public AxialPatternFinder(ISolidBody body, ILine axis)
            : base(body)
        {
            this.axis = axis;
        }

        /// <summary>
        /// frameStrength starts at 10 and loses one for each fallback: a surface with no direction
        /// of its own, and an X direction that can't be derived. It therefore ends between 8 and
        /// 10.
        /// </summary>
        internal override IFrame GetFaceFrame(IFace face, out int frameStrength)
        {
            ISurface surface = face.Surface;

            frameStrength = 10;

            Direction dirZ;
            IHasDirection hasDir = surface as IHasDirection;
            if (hasDir != null)
            {
                dirZ = hasDir.Direction;
                if (face.IsReversed)
                    dirZ = -dirZ;
            }
            else
            {
                dirZ = axis.Direction;
                --frameStrength;
            }

            Point3D origin = GetFaceOrigin(face, surface);

            // X is perpendicular to both the axis and the face normal. It vanishes when the normal
            // is parallel to the axis, for example a plane square to the axis. In that case the
            // radial direction from the axis to the face origin is tried, with its axial part
            // removed.
            Direction dirX = Direction.Cross(axis.Direction, dirZ);
            if (dirX.IsZero)
            {
                dirX = (origin - this.axis.Origin).Direction;
                if (!dirX.IsZero)
                    dirX = dirX.RemoveComponent(this.axis.Direction);
                if (dirX.IsZero)
                {
                    // The face origin lies on the axis line, so there is no radial direction and
                    // any perpendicular is taken.
                    dirX = this.axis.Direction.ArbitraryPerpendicular;
                    --frameStrength;
                }
            }

            return new Frame(origin, dirZ, dirX);
        }

        /// <summary>
        /// For a plane, returns where the axis meets it, or else the projection of the axis origin.
        /// For spheres and tori, returns their centres. For an axial surface, returns the foot of
        /// the axis origin when the axes are parallel, or else its point nearest the pattern axis.
        /// Otherwise returns the axis origin.
        /// </summary>
        Point3D GetFaceOrigin(IFace face, ISurface surface)
        {
            IPlane plane = surface as IPlane;
            if (plane != null)
            {
                Point3D inPlane;
                if (plane.TryGetPointInPlane(axis, out inPlane))
                    return inPlane;
                return plane.ProjectPoint(axis.Origin).Point;
            }

            ISphere sphere = surface as ISphere;
            if (sphere != null)
                return sphere.Origin;

            ITorus torus = surface as ITorus;
            if (torus != null)
                return torus.Origin;

            IHasAxis hasAxis = surface as IHasAxis;
            if (hasAxis != null)
            {
                ILine faceAxis = hasAxis.Axis;
                if (faceAxis.Direction.IsParallelTo(axis.Direction))
                    return faceAxis.ProjectPoint(axis.Origin).Point;

                Point3D pointOnAxis;
                Point3D pointOnFaceAxis;
                double dist;
                Line.TryGetShortestDistance(faceAxis, axis, out pointOnFaceAxis, out pointOnAxis, out dist);
                return pointOnFaceAxis;
            }

            return axis.Origin;
        }

        /// <summary>
        /// Accepts only transforms that keep the axis direction and keep the axis origin fixed,
        /// so there is no shift along the axis.
        /// </summary>
        internal override bool TransformIsSuitable(Matrix trans)
        {
            return trans * axis.Direction == axis.Direction && trans * axis.Origin == axis.Origin;
        }

        /// <summary>
        /// Every transform scores the same, so no candidate match can outrank another in the base
        /// class.
        /// </summary>
        protected override double GetTransformScore(Matrix trans)
        {
            return 0;
        }

        public override IList<MatchingFeature> TrySortMatchingFeatures(IList<MatchingFeature> features)
        {
            IList<double> args = GetParams(
                features.ConvertAll(delegate(MatchingFeature a) { return a.Transform; }));
            if (args == null)
                return features;

            List<Pair<double, MatchingFeature>> pairs = new List<Pair<double, MatchingFeature>>(Walk.InParallel(
                (IEnumerable<double>)args, (IEnumerable<MatchingFeature>)features));

            // Sorts by angle, and a transform that is not a rotation, such as the identity, counts
            // as 0. For example, angles 240, 0 and 120 give the order 0, 120, 240.
            pairs.Sort(delegate(Pair<double, MatchingFeature> a, Pair<double, MatchingFeature> b)
            {
                return a.First.CompareTo(b.First);
            });

            return pairs.ConvertAll(delegate(Pair<double, MatchingFeature> x) { return x.Second; });
        }

        IList<double> GetParams(IList<Matrix> transforms)
        {
            IList<double> result = new List<double>(transforms.Count);
            // This local hides the field and holds the first rotation's axis. A reversed axis
            // negates the angle, so all angles share one sense; any other direction yields null.
            ILine axis = null;
            foreach (Matrix trans in transforms)
            {
                ILine axis2;
                double angle;
                if (!trans.TryGetRotation(out axis2, out angle))
                    result.Add(0);
                else if (axis == null)
                {
                    axis = axis2;
                    result.Add(angle);
                }
                else if (axis.Direction == axis2.Direction)
                    result.Add(angle);
                else if (axis.Direction == -axis2.Direction)
                    result.Add(-angle);
                else
                    return null;
            }
            return result;
        }
    }
}
