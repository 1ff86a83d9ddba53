/*
 * Copies an existing results calculator by reading its settings and replaying them through the
 * matching creation command. The static Execute runs the command in the current session and
 * returns the new calculator, or null when the session reports failure. Apply asks
 * GetCalculatorCommand for a creation command built from the original's configuration, runs it as
 * a nested session command, and then, when requested, copies the original's visibility and screen
 * position onto the copy. A failure either to build or to run the creation command throws a
 * CommandException with the same duplication-failed message.
 */
using System.Collections.Generic;
using System.Numerics;
using ApolloAdapter;
using ApolloEngineManaged;
using ApolloSolutionDefinitionManaged;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Commands.Calculators;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;
using Point = System.Drawing.Point;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    /// <summary>
    /// Duplicates a result calculator without having to go through the command helper dialog.
    /// </summary>
    public class DuplicateCalculatorCommand : DesignCommand, OblaLio.Commands.ICommand
    {
        /// <summary>
        /// Solution handed to every creation helper in GetCalculatorCommand.
        /// </summary>
        private ISpecialResultsSolution parentSolution;
        private ISpecialResultsCalculation originalCalculator;
        /// <summary>
        /// Set only as the last step of Apply, so it stays null if Apply stops earlier.
        /// </summary>
        private ISpecialResultsCalculation newCalculator;
        /// <summary>
        /// When true, Apply also copies the original's visibility and screen position onto the
        /// copy.
        /// </summary>
        private bool duplicateProperties;

        public static ISpecialResultsCalculation Execute(IInteractionWindow window,
            ISpecialResultsSolution parentSolution, ISpecialResultsCalculation originalCalculator, bool duplicateProperties = false)
        {
            var duplicateCalcCommand = new DuplicateCalculatorCommand(window, parentSolution, originalCalculator, duplicateProperties);
            // The new calculator is read from the command only after the session reports success.
            if (Session.Current.ExecuteCommand(duplicateCalcCommand))
                return duplicateCalcCommand.newCalculator;
            else
                return null;
        }

        private DuplicateCalculatorCommand(IInteractionWindow window, ISpecialResultsSolution parentSolution,
            ISpecialResultsCalculation originalCalculator, bool duplicateProperties = false)
            : base(window)
        {
            this.parentSolution = parentSolution;
            this.originalCalculator = originalCalculator;
            this.duplicateProperties = duplicateProperties;
        }

        public ISpecialResultsCalculation NewCalculator
        {
            get { return newCalculator; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // Nullable so the copy steps after creation run only when duplicateProperties asked
            // for them; both values are read from the original before the new calculator exists.
            Point? position = null;
            bool? visibility = null;
            if (duplicateProperties)
            {
                visibility = originalCalculator.Definition.CachedVisible;
                position = originalCalculator.Monitor.Location;
            }

            CreateCalculatorCommandBase calcCreateCommand = GetCalculatorCommand(originalCalculator);

            if (calcCreateCommand == null)
                throw CommandException.Create(Resources.SrDuplicateCalculatorFailed);

            // Point and difference creation commands have ShouldProcessSelectedEvalsForPointDomain
            // switched off before they run; the other command types run exactly as built.
            if (calcCreateCommand is CreatePointCalculatorCommand createPointCommand)
            {
                createPointCommand.ShouldProcessSelectedEvalsForPointDomain = false;
            }
            if (calcCreateCommand is CreateDiffCalculatorCommand createDiffCommand)
            {
                createDiffCommand.ShouldProcessSelectedEvalsForPointDomain = false;
            }

            // Execute the calculator creation command as a sub-command.
            // This enables us to roll-back in case of failures including warning messages.
            if (!Session.Current.ExecuteCommand(calcCreateCommand))
                throw CommandException.Create(Resources.SrDuplicateCalculatorFailed);
             
            // Visibility and screen position are applied to the created calculator's definition
            // only after the nested command succeeded, since the calculator does not exist before
            // then.
            if (visibility != null)
            {
                calcCreateCommand.Calculator.Definition.Visible = visibility.Value;
            }

            if (position != null)
            {
                calcCreateCommand.Calculator.Definition.ScreenPosition = position.Value;
            }

            newCalculator = calcCreateCommand.Calculator;
        }

        /// <summary>
        /// Chooses a creation command by checking, in order, whether the engine calculator is a
        /// modal frequency calculator, whether the original is a difference calculation, and
        /// whether the engine calculator is a data calculator; a missing engine calculator, a
        /// difference calculation without an engine difference calculator, or any other kind yields
        /// null, which Apply turns into a CommandException.
        /// </summary>
        private CreateCalculatorCommandBase GetCalculatorCommand(ISpecialResultsCalculation originalCalculator)
        {
            ApolloAdapter.IApolloCalculator calculator = originalCalculator.Monitor.Calculator;

            // Stop immediately if calculator is invalid
            if (calculator == null)
            {
                return null;
            }
            // Gather calculator configuration data
            CalculatorDisplayType calcDisplayType = originalCalculator.Monitor.CalcDisplayType;
            string calcName = originalCalculator.Name;
            ICollection<IEvaluation> originalEvals = originalCalculator.Evals;

            // Create proper type of calculator command
            if (calculator is IApolloModalFrequencyCalculator modalCalculator)
            {
                // FrequencyIndex is passed plus one, so an index of 0 is handed to the helper as
                // 1.
                return
                    SpecialResultsCalculatorCommandHelper.GetModalCalculatorCommand(parentSolution, calcName,
                        calcDisplayType, modalCalculator.FrequencyIndex + 1);
            }
            else if (originalCalculator is ISpecialResultsDiffCalculation diffCalculator)
            {
                // The engine calculator must also be a difference calculator to supply the result,
                // component and operator settings; otherwise no command is built.
                ApolloAdapter.IApolloDiffCalculator apolloDiffCalc =
                    originalCalculator.Monitor.Calculator as ApolloAdapter.IApolloDiffCalculator;
                if (apolloDiffCalc == null)
                    return null;

                ResultType calcResultType = apolloDiffCalc.ResultType;
                IntegrantType calcIntegrantType = apolloDiffCalc.Integrant;
                ComponentType calcComponentType = apolloDiffCalc.Component;
                Vector3 calcDirection = apolloDiffCalc.Direction;
                DiscreteOperatorType calcDiscreteOperator = apolloDiffCalc.DiscreteOperator;
                StatisticalOperatorType calcStatisticalOperator = apolloDiffCalc.StatisticalOperator;
                ICollection<IEvaluation> originalDiffEvals = diffCalculator.DiffEvals;
                // A location is copied only for Point or StressPoint domains and other domains
                // pass null; the same rule applies separately to the difference side's domain and
                // location below.
                Point3D? originalCoordinatePoint =
                    (originalCalculator.DomainType == CalculationDomainType.Point ||
                     originalCalculator.DomainType == CalculationDomainType.StressPoint)
                        ? originalCalculator.Location
                        : (Point3D?)null;
                Point3D? originalCoordinatePointForDiffEvals =
                    (diffCalculator.DiffDomainType == CalculationDomainType.Point ||
                     diffCalculator.DiffDomainType == CalculationDomainType.StressPoint)
                        ? diffCalculator.DiffLocation
                        : (Point3D?)null;


                // Both domain types, both evaluation sets and both optional locations are
                // forwarded, so the copy is built from the same two sides as the original.
                return
                    SpecialResultsCalculatorCommandHelper.GetDiffCalculatorCommand(parentSolution, calcName,
                        originalCalculator.DomainType, diffCalculator.DiffDomainType,
                        calcResultType, calcIntegrantType, calcComponentType, calcDirection,
                        calcDiscreteOperator, calcStatisticalOperator, calcDisplayType, originalEvals, originalDiffEvals,
                        originalCoordinatePoint, originalCoordinatePointForDiffEvals);
            }
            else
            {
                // Either a user data calculator (data provided from a file)
                // or a standard calculator (standard result type)
                ApolloAdapter.IApolloDataCalculator apolloDataCalculator =
                    originalCalculator.Monitor.Calculator as ApolloAdapter.IApolloDataCalculator;

                // An engine calculator that is not a data calculator falls through to the final
                // null.
                if (apolloDataCalculator != null)
                {
                    // Gather the calculator configuration data
                    ResultType calcResultType = apolloDataCalculator.ResultType;
                    IntegrantType calcIntegrantType = apolloDataCalculator.Integrant;
                    ComponentType calcComponentType = apolloDataCalculator.Component;
                    Vector3 calcDirection = apolloDataCalculator.Direction;
                    DiscreteOperatorType calcDiscreteOperator = apolloDataCalculator.DiscreteOperator;
                    StatisticalOperatorType calcStatisticalOperator = apolloDataCalculator.StatisticalOperator;
                    Point3D? originalCoordinatePoint =
                        (originalCalculator.DomainType == CalculationDomainType.Point ||
                         originalCalculator.DomainType == CalculationDomainType.StressPoint)
                            ? originalCalculator.Location
                            : (Point3D?)null;

                    return
                        SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(parentSolution, calcName,
                            originalCalculator.DomainType, calcResultType,
                            calcIntegrantType, calcComponentType, calcDirection, calcDiscreteOperator,
                            calcStatisticalOperator, calcDisplayType, originalEvals, originalCoordinatePoint);
                }
            }

            return null;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public string Name
        {
            get { return Resources.SrDuplicationCalculator; }
        }
    }
}
