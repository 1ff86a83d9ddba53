using System;
using System.Collections.Generic;
using OblaLio.SpecialResultsFoundation.Commands.Calculators;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A results calculator placed on mesh points or on a whole mesh gets them (164
    /// CreateCalculatorCommandHelper.GetCommandEvals, as the edit-location tool calls it).
    /// </summary>
    public class CalculatorOnMeshTests
    {
        [Theory]
        [InlineData(CalculationDomainType.Surface, typeof(IPersistentMeshPoint))]
        [InlineData(CalculationDomainType.Volume, typeof(IMesh))]
        public void ACalculatorOnMeshPointsOrAWholeMeshGetsThem(CalculationDomainType domain, Type pickedType)
        {
            var picked = (IEvaluation)Fake.Of(pickedType, (m, args) => null);
            var calc = Fake.Of<ISpecialResultsCalculation>((m, args) => m.Name == "get_DomainType" ? (object)domain : null);

            ICollection<IEvaluation> evals = CreateCalculatorCommandHelper.GetCommandEvals(calc, domain, new List<IEvaluation> { picked }, null);

            Assert.NotNull(evals);
            Assert.Same(picked, Assert.Single(evals));
        }
    }
}
