/*
 * Supplies the rules for patterns laid out in a plane. Face frames take their Z from the face and
 * their X from the pattern plane's normal. Transforms are limited to motion within the plane and
 * scored by rotation angle, so pure translations are preferred. Sorting orders features by their
 * translations: extreme translations span a skewed 2D basis, and features are sorted by their
 * coordinates in it.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    public class PlanarPatternFinder : PatternFinder
    {
        readonly IPlane plane;

        public PlanarPatternFinder(ISolidBody body, IPlane plane)
            : base(body)
        {
            this.plane = plane;
        }

        /// <summary>
        /// frameStrength starts at 10 and drops by one when the surface has no direction, and by
        /// one more when X has to be arbitrary.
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
                dirZ = plane.DirZ;
                --frameStrength;
            }

            // X is the plane normal crossed with Z. It is zero when the face normal is parallel to
            // the plane normal, for example a face parallel to the pattern plane.
            Direction dirX = Direction.Cross(plane.DirZ, dirZ);
            if (dirX.IsZero)
            {
                dirX = plane.DirZ.ArbitraryPerpendicular;
                --frameStrength;
            }

            return new Frame(GetFaceOrigin(face, surface), dirZ, dirX);
        }

        /// <summary>
        /// For a planar face with a single edge that has an origin, that origin is used. Otherwise
        /// the face midpoint is projected onto the line where the face plane meets the pattern
        /// plane, or used as is when no such line exists. Axial surfaces use the point where their
        /// axis crosses the pattern plane, and any remaining case falls back to the world origin.
        /// </summary>
        Point3D GetFaceOrigin(IFace face, ISurface surface)
        {
            IPlane plane = surface as IPlane;
            if (plane != null)
            {
                IEdge singleEdge;
                if (face.Edges.TryGetSingleMember(out singleEdge))
                {
                    IHasOrigin hasOrigin = singleEdge.GetGeometry<IHasOriginGeometry>();
                    if (hasOrigin != null)
                        return hasOrigin.Origin;
                }

                Point3D midPoint = FaceGeometry.MidPoint(face);
                ILine line = plane.Intersect(this.plane);
                if (line != null)
                    return line.ProjectPoint(midPoint).Point;
                return midPoint;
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
                Point3D point;
                if (this.plane.TryGetPointInPlane(hasAxis.Axis, out point))
                    return point;
            }

            return Point3D.Origin;
        }

        /// <summary>
        /// Accepts only motions that keep the plane normal and keep the plane origin in the plane:
        /// rotations about the normal plus in-plane translations, with no tilt or offset.
        /// </summary>
        internal override bool TransformIsSuitable(Matrix trans)
        {
            return trans * plane.DirZ == plane.DirZ && plane.ContainsPoint(trans * plane.Origin);
        }

        /// <summary>
        /// Returns the absolute rotation angle, or 0 for a pure translation, so GetMatchingFeature
        /// favours translation-only matches.
        /// </summary>
        protected override double GetTransformScore(Matrix trans)
        {
            Direction axis;
            double angle;
            if (!trans.RotationElement.TryGetRotation(out axis, out angle))
                angle = 0;
            return System.Math.Abs(angle);
        }

        /// <summary>
        /// Finds the vector with the largest projection on sortDirection. Projections equal within
        /// tolerance are settled toward the smaller projection on tieBreakDirection. For example,
        /// with DirY and DirX, (0,5) and (3,5) tie on Y and (0,5) is kept. Returns false for an
        /// empty list.
        /// </summary>
        static bool GetMax(IList<Vector> vectors, Direction sortDirection, Direction tieBreakDirection, out Vector result)
        {
            result = Vector.Zero;

            Vector? max = null;
            foreach (Vector vector in vectors)
            {
                if (max == null)
                {
                    max = vector;
                }
                else
                {
                    double q1 = Vector.Dot(max.Value, sortDirection);
                    double q2 = Vector.Dot(vector, sortDirection);

                    if (Accuracy.EqualLengths(q1, q2))
                    {
                        if (Vector.Dot(vector, tieBreakDirection) <
                            Vector.Dot(max.Value, tieBreakDirection) + Accuracy.DoubleAccuracy)
                        {
                            max = vector;
                        }
                    }
                    else if (q2 > q1)
                    {
                        max = vector;
                    }
                }
            }

            if (max != null)
                result = max.Value;
            return max != null;
        }

        public override IList<MatchingFeature> TrySortMatchingFeatures(IList<MatchingFeature> matchingFeatures)
        {
            List<Vector> translations = new List<Vector>(matchingFeatures.Count);
            foreach (MatchingFeature f in matchingFeatures)
                translations.Add(f.Transform.Translation);

            IList<int> order = Sort(translations);
            // Null when Sort can't order the translations, including when there are fewer than
            // two.
            if (order == null)
                return null;

            List<MatchingFeature> sorted = new List<MatchingFeature>(matchingFeatures.Count);
            foreach (int index in order)
                sorted.Add(matchingFeatures[index]);
            return sorted;
        }

        /// <summary>
        /// Returns an index order. max has the largest Y, then the smallest X; min has the smallest
        /// Y, then the largest X. dir2 is perpendicular to their difference within the plane.
        /// </summary>
        IList<int> Sort(List<Vector> translations)
        {
            if (translations.Count < 2)
                return null;

            Vector max, min;
            if (!GetMax(translations, plane.DirY, plane.DirX, out max))
                return null;
            if (!GetMax(translations, -plane.DirY, -plane.DirX, out min))
                return null;

            Vector dir1 = max - min;
            Vector dir2 = Vector.Cross(dir1, plane.DirZ);

            List<Compare2D> compares = new List<Compare2D>();

            // max and min coincide, so the only key is the projection on dir2.
            if (dir1.Direction.IsZero)
            {
                for (int i = 0; i < translations.Count; ++i)
                    compares.Add(new Compare2D(Vector.Dot(dir2, translations[i]), 0, i));
            }
            else
            {
                Vector min2;
                // max is overwritten with the extreme along dir2, and min2 takes the opposite
                // extreme. Together with min they give the two spanning directions.
                if (!GetMax(translations, dir2.Direction, dir1.Direction, out max))
                    return null;
                if (!GetMax(translations, -dir2.Direction, -dir1.Direction, out min2))
                    return null;

                Direction yDir = (min2 - min).Direction;
                Direction xDir = (max - min).Direction;

                // Points along one line leave a spanning direction zero, so features are ordered
                // along the line from min2 to max instead.
                if (yDir.IsZero || xDir.IsZero)
                {
                    xDir = (max - min2).Direction;
                    for (int i = 0; i < translations.Count; ++i)
                        compares.Add(new Compare2D(Vector.Dot(xDir, translations[i]), 0, i));
                }
                else
                {
                    // Each translation is solved against the skewed basis yDir, xDir, and the two
                    // coefficients become the sort keys, q1 first.
                    for (int i = 0; i < translations.Count; ++i)
                    {
                        double q1, q2;
                        LinearAlgebra2D.Solve(1 * yDir, 1 * xDir, translations[i], out q1, out q2);
                        compares.Add(new Compare2D(q1, q2, i));
                    }
                }
            }

            compares.Sort();

            List<int> ints = new List<int>(translations.Count);
            foreach (Compare2D compare in compares)
                ints.Add(compare.i);
            return ints;
        }

        /// <summary>
        /// Sort key compared on q1 first, then q2, with tolerance so near-equal values count as
        /// equal. i is the feature's index in the input list.
        /// </summary>
        struct Compare2D : System.IComparable<Compare2D>
        {
            double q1, q2;
            public int i;

            public Compare2D(double q1, double q2, int i)
            {
                this.q1 = q1;
                this.q2 = q2;
                this.i = i;
            }

            public int CompareTo(Compare2D other)
            {
                if (Accuracy.EqualDoubles(q1, other.q1))
                {
                    if (Accuracy.EqualDoubles(q2, other.q2))
                        return 0;
                    else if (q2 < other.q2)
                        return -1;
                    else
                        return 1;
                }

                if (q1 < other.q1)
                    return -1;
                else
                    return 1;
            }
        }
    }
}
