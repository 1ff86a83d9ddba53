/*
 * Creates a calculator whose domain type is chosen by the caller and built from the given
 * evaluations. It reuses the base Apply flow of settings, domain, calculator, monitor and
 * calculation. Unlike the other commands here, the class does not fix the domain kind.
 */
using System.Collections.Generic;
using System.Numerics;
using ApolloAdapter;
using OblaLio.SpecialResultsFoundation.Properties;
using ApolloSolutionDefinitionManaged;

namespace OblaLio.SpecialResultsFoundation.Commands.Calculators
{
    public class CreateSurfaceCalculatorCommand : CreateCalculatorCommandBase
    {
        /// <summary>
        /// Passed straight to GetNewCalcDomain, so this command can serve any domain kind the
        /// caller names.
        /// </summary>
        private CalculationDomainType domainType;
        
        public CreateSurfaceCalculatorCommand(ResultType result,
                                            IntegrantType integrantType,
                                            ComponentType componentType,
                                            Vector3 direction,
                                            DiscreteOperatorType discOperType,
                                            StatisticalOperatorType statOperType,
                                            CalculatorDisplayType displayType,
                                            ISpecialResultsSolution parent,
                                            ICollection<IEvaluation> evals,
                                            string calcName,
                                            CalculationDomainType domainType) : base(result, integrantType, componentType, direction, discOperType, statOperType, displayType, parent, evals, calcName)
        {
            this.domainType = domainType;
        }
        
        /// <summary>
        /// A None statistical operator is rejected whatever domainType is, including Point or
        /// Curve.
        /// </summary>
        protected override bool SupportNoneStatOperator => false;
    
        protected override IApolloCalculatorDomain CreateDomain()
        {
            // No start point is given; a null domain makes the base CreateCalculator throw.
            return SpecialResultsCalculationDef.GetNewCalcDomain(parent.Context, evals, null, domainType);
        }

        protected override ISpecialResultsCalculation CreateEval()
        {
            return SpecialResultsCalculation.Create(parent, evals, monitor);
        }
           
        public override string Name => Resources.CreateSurfaceCalculatorCommandName;
    }
}
