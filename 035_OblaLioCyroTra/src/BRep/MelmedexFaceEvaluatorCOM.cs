/*
 * Answers evaluation queries for one face: the point and normal at surface parameters, projection
 * of a point, a world bounding box, the area and a triangle mesh. Parametric queries run on the
 * surface cached at construction, in its local frame. Every point or direction crosses into world
 * space through the stored toWorldFromLocal matrix, or through its inverse for projection input.
 * Results are written into caller-supplied arrays, except the mesh, whose buffers are allocated
 * here in COM task memory and returned as raw pointers. Dispose may release the cached surface
 * that the parametric queries use.
 */
using System;
using System.Runtime.InteropServices;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.CyroTra.BRep
{
    internal class MelmedexFaceEvaluatorCOM : Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator, IDisposable
    {
        private readonly IFace _face;
        /// <summary>
        /// Fetched once from the face in the constructor and shared by Normal, Position and
        /// Project; it is the only field Dispose touches.
        /// </summary>
        private ISurface _surface;
        private readonly IFaceInfo _faceInfo;
        /// <summary>
        /// Maps the face's local coordinates to world, and every returned point, normal and mesh
        /// vertex goes through it.
        /// </summary>
        private readonly Matrix _toWorldFromLocal;

        public MelmedexFaceEvaluatorCOM(IFace face, IFaceInfo faceInfo, OblaLio.Geometry.Matrix toWorldFromLocal)
        {
            this._face = face;
            this._surface = face.Surface;
            this._faceInfo = faceInfo;
            this._toWorldFromLocal = toWorldFromLocal;
        }

        /// <summary>
        /// A face has no curve length, so this query throws for every input and never sets dLen.
        /// </summary>
        void Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator.Length(double s1, double s2, out double dLen)
        {
            throw new Exception("Not applicable for faces.");
        }

        /// <summary>
        /// Reports the face's area through the volume out parameter; no volume is computed for a
        /// single face.
        /// </summary>
        void Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator.MassProp(out double dVol)
        {
            dVol = this._face.Area;
        }

        /// <summary>
        /// st holds the (u, v) pair. The normal is evaluated in the local frame, turned into a
        /// world direction by the matrix and written into the first three slots of the caller's
        /// dNormal array.
        /// </summary>
        void Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator.Normal(double[] st, double[] dNormal)
        {
            OblaLio.Geometry.ParamUV uv = new OblaLio.Geometry.ParamUV(st[0], st[1]);
            OblaLio.Geometry.ISurfaceEvaluation evaluation = this._surface.Evaluate(uv);
            var normal = this._toWorldFromLocal * evaluation.Normal;
            dNormal[0] = normal.X;
            dNormal[1] = normal.Y;
            dNormal[2] = normal.Z;
        }

        /// <summary>
        /// Follows the same path as Normal but for the surface point; dPnt must have room for three
        /// values, which receive world X, Y and Z.
        /// </summary>
        void Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator.Position(double[] st, double[] dPnt)
        {
            ParamUV uv = new ParamUV(st[0], st[1]);
            var evaluation = this._surface.Evaluate(uv);
            var position = this._toWorldFromLocal * evaluation.Point;
            dPnt[0] = position.X;
            dPnt[1] = position.Y;
            dPnt[2] = position.Z;
        }

        /// <summary>
        /// The world input point is mapped into the surface's local frame to be projected, and the
        /// projected point is mapped back to world.
        /// </summary>
        void Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator.Project(double[] dPnt, double[] st, double[] dSurfPnt)
        {
            Point3D point = this._toWorldFromLocal.Inverse * new Point3D(dPnt[0], dPnt[1], dPnt[2]);
            var evaluation = this._surface.ProjectPoint(point);
            // The parameters of the projected point are written to st as returned, with no
            // transform applied.
            var uv = evaluation.Param;
            st[0] = uv.U;
            st[1] = uv.V;
            var projPosition = this._toWorldFromLocal * evaluation.Point;
            dSurfPnt[0] = projPosition.X;
            dSurfPnt[1] = projPosition.Y;
            dSurfPnt[2] = projPosition.Z;
        }

        void Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator.Range(double[] dBoxMin, double[] dBoxMax)
        {
            // The box is taken directly in world space, so it bounds the face under any transform.
            OblaLio.Geometry.Box box = this._face.GetBoundingBox(this._toWorldFromLocal);
            Point3D min = box.Min;
            dBoxMin[0] = min.X;
            dBoxMin[1] = min.Y;
            dBoxMin[2] = min.Z;
            Point3D max = box.Max;
            dBoxMax[0] = max.X;
            dBoxMax[1] = max.Y;
            dBoxMax[2] = max.Z;
        }

        /// <summary>
        /// Builds the face mesh in a flat layout: each triangle takes four ints (the count 3, then
        /// three vertex indices), and each vertex takes three floats of world position and three of
        /// world normal. With no face info, every size is zero and every pointer is null.
        /// </summary>
        void Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator.Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals)
        {
	         if (this._faceInfo != null)
	         {
		         // A mirroring transform flips orientation, so each triangle's first and last
		         // indices are swapped to keep its winding matched to the vertices after they are
		         // mapped to world.
		         bool isMirror = _toWorldFromLocal.IsMirror;
		         FacetsIndices indices = _faceInfo.GetFacetsIndices();

		         // Example: 12 indices make 4 triangles, so 16 ints are allocated.
		         piIndexArraySize = 4 * (indices.Count / 3);
		         // All three buffers come from AllocCoTaskMem and leave through out parameters;
		         // this method never frees them.
		         piIndexArray = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(int)) * piIndexArraySize);//Unmanaged memory allocation
		         int[] facetArray = new int[piIndexArraySize];

		         int index = 0;
		         for (int i = 0; i < indices.Count; i++)
		         {
			         // The counter advances twice here and once more in the for header, so each
			         // pass consumes one triangle of three indices.
			         int a = indices[i++], b = indices[i++], c = indices[i];	//index of vertex
			         if (isMirror)
			         {
				         int t = a; a = c; c = t;
			         }
			         facetArray[index++] = 3;
			         facetArray[index++] = a;
			         facetArray[index++] = b;
			         facetArray[index++] = c;
		         }
		         Marshal.Copy(facetArray, 0, piIndexArray, facetArray.Length);

		         /*	Vertices	*/
		         FacetsVertices vertices = _faceInfo.GetFacetsVertices();
		         // This is a vertex count, not a float count; the point and normal buffers each
		         // hold three floats per vertex.
		         piPointsSize = vertices.Count;
		         pdPoints = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * piPointsSize);//Unmanaged memory allocation
		         pdNormals = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(float)) * 3 * piPointsSize);//Unmanaged memory allocation

		         float[] positions = new float[3 * piPointsSize];
		         float[] normals = new float[3 * piPointsSize];
		         index = 0;
		         for (int i = 0; i < piPointsSize; i++)
		         {
			         FaceVertex vertex = vertices[i];
			         // Positions and normals are narrowed to float only after the world transform.
			         Point3D point = _toWorldFromLocal * vertex.Position;
			         Direction normal = _toWorldFromLocal * vertex.Normal;

			         positions[index] = (float)point.X; normals[index++] = (float)normal.X;
			         positions[index] = (float)point.Y; normals[index++] = (float)normal.Y;
			         positions[index] = (float)point.Z; normals[index++] = (float)normal.Z;
		         }

		         Marshal.Copy(positions, 0, pdPoints, positions.Length);
		         Marshal.Copy(normals, 0, pdNormals, normals.Length);
	         }
	         else
	         {
		         piIndexArraySize = 0;
		         piIndexArray = default(IntPtr);
		         piPointsSize = 0;
		         pdPoints = default(IntPtr);
		         pdNormals = default(IntPtr);
	         }
        }

        public void Dispose()
        {
            // The surface is disposed only when DefaultModeler's flag is set and the surface
            // object implements IDisposable; otherwise Dispose does nothing.
            if (_surface != null && DefaultModeler.IsParasolid && _surface is IDisposable)
                ((object)_surface as IDisposable).Dispose();
        }
    }
}
