using System;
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
    /// (MelmedexEdgeEvaluatorCOM.Project, MelmedexFaceEvaluatorCOM.Project).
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
    }
}
