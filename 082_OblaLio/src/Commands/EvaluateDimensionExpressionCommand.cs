/*
 * Evaluates a text expression for a dimension, writes the resulting value to the dimension, and
 * then re-evaluates other dimensions whose expressions depend on it. Execute rejects null or
 * deleted dimensions and runs the command through the session; Prepare rejects an empty expression
 * or a dimension without value info. Apply first tries the scripting context. If that fails, it
 * substitutes referenced dimension labels with their current values and parses the expression as
 * units. It then edits the dimension and, on success, walks the datum's dimensions recursively,
 * tracking in two dictionaries which ones are already handled and which depend on the edited one.
 * The initializer methods carry the expression and computed value for replay.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class EvaluateDimensionExpressionCommand : ContextCommand, ICommand, ICommandBase, INestedCommandReplayable, ICommandReplayable
    {
        public EvaluateDimensionExpressionCommand(IRootContext rootContext, string expressionString, IDimension candidateDimension, bool doScript = true) : base(rootContext)
        {
            ExpressionString = expressionString;
            DimensionBeingEvaluated = candidateDimension;
            DimensionValueInfo = DCMDimensionCommandHelper.GetDimensionValueInfo(DimensionBeingEvaluated);
            DoScript = doScript;
        }

        /// <summary>
        /// Returns false without running anything when the dimension is null or already deleted.
        /// </summary>
        public new static bool Execute(IRootContext rootContext, string expressionString, IDimension candidateDimension)
        {
            if (candidateDimension == null || candidateDimension.IsDeleted)
            {
                return false;
            }

            var cm = new EvaluateDimensionExpressionCommand(rootContext, expressionString, candidateDimension);
            return Session.Current.ExecuteCommand(cm);
        }

        public string Name => "Edit dimension";

        public void Prepare()
        {
            if (string.IsNullOrEmpty(ExpressionString))
                throw CommandException.Create("Empty string for the dimension edit");
            if (DimensionValueInfo == null)
                throw CommandException.Create("Dimension cannot be edited");
        }

        /// <summary>
        /// Dependent dimensions are revisited only when the edit itself reports success.
        /// </summary>
        public void Apply()
        {
            if (EvaluateExpressionAndEditDimension(ExpressionString, DimensionBeingEvaluated))
            {
                ProcessDependentDimensions();
            }
        }

        public virtual void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// DimensionValue is set only after a successful evaluation, so an initializer built
        /// earlier carries zero.
        /// </summary>
        public IHasExecutableCommand StartExecutableCommand()
        {
            _initializer = new EvaluateDimensionExpressionCommandInitializer(Context, ExpressionString, DimensionValue, DimensionBeingEvaluated);
            return _initializer;
        }

        public bool DoScript { get; set; }

        public IHasExecutableCommand GetExecutableCommand()
        {
            _initializer = new EvaluateDimensionExpressionCommandInitializer(Context, ExpressionString, DimensionValue, DimensionBeingEvaluated);
            return _initializer;
        }

        private IInteractionContext CurrentContext { get; set; }
        private string ExpressionString { get; }
        private IDimension DimensionBeingEvaluated { get; }
        private ValueInfo DimensionValueInfo { get; }
        private double DimensionValue { get; set; }

        private bool EvaluateExpressionAndEditDimension(string expressionValueString, IDimension theDimension)
        {
            if (string.IsNullOrEmpty(expressionValueString) || theDimension == null)
                return false;

            // Strips the circle-dot GDT symbol and the dimension and radius prefix strings, so
            // only the expression itself remains.
            expressionValueString = expressionValueString.Replace(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.CIRCLEDOT_2D), string.Empty);
            expressionValueString = expressionValueString.Replace(DimensionPrefixTextReference.DimensionString, string.Empty);
            expressionValueString = expressionValueString.Replace(DimensionPrefixTextReference.RadiusString, string.Empty);

            double? newDimValue = null;

            double newValue;
            try
            {
                try
                {
                    // The string is passed by ref, so the scripting context may rewrite the text
                    // used by the fallback and the error message.
                    bool r = Session.Current.ScriptingContext.EvaluateDimensionExpression(ref expressionValueString, theDimension, out newValue);
                    if (!r || double.IsNaN(newValue))
                    {
                        // A failed or NaN script result is routed into the inner catch, which
                        // retries the expression with its own parser.
                        throw new Exception();
                    }

                    newDimValue = newValue;
                }
                catch
                {
                    // In the fallback, a dimension of the master datum is substituted only if its
                    // label appears as a variable, it is not the edited dimension, and it would
                    // not form a circular dependency; its value is inserted as display text in
                    // document units.
                    var allDependentDimensions = Occurrence.GetMaster<IDatum>(theDimension.Parent as IDatum).GetChildren<ISSDimensionPresentation>().Select(d => d.Dimension).ToList();
                    var documentUnitChoice = DocumentUnitHelper.GetUnits(theDimension);

                    var dependentDimensions_to_change = new List<IEvaluation>();
                    var stringToParse_modified = expressionValueString;
                    foreach (var depDim in allDependentDimensions)
                    {
                        if (ScriptHelper.ContainsVariable(depDim.Label, stringToParse_modified) && !theDimension.Equals(depDim) && !DimensionHelper.CheckCircularDependency(depDim, theDimension))
                        {
                            var referredDimValueInfo = DCMDimensionCommandHelper.GetDimensionValueInfo(depDim);
                            var newOriginalDimDisplayValue = Session.Current.ScriptingContext.ConvertValueToDisplay(
                                                            (double)referredDimValueInfo.ConvertTo(depDim.Value, documentUnitChoice),
                                                            referredDimValueInfo is AngleValueInfo ? OblaLio.UserInterface.OptionValueType.Angle : OblaLio.UserInterface.OptionValueType.Length);
                            stringToParse_modified = ScriptHelper.RenameVariable(depDim.Label, newOriginalDimDisplayValue, stringToParse_modified);
                            dependentDimensions_to_change.Add(depDim);
                        }
                    }

                    // The degree sign is spelled as deg so the unit parser accepts it.
                    var stringToParse_modified_1 = stringToParse_modified.Replace("°".ToString(), "deg");

                    var expression = Expression.Parse(stringToParse_modified_1, documentUnitChoice, CultureInfo.InvariantCulture, true);
                    if (expression == null || expression.HasInconsistentUnits)
                    {
                        // A throw here is caught by the outer catch and reported as an invalid
                        // expression.
                        throw new Exception();
                    }

                    newDimValue = expression.Value;
                    var newDimensionValueInfo = DCMDimensionCommandHelper.GetDimensionValueInfo(theDimension);

                    // convert for length dimension
                    if (newDimensionValueInfo is AngleValueInfo == false)
                    {
                        // Length results are converted to document units and parsed back through
                        // the dimension's value info; if that parse fails the method returns false
                        // without an exception.
                        var convertedLengthVal = LengthValueInfo.Instance.ConvertTo(newDimValue, documentUnitChoice).ToString();
                        if (!newDimensionValueInfo.TryParse(convertedLengthVal, documentUnitChoice, out var newLength))
                        {
                            return false;
                        }

                        newDimValue = (double)newLength;

                        // convert end
                    }

                    // update dependent dimensions
                    DCMDataManagerBase.Instance.ClearDependentDimensions(theDimension);
                    foreach (var dependentDimension in dependentDimensions_to_change)
                    {
                        DCMDataManagerBase.Instance.AddDependentDimension(theDimension, dependentDimension);
                    }

                    // The dependency set is rebuilt from this parse, and the expression is kept
                    // only when it referred to other dimensions; otherwise it is cleared so the
                    // dimension holds a plain value.
                    theDimension.Expression = dependentDimensions_to_change.IsEmpty() ? string.Empty : expressionValueString;
                }
            }
            catch
            {
                throw CommandException.Create("Invalid dimension expression. Check the expression " + expressionValueString);
            }

            DimensionValue = newDimValue.Value;
            // Only super-sketch dimensions are edited, and not while the undo manager is rolling;
            // every other case returns false even after a valid evaluation.
            if (theDimension.IsSuperSketchDimension && !UndoManagerBase.Instance.IsRolling)
            {
                return EditDCMDimensionCommand.Execute(Context, newDimValue.Value, theDimension);
            }

            return false;
        }

        // To support DIMENSION_EXPRESSION_CHAIN_UPDATE
        // if dependent dimensions exist, update them. Assuming all dependent dimensions have expression.
        private bool ProcessDependentDimensions()
        {
            // Returns false when the dimension is gone or has no parent datum.
            var parentDatum = (DimensionBeingEvaluated == null || DimensionBeingEvaluated.IsDeleted) ? null : DimensionBeingEvaluated?.GetParent<IDatum>();
            if (parentDatum == null)
                return false;

            var dimension = parentDatum.GetChildren<IDimension>();
            Dictionary<IDimension, bool> dimensionVsValidation = new Dictionary<IDimension, bool>(), dimensionVsDependency = new Dictionary<IDimension, bool>();
            foreach (var dim in dimension)
            {
                // Dimensions without an expression count as already handled, since they have
                // nothing to recompute.
                dimensionVsValidation[dim] = string.IsNullOrEmpty(dim.Expression);
                dimensionVsDependency[dim] = false;
            }
            
            // The edited dimension is the root of the chain: it counts as handled and as
            // dependent.
            dimensionVsValidation[DimensionBeingEvaluated] = true;
            dimensionVsDependency[DimensionBeingEvaluated] = true;
            foreach (var dim in dimension)
            { 
                if (!dimensionVsValidation.TryGetValue(dim, out var val) || !val) // if not validated, process it
                {
                    EvaluateDependentDimensions(dim, dimensionVsValidation, dimensionVsDependency);
                }
            }
            return true;
        }

        // To support DIMENSION_EXPRESSION_CHAIN_UPDATE
        // if dependent dimensions exist, update them. Assuming all dependent dimensions have expression.
        private bool EvaluateDependentDimensions(IDimension theDimension, IDictionary<IDimension, bool> dimVsValidation, IDictionary<IDimension, bool> dimVsDependency)
        {
            // Returns false for dimensions without recorded dependencies, and throws if any
            // referenced dimension is deleted.
            if(theDimension == null || !DCMDataManagerBase.Instance.GetDependentOnDimensions(theDimension, out var dependentDimensions))
                return false;
            if (dependentDimensions.Any(dependentDimension => dependentDimension.IsDeleted))
            {
                throw CommandException.Create("Dependent Dimension expressions cannot be evaluated");
            }

            if (dependentDimensions.Contains(DimensionBeingEvaluated))
                dimVsDependency[theDimension] = true;

            // Each referenced dimension passes on its dependency: a handled one through its flag,
            // an unhandled one through the result of its recursive evaluation. Example: with root
            // A, B using A and C using B, visiting C first evaluates B, whose return of true makes
            // C dependent.
            foreach(var dim in dependentDimensions)
            {
                var dimension = dim as IDimension;
                                
                if (dimension != null && dimVsValidation.TryGetValue(dimension, out var val) && val)  // if the dependent dimension is validated
                {
                    if(dimVsDependency.TryGetValue(dimension, out var val1) && val1)
                        dimVsDependency[theDimension] = true;
                }
                else if (EvaluateDependentDimensions(dim as IDimension, dimVsValidation, dimVsDependency))   // process independent dependend
                    dimVsDependency[theDimension] = true;
            }
            dimVsValidation[theDimension] = true;
            // A dimension is re-evaluated only if it depends, directly or through other
            // dimensions, on the edited dimension.
            return dimVsDependency[theDimension] && EvaluateExpressionAndEditDimension(theDimension.Expression, theDimension);
        }



        private EvaluateDimensionExpressionCommandInitializer _initializer;
    }
}
