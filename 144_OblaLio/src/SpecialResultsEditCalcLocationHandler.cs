/*
 * Moves an existing calculation to a new location, and also defines a small name/value pair type.
 * While the handler is being enabled or disabled, it loads the window's primary and secondary
 * selections from the calculation's current evaluations. While enabled, it listens for completed
 * commands and leaves the tool once the calculation no longer exists. Completing builds a deferred
 * unit of work that derives new evaluations and updates the definition's location. That work runs
 * as a named session command, and success reports a status message and exits the tool.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands.Calculators;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class SpecialResultsEditCalcLocationHandler : SpecialResultsCalculationsBaseHandler
    {
        /// <summary>
        /// The calculation being edited; its Evals and, for difference calculations, DiffEvals seed
        /// the window selections.
        /// </summary>
        private ISpecialResultsCalculation calc;
        private readonly SpecialResultsEditCalcLocationTool tool;

        public SpecialResultsEditCalcLocationHandler(IInteractionWindow window, ISpecialResultsCalculation calc, SpecialResultsEditCalcLocationTool tool)
            : base(window, tool)
        {
            this.calc = calc;
            this.tool = tool;
        }

        public ISpecialResultsCalculation EditCalculator
        {
            get { return calc; }
        }

        public ISpecialResultsDiffCalculation EditDiffCalculator
        {
            // Null when the calculation is not a difference calculation, so only primary locations
            // are handled.
            get { return calc as ISpecialResultsDiffCalculation; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                if (calc != null && calc.Evals != null)
                {
                    // A new list is built, so later changes to the window selection do not alter
                    // the calculation's own collection; this runs on both enable and disable.
                    Window.RootContext.Selection = new List<IEvaluation>(calc.Evals);
                }
                if (EditDiffCalculator != null && EditDiffCalculator.DiffEvals != null)
                {
                    Window.RootContext.SecondarySelection = new List<IEvaluation>(EditDiffCalculator.DiffEvals);
                }

                // Subscription follows the enabled state, so the setter must be called with false
                // to detach from the session event.
                if (value)
                {
                    Session.Current.CommandCompleted += CommandCompleted;
                }
                else
                {
                    Session.Current.CommandCompleted -= CommandCompleted;
                }
            }
        }

        private void CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            // Checked after every completed command; if the calculation has been removed, for
            // example by deleting it, the tool closes instead of editing a dead object.
            if (!NominalHelper.IsAlive(calc))
            {
                tool.ExitTool();
            }
        }

        private void EditCalcLocationCompleteToolGuide_Execute(object sender, UICommandEventArgs e)
        {
            ProcessSelection();
        }

        private void EditCalcLocationCompleteToolGuide_Update(object sender, EventArgs e)
        {
            // Does nothing when there is no window or the sender is not a UICommand; otherwise the
            // guide button's enabled state mirrors CanComplete.
            if (Window == null) return;
            var button = sender as UICommand;
            if (button == null) return;
            button.Enabled = CanComplete;
        }

        protected override void ProcessSelection()
        {
            if (!CanComplete)
            {
                return;
            }

            var selection = CurrentContext.Selection;
            var secondarySelection = CurrentContext.SecondarySelection;
            // Point3D? is a value type, so the points are copied here and the deferred work uses
            // the values from the moment of completion.
            var clickedPoint = this.clickedPoint;
            var secondaryClickedPoint = this.secondaryClickedPoint;
            var commandTask = GetCommandTask(calc, selection, secondarySelection, clickedPoint, secondaryClickedPoint);

            if (commandTask == null)
            {
                return;
            }

            // If the session reports failure, no status message is shown and the tool stays open.
            if (Session.Current.ExecuteCommand(Resources.SrCalcEditLocationCommandName, commandTask))
            {
                Session.Current.StatusQueue.ReportStatus(Resources.SrCalcEditLocationConfirmMessage, StatusMessageType.Info);
                tool.ExitTool();
            }
        }

        /// <summary>
        /// Nothing runs until the session executes the returned work. The primary location is
        /// derived first; if it fails, a CommandException is thrown before the secondary location
        /// of a difference calculation is touched.
        /// </summary>
        private static Task GetCommandTask(ISpecialResultsCalculation calc, ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection,
            Point3D? clickedPoint, Point3D? secondaryClickedPoint)
        {
            return new Task(() =>
            {
                // Primary faces
                var evals = CreateCalculatorCommandHelper.GetCommandEvals(calc, calc.DomainType, selection, clickedPoint);
                // A null result means the selection does not fit the calculation's domain type.
                if (evals != null)
                {
                    calc.Definition.UpdateLocation(evals, clickedPoint);
                }
                else
                {
                    throw CommandException.Create(Resources.SrCalcEditLocationFailedMessage);
                }
                // Secondary faces
                var calcDiff = calc as ISpecialResultsDiffCalculation;
                // Calculations that are not difference calculations are finished after the primary
                // update.
                if (calcDiff != null)
                {
                    var diffEvals = CreateCalculatorCommandHelper.GetCommandEvals(calcDiff, calcDiff.DiffDomainType, secondarySelection, secondaryClickedPoint);
                    if (diffEvals != null)
                    {
                        calcDiff.Definition.UpdateDiffLocation(diffEvals, secondaryClickedPoint);
                    }
                    else
                    {
                        throw CommandException.Create(Resources.SrCalcEditLocationFailedMessage);
                    }
                }
            });
        }
    }

    /// <summary>
    /// Pairs a display name with a value; ToString returns the name, so anything that shows an item
    /// through ToString displays the name rather than the value.
    /// </summary>
    internal class CalcInfo<T>
    {
        public CalcInfo(string name, T value)
        {
            Name = name;
            Value = value;
        }

        public override string ToString()
        {
            return Name;
        }

        public string Name { get; private set; }
        public T Value { get; private set; }
    }
}
