/*
 * Creates a calculator whose domain is a plane built from the given evaluations, and exposes the
 * frame of the first datum among them. The base Apply builds the domain, calculator, monitor and
 * calculation in that order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using ApolloAdapter;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Properties;
using ApolloSolutionDefinitionManaged;
using Vector3 = System.Numerics.Vector3;

namespace OblaLio.SpecialResultsFoundation.Commands.Calculators
{
    /// <summary>
    /// Plane calculator.
    /// </summary>
    public class CreatePlaneCalculatorCommand : CreateCalculatorCommandBase
    {
        private readonly IDatum datum;
        
        public CreatePlaneCalculatorCommand(ResultType result,
                                            IntegrantType integrantType,
                                            ComponentType componentType,
                                            Vector3 direction,
                                            DiscreteOperatorType discOperType,
                                            StatisticalOperatorType statOperType,
                                            CalculatorDisplayType displayType,
                                            ISpecialResultsSolution parent,
                                            ICollection<IEvaluation> evals,
                                            string calcName) :
            base(result, integrantType, componentType, direction, discOperType, statOperType, displayType, parent, evals, calcName)
        {
            // evals must be non-null here, since OfType throws on null; if it holds no IDatum,
            // datum stays null and Frame throws when read.
            datum = evals.OfType<IDatum>().FirstOrDefault();
        }
        
        /// <summary>
        /// A None statistical operator is rejected for plane calculators.
        /// </summary>
        protected override bool SupportNoneStatOperator => false;

        protected override IApolloCalculatorDomain CreateDomain()
        {
            // The plane domain is derived from evals alone, with no start point.
            return SpecialResultsCalculationDef.GetNewCalcDomain(parent.Context, evals, null, CalculationDomainType.Plane);
        }

        protected override ISpecialResultsCalculation CreateEval()
        {
            return SpecialResultsCalculation.Create(parent, evals, monitor);
        }
        
        public override string Name => Resources.CreatePlaneCalculatorCommandName;

        /// <summary>
        /// Returns a new Frame wrapping datum.Frame on each read.
        /// </summary>
        public IFrame Frame => new Frame(datum.Frame);
    }
}
