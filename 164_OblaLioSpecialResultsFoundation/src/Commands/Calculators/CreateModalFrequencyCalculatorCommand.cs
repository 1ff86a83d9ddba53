/*
 * Creates a modal-frequency calculator for one frequency index and bypasses the base command's
 * domain and settings path by overriding CreateCalculator. It passes fixed defaults and null
 * evaluations to the base, so the calculation it records has no references.
 */
using System.Numerics;
using ApolloAdapter;
using OblaLio.SpecialResultsFoundation.Properties;
using ApolloSolutionDefinitionManaged;


namespace OblaLio.SpecialResultsFoundation.Commands.Calculators
{
    public class CreateModalFrequencyCalculatorCommand : CreateCalculatorCommandBase
    {
        private int frequencyIndex;
        public CreateModalFrequencyCalculatorCommand(CalculatorDisplayType displayType,
                                                     int frequencyIndex,
                                                     ISpecialResultsSolution parent,
                                                     string calcName) :
            base(ResultType.ModalFrequency,
                 IntegrantType.None,
                 ComponentType.None,
                 Vector3.UnitX,
                 DiscreteOperatorType.None,
                 StatisticalOperatorType.None,
                 displayType,
                 parent,
                 null,
                 calcName)
        {
            this.frequencyIndex = frequencyIndex;
        }
    
        /// <summary>
        /// Required, since the base constructor receives StatisticalOperatorType.None and Apply
        /// would otherwise throw.
        /// </summary>
        protected override bool SupportNoneStatOperator => true;

        protected override IApolloCalculatorDomain CreateDomain()
        {
            // Not called by the overriding CreateCalculator below.
            return null;
        }
        
        protected override IApolloCalculator CreateCalculator()
        {
            // The base null-domain check and settings creation are skipped, and only
            // frequencyIndex selects the calculator.
            return ApolloCalculatorHelper.CreateModalFrequencyCalculator(frequencyIndex);
        }

        protected override ISpecialResultsCalculation CreateEval()
        {
            return SpecialResultsCalculation.Create(parent, null, monitor);
        }
        

        public override string Name => Resources.CreateVolumeCalculatorCommandName;
    }
}
