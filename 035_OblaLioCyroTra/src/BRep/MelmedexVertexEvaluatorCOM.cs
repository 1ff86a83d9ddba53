/*
 * Presents a single vertex to the B-rep engine through the evaluator interface. The constructor
 * transforms the vertex position once and caches the point, and every geometric answer reads that
 * cached point. Curve and surface queries throw, while orientation flags and volume report zero.
 * Creation data and tessellation copy the point into COM task-allocator buffers.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.CyroTra.BRep
{
    internal class MelmedexVertexEvaluatorCOM : IABrEvaluator
    {
        private readonly IVertex _vertex;
        private readonly Matrix _toWorldFromLocal;
        private Point3D _position;

        public MelmedexVertexEvaluatorCOM(IVertex vertex, Matrix toWorldFromLocal)
        {
            _vertex = vertex;
            _toWorldFromLocal = toWorldFromLocal;
            // Computed once here, so later changes to the vertex itself are not seen. The field is
            // not readonly because ScaleGeometry rescales it.
            _position = _toWorldFromLocal * _vertex.Position;
        }

        public void CalLengthOfIsolineBetweenTwoParms(int direction, double parm1in, double parm2in, double parmconst, out double length)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        /// <summary>
        /// eType is left as the caller passed it. The integer buffer is a zero-length allocation,
        /// and the double buffer holds X, Y, Z. Both come from AllocCoTaskMem and are not freed
        /// here, so the receiver owns them and must release them with the COM task free.
        /// </summary>
        public void GetAnaGeomBRepCreatData(ref eABrTopoType eType, ref int iSizeIntArray, ref IntPtr iArray, ref int iSizeDblArray,
                                            ref IntPtr dArray)
        {
            var dArrayValue = new[] {_position.X, _position.Y, _position.Z};

            iSizeIntArray = 0;
            iSizeDblArray = dArrayValue.Length;

            iArray = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(int)) * iSizeIntArray);
            Marshal.Copy(Collections.EmptyArray<int>.Default, 0, iArray, 0);
            dArray = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(double)) * iSizeDblArray);
            Marshal.Copy(dArrayValue, 0, dArray, dArrayValue.Length);
        }

        public void GetCurvature(double[] param, out double curvature, double[] curvatureDir, out double twist, double[] twistDir)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        public void GetDerivatives(double[] param, double[] point, double[] firstDirU, double[] secondDirU, double[] firstDirV, double[] secondDirV,
                                   double[] firstDirUSecondDirV)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        public void GetGenericEdgeData(ref int iSizeIntArray, ref IntPtr iArray, ref int iSizeDblArray, ref IntPtr dArray)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        public void GetGenericFaceData(ref int iSizeIntArray, ref IntPtr iArray, ref int iSizeDblArray, ref IntPtr dArray)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        /// <summary>
        /// A point's box is degenerate: the minimum in slots 0–2 equals the maximum in slots 3–5.
        /// param is ignored.
        /// </summary>
        public void GetGeomBoundingBox(double[] param, double[] bBox)
        {
            bBox[0] = bBox[3] = _position.X;
            bBox[1] = bBox[4] = _position.Y;
            bBox[2] = bBox[5] = _position.Z;
        }

        /// <summary>
        /// Both orientation flags report zero, because a vertex has no curve direction to reset or
        /// preserve.
        /// </summary>
        public void doGenericCurveOrientationNeedsReset(out int doReset)
        {
            doReset = 0;
        }

        public void PreserveCurveOrientation(out int preserve)
        {
            preserve = 0;
        }

        public void GetNurbsCurveData(ref int iSizeIntArray, ref IntPtr iArray, ref int iSizeDblArray, ref IntPtr dArray)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        public void GetNurbsSurfaceData(ref int iSizeIntArray, ref IntPtr iArray, ref int iSizeDblArray, ref IntPtr dArray)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        public void GetTangentBiNormal(double param, double[] tang, double[] biNorm)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        /// <summary>
        /// The tag depends only on the vertex key, not on the topoId passed to Initialize.
        /// </summary>
        public void GetTopoTag(out uint topoTag)
        {
            topoTag = (uint)_vertex.Key.Value;
        }

        /// <summary>
        /// No set-up is needed; topoId is ignored because all state is fixed by the constructor.
        /// </summary>
        public void Initialize(uint topoId)
        {
        }

        public void isPlane(out int isPlane)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        public void ProjectOnGeom(double[] dPnt, double[] st, double[] dSurfPnt)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        /// <summary>
        /// Multiplies the cached point's coordinates about the origin: for example, (2, 4, 0)
        /// scaled by 0.5 becomes (1, 2, 0). The box, range, creation data and tessellation produced
        /// afterwards use the scaled point, and repeated calls compound.
        /// </summary>
        public void ScaleGeometry(double scale)
        {
            _position.X *= scale;
            _position.Y *= scale;
            _position.Z *= scale;
        }

        void IABrEvaluator.Length(double s1, double s2, out double dLen)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        void IABrEvaluator.MassProp(out double dVol)
        {
            dVol = 0;
        }

        void IABrEvaluator.Normal(double[] st, double[] dNormal)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        void IABrEvaluator.Position(double[] st, double[] dPnt)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        void IABrEvaluator.Project(double[] dPnt, double[] st, double[] dSurfPnt)
        {
            throw new Exception("Not applicable for Vertices.");
        }

        /// <summary>
        /// Writes the same point into both arrays, matching the degenerate bounding box.
        /// </summary>
        void IABrEvaluator.Range(double[] dBoxMin, double[] dBoxMax)
        {
            dBoxMin[0] = dBoxMax[0] = _position.X;
            dBoxMin[1] = dBoxMax[1] = _position.Y;
            dBoxMin[2] = dBoxMax[2] = _position.Z;
        }

        /// <summary>
        /// Returns the index array {1, 0} and a point buffer of three floats. piPointsSize counts
        /// floats, not points, and the normals buffer has zero length. Coordinates are narrowed
        /// from double to float, so extra precision is lost. As with the creation data, the
        /// receiver owns these buffers.
        /// </summary>
        void IABrEvaluator.Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals)
        {
            piIndexArraySize = 2;

            piIndexArray = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(int)) * piIndexArraySize);
            Marshal.Copy(new[] {1, 0}, 0, piIndexArray, new[] {1, 0}.Length);

            piPointsSize = 3;
            pdPoints = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * piPointsSize);

            pdNormals = Marshal.AllocCoTaskMem(0);

            var pdPointsValue = new[] {(float)_position.X, (float)_position.Y, (float)_position.Z};
            Marshal.Copy(pdPointsValue, 0, pdPoints, pdPointsValue.Length);
            Marshal.Copy(Collections.EmptyArray<float>.Default, 0, pdNormals, 0);
        }
    }
}
