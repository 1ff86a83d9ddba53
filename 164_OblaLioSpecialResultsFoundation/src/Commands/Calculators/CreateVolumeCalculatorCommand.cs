/*
 * A calculator-creation command that passes its constructor arguments straight to the base class,
 * with null in the argument before the name. It supplies a domain covering all bounded regions by
 * type and an evaluation built from the parent solution and the command's monitor.
 */
using OblaLio;
using ApolloAdapter;
using System;
using System.Numerics;

namespace OblaLio.SpecialResultsFoundation.Commands.Calculators
{
    public class CreateVolumeCalculatorCommand : CreateCalculatorCommandBase
    {
        public CreateVolumeCalculatorCommand(ResultType result, IntegrantType integrantType, ComponentType componentType,
            Vector3 direction,
            DiscreteOperatorType discOperType,
            StatisticalOperatorType statOperType,
            ApolloAdapter.CalculatorDisplayType displayType,
            ISpecialResultsSolution parent,
            String calcName)
            :
            base(result, integrantType, componentType, direction, discOperType, statOperType, displayType, parent, null, calcName)
        { }

        /// <summary>
        /// Always false, so the base class is told this calculator does not support the None
        /// statistical operator.
        /// </summary>
        protected override bool SupportNoneStatOperator
        {
            get
            {
                return false;
            }
        }

        protected override IApolloCalculatorDomain CreateDomain()
        {
            // Both nulls leave the domain without further narrowing beyond the region-type choice.
            return SpecialResultsCalculationDef.GetNewCalcDomain(parent.Context, null, null, CalculationDomainType.AllBoundedRegionsByType);
        }

        protected override ISpecialResultsCalculation CreateEval()
        {
            return SpecialResultsCalculation.Create(parent, null, this.monitor);
        }

        public override string Name
        {
            get
            {
                // The display name comes from the resource file, so it can be localized.
                return OblaLio.SpecialResultsFoundation.Properties.Resources.CreateVolumeCalculatorCommandName;
            }
        }
    }
}
