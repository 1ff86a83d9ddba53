/*
 * Exposes a meshed face to the B-rep engine's evaluator interface by passing box and tessellation
 * requests through to the connected mesh given at construction. The bounding-box queries read the
 * mesh's box on each call, so they follow any later change to that mesh. Parametric queries throw,
 * and mass is reported as zero.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using OblaLio.ElroNia.BRep;
using OblaLio.Geometry;
using OblaLio.Modeler;


namespace OblaLio.CyroTra.BRep
{
    [ExcludeFromCodeCoverage]
    public partial class MelmedexMeshFaceEvaluatorCOM : IABrEvaluator
    {
        private readonly IMesh _meshBody;
        private readonly IMelmedexConnectedMesh _connectedMesh;

        public MelmedexMeshFaceEvaluatorCOM(IMesh meshBody, IMelmedexConnectedMesh connectedMesh)
        {
            _meshBody = meshBody;
            _connectedMesh = connectedMesh;
        }

        /// <summary>
        /// Fills six slots, minimums first and then maximums, and ignores param. For example, i = 4
        /// reads Maximum[1], the Y maximum, into bBox[4]. bBox must hold at least six entries.
        /// </summary>
        public void GetGeomBoundingBox(double[] param, double[] bBox)
        {
            var box = _connectedMesh.BoundingBox;
            for (var i = 0; i < 6; i++)
            {
                bBox[i] = i < 3 ? box.Minimum[i] : box.Maximum[i-3];
            }
        }

        /// <summary>
        /// Gives the same box as GetGeomBoundingBox, split into two three-slot arrays.
        /// </summary>
        void IABrEvaluator.Range(double[] dBoxMin, double[] dBoxMax)
        {
            var box = _connectedMesh.BoundingBox;
            dBoxMin[0] = box.Minimum.X;
            dBoxMin[1] = box.Minimum.Y;
            dBoxMin[2] = box.Minimum.Z;

            dBoxMax[0] = box.Maximum.X;
            dBoxMax[1] = box.Maximum.Y;
            dBoxMax[2] = box.Maximum.Z;
        }

        /// <summary>
        /// The output buffers and their sizes come straight from the connected mesh; nothing is
        /// allocated or freed here.
        /// </summary>
        void IABrEvaluator.Tessellation(out int piIndexArraySize, out IntPtr piIndexArray, out int piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals)
        {
            _connectedMesh.Tessellation(out piIndexArraySize, out piIndexArray, out piPointsSize, out pdPoints, out pdNormals);
        }

        // A mesh face is faceted: it has no (s,t) parameterization to evaluate or project onto, and
        // no curve length. Its geometry reaches the engine through Tessellation, as its topology cell
        // says (a faceted surface with a unit parameter box that does not matter).
        void IABrEvaluator.Position(double[] st, double[] dPnt)
        {
            throw new Exception("Not applicable for mesh faces.");
        }

        void IABrEvaluator.Normal(double[] st, double[] dNormal)
        {
            throw new Exception("Not applicable for mesh faces.");
        }

        void IABrEvaluator.Project(double[] dPnt, double[] st, double[] dSurfPnt)
        {
            throw new Exception("Not applicable for mesh faces.");
        }

        void IABrEvaluator.Length(double s1, double s2, out double dLen)
        {
            throw new Exception("Not applicable for faces.");
        }

        /// <summary>
        /// Reports zero volume instead of throwing, so mass queries on a mesh face succeed.
        /// </summary>
        void IABrEvaluator.MassProp(out double dVol)
        {
            dVol = 0;
        }
    }
}
