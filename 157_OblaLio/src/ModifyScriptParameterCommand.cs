using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using System;
using System.Globalization;
using OblaLio.Core.Design.Properties;

namespace OblaLio
{
    /// <summary>
    /// Represents a command to modify a script parameter for a document based on a target value.
    /// </summary>
    public class ModifyScriptParameterCommand : ICommand
    {
        private double targetValue;
        private IScriptToolProxy proxy;
        private IInteractionWindow window;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyScriptParameterCommand"/> class.
        /// </summary>
        /// <param name="window">The interaction window.</param>
        /// <param name="proxy">The script tool proxy.</param>
        /// <param name="targetValue">The target value.</param>
        public ModifyScriptParameterCommand(IInteractionWindow window, IScriptToolProxy proxy, double targetValue)
        {
            this.window = window;
            this.proxy = proxy;
            this.targetValue = targetValue;
        }

        /// <summary>
        /// Prepares the command.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Applies the command.
        /// </summary>
        /// <exception cref="CommandException"></exception>
        public void Apply()
        {
            // The measure script is evaluated once against the unchanged model; the result is the
            // baseline that every later delta is measured from.
            IDocument context = proxy.Context.Document;
            double result;
            string name;

            if (!ParameterScriptHelper.TryGetValueFromMeasureScript(context, proxy.MeasureScript, out result, out name))
            {
                throw CommandException.Create(Modeler.Properties.Resources.Failed);
            }

            // Find the measure script unit
            var measureScriptUnit = ParameterScriptHelper.InferValueInfoFromVariableName(name);
            // The first trial step size comes from the measured unit. An unrecognised or missing
            // unit falls back to linear length.
            double threshold;
            if (measureScriptUnit == null)
            {
                threshold = UIAccuracy.LinearThreshold;
                measureScriptUnit = LengthValueInfo.Instance;
            }
            else if (measureScriptUnit is AngleValueInfo)
            {
                // One degree, in radians, is the first step for angle measurements.
                threshold = Math.PI / 180;
            }
            else if (measureScriptUnit is AreaValueInfo)
            {
                threshold = UIAccuracy.LinearThreshold;
            }

            else if (measureScriptUnit is VolumeValueInfo)
            {
                threshold = Accuracy.FitTolerance;
            }
            else
            {
                threshold = UIAccuracy.LinearThreshold;
            }


            // This reuses name for the modify script's input variable, so from here on name no
            // longer holds the measured variable.
            if (!ParameterScriptHelper.TryGetInputNameModifyScript(proxy.ModifyScript, out name))
            {
                throw CommandException.Create(Modeler.Properties.Resources.Failed);
            }

            // The success test for the target comes from the unit of the measurement, not from
            // the unit of the modified input.
            Func<double, bool> isZero;
            var unit = measureScriptUnit;
            if (unit == null)
            {
                isZero = Accuracy.LengthIsZero;
                unit = LengthValueInfo.Instance;
            }
            else
            {
                if (unit is AngleValueInfo)
                {
                    isZero = Accuracy.AngleIsZero;
                }
                else if (unit is AreaValueInfo)
                {
                    isZero = Accuracy.LengthIsZero;
                }
                else if (unit is VolumeValueInfo)
                {
                    isZero = Accuracy.LengthSquaredIsZero;
                }
                else
                {
                    isZero = Accuracy.LengthIsZero;
                }
            }
            string error = null;
            // The search runs twice, first stepping up by the threshold and then stepping down, so
            // a target on either side of the start can be found.
            foreach (var sign in Walk.Over(threshold, -threshold))
            {
                // The error is reset for each direction, so only the last direction's failure
                // reason gets reported.
                error = Core.Design.Properties.Resources.Error;
                var slop = sign;
                var cascade = 0.0;
                var delta = targetValue - result;
                double? oldDelta = null;
                var didTry = false;
                // Each direction gets at most ten trial evaluations before it gives up.
                for (int i = 0; i < 10; i++)
                {
                    if (oldDelta.HasValue)
                    {
                        // temp is the change in measured error between the last two trials, and
                        // deriv is that change per unit of step. For example, deltas of 5 then 3
                        // with a step of 1 give deriv -2, so the next step is 3 / -2 = -1.5.
                        double temp = delta - oldDelta.Value;
                        delta = oldDelta.Value;
                        double deriv = temp / slop;
                        if (Accuracy.LengthIsZero(deriv))
                        {
                            // Operation doesn't significantly affect result, try a bigger change
                            if (!didTry)
                                error = Core.Design.Properties.Resources.OperationHasNoEffect;
                            // The measurement barely reacted, so the step is doubled to get a
                            // measurable response.
                            slop = 2 * slop;
                        }
                        else
                        {
                            // Try again with the new slope
                            didTry = true;
                            // This generally causes the next try to bring us closer to zero than
                            // the other values used to estimate this derivative
                            slop = oldDelta.Value / deriv;
                        }
                    }
                    // cascade is the total offset from the original value. Each trial applies the
                    // whole offset and then undoes it.
                    cascade += slop;
                    // Try to move
                    bool moved = true;

                    // A trial that throws a CommandException ends the whole command, and no rewind
                    // is attempted.
                    DoModification(cascade);
                    if (proxy.IsDeleted)
                        moved = false;
                    double newResult;
                    string newUnits;
                    if (!ParameterScriptHelper.TryGetValueFromMeasureScript(context, proxy.MeasureScript, out newResult,
                            out newUnits))
                    {
                        moved = false;
                    }


                    // A trial counts as failed if the proxy was deleted or the measurement could
                    // not be read. The step is halved and the secant history is cleared, so the
                    // next pass takes a plain step.
                    if (!moved)
                    {
                        // Couldn't move it. Try to move it back to where it was and reduce the
                        // distance we try to move it next iteration
                        DoModification(-cascade);
                        cascade -= slop;
                        slop *= 0.5;
                        oldDelta = null;
                    }
                    else
                    {
                        // Check if we hit the target, if so we are done
                        oldDelta = targetValue - newResult;
                        // On success the modification is left applied, and no rewind follows.
                        if (isZero(oldDelta.Value))
                        {
                            // We hit the target, we are done
                            proxy.DesiredValue = targetValue;
                            return;
                        }
                        // Rewind, we'll move again if we take another step
                        DoModification(-cascade);
                    }
                }
            }

            // The user only sees a status message after both directions have failed, and the
            // selection is cleared before the failure exception.
            Session.Current.StatusQueue.ReportStatus(error);
            window.RootContext.ClearSelection();

            throw CommandException.Create(Modeler.Properties.Resources.Failed);
        }

        /// <summary>
        /// Completes the command.
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// Performs final actions after the command is applied.
        /// </summary>
        /// <param name="succeeded">True if the command succeeded, false otherwise.</param>
        public void Finally(bool succeeded)
        {

        }

        /// <summary>
        /// Gets a value indicating whether the command is aborted.
        /// </summary>
        public bool IsAborted => false;

        /// <summary>
        /// Gets the name of the command.
        /// </summary>
        public string Name => "Modify Advanced Parameter";

        /// <summary>
        /// Performs the modification with the given new value.
        /// </summary>
        /// <param name="newVal">The new value.</param>
        /// <exception cref="CommandException"></exception>
        public void DoModification(double newVal)
        {
            // The document lock is held for the whole script run.
            using (new ParameterScriptLock(this.proxy.Context.Document))
            {
                // The new value is injected as a val assignment ahead of the user's modify script.
                // The number is formatted with the invariant culture.
                var scriptString = string.Format(CultureInfo.InvariantCulture, "val = {0}\r\n", newVal) + proxy.ModifyScript;
                var oldState = Session.Current.StatusQueue.SkipEvents;
                try
                {
                    // Status events are suppressed during trial runs and always restored, even
                    // when the script fails.
                    Session.Current.StatusQueue.SkipEvents = true;
                    var res = new BackgroundScript("Parameter", ParameterScriptHelper.ParameterEnvironment) { Code = scriptString }.RunNoCommand();

                    if (res.HasError)
                    {
                        throw CommandException.Create(Core.Design.Properties.Resources.Error);
                    }
                }
                finally
                {
                    Session.Current.StatusQueue.SkipEvents = oldState;
                }
            }

        }
    }
}
