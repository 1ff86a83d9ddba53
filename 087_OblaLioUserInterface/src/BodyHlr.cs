/*
 * Collects the hidden-line output for one body as parallel arrays of visibility, trimmed curve and
 * point polyline, optionally flattening each polyline onto a plane. InitializeRendering sizes the
 * arrays first, and then entries are added one at a time or as a group. A group arrives as a list
 * of BodyRenderingHelper and is first merged in place by TryMergeCurves, which joins pieces where
 * one ends and another starts. Only the merged survivors are stored, and then the list is cleared.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;

namespace OblaLio.UserInterface
{
    public class BodyHlr : BodyWithTransformation
    {
        #region Fields (4)

        private PersistentId updateState;
        private int index = -1;
        /// <summary>
        /// Parallel arrays: slot k of poly, curve and visibility describe the same entry, and only
        /// slots below count are filled.
        /// </summary>
        internal Point3D[][] poly;
        internal ITrimmedCurve[] curve;
        internal Visibility[] visibility;
        internal int count;

        #endregion Fields

        #region Methods (2)

        /// <summary>
        /// Drops earlier entries and allocates room for count new ones. It must run before any
        /// AddRendering, and adding more than count entries afterwards makes the array writes throw
        /// IndexOutOfRangeException.
        /// </summary>
        public void InitializeRendering(int count)
        {
            poly = new Point3D[count][];
            visibility = new Visibility[count];
            curve = new ITrimmedCurve[count];
            this.count = 0;
        }

        public void AddRendering(Visibility visibility, ITrimmedCurve curve, Point3D[] poly, IPlane plane)
        {
            this.visibility[count] = visibility;
            this.curve[count] = curve;
            // The stored polyline is a new array, so later slot changes in the caller's array do
            // not reach it. With a plane, each point is replaced by its projection onto that
            // plane.
            this.poly[count] = new Point3D[poly.Length];
            if (plane != null)
            {
                for (int i = 0; i < poly.Length; i++)
                    this.poly[count][i] = plane.ProjectPoint(poly[i]).Point;
            }
            else
                poly.CopyTo(this.poly[count], 0);
            count++;
        }

        public void AddRendering(Visibility visibility, IList<BodyRenderingHelper> lookUp, IPlane plane)
        {
            // The local count is the number of live entries after merging; list entries at or
            // beyond it have been absorbed and are not stored.
            int count = TryMergeCurves(lookUp);
            for (int i = 0; i < count; ++i)
            {
                AddRendering(visibility, lookUp[i].curve, lookUp[i].poly, plane);
            }
            lookUp.Clear();
        }
        #endregion Methods

        #region Constructors (1)

        public BodyHlr(ISolidBody body, PersistentId updateState, Matrix projection, int index)
            : base(body, projection)
        {
            this.updateState = updateState;
            this.index = index;
        }

        #endregion Constructors

        #region Properties (2)

        /// <summary>
        /// The transformation that places the body in the scene.
        /// </summary>
        public Matrix Projection
        {
            get { return Transformation; }
        }

        public PersistentId UpdateState
        {
            get { return updateState; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        #endregion Properties

        /// <summary>
        /// Joins entries end to start in place and returns how many leading entries remain live.
        /// When entry j is absorbed into i, the last live entry moves into slot j and count drops,
        /// so j is not advanced and the moved entry is tested next.
        /// </summary>
        private static int TryMergeCurves(IList<BodyRenderingHelper> lookUp)
        {
            int count = lookUp.Count;
            for (int i = 0; i < count - 1; )
            {
                // step stays 1 only if i merged nothing. After a merge, i is rescanned from i+1,
                // because its new end may meet an entry it already rejected.
                int step = 1;
                // try to find 1 curve that attach to lookUp[i].curve, at start end of end point of start
                for (int j = i + 1; j < count; )
                {
                    // Entries whose curves are both set and non-empty join only when both the
                    // curve endpoints and the polyline endpoints coincide. If either interval is
                    // empty, the pair reaches the test below and is skipped there, because its
                    // curves are not null.
                    if (lookUp[i].curve != null && lookUp[j].curve != null)
                    {
                        if (!lookUp[i].curve.Interval.IsEmpty && !lookUp[j].curve.Interval.IsEmpty)
                        {
                            // nice connection
                            if (lookUp[i].curve.StartPoint == lookUp[j].curve.EndPoint
                                && lookUp[i].poly[0] == lookUp[j].poly[lookUp[j].poly.Length - 1])
                            {
                                // now joint together
                                ITrimmedCurve newCurve;
                                // When j ends where i starts, j goes first in both the combined
                                // curve and the polyline. If CombineCurves fails, the pair stays
                                // separate.
                                if (TrimHelper.CombineCurves(lookUp[j].curve, lookUp[i].curve, out newCurve))
                                {
                                    lookUp[i].curve = newCurve;
                                    lookUp[i].poly = ArrayHelper.Concatenate(lookUp[j].poly, lookUp[i].poly);
                                    step = 0;
                                    if (j < --count)
                                        lookUp[j] = lookUp[count];
                                    continue;
                                }
                                else
                                {
                                    ++j;
                                    continue;
                                }
                            }
                            else if (lookUp[i].curve.EndPoint == lookUp[j].curve.StartPoint
                                && lookUp[i].poly[lookUp[i].poly.Length - 1] == lookUp[j].poly[0])
                            {
                                // now joint together
                                ITrimmedCurve newCurve;
                                if (TrimHelper.CombineCurves(lookUp[i].curve, lookUp[j].curve, out newCurve))
                                {
                                    lookUp[i].curve = newCurve;
                                    lookUp[i].poly = ArrayHelper.Concatenate(lookUp[i].poly, lookUp[j].poly);
                                    step = 0;
                                    if (j < --count)
                                        lookUp[j] = lookUp[count];
                                    continue;
                                }
                                else
                                {
                                    ++j;
                                    continue;
                                }
                            }
                            else
                            {
                                ++j;
                                continue;
                            }
                        }
                    }
                    // Curve-less entries merge on polyline endpoints alone: for i = [a,b] and j =
                    // [b,c], i's last point equals j's first, so i becomes i then j concatenated
                    // and count drops. One null curve and one set curve never merge.
                    if (lookUp[i].curve == null && lookUp[j].curve == null)
                    {
                        if (lookUp[i].poly[0] == lookUp[j].poly[lookUp[j].poly.Length - 1])
                        {
                            // now joint together
                            lookUp[i].poly = ArrayHelper.Concatenate(lookUp[j].poly, lookUp[i].poly);
                            step = 0;
                            if (j < --count)
                                lookUp[j] = lookUp[count];
                        }
                        else if (lookUp[i].poly[lookUp[i].poly.Length - 1] == lookUp[j].poly[0])
                        {
                            // now joint together
                            lookUp[i].poly = ArrayHelper.Concatenate(lookUp[i].poly, lookUp[j].poly);
                            step = 0;
                            if (j < --count)
                                lookUp[j] = lookUp[count];
                        }
                        else
                            ++j;
                    }
                    else
                        ++j;
                }
                i += step;
            }
            // Example: [a,b], [b,c], [x,y] with null curves returns 2, with the first two merged
            // into slot 0 and [x,y] moved into slot 1.
            return count;
        }
    }
}
