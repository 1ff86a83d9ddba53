/*
 * Creates a calculator over a planar surface domain from exactly one face, which the constructor
 * wraps in a one-element array before passing it to the base as the evaluations. The base Apply
 * then builds settings, domain, calculator, monitor and calculation in that order.
 */
using System.Numerics;
using ApolloAdapter;
using OblaLio.SpecialResultsFoundation.Properties;
using ApolloSolutionDefinitionManaged;


namespace OblaLio.SpecialResultsFoundation.Commands.Calculators
{
    public class CreatePolygonGroupCalculatorCommand : CreateCalculatorCommandBase
    {
        /// <summary>
        /// The face is not checked here; a null domain for it makes the base CreateCalculator throw
        /// a CommandException.
        /// </summary>
        public CreatePolygonGroupCalculatorCommand(ResultType result,
                                                  IntegrantType integrantType,
                                                  ComponentType componentType,
                                                  Vector3 direction,
                                                  DiscreteOperatorType discOperType,
                                                  StatisticalOperatorType statOperType,
                                                  CalculatorDisplayType displayType,
                                                  ISpecialResultsSolution parent,
                                                  INominalFace planarNomFace,
                                                  string calcName) :
            base(result, integrantType, componentType, direction, discOperType, statOperType, displayType, parent, new[] { planarNomFace }, calcName)
        {
        }
    
        /// <summary>
        /// A None statistical operator is rejected.
        /// </summary>
        protected override bool SupportNoneStatOperator => false;
    
        protected override IApolloCalculatorDomain CreateDomain()
        {
            // The domain uses the wrapped face only, with no start point.
            return SpecialResultsCalculationDef.GetNewCalcDomain(parent.Context, evals, null, CalculationDomainType.PlanarSurface);
        }

        protected override ISpecialResultsCalculation CreateEval()
        {
            return SpecialResultsCalculation.Create(parent, evals, monitor);
        }
    
           
        public override string Name => Resources.CreatePlanarSurfaceCalculatorCommandName;
    }

}
