/*
 * Holds the shared flow for commands that create a special-results calculator and its calculation
 * entry. Apply runs inside one transaction and first rejects a None statistical operator when the
 * subclass does not support it. It then builds the calculator through CreateCalculator from
 * settings plus the subclass's domain, and registers it through ApolloCalculatorHelper to get a
 * monitor. Last, it calls CreateEval, which reads that monitor. Complete records an undo action
 * for the calculation from Apply, and Finally disposes the monitor and its calculator when the
 * command did not succeed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Numerics;
using ApolloAdapter;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.SpecialResultsFoundation.Properties;
using ApolloSolutionDefinitionManaged;

namespace OblaLio.SpecialResultsFoundation.Commands.Calculators
{
    public abstract class CreateCalculatorCommandBase : ICommand
    {
        protected readonly DiscreteOperatorType discOperType;
        protected readonly CalculatorDisplayType displayType;
        protected readonly string calcName;
        protected readonly ResultType result;
        protected readonly ISpecialResultsSolution parent;
        protected readonly StatisticalOperatorType statOperType;

        /// <summary>
        /// Not readonly because a subclass may replace the collection while building its domain;
        /// the point command does so by ref.
        /// </summary>
        protected ICollection<IEvaluation> evals;
        protected readonly ComponentType componentType;
        protected readonly IntegrantType integrantType;
        protected readonly Vector3 direction;
        protected IApolloMonitor monitor;
        protected SolutionWrapper solutionWrapper;
        protected ISpecialResultsCalculation srCalculation;

        /// <summary>
        /// Lists Point and Curve; the point and polyline commands, which build those domains,
        /// return true from SupportNoneStatOperator.
        /// </summary>
        public static CalculationDomainType[] SupportNoneStatOperatorDomainTypes = {CalculationDomainType.Point,
                                                                                    CalculationDomainType.Curve};

        private bool aborted = false;


        protected CreateCalculatorCommandBase(ResultType result,
                                              IntegrantType integrantType,
                                              ComponentType componentType,
                                              Vector3 direction,
                                              DiscreteOperatorType discOperType,
                                              StatisticalOperatorType statOperType,
                                              CalculatorDisplayType displayType,
                                              ISpecialResultsSolution parent,
                                              ICollection<IEvaluation> evals,
                                              string calcName)
        {
            this.result       = result;
            this.discOperType = discOperType;
            this.statOperType = statOperType;
            this.displayType  = displayType;
            this.integrantType = integrantType;
            this.componentType = componentType;
            this.direction = direction;
            this.parent       = parent;
            solutionWrapper   = parent.SolutionWrapper.GetInternalType<SolutionWrapper>();
            this.evals        = evals;
            // The requested name goes through the name helper so the stored name is unique within
            // parent, so calcName may differ from the argument.
            this.calcName = SpecialResultsCalculationNameHelper.GetUniqueNameCalculatorName(parent, calcName);
        }


        /// <summary>
        /// Always throws a CommandException; callers test the condition before calling.
        /// </summary>
        public static void ThrowIfInvalidDomainForStatOpTypeNone()
        {
            throw CommandException.Create(Resources.InvalidDomainForStatOpTypeNone);
        }

        public static void ThrowIfInvalidSettings()
        {
            throw CommandException.Create(Resources.InvalidCalculatorSettings);
        }

        protected abstract bool SupportNoneStatOperator { get; }

        protected abstract IApolloCalculatorDomain CreateDomain();
        protected abstract ISpecialResultsCalculation CreateEval();

        public void Prepare()
        {
        }

        public void Apply()
        {
            // Wrap it all in a single undoable transaction
            using (var transaction = new Transaction())
            {
                // A None operator is allowed only when the subclass reports support; otherwise the
                // command fails before touching the calculator manager.
                if(this.statOperType == StatisticalOperatorType.None)
                {
                    if(!SupportNoneStatOperator)
                    {
                        ThrowIfInvalidDomainForStatOpTypeNone();
                    }
                }
                
                var calculator = CreateCalculator();

                // The monitor must exist before CreateEval, because every subclass passes it to
                // the calculation it creates.
                monitor = ApolloCalculatorHelper.CreateCalculator(calculator, displayType, statOperType, calcName, solutionWrapper);
                srCalculation = CreateEval();
                // Commit is the last step, so an exception from any earlier step leaves the
                // transaction uncommitted when the using block disposes it.
                transaction.Commit();
            }
        }

        protected virtual IApolloDataCalculatorSettings CreateSettings()
        {
            return ApolloDataCalculatorSettings.Create(result, discOperType, statOperType, integrantType, direction, componentType);
        }

        protected virtual IApolloCalculator CreateCalculator()
        {
            var mgr = ApolloDocumentHelper.CurrentDocument.CalculatorManager;

            var settings = CreateSettings();
            var domain = CreateDomain();

            // Checked before the manager call so that a subclass that cannot build a domain
            // produces a CommandException instead of a manager error.
            if (domain == null)
            {
                throw CommandException.Create(Resources.CreateCalculatorFailed);
            }
            try
            {
                return mgr.CreateCalculator(settings, domain);
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(ex.Message);
                throw CommandException.Create(Resources.InvalidCalculatorSettings);
            }
        }

        public void Complete()
        {
            // Uses the calculation created in Apply; if Apply did not run, srCalculation is still
            // null here.
            SpecialResultCreateCalcUndoAction.AddUndoAction(srCalculation, UndoActionType.Undo);
        }

        public virtual void Finally(bool succeeded)
        {
            // When succeeded is false and Apply set a monitor, its calculator and the monitor are
            // disposed; the null-conditional covers a monitor without a calculator.
            aborted = !succeeded;
            if (aborted && monitor != null)
            {
                // Clean up the monitor
                monitor.Calculator?.Dispose();
                monitor.Dispose();
            }

        }

        public virtual bool IsAborted => aborted;

        public IApolloMonitor Monitor => monitor;
        public ISpecialResultsCalculation Calculator => srCalculation;

        public abstract string Name { get; }
    }
}
