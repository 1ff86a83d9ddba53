/*
 * Holds a B-spline curve as flat arrays: the distinct knot values with a parallel multiplicity
 * array, control point coordinates packed vertexDimension values per point, and an optional weight
 * per point that is null when the curve is unweighted. Constructors fill it from NurbsData and
 * control points or share another instance's arrays, and GetNurbsData converts it back. Static
 * helpers work on piecewise Bezier form, where every interior multiplicity equals the degree, to
 * straighten or drop degenerate spans; another lowers interior knots of multiplicity degree + 1.
 * ToStream and FromStream write and read a versioned binary record in one fixed field order.
 * Several methods return the same instance or share its arrays, so a change made through one
 * object can show in another.
 */
using System.Collections.Generic;
using System.IO;
using OblaLio.Collections;

namespace OblaLio.Geometry
{
    public class BSplineData
    {
        /// <summary>
        /// Starts with every array null and a dimension of 0; FromStream builds on this state and
        /// sets only the arrays whose stored count is positive.
        /// </summary>
        public BSplineData()
        {
            this.degree = 0;
            this.isClosed = false;
            this.isPeriodic = false;
            this.knotsArray = null;
            this.knotMultiplicityArray = null;
            this.vertexDimension = 0;
            this.vertexArray = null;
            this.weightsArray = null;
        }

        /// <summary>
        /// Copies only the array references, so both instances share the same knot, multiplicity,
        /// vertex and weight arrays, and writing into an element through one is seen by the other.
        /// </summary>
        public BSplineData(BSplineData other)
        {
            this.degree = other.degree;
            this.isClosed = other.isClosed;
            this.isPeriodic = other.isPeriodic;
            this.knotsArray = other.knotsArray;
            this.knotMultiplicityArray = other.knotMultiplicityArray;
            this.vertexDimension = other.vertexDimension;
            this.vertexArray = other.vertexArray;
            this.weightsArray = other.weightsArray;
        }

        /// <summary>
        /// Splits each Knot into the parallel knotsArray and knotMultiplicityArray, and packs the
        /// points three coordinates each; weightsArray stays null, so the curve reads as
        /// unweighted.
        /// </summary>
        public BSplineData(NurbsData nurbsData,
            IList<Point3D> controlPoints)
        {
            this.degree = nurbsData.Degree;
            this.isClosed = nurbsData.IsClosed;
            this.isPeriodic = nurbsData.IsPeriodic;
            this.knotsArray = new double[nurbsData.Knots.Count];
            this.knotMultiplicityArray = new int[nurbsData.Knots.Count];
            for (int i = 0; i < nurbsData.Knots.Count; ++i)
            {
                knotsArray[i] = nurbsData.Knots[i].Parameter;
                knotMultiplicityArray[i] = nurbsData.Knots[i].Multiplicity;
            }
            this.vertexDimension = 3;
            this.vertexArray = BSplineMath.FlattenPointArray(controlPoints);
            this.weightsArray = null;
        }

        /// <summary>
        /// Fills the same knot arrays as the Point3D overload, but also collects each point's
        /// weight and keeps the weights only if at least one of them is not 1.
        /// </summary>
        public BSplineData(NurbsData nurbsData,
            IList<ControlPoint> controlPoints)
        {
            this.degree = nurbsData.Degree;
            this.isClosed = nurbsData.IsClosed;
            this.isPeriodic = nurbsData.IsPeriodic;
            this.knotsArray = new double[nurbsData.Knots.Count];
            this.knotMultiplicityArray = new int[nurbsData.Knots.Count];
            for (int i = 0; i < nurbsData.Knots.Count; ++i)
            {
                knotsArray[i] = nurbsData.Knots[i].Parameter;
                knotMultiplicityArray[i] = nurbsData.Knots[i].Multiplicity;
            }
            List<Point3D> controlPointsArray = new List<Point3D>();
            List<double> weightsArray = new List<double>();
            // The local list weightsArray shadows the field, which is why the field is written as
            // this.weightsArray below.
            bool weightsExist = false;
            foreach(ControlPoint cp in controlPoints)
            {
                controlPointsArray.Add(cp.Position);
                weightsArray.Add(cp.Weight);
                // Both tolerances are 1e-15, so only a weight that is practically exactly 1 counts
                // as unit; any other weight marks the whole curve as weighted.
                if(Accuracy.CompareWithTolerance(cp.Weight, 1, 1e-15, 1e-15)!=0)
                {
                    weightsExist = true;
                }
            }
            this.vertexDimension = 3;
            this.vertexArray = BSplineMath.FlattenPointArray(controlPointsArray);
            // When every weight is 1 the field is left as the constructor's default null instead
            // of an array of ones.
            if (weightsExist)
            {
                this.weightsArray = new double[weightsArray.Count];
                weightsArray.CopyTo(this.weightsArray, 0);
            }
        }

        /// <summary>
        /// Collapses an expanded knot vector into distinct values with multiplicities; for example
        /// [0,0,0,1,2,2,2] with tolerance 1e-9 gives knots [0,1,2] and multiplicities [3,1,3]. An
        /// empty input returns false and leaves both existing arrays untouched.
        /// </summary>
        public bool SetKnotsAndMultiplicity(double[] expandedKnots, double knotTolerance)
        {
            // prevKnot is updated only when a new distinct knot starts, so each value is measured
            // against the first value of its group; several steps that are each within tolerance
            // all merge into that one knot.
            double prevKnot = 0.0;
            int numKnots = expandedKnots.Length;
            if (numKnots == 0) return false;
            knotMultiplicityArray = new int[numKnots];
            knotsArray = new double[numKnots];

            int k = 0;
            for (int i = 0; i < numKnots; i++)
            {
                // Index 0 always starts a knot, so k - 1 in the else branch is never negative.
                if (i == 0 || expandedKnots[i] - prevKnot > knotTolerance)
                {
                    prevKnot = expandedKnots[i];
                    knotsArray[k] = expandedKnots[i];
                    knotMultiplicityArray[k++] = 1;
                }
                else
                {
                    knotMultiplicityArray[k - 1]++;
                }
            }
            // Resize the arrays
            if (knotMultiplicityArray.Length != k)
            {
                // Both arrays were sized for the worst case of all distinct knots and are trimmed
                // to the k entries actually filled.
                System.Array.Resize(ref knotsArray, k);
                System.Array.Resize(ref knotMultiplicityArray, k);
            }
            
            return true;
        }

        /// <summary>
        /// For each interior knot whose multiplicity is degree + 1, it drops one control point and
        /// lowers that multiplicity to degree. It changes the passed instance in place and returns
        /// it; when no such knot exists it returns it unchanged.
        /// </summary>
        public static BSplineData RemoveKnotWithMultiplicityOrder(BSplineData data)
        {
            bool knotWithMultiplicityOrder = false;
            // The first and last knots are skipped, because end knots carry multiplicity degree +
            // 1 by design.
            for (int i = 1; i < data.knotMultiplicityArray.Length - 1; ++i)
            {
                if (data.knotMultiplicityArray[i] == data.Degree + 1)
                {
                    knotWithMultiplicityOrder = true;
                    break;
                }
            }
            if (!knotWithMultiplicityOrder)
            {
                return data;
            }

            IList<int> pointsToRemove = new List<int>();
            for (int i = 1; i < data.knotMultiplicityArray.Length - 1; ++i)
            {
                if (data.knotMultiplicityArray[i] == data.Degree + 1)
                {
                    int pointIndex = 0;
                    // The removed point's index is the sum of the multiplicities before the knot;
                    // with degree 2 and multiplicities [3,3,3], knot 1 gives index 3 of the six
                    // control points.
                    for (int j = 0; j < i; ++j)
                    {
                        pointIndex += data.KnotMultiplicityArray[j];
                    }
                    pointsToRemove.Add(pointIndex);
                }
            }
            int k = 0;
            int q = 0;
            // The new array is smaller by one point, that is VertexDimension values, for each knot
            // found.
            double[] newControlPoints = new double[data.VertexArray.Length - (pointsToRemove.Count * data.VertexDimension)];
            for (int j = 0; j < data.VertexArray.Length / data.VertexDimension; ++j)
            {
                // pointsToRemove is built in ascending order, so a single cursor k is enough to
                // skip the points while copying.
                if (k < pointsToRemove.Count && j == pointsToRemove[k])
                {
                    k++;
                    continue;
                }
                for (int i = 0; i < data.VertexDimension; ++i)
                {
                    newControlPoints[q++] = data.VertexArray[j * data.VertexDimension + i];
                }
            }
            for (int i = 1; i < data.knotMultiplicityArray.Length - 1; ++i)
            {
                if (data.knotMultiplicityArray[i] == data.Degree + 1)
                {
                    // This writes into the existing multiplicity array, so any copy that shares
                    // that array sees the lowered value too.
                    data.KnotMultiplicityArray[i] = data.Degree;
                }
            }
            data.VertexArray = newControlPoints;
            return data;
        }

        // Returns a copy of the data with its vertices projected onto the plane, or null if there is no plane
        public BSplineData TryProjectToPlane(IPlane plane)
        {
            if (plane == null) return null;

            BSplineData data = new BSplineData(this);
            int dimension = data.VertexDimension;
            // For a dimension other than 2 or 3 the copy comes back unprojected, and it still
            // shares the original vertex array.
            if (dimension != 2 && dimension != 3) return data;
            // Cloning the vertices keeps the projection from changing this instance; the knot and
            // weight arrays stay shared with it.
            data.VertexArray = (double[])this.vertexArray.Clone();

            for (int i = 0; i < data.VertexArray.Length; i += data.VertexDimension)
            {
                Point3D pt = new Point3D(
                    data.VertexArray[i],
                    data.VertexArray[i + 1],
                    dimension == 3 ? data.VertexArray[i + 2] : 0);
                pt = plane.ProjectPoint(pt).Point;
                data.VertexArray[i] = pt.X;
                data.VertexArray[i + 1] = pt.Y;
                if (dimension == 3)
                    data.VertexArray[i + 2] = pt.Z;
            }

            return data;
        }

        /// <summary>
        /// Needs every interior multiplicity to equal the degree, otherwise it returns null. In
        /// each Bezier span that has coincident neighbouring points and whose interior points all
        /// lie on the segment from its first to its last point, it spaces the points evenly along
        /// that segment. It returns null if no span changed.
        /// </summary>
        public static BSplineData AdjustCoincidedCtrlPointsOnLinearBezierSpan(BSplineData data)
        {
            for (int i = 1; i < data.knotMultiplicityArray.Length - 1; ++i)
            {
                if (data.knotMultiplicityArray[i] != data.Degree)
                {
                    return null;
                }
            }
            int pointDimension = data.VertexDimension;
            int ctrlPointNum = data.VertexArray.Length / pointDimension;
            double[] newVertices = new double[data.VertexArray.Length];
            double[] ctrlPoints = data.VertexArray;
            bool hasDegenerateSpan = false;
            // Neighbouring spans share an end point, so each span has degree + 1 points and starts
            // every degree points; 7 cubic points give 7 / 3 = 2 spans, while degree 1 gives one
            // span per pair of consecutive points.
            int numSpan = data.Degree != 1 ? ctrlPointNum / data.Degree : ctrlPointNum - 1;
            for (int i = 0; i < numSpan; ++i)
            {
                bool hasCoincidedpoint = false;
                IList<Point3D> thisSpanPoints = new List<Point3D>();
                Point3D lastPoint = new Point3D(
                   ctrlPoints[i * data.Degree * pointDimension],
                   ctrlPoints[i * data.Degree * pointDimension + 1],
                   pointDimension == 2 ? 0 : ctrlPoints[i * data.Degree * pointDimension + 2]);
                thisSpanPoints.Add(lastPoint);
                for (int j = 1; j < data.Degree + 1; ++j)
                {
                    Point3D nextPoint = new Point3D(
                        ctrlPoints[(i * data.Degree + j) * pointDimension],
                        ctrlPoints[(i * data.Degree + j) * pointDimension + 1],
                        pointDimension == 2 ? 0 : ctrlPoints[(i * data.Degree + j) * pointDimension + 2]);
                    // Coincidence uses the Point3D equality operator on consecutive points only.
                    if (nextPoint == lastPoint)
                    {
                        hasCoincidedpoint = true;
                    }
                    thisSpanPoints.Add(nextPoint);
                    lastPoint = nextPoint;
                }

                bool isDegenerateSpan = true;
                // A span whose first and last points coincide is not treated as degenerate, since
                // it has no segment to spread its points along.
                if (thisSpanPoints[0] == thisSpanPoints[thisSpanPoints.Count - 1])
                {
                    isDegenerateSpan = false;
                }
                if (hasCoincidedpoint && isDegenerateSpan)
                {
                    ILine line = new Line(thisSpanPoints[0], new Direction(thisSpanPoints[0], thisSpanPoints[thisSpanPoints.Count - 1]));
                    for (int k = 1; k < thisSpanPoints.Count - 1; k++)
                    {
                        // Any interior point farther than LengthAccuracy from the line through the
                        // span ends keeps the span as it is.
                        if (thisSpanPoints[k].GetDistanceSquaredToLine(line) > Accuracy.LengthAccuracySquared)
                        {
                            isDegenerateSpan = false;
                            break;
                        }
                    }
                    if (isDegenerateSpan)
                    {
                        Vector vec = thisSpanPoints[thisSpanPoints.Count - 1] - thisSpanPoints[0];
                        Direction direction = vec.Direction;
                        double length = vec.Magnitude;
                        for (int k = 0; k < data.Degree; ++k)
                        {
                            // Writes the span's first degree points at fractions k / degree of the
                            // segment; with degree 3 from (0,0,0) to (3,0,0) this gives (0,0,0),
                            // (1,0,0) and (2,0,0). The span's last point is written as the next
                            // span's first point, or by the final copy.
                            Point3D knownPoint = thisSpanPoints[0] + k * length / data.Degree * direction;
                            newVertices[(i * data.Degree + k) * pointDimension] = knownPoint.X;
                            newVertices[(i * data.Degree + k) * pointDimension + 1] = knownPoint.Y;
                            if (pointDimension == 3)
                            {
                                newVertices[(i * data.Degree + k) * pointDimension + 2] = knownPoint.Z;
                            }
                        }
                        hasDegenerateSpan = true;
                    }
                }

                // Every span not rewritten above copies its first degree points unchanged, so each
                // slot of newVertices except the last point is filled exactly once.
                if (isDegenerateSpan == false || hasCoincidedpoint == false)
                {
                    for (int k = 0; k < data.Degree; ++k)
                    {
                        for (int j = 0; j < pointDimension; ++j)
                        {
                            newVertices[(i * data.Degree + k) * pointDimension + j]
                                = ctrlPoints[(i * data.Degree + k) * pointDimension + j];
                        }
                    }
                }
            }

            if (!hasDegenerateSpan)
            {
                return null;
            }

            // No span writes the final control point, so its coordinates are copied here from the
            // original.
            for (int i = 0; i < pointDimension; ++i)
            {
                newVertices[ctrlPoints.Length - 1 - i] = ctrlPoints[ctrlPoints.Length - 1 - i];
            }
            // The result shares the knot, multiplicity and weight arrays with the input; only the
            // vertex array is new.
            return new BSplineData()
            {
                Degree = data.Degree,
                IsClosed = data.isClosed,
                IsPeriodic = data.isPeriodic,
                KnotsArray = data.knotsArray,
                KnotMultiplicityArray = data.knotMultiplicityArray,
                VertexDimension = data.vertexDimension,
                VertexArray = newVertices,
                WeightsArray = data.weightsArray,
            };
        }

        /// <summary>
        /// Needs every interior multiplicity to equal the degree, otherwise it returns the input
        /// unchanged. It drops each Bezier span whose first and last control points coincide,
        /// together with that span's starting knot, weights and points, and returns a new instance,
        /// or the input itself when nothing was dropped.
        /// </summary>
        public static BSplineData RemoveDegenerateBezierSpan(BSplineData data)
        {

            for (int i = 1; i < data.knotMultiplicityArray.Length - 1; ++i)
            {
                if (data.knotMultiplicityArray[i] != data.Degree)
                {
                    return data;
                }
            }
            int pointDimension = data.VertexDimension;
            int ctrlPointNum = data.VertexArray.Length / pointDimension;
            double[] ctrlPoints = data.VertexArray;
            IList<double> newCtrlPoints = new List<double>();
            IList<double> newKnots = new List<double>();
            IList<int> newMultiplicity = new List<int>();
            // Weights are carried along only when the input has a non-empty weight array;
            // otherwise the result has no weights.
            IList<double> newWeights = (data.WeightsArray == null || data.WeightsArray.Length == 0) ? null : new List<double>();

            bool hasDegenerateSpan = false;
            // Spans are counted as in AdjustCoincidedCtrlPointsOnLinearBezierSpan: each has degree
            // + 1 points and shares its end with the next.
            int numSpan = data.Degree != 1 ? ctrlPointNum / data.Degree : ctrlPointNum - 1;
            for (int i = 0; i < numSpan; ++i)
            {
                Point3D firstPoint = new Point3D(
                   ctrlPoints[i * data.Degree * pointDimension],
                   ctrlPoints[i * data.Degree * pointDimension + 1],
                   pointDimension == 2 ? 0 : ctrlPoints[i * data.Degree * pointDimension + 2]);
                Point3D lastPoint = new Point3D(
                  ctrlPoints[(i + 1) * data.Degree * pointDimension],
                  ctrlPoints[(i + 1) * data.Degree * pointDimension + 1],
                  pointDimension == 2 ? 0 : ctrlPoints[(i + 1) * data.Degree * pointDimension + 2]);
                // A curve made of a single span is never dropped, even if its ends coincide.
                if (firstPoint == lastPoint && numSpan != 1)
                {
                    hasDegenerateSpan = true;
                    continue;
                }
                // A kept span contributes only its first degree points; its last point comes from
                // the next kept span or from the final append.
                for (int j = 0; j < data.Degree; ++j)
                {
                    for (int k = 0; k < pointDimension; ++k)
                    {
                        newCtrlPoints.Add(ctrlPoints[(i * data.Degree + j) * pointDimension + k]);
                    }
                    if (newWeights != null)
                    {
                        newWeights.Add(data.WeightsArray[i * data.Degree + j]);
                    }
                }
                // With interior multiplicity equal to the degree, distinct knot i starts span i;
                // for example degree 2 with knots [0,1,2,3] and multiplicities [3,2,2,3], dropping
                // span 1 gives knots [0,2,3] and multiplicities [3,2,3] with five points.
                newKnots.Add(data.KnotsArray[i]);
                newMultiplicity.Add(data.KnotMultiplicityArray[i]);
            }
            if (!hasDegenerateSpan)
            {
                return data;
            }
            // Counting i down from pointDimension - 1 appends the last point's coordinates in
            // their stored x, y, z order.
            for (int i = pointDimension - 1; i >= 0; --i)
            {
                newCtrlPoints.Add(ctrlPoints[ctrlPoints.Length - 1 - i]);
            }
            if (newWeights != null)
            {
                newWeights.Add(data.WeightsArray[data.WeightsArray.Length - 1]);
            }
            // The final knot and its multiplicity close the knot vector, since the loop added only
            // each kept span's starting knot.
            newKnots.Add(data.KnotsArray[data.KnotsArray.Length - 1]);
            newMultiplicity.Add(data.KnotMultiplicityArray[data.KnotMultiplicityArray.Length - 1]);
            return new BSplineData()
            {
                Degree = data.Degree,
                IsClosed = data.isClosed,
                IsPeriodic = data.isPeriodic,
                KnotsArray = CollectionHelper.ToArray(newKnots),
                KnotMultiplicityArray = CollectionHelper.ToArray(newMultiplicity),
                VertexDimension = data.vertexDimension,
                VertexArray = CollectionHelper.ToArray(newCtrlPoints),
                WeightsArray = (newWeights == null) ? null : CollectionHelper.ToArray(newWeights),
            };
        }

        public bool Dump()
        {
            int knotsCount = knotsArray != null ? knotsArray.Length : 0;
            for (int i = 0; i < knotsCount; ++i)
            {
                double knot = knotsArray[i];
            }
            int multiplicityCount = knotMultiplicityArray != null ? knotMultiplicityArray.Length : 0;
            for (int i = 0; i < multiplicityCount; ++i)
            {
                int multiplicity = knotMultiplicityArray[i];
            }
            int vertexCount = vertexArray != null ? vertexArray.Length : 0;
            for (int i = 0; i < vertexCount; ++i)
            {
                double vertex = vertexArray[i];
            }
            int weightCount = weightsArray != null ? weightsArray.Length : 0;
            for (int i = 0; i < weightCount; ++i)
            {
                double weight = weightsArray[i];
            }

            return true;
        }

        /// <summary>
        /// Writes version 1, degree, isPeriodic, then each of the knot, multiplicity, vertex and
        /// weight arrays as a count followed by its values, with vertexDimension written before the
        /// vertex count. A null array is written as count 0. FromStream must read the fields in
        /// exactly this order.
        /// </summary>
        public bool ToStream(Stream toStream)
        {
            if (!toStream.CanWrite) return false;

            // The writer is not disposed, so the stream stays open for the caller.
            System.IO.BinaryWriter writer = new BinaryWriter(toStream);
            int version = 1;
            writer.Write(version);
            writer.Write(degree);
            // isClosed is not part of the record, so after a round trip it stays false until
            // SetClosed or the IsClosed setter runs.
            writer.Write(isPeriodic);

            int knotsCount = knotsArray != null ? knotsArray.Length : 0;
            writer.Write(knotsCount);
            for (int i = 0; i < knotsCount; ++i)
            {
                writer.Write(knotsArray[i]);
            }

            int multiplicityCount = knotMultiplicityArray != null ? knotMultiplicityArray.Length : 0;
            writer.Write(multiplicityCount);
            for (int i = 0; i < multiplicityCount; ++i)
            {
                writer.Write(knotMultiplicityArray[i]);
            }

            writer.Write(vertexDimension);
            int vertexCount = vertexArray != null ? vertexArray.Length : 0;
            writer.Write(vertexCount);
            for (int i = 0; i < vertexCount; ++i)
            {
                writer.Write(vertexArray[i]);
            }

            int weightCount = weightsArray != null ? weightsArray.Length : 0;
            writer.Write(weightCount);
            for (int i = 0; i < weightCount; ++i)
            {
                writer.Write(weightsArray[i]);
            }
            toStream.Flush();

            return true;
        }

        /// <summary>
        /// Returns null for a stream that cannot be read or a version other than 1, and otherwise
        /// reads the fields in the order ToStream writes them. A count of zero or less leaves that
        /// array null, so arrays written as null or empty both come back as null.
        /// </summary>
        public static BSplineData FromStream(Stream fromStream)
        {
            if (!fromStream.CanRead) return null;

            BinaryReader reader = new BinaryReader(fromStream);
            int version = reader.ReadInt32();
            if (version != 1) return null; // carefully handle invalid version

            BSplineData data = new BSplineData();
            data.Degree = reader.ReadInt32();
            data.isPeriodic = reader.ReadBoolean();

            int knotsCount = reader.ReadInt32();
            if (knotsCount > 0)
            {
                data.KnotsArray = ReadDoubles(reader, knotsCount);
            }

            int multiplicityCount = reader.ReadInt32();
            if (multiplicityCount > 0)
            {
                // The initial capacity is capped at 1024 so that a large count read from a damaged
                // stream does not allocate in advance; a short stream makes BinaryReader throw
                // once it runs out of bytes.
                List<int> knotMultiplicityList = new List<int>(System.Math.Min(multiplicityCount, 1024));
                for (int i = 0; i < multiplicityCount; ++i)
                {
                    knotMultiplicityList.Add(reader.ReadInt32());
                }

                data.KnotMultiplicityArray = knotMultiplicityList.ToArray();
            }

            data.VertexDimension = reader.ReadInt32();
            int vertexCount = reader.ReadInt32();
            if (vertexCount > 0)
            {
                data.VertexArray = ReadDoubles(reader, vertexCount);
            }

            int weightCount = reader.ReadInt32();
            if (weightCount > 0)
            {
                data.WeightsArray = ReadDoubles(reader, weightCount);
            }
            return data;
        }

        // Reads count doubles, growing the buffer only as values actually arrive
        private static double[] ReadDoubles(BinaryReader reader, int count)
        {
            List<double> values = new List<double>(System.Math.Min(count, 1024));
            for (int i = 0; i < count; ++i)
            {
                values.Add(reader.ReadDouble());
            }
            return values.ToArray();
        }

        /*Properties*/
        public int Degree
        {
            get { return this.degree; }
            set { this.degree = value; }
        }

        public int VertexDimension
        {
            get { return this.vertexDimension; }
            set { this.vertexDimension = value; }
        }

        public double[] VertexArray
        {
            get { return this.vertexArray; }
            set { this.vertexArray = value; }
        }

        public double[] WeightsArray
        {
            get { return this.weightsArray; }
            set { this.weightsArray = value; }
        }

        public double[] KnotsArray
        {
            get { return this.knotsArray; }
            set { this.knotsArray = value; }
        }

        /// <summary>
        /// Returns the distinct knots inside the curve's valid parameter range, the expanded knots
        /// at index degree and at index count - degree - 1, with both ends included and compared
        /// exactly. For degree 2 with knots [0,1,2,3] and multiplicities [2,1,1,2], the expansion
        /// [0,0,1,2,3,3] gives the range 1 to 2 and the result [1,2].
        /// </summary>
        public IList<double> GetUniqueAndValidKnots()
        {
            IList<double> expandedKnots = BSplineMath.GetExpandedKnots(knotsArray, knotMultiplicityArray);
            double uMin = expandedKnots[degree];
            double uMax = expandedKnots[expandedKnots.Count - degree - 1];
            return ListHelper.Filter<double>(knotsArray, t => (t.CompareTo(uMin) != -1) && (t.CompareTo(uMax) != 1));
        }

        public int[] KnotMultiplicityArray
        {
            get { return this.knotMultiplicityArray; }
            set { this.knotMultiplicityArray = value; }
        }

        public bool IsClosed
        {
            get { return this.isClosed; }
            set { this.isClosed = value; }
        }
        
        // Set the closure flag if the end points are the same. Also used for periodic curves.
        public void SetClosed()
        {
            // The closure flag and periodicity flag are not mutually exclusive.
            if (IsPeriodic)
            {
                IsClosed = true;
                return;
            }

            // A periodic curve is marked closed without evaluation; otherwise the curve is
            // evaluated at both ends of its domain and marked closed when the two points lie
            // within LengthAccuracy of each other.
            Point3D[] controlPoints = BSplineMath.UnflattenPointArray(vertexArray, vertexDimension);
            IList<double> expandedKnots = BSplineMath.GetExpandedKnots(knotsArray, knotMultiplicityArray);
            // With no knots nothing is evaluated and IsClosed keeps its current value.
            if(expandedKnots.Count==0)
            {
                return;
            }
            int degreePlusOne = degree + 1;
            int numCtrlPts = controlPoints.Length;

            double uMinOut = expandedKnots[degree];
            Point3D[] curveStart;
            BSplineMath.EvalThrdBsplineCurve(degreePlusOne, numCtrlPts, false, expandedKnots,
                 controlPoints, weightsArray, 0, SplineTangencySide.Upper,
                 uMinOut, out curveStart);

            // With numCtrlPts + degree + 1 expanded knots, index numCtrlPts is the same end of the
            // domain as count - degree - 1 in GetUniqueAndValidKnots.
            double uMaxOut = expandedKnots[numCtrlPts];
            Point3D[] curveEnd;
            BSplineMath.EvalThrdBsplineCurve(degreePlusOne, numCtrlPts, false, expandedKnots,
                 controlPoints, weightsArray, 0, SplineTangencySide.Upper,
                 uMaxOut, out curveEnd);

            if (curveStart[0].IsInVicinity(curveEnd[0], Accuracy.LengthAccuracy))
            {
                IsClosed = true;
            }
            else
            {
                IsClosed = false;
            }
        }

        public bool IsPeriodic
        {
            get { return this.isPeriodic; }
            set { this.isPeriodic = value; }
        }

        /// <summary>
        /// Compares in stages: a different degree gives DifferentType, while a different flag, knot
        /// count or a failed match of multiplicities, vertices or knot values gives DifferentForm.
        /// The vertices and the knot values must match in the same direction, forward giving Equal
        /// and reversed giving OppositeForm.
        /// </summary>
        public GeometryComparison CompareTo(BSplineData other)
        {
            if (degree != other.degree)
                return GeometryComparison.DifferentType;

            if (isClosed != other.isClosed || isPeriodic != other.isPeriodic)
                return GeometryComparison.DifferentForm;

            if (knotsArray.Length != other.knotsArray.Length)
                return GeometryComparison.DifferentForm;

            bool out1;
            // Multiplicities may match forward or reversed; the out value records the direction of
            // the match, which the later steps check.
            if (!ListHelper.EqualOrReversed<int>(knotMultiplicityArray, other.knotMultiplicityArray, Comparer<int>.Default.Compare, out out1))
                return GeometryComparison.DifferentForm;

            bool out2;
            // A vertex match in the forward direction is rejected when the multiplicities matched
            // only in the reverse direction.
            if (!ListHelper.EqualOrReversed<double>(vertexArray, other.vertexArray, Accuracy.CompareLength, out out2) || out1 && !out2)
                return GeometryComparison.DifferentForm;

            // From here the vertex direction decides; the knot values must match in that same
            // direction.
            out1 = out2;
            if (!ListHelper.EqualOrReversed<double>(knotsArray, other.knotsArray, Accuracy.CompareDoubles, out out2) || out1 != out2)
                return GeometryComparison.DifferentForm;

            if (!out1)
                return GeometryComparison.Equal;

            return GeometryComparison.OppositeForm;
        }

        public void GetNurbsData(out NurbsData data, out IList<ControlPoint> controlPoints)
        {
            Knot[] knots = new Knot[this.KnotsArray.Length];
            for (int i = 0; i < this.knotsArray.Length; ++i)
            {
                knots[i] = new Knot(this.knotsArray[i], this.knotMultiplicityArray[i]);
            }

            data = new NurbsData(this.Degree + 1, this.IsClosed, this.IsPeriodic, knots);

            // Each control point takes its weight from weightsArray by index, or 1.0 when the
            // curve is unweighted.
            controlPoints = new ControlPoint[this.vertexArray.Length / this.vertexDimension];
            Point3D[] points = BSplineMath.UnflattenPointArray(this.vertexArray, this.vertexDimension);
            for (int i = 0; i < points.Length; ++i)
            {
                controlPoints[i] = new ControlPoint(points[i], this.weightsArray == null ? 1.0 : this.weightsArray[i]);
            }
        }

        /*Fields*/
        private int degree;
        private bool isClosed;
        private bool isPeriodic;
        /// <summary>
        /// Distinct knot values, parallel by index to knotMultiplicityArray.
        /// </summary>
        private double[] knotsArray;
        /// <summary>
        /// Multiplicity of each distinct knot; the expanded knot vector repeats knotsArray[i] this
        /// many times.
        /// </summary>
        private int[] knotMultiplicityArray;
        private int vertexDimension;
        /// <summary>
        /// Control point coordinates packed vertexDimension values per point, so the point count is
        /// the length divided by vertexDimension.
        /// </summary>
        private double[] vertexArray;
        /// <summary>
        /// One weight per control point, or null when the curve is unweighted.
        /// </summary>
        private double[] weightsArray;
    }
}
