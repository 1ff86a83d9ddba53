/*
 * Answers the B-rep evaluator queries for a single edge in world coordinates. The public
 * MelmedexEdgeEvaluator only hands a MelmedexEdgeEvaluatorCOM to its base class. That COM object
 * evaluates length, points, derivatives, projections and bounds on the edge's curve, mapping
 * between the body's local frame and world with one matrix. Its tessellation comes from the body
 * faceting of the edge's first face. The constructor locates the edge's index range there once,
 * and Tessellation later copies that range into memory it allocates for the caller. Dispose can
 * release the curve, after which the curve-based queries can no longer run.
 */
using System;
using System.Linq;
using Melmedex.Common.Interop.MelmedexBRep;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.CyroTra.BRep
{
    public class MelmedexEdgeEvaluator : MelmedexBRepEvaluator
    {
        public MelmedexEdgeEvaluator(IEdge edge, IBodyFaceting faceting, Matrix toWorldFromLocal)
            : base(new MelmedexEdgeEvaluatorCOM(edge, faceting, toWorldFromLocal)) { }
    }

    internal class MelmedexEdgeEvaluatorCOM : IABrEvaluator, IDisposable
    {
        private readonly IEdge _edge;
        /// <summary>
        /// Not readonly, because Dispose clears it.
        /// </summary>
        private ICurve _curve;
        private readonly IBodyFaceting _faceting;
        private readonly Matrix _toWorldFromLocal;
        /// <summary>
        /// Start and count of this edge's entry in the first face's edge ranges. They are valid
        /// only while _hasValidRangeData is true.
        /// </summary>
        private int _edgeRangeCount;
        private int _edgeRangeStart;
        private bool _hasValidRangeData;

        #region Constructor
        public MelmedexEdgeEvaluatorCOM(IEdge edge, IBodyFaceting faceting, Matrix toWorldFromLocal)
        {
            _edge = edge;
            _curve = edge.Curve;
            _faceting = faceting;
            _toWorldFromLocal = toWorldFromLocal;
            UpdateData();
        }
        #endregion

        #region IABrEvaluator Members

        /// <summary>
        /// Arc length between curve parameters s1 and s2, measured on the curve in its local frame.
        /// </summary>
        void IABrEvaluator.Length(double s1, double s2, out double dLen)
        {
            dLen = _curve.GetLength(Interval.CreatePositive(s1, s2));
        }

        /// <summary>
        /// For an edge, the mass property is its length.
        /// </summary>
        void IABrEvaluator.MassProp(out double dVol)
        {
            dVol = _edge.Length;
        }

        /// <summary>
        /// Writes the curve's first derivative at parameter st[0], mapped into world by the matrix.
        /// A curve has one parameter, so st[1] is never read.
        /// </summary>
        void IABrEvaluator.Normal(double[] st, double[] dNormal)
        {
            ICurveEvaluation eval1 = _curve.Evaluate(st[0]);
            var v = _toWorldFromLocal*eval1.Derivative;
            dNormal[0] = v.X;
            dNormal[1] = v.Y;
            dNormal[2] = v.Z;
        }

        void IABrEvaluator.Position(double[] st, double[] dPnt)
        {
            ICurveEvaluation eval = _curve.Evaluate(st[0]);
            var v = _toWorldFromLocal*eval.Point;
            dPnt[0] = v.X;
            dPnt[1] = v.Y;
            dPnt[2] = v.Z;
        }

        void IABrEvaluator.Project(double[] dPnt, double[] st, double[] dSurfPnt)
        {
            // The world point is mapped back into the curve's local space to be projected, and
            // the returned point is mapped to world.
            Point3D point = _toWorldFromLocal.Inverse * new Point3D(dPnt[0], dPnt[1], dPnt[2]);
            ICurveEvaluation ce = _curve.ProjectPoint(point);
            st[0] = ce.Param;
            Point3D p = _toWorldFromLocal * ce.Point;
            dSurfPnt[0] = p.X;
            dSurfPnt[1] = p.Y;
            dSurfPnt[2] = p.Z;
        }

        void IABrEvaluator.Range(double[] dBoxMin, double[] dBoxMax)
        {
            // The box is built directly in world space from the edge under the local-to-world
            // matrix.
            Box box = _edge.GetBoundingBox(_toWorldFromLocal);
            var v = box.Minimum;
            dBoxMin[0] = v.X;
            dBoxMin[1] = v.Y;
            dBoxMin[2] = v.Z;
            var p = box.Maximum;
            dBoxMax[0] = p.X;
            dBoxMax[1] = p.Y;
            dBoxMax[2] = p.Z;
        }

        /// <summary>
        /// Returns null pointers and zero sizes when UpdateData found no range. Otherwise it
        /// allocates three CoTaskMem blocks that are not freed here, so the receiver owns them.
        /// With _edgeRangeCount 2, the index array has 5 ints, [4, 0, 1, 2, 3], and the point array
        /// has 12 floats for 4 points taken in order from the range.
        /// </summary>
        void IABrEvaluator.Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals)
        {
            if (!_hasValidRangeData)
            {
                piIndexArraySize = 0;
                piIndexArray = IntPtr.Zero;
                piPointsSize = 0;
                pdPoints = IntPtr.Zero;
                pdNormals = IntPtr.Zero;
            }
            else
            {
                //The first piece of data in the index array is the number of indices.
                piIndexArraySize = (_edgeRangeCount * 2) + 1;

                piIndexArray = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(
                    System.Runtime.InteropServices.Marshal.SizeOf(typeof(int)) * piIndexArraySize);
                int[] indexArray = new int[piIndexArraySize];

                indexArray[0] = _edgeRangeCount * 2;

                //We are creating a "simple" edge tessellation, with no internal nodes
                for (int i = 1; i < (_edgeRangeCount * 2) + 1; i++)
                {
                    indexArray[i] = i - 1;
                }
                System.Runtime.InteropServices.Marshal.Copy(indexArray, 0, piIndexArray, indexArray.Length);

                piPointsSize = _edgeRangeCount * 2 * 3;
                pdPoints = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(
                    System.Runtime.InteropServices.Marshal.SizeOf(typeof(float)) * piPointsSize);
                
                var floatSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(float));

                // A zero-size block gives a non-null pointer for normals, and no normals are
                // written into it.
                pdNormals = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(0);

                var points = new float[piPointsSize];

                // This indexer is reached only after UpdateData's TryGetValue found this same
                // first face, so the lookup succeeds.
                var faceInfo = _faceting.PerFaceInfo[_edge.Faces.First()];

                var facetsVertices = faceInfo.GetFacetsVertices();
                var edgesIndices = faceInfo.GetEdgesIndices();

                int j = 0;

                // The faceting is in the body's local frame, so each point is mapped to world as the
                // face tessellation maps its vertices.
                for (int pointIndex = 0, range = _edgeRangeStart; pointIndex < _edgeRangeCount*2; pointIndex++, range++)
                {
                    // edgesIndices holds indices into the face's facet vertex list, read one after
                    // another from _edgeRangeStart.
                    Point3D position = _toWorldFromLocal * facetsVertices[edgesIndices[range]].Position;
                    points[j++] = (float)position.X;
                    points[j++] = (float)position.Y;
                    points[j++] = (float)position.Z;
                }
                System.Runtime.InteropServices.Marshal.Copy(points, 0, pdPoints, points.Length);
                System.Runtime.InteropServices.Marshal.Copy(OblaLio.Collections.EmptyArray<float>.Default, 0, pdNormals, 0);
            }
        }
        #endregion

        /// <summary>
        /// Scans the edge ranges of the first face's faceting for the entry whose key equals this
        /// edge's key, and keeps the first match. A null faceting, an edge with no faces, a face
        /// missing from PerFaceInfo or no matching key leaves _hasValidRangeData false.
        /// </summary>
        private void UpdateData()
        {
            _hasValidRangeData = false;
            if (_faceting == null)
                return;

            IFaceInfo faceInfo;
            if (_edge.Faces.Count > 0 && _faceting.PerFaceInfo.TryGetValue(_edge.Faces.First(), out faceInfo))
            {
                EdgesRanges edgesRanges = faceInfo.GetEdgesRanges();

                for (int i = 0; i < edgesRanges.Count; i++)
                {
                    EdgeRange range = edgesRanges[i];
                    if (range.Key == _edge.Key.Value)
                    {
                        _edgeRangeStart = range.Start;
                        _edgeRangeCount = range.Count;
                        _hasValidRangeData = true;
                        break;
                    }
                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// The curve is disposed only when DefaultModeler.IsParasolid is true and the curve
        /// implements IDisposable. Length, Normal, Position and Project read _curve, so they cannot
        /// run once it is cleared.
        /// </summary>
        public void Dispose()
        {
            if (_curve != null && DefaultModeler.IsParasolid)
            {
                (_curve as IDisposable)?.Dispose();
                _curve = null;
            }
        }
        #endregion
    }
}
