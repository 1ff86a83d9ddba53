/*
 * Holds the choices made on the new special-results calculator form as a read-only object, and can
 * record that choice as a journal step. Callers must use one of the two Create overloads because
 * the constructor is private. Each overload first decides from the journal state and the isEdit
 * flag whether to write a journal line, then builds the instance. The shorter overload fills every
 * result, operator, component and direction setting with fixed defaults.
 */
using OblaLio.Journal;
using System.Numerics;

namespace OblaLio
{
    public partial class NewCalculationFormResults
    {
        /// <summary>
        /// All fields are set once in the constructor and only exposed through getters, so an
        /// instance never changes after Create returns.
        /// </summary>
        private readonly string calcName;
        private readonly QuickCalcType quickCalcType;
        private readonly int frequencyIndex;
        private readonly bool customSelected;
        private readonly ApolloAdapter.ResultType result;
        private readonly CalculationDomainType domainType;
        private readonly CalculationDomainType diffDomainType;
        private readonly ApolloAdapter.StatisticalOperatorType statOperator;
        private readonly ApolloAdapter.DiscreteOperatorType discreteOperator;
        private readonly ApolloAdapter.IntegrantType integrantType;
        private readonly ApolloAdapter.ComponentType componentType;
        /// <summary>
        /// Vector3 is a value type, so Direction hands back a copy and callers cannot alter the
        /// stored vector through it.
        /// </summary>
        private readonly Vector3 direction;
        private readonly ApolloAdapter.CalculatorDisplayType calcDisplayType;

        /// <summary>
        /// Private, so instances come only from the Create overloads; each parameter is assigned to
        /// the field of the same name, in the same order as the property list.
        /// </summary>
        private NewCalculationFormResults(string calcName, QuickCalcType quickCalcType, int frequencyIndex, bool customSelected, ApolloAdapter.ResultType result, CalculationDomainType domainType, CalculationDomainType diffDomainType, ApolloAdapter.StatisticalOperatorType statOperator, ApolloAdapter.DiscreteOperatorType discreteOperator, ApolloAdapter.IntegrantType integrantType, ApolloAdapter.ComponentType componentType, Vector3 direction, ApolloAdapter.CalculatorDisplayType calcDisplayType)
        {
            this.calcName = calcName;
            this.quickCalcType = quickCalcType;
            this.frequencyIndex = frequencyIndex;
            this.customSelected = customSelected;
            this.result = result;
            this.domainType = domainType;
            this.diffDomainType = diffDomainType;
            this.statOperator = statOperator;
            this.discreteOperator = discreteOperator;
            this.integrantType = integrantType;
            this.componentType = componentType;
            this.direction = direction;
            this.calcDisplayType = calcDisplayType;
        }

        public string CalcName
        {
            get { return calcName; }
        }

        public QuickCalcType QuickCalcType
        {
            get { return quickCalcType; }
        }

        public int FrequencyIndex
        {
            get { return frequencyIndex; }
        }
        
        public bool CustomSelected
        {
            get { return customSelected; }
        }

        public ApolloAdapter.ResultType Result
        {
            get { return result; }
        }

        public CalculationDomainType DomainType
        {
            get { return domainType; }
        }

        public CalculationDomainType DiffDomainType
        {
            get { return diffDomainType; }
        }

        public ApolloAdapter.StatisticalOperatorType StatOperator
        {
            get { return statOperator; }
        }

        public ApolloAdapter.DiscreteOperatorType DiscreteOperator
        {
            get { return discreteOperator; }
        }

        public ApolloAdapter.IntegrantType IntegrantType
        {
            get { return integrantType; }
        }

        public ApolloAdapter.ComponentType ComponentType
        {
            get { return componentType; }
        }

        public Vector3 Direction
        {
            get { return direction; }
        }

        public ApolloAdapter.CalculatorDisplayType CalcDisplayType
        {
            get { return calcDisplayType; }
        }


        /// <summary>
        /// Shorter factory for forms that supply no result or operator choices. In those slots both
        /// the journal line and the instance use Average, Maximum, Scalar, Norm and UnitX.
        /// </summary>
        public static NewCalculationFormResults Create(string calcName, QuickCalcType quickCalcIndex, int frequencyIndex, bool customSelected, CalculationDomainType domainType, CalculationDomainType diffDomainType, ApolloAdapter.CalculatorDisplayType dispType, bool isEdit)
        {
            // A step is journaled only when no journal is currently running and the call is not an
            // edit. In every other case the method just builds the object, so an edit never adds a
            // journal line.
            if (!JournalManager.Instance.IsJournalRunning && !isEdit)
            {
                // Arguments follow the constructor's order, with the comment and command placed in
                // front. In the result slot the literal string "null" is written, while the
                // returned object carries ResultType.Unknown.
                JournalManager.Instance.WriteJournalStepLine(
                    JournalComment, 
                    JournalCommand, 
                    calcName, 
                    quickCalcIndex, 
                    frequencyIndex, 
                    customSelected,
                    "null",
                    domainType,
                    diffDomainType,
                    ApolloAdapter.StatisticalOperatorType.Average,
                    ApolloAdapter.DiscreteOperatorType.Maximum,
                    ApolloAdapter.IntegrantType.Scalar,
                    ApolloAdapter.ComponentType.Norm,
                    Vector3.UnitX,
                    dispType
                );
            }

            // The quickCalcIndex argument is already a QuickCalcType value and is stored unchanged
            // in the QuickCalcType property.
            return new NewCalculationFormResults(
                calcName,
                quickCalcIndex,
                frequencyIndex,
                customSelected,
                ApolloAdapter.ResultType.Unknown,
                domainType,
                diffDomainType,
                ApolloAdapter.StatisticalOperatorType.Average,
                ApolloAdapter.DiscreteOperatorType.Maximum,
                ApolloAdapter.IntegrantType.Scalar,
                ApolloAdapter.ComponentType.Norm,
                Vector3.UnitX,
                dispType
            );
        }

        /// <summary>
        /// Full factory for forms that set every option. Apart from isEdit, each argument goes
        /// unchanged to both the journal line and the constructor, so the journal records exactly
        /// what the instance holds.
        /// </summary>
        public static NewCalculationFormResults Create(string calcName, QuickCalcType quickCalcIndex, int frequencyIndex, bool customSelected, ApolloAdapter.ResultType result, CalculationDomainType domainType, CalculationDomainType diffDomainType, ApolloAdapter.StatisticalOperatorType statOperator, ApolloAdapter.DiscreteOperatorType discreteOperator, ApolloAdapter.IntegrantType integrantType, ApolloAdapter.ComponentType componentType, Vector3 direction, ApolloAdapter.CalculatorDisplayType calcDisplayType, bool isEdit)
        {
            // Same journaling condition as the shorter overload: a line is written only with no
            // running journal and no edit.
            if (!JournalManager.Instance.IsJournalRunning && !isEdit)
            {
                JournalManager.Instance.WriteJournalStepLine(
                    JournalComment,
                    JournalCommand,
                    calcName,
                    quickCalcIndex,
                    frequencyIndex,
                    customSelected,
                    result,
                    domainType,
                    diffDomainType,
                    statOperator,
                    discreteOperator,
                    integrantType,
                    componentType,
                    direction,
                    calcDisplayType
                );
            }

            return new NewCalculationFormResults(
                calcName,
                quickCalcIndex,
                frequencyIndex,
                customSelected,
                result,
                domainType,
                diffDomainType,
                statOperator,
                discreteOperator,
                integrantType,
                componentType,
                direction,
                calcDisplayType
            );
        }

        /// <summary>
        /// Fixed text passed as the first argument of every journal line written by either Create
        /// overload.
        /// </summary>
        private static string JournalComment
        {
            get { return "Special Results New Calculator Form"; }
        }

        private static string JournalCommand
        {
            // Joins JournalKeyNames.WC, "=", the MainForm scene name and
            // ",DC=CreateNewSrCalculatorCommand" into the command identifier written with each
            // step.
            get { return JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=" + "CreateNewSrCalculatorCommand"; }
        }
    }
}
