using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelmedexBRep;
using OblaLio.CyroTra.BRep;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The modeling bridge's evaluators (035 CyroTra BRep) of a body placed away from its own frame: every point the
    /// engine gets is in world space, so a world point projected onto an edge or a face lands on it
    /// (MelmedexEdgeEvaluatorCOM.Project, MelmedexFaceEvaluatorCOM.Project), and an edge's tessellation lies where its
    /// faces' do (MelmedexEdgeEvaluatorCOM.Tessellation).
    /// </summary>
    public class ModelingBridgeEvaluatorTests
    {
        static readonly Matrix Moved = Matrix.CreateTranslation(10, 0, 0);

        [Fact]
        public void AWorldPointProjectsOntoAMovedEdge()
        {
            IEdge edge = Fake.Of<IEdge>((method, args) => method.Name == "get_Curve" ? new Line(Point3D.Origin, Direction.DirX) : null);
            IABrEvaluator evaluator = new MelmedexEdgeEvaluator(edge, null, Moved).EvaluatorCOM;
            var st = new double[1];
            var projected = new double[3];

            evaluator.Project(new double[] { 12, 3, 0 }, st, projected);

            Assert.Equal(2, st[0], 9);
            Assert.Equal(new double[] { 12, 0, 0 }, projected);
        }

        [Fact]
        public void AWorldPointProjectsOntoAMovedFace()
        {
            IFace face = Fake.Of<IFace>((method, args) => method.Name == "get_Surface" ? Plane.PlaneXY : null);
            IABrEvaluator evaluator = new MelmedexFaceEvaluator(face, null, Moved).EvaluatorCOM;
            var st = new double[2];
            var projected = new double[3];

            evaluator.Project(new double[] { 11, 2, 5 }, st, projected);

            Assert.Equal(new double[] { 1, 2 }, st);
            Assert.Equal(new double[] { 11, 2, 0 }, projected);
        }

        [Fact]
        public void AMovedEdgeIsTessellatedInWorldSpace()
        {
            var faceInfo = new FaceInfo();
            faceInfo.CreateFacetsVertices(2);
            faceInfo.GetFacetsVertices()[0] = new FaceVertex(0, 0, 0, 0, 0, 1, 0, 0);
            faceInfo.GetFacetsVertices()[1] = new FaceVertex(1, 0, 0, 0, 0, 1, 0, 0);
            faceInfo.CreateEdgesIndices(2, 2);
            faceInfo.GetEdgesIndices()[0] = 0;
            faceInfo.GetEdgesIndices()[1] = 1;
            faceInfo.CreateEdgesRanges(1);
            faceInfo.GetEdgesRanges()[0] = new EdgeRange(0, 0, 1);
            IFace face = Fake.Of<IFace>((method, args) => null);
            IBodyFaceting faceting = Fake.Of<IBodyFaceting>((method, args) =>
                method.Name == "get_PerFaceInfo" ? new Dictionary<IFace, IFaceInfo> { { face, faceInfo } } : null);
            IEdge edge = Fake.Of<IEdge>((method, args) => method.Name == "get_Faces" ? new List<IFace> { face } : null);
            IABrEvaluator evaluator = new MelmedexEdgeEvaluator(edge, faceting, Moved).EvaluatorCOM;

            evaluator.Tessellation(out int indexCount, out IntPtr indices, out int pointCount, out IntPtr points, out IntPtr normals);

            var read = new float[pointCount];
            Marshal.Copy(points, read, 0, pointCount);
            Marshal.FreeCoTaskMem(indices);
            Marshal.FreeCoTaskMem(points);
            Marshal.FreeCoTaskMem(normals);
            Assert.Equal(new float[] { 10, 0, 0, 11, 0, 0 }, read);
        }
    }
}
