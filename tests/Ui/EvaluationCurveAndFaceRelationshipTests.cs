using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A curve made from just a full curve runs in that curve's own
    /// direction (EvaluationsCurve); the relationships of a part that two components use are
    /// listed once (FaceRelationshipHelper).
    /// </summary>
    public class EvaluationCurveAndFaceRelationshipTests
    {
        [Fact]
        public void ACurveMadeFromAFullCurveRunsInItsOwnDirection()
        {
            ITrimmedCurve full = TrimmedCurve.Create(new Line(Point3D.Origin, Direction.DirX), new Interval(0, 2));

            ITrimmedCurve trimmed = new EvaluationsCurve(full).TrimmedCurve;
            Assert.Equal(Point3D.Origin, trimmed.StartPoint);
            Assert.Equal(new Point3D(2, 0, 0), trimmed.EndPoint);
        }

        [Fact]
        public void TheRelationshipsOfAPartTwoComponentsUseAreListedOnce()
        {
            var relationship = Fake.Of<IFaceRelationship>((m, args) => null);
            IPart source = PartWith(new[] { relationship });
            IComponent Component() => Fake.Of<IComponent>((m, args) => m.Name == "get_Source" ? source : null);
            IPart assembly = PartWith(new IFaceRelationship[0], Component(), Component());

            Assert.Equal(new[] { relationship }, FaceRelationshipHelper.GetRelationships(assembly));
        }

        static IPart PartWith(IFaceRelationship[] relationships, params IComponent[] components)
        {
            return Fake.Of<IPart>((m, args) => m.Name == "GetChildren" ? relationships
                : m.Name == "get_Components" ? components : (object)null);
        }
    }
}
