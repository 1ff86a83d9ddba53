using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using OblaLio.Collections;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A valid tolerance value read back is still valid (ToleranceValue); a
    /// traceline handle moniker resolves only to a handle of its own type (TracelineHandleMoniker);
    /// reading chamfer info of a two-faced occurrence edge removes the stale record from the master
    /// part (SurfaceChamferHelper); a curved or fill pattern whose curve segment, face or direction
    /// object is deleted records its update state without throwing (TransformsAlongCurve, and the
    /// same fault in FillPatternInfo); two equally directed lines on opposite sides of the origin
    /// are matched in the same sense, not flipped (TransformConstraintSolver).
    /// </summary>
    public class TolerancesMonikersChamferPatternsAndConstraintsTests
    {
        [Fact]
        public void AValidToleranceValueIsStillValidWhenReadBack()
        {
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new ToleranceValue(GDTStandard.AnsiY14_5_2009, 0.05));
            stream.Position = 0;

            var read = (ToleranceValue)new BinaryFormatter().Deserialize(stream);
            Assert.Equal(0.05, read.Value);
            Assert.True(read.IsValid);
        }

        [Fact]
        public void ATracelineHandleMonikerResolvesOnlyToAHandleOfItsOwnType()
        {
            var moniker = Fake.Of<IMoniker<ITraceline>>((m, args) => null);
            var traceline = Fake.Of<ITraceline>((m, args) => m.Name == "get_Moniker" ? moniker : null);
            var lastLength = Fake.Of<ITracelineHandle>((m, args) =>
                m.Name == "get_Parent" ? traceline : m.Name == "get_Type" ? (object)TracelineHandleType.LastSegmentLength : null);

            Assert.True(new TracelineHandleMoniker<ITracelineHandle>(moniker, TracelineHandleType.LastSegmentLength).ResolvesTo(lastLength));
            Assert.False(new TracelineHandleMoniker<ITracelineHandle>(moniker, TracelineHandleType.FirstSegmentLength).ResolvesTo(lastLength));
        }

        [Fact]
        public void ReadingChamferInfoOfATwoFacedOccurrenceEdgeRemovesTheMasterRecord()
        {
            bool deleted = false;
            var record = Fake.Of<ISurfaceChamferInfo>((m, args) => { if (m.Name == "Delete") deleted = true; return null; });
            var attributes = new MultiValueDictionary<INominalEdge, IEvaluation>();
            var masterPart = Fake.Of<IPart>((m, args) => m.Name == "get_EdgeAttributes" ? attributes : null);
            var partOcc = Fake.Of<IPartOcc>((m, args) => m.Name == "get_Master" ? masterPart : null);
            var body = Fake.Of<INominalBody>((m, args) => m.Name == "get_Parent" ? partOcc : null);
            var masterEdge = Fake.Of<INominalEdge>((m, args) => null);
            var faces = new List<INominalFace> { Fake.Of<INominalFace>((m, args) => null), Fake.Of<INominalFace>((m, args) => null) };
            var edgeOcc = Fake.Of<INominalEdgeOcc>((m, args) =>
                m.Name == "get_Master" ? masterEdge : m.Name == "get_Parent" ? body : m.Name == "get_Faces" ? faces : (object)null);
            attributes.Add(masterEdge, record);

            Assert.Null(SurfaceChamferHelper.GetChamferInfo(edgeOcc));
            Assert.False(attributes.ContainsKey(masterEdge));
            Assert.True(deleted);
        }

        [Fact]
        public void APatternWhoseCurveOrDirectionObjectIsDeletedRecordsItsUpdateStateWithoutThrowing()
        {
            int added = 0;
            var state = Fake.Of<IUpdateState>((m, args) => { if (m.Name == "AddState") added++; return null; });
            var segmentGone = Fake.Of<IMoniker<ISegment>>((m, args) => null);
            var faceGone = Fake.Of<IMoniker<INominalFace>>((m, args) => null);
            var directionGone = Fake.Of<IMoniker<IEvaluation>>((m, args) => null);

            new DerivedCurvedPatternGenerator(new TransformsAlongCurve(0, 1, false,
                new DerivedCompositeCurve(new[] { segmentGone }), new[] { faceGone })).RecordUpdateState(null, state);
            new DerivedFillPatternGenerator(new FillPatternInfo(directionGone, FillPatternType.Grid, 1, 1,
                null, null, null, null, 0)).RecordUpdateState(null, state);
            Assert.Equal(0, added);
        }

        [Fact]
        public void EquallyDirectedLinesOnOppositeSidesOfTheOriginAreMatchedInTheSameSense()
        {
            var constraints = new List<ConstraintSolver.Constraint>();
            TransformConstraintSolver.CreateEqualLinesConstraints(constraints,
                new Line(new Point3D(-100, 0, 0), Direction.DirZ), new TransformConstraintSolver.Transform(Matrix.Identity),
                new Line(new Point3D(100, 0, 0), Direction.DirZ), new TransformConstraintSolver.Transform(Matrix.Identity),
                null, false);

            // The last three equations match the directions, which already agree.
            Assert.Equal(6, constraints.Count);
            Assert.All(constraints.Skip(3), c => Assert.Equal(0, c.Value, 9));
        }
    }
}
