/*
 * Creates a calculator over a meshless volume domain built from the given evaluations, using the
 * base command's Apply flow. The base checks the statistical operator, builds settings, calls
 * CreateDomain, asks the calculator manager for the calculator, then calls CreateEval with the
 * resulting monitor.
 */
using System.Collections.Generic;
using System.Numerics;
using ApolloAdapter;
using OblaLio.SpecialResultsFoundation.Properties;
using ApolloSolutionDefinitionManaged;

namespace OblaLio.SpecialResultsFoundation.Commands.Calculators
{
    public class CreateBodyCalculatorCommand : CreateCalculatorCommandBase
    {
        public CreateBodyCalculatorCommand(ResultType result,
                                            IntegrantType integrantType,
                                            ComponentType componentType,
                                            Vector3 direction,
                                            DiscreteOperatorType discOperType,
                                            StatisticalOperatorType statOperType,
                                            CalculatorDisplayType displayType,
                                            ISpecialResultsSolution parent,
                                            ICollection<IEvaluation> evals,
                                            string calcName) : base(result, integrantType, componentType, direction, discOperType, statOperType, displayType, parent, evals, calcName)
        {
            
        }
        
        /// <summary>
        /// Returning false makes Apply throw before any calculator is created when the statistical
        /// operator is None.
        /// </summary>
        protected override bool SupportNoneStatOperator => false;
    
        protected override IApolloCalculatorDomain CreateDomain()
        {
            // No start point is passed, so the domain comes only from evals; a null result makes
            // the base CreateCalculator throw.
            return SpecialResultsCalculationDef.GetNewCalcDomain(parent.Context, evals, null, CalculationDomainType.MeshlessVolume);
        }

        protected override ISpecialResultsCalculation CreateEval()
        {
            return SpecialResultsCalculation.Create(parent, evals, monitor);
        }
           
        public override string Name => Resources.CreateSurfaceCalculatorCommandName;
    }
}
