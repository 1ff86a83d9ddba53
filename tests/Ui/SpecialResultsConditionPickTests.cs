using System.Collections.Generic;
using OblaLio.SpecialResultsFoundation.Commands;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A picked mesh point that already carries the
    /// condition gets no second one (SpecialResultsBCCommandHelper.ProcessSelections).
    /// </summary>
    public class SpecialResultsConditionPickTests
    {
        [Fact]
        public void AMeshPointThatAlreadyHasTheConditionGetsNoSecondOne()
        {
            var point = Fake.Of<IMeshPoint>((m, a) => m.Name == "get_Code" ? (object)MeshPointCode.AreaMeshPoint : null);
            var force = Fake.Of<INominalBoundaryCondition>((m, a) => m.Name == "get_Type" ? (object)BoundaryConditionType.Force
                : m.Name == "get_Evals" ? new List<IEvaluation> { point } : null);
            var part = Fake.Of<IPart>((m, a) => m.Name == "GetChildren" ? new List<INominalBoundaryCondition> { force } : null);
            var freeReferences = new HashSet<IEvaluation>();
            var meshPoints = new HashSet<IEvaluation>();

            SpecialResultsBCCommandHelper.ProcessSelections(BoundaryConditionType.Force, null, part,
                new List<INominalBoundaryCondition>(), new List<IEvaluation> { point }, freeReferences, meshPoints);

            Assert.Empty(meshPoints);
            Assert.Empty(freeReferences);
        }
    }
}
