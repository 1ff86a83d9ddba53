/*
 * Accumulates generated script text for sketch datums into three buffers: sketch commands,
 * dimension commands and a post-script. RecordDatum records each datum once and does nothing while
 * a script is running. It first removes the master smart variables of every evaluation tied to the
 * datum's curves, dimensions and constraints. It then asks the sketch generator for activation,
 * curve, constraint, dimension, mirror and post-script text, wrapping most fragments in a
 * try/except block that re-raises unless self.__Force is set. The _dimensionCount field carries
 * over between calls, so each set-dimension script gets a distinct index.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Melmedex.HistoryTracking.ViewModels;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using TypeDerivationContracts.Expressions;
using OptionValueType = OblaLio.OptionValueType;

namespace Melmedex.Tracking.Managers
{

    public class SketchRecordData
    {
        public SketchRecordData(IOblaLioFeatureTrackManager manager)
        {
            _manager = manager;
            SketchRecord = new StringBuilder();
            DimensionRecord = new StringBuilder();
            PostScript = new StringBuilder();
        }

        public StringBuilder SketchRecord { get; }

        public StringBuilder DimensionRecord { get; }

        public StringBuilder PostScript { get; }

        public IPlane Plane { get; private set; }

        /// <summary>
        /// True until some datum has been added to the recorded set; a call skipped because a
        /// script is running leaves it unchanged.
        /// </summary>
        public bool IsEmpty => !_recordedDatum.Any();

        public void RecordDatum(IDatum datum, IFeatureTrackSketchBlockViewModel sketchBlock)
        {
            if (ScriptHelper.IsScriptRunning)
                return;
            // Plane is assigned before the duplicate check, so passing an already recorded datum
            // still replaces Plane even though no script is produced.
            Plane = datum.Plane;
            // HashSet.Add returns false for a datum already recorded, so each datum yields script
            // at most once per instance.
            if (!_recordedDatum.Add(datum))
                return;
            // Reached only for a newly recorded datum; if the generator lookup below returns null,
            // the datum stays marked as recorded with nothing appended.
            _manager.OnSketchEnding();
            var gen = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger
                .GetSketchGenerator(_manager.ScriptEnvironment.ApiVersion) as ISketchScriptGenerator;
            if (gen == null)
                return;
            var sketchCurveContainers = datum.GetChildren<IDCMSketchCurveContainer>();
            var plane = datum.Plane;
            // Collects every evaluation whose master smart variable is removed below; the set
            // keeps one entry per evaluation.
            var hashSet = new HashSet<IEvaluation>();
            var sketchConstraintProxies = datum.GetChildren<ISketchConstraintProxy>();
            var dimensionPresentationList = datum.GetChildren<IDimensionPresentation>();
            foreach (var dcmSketchCurveContainer in sketchCurveContainers)
                hashSet.AddRange(dcmSketchCurveContainer.SketchCurves);
            foreach (var dimension in dimensionPresentationList)
            {
                // An exception from one dimension abandons the rest of that dimension's
                // evaluations, but entries added before it stay and the loop continues with the
                // next dimension.
                try
                {
                    hashSet.Add(dimension);
                    hashSet.Add(dimension.Dimension);
                    // For an occurrence, determinants are computed in its master's context and
                    // mapped to equivalent occurrences; otherwise they come from the dimension's
                    // own context.
                    if (dimension is IOccurrence occ)
                        hashSet.AddRange(dimension.Dimension.Items.SelectMany(i =>
                            Occurrence.GetEquivalentOccurrences(occ, i.Determinants(occ.Master.Context))));
                    else
                        hashSet.AddRange(dimension.Dimension.Items.SelectMany(i =>
                            i.Determinants(dimension.Context)));
                }
                catch
                {
                    // ignored
                }
            }

            foreach (var constraintProxy in sketchConstraintProxies)
            {
                try
                {
                    hashSet.Add(constraintProxy);
                    hashSet.AddRange(constraintProxy.DimensionSelections.Select(s => s.Evaluation));
                }
                catch
                {
                    // ignored
                }
            }

            // Removal finishes before any generator call in this method.
            foreach (var evaluation in hashSet)
                Session.Current.ScriptingContext.ScriptObjectManager
                    .RemoveMasterSmartVariable(evaluation.GetMaster(), true);

            foreach (var curveContainer in sketchCurveContainers)
            {
                // The activate line is appended unwrapped; each curve script is wrapped, and
                // construction curves get a second wrapped construction script.
                SketchRecord.AppendLine(gen.GenerateScriptForActivateSketch(datum, curveContainer));
                foreach (var sketchCurve in curveContainer.SketchCurves)
                {
                    SketchRecord.AppendLine(WrapCode(gen.GenerateScriptForSketch(sketchCurve, plane)));
                    if (sketchCurve.IsConstruction)
                        SketchRecord.AppendLine(WrapCode(gen.GenerateConstructionScriptForSketch(sketchCurve)));
                }
            }

            // Two passes put every ExactLength constraint ahead of all other constraint types;
            // deleted proxies and dimension proxies are skipped in both.
            foreach (var item in sketchConstraintProxies)
            {
                if (item.IsDeleted || item is ISketchDimensionProxy ||
                    item.ConstraintType != ConstraintType.ExactLength)
                    continue;
                SketchRecord.AppendLine(WrapCode(gen.GenerateScriptForConstraint(item)));
            }

            foreach (var item in sketchConstraintProxies)
            {
                if (item.IsDeleted || item is ISketchDimensionProxy ||
                    item.ConstraintType == ConstraintType.ExactLength)
                    continue;
                SketchRecord.AppendLine(WrapCode(gen.GenerateScriptForConstraint(item)));
            }

            // startScriptBuilder receives the parameter lines that WrapCode extracts, and
            // endScriptBuilder receives the wrapped set-dimension code.
            var startScriptBuilder = new StringBuilder();
            var endScriptBuilder = new StringBuilder();
            foreach (var dimension in dimensionPresentationList)
            {
                // Only non-deleted dimensions that have a SuperSketchDimensionProxy are scripted.
                if (dimension.IsDeleted || dimension.Dimension.SuperSketchDimensionProxy == null)
                    continue;
                SketchRecord.AppendLine(WrapCode(gen.GenerateScriptForDimension(dimension, datum, false)));
                if (!string.IsNullOrEmpty(dimension.Dimension.Expression))
                {
                    // Angle is chosen only when the value info's runtime type is exactly
                    // AngleValueInfo, so a subclass would get Distance.
                    var optionValueType = dimension.Dimension.GetDimensionValueInfo().GetType() ==
                                          typeof(AngleValueInfo)
                        ? OptionValueType.Angle
                        : OptionValueType.Distance;
                    // If conversion fails, no set-dimension script is emitted for this dimension
                    // and the counter is not advanced.
                    if (ExpressionHelper.TryConvertToScript(dimension.Dimension.Expression,
                            optionValueType, out IExpression expressionNode))
                    {
                        var expressionText = expressionNode.Text;
                        endScriptBuilder.AppendLine(WrapCode(
                                gen.GenerateScriptForSetDimension(dimension.Dimension, expressionText, _dimensionCount++,
                                    optionValueType),
                                out var parameters
                            )
                        );
                        startScriptBuilder.AppendLine(parameters);
                    }
                }
                else
                {
                    double value;
                    if (dimension.Dimension.SuperSketchDimensionProxy != null)
                    {
                        value = dimension.Dimension.SuperSketchDimensionProxy.DimensionValue;
                        // A diametral dimension has its proxy value doubled, e.g. 5 becomes 10.
                        if (dimension.Dimension.DimensionConstraintType == DimensionConstraintType.Diametral)
                            value *= 2;
                    }
                    else
                        value = dimension.Dimension.Value;

                    endScriptBuilder.AppendLine(WrapCode(
                            gen.GenerateScriptForSetDimension(dimension.Dimension, value, _dimensionCount++),
                            out var parameters
                        )
                    );
                    startScriptBuilder.AppendLine(parameters);
                }
            }

            // The parameter section and its markers are written only when the collected parameter
            // text is not all whitespace; the set-dimension code below is appended either way.
            if (!string.IsNullOrEmpty(startScriptBuilder.ToString().Trim()))
            {
                DimensionRecord.AppendLine("# Start Parameters");
                DimensionRecord.AppendLine(startScriptBuilder.ToString());
                DimensionRecord.AppendLine("# End Parameters");
            }

            DimensionRecord.AppendLine(endScriptBuilder.ToString());
            // Mirror curves come from the active window's SketchMirror selection bucket rather
            // than from the datum, so they reflect the selection at the moment of recording.
            var mirrorSketchCurves = InteractionWindow.ActiveWindow.RootContext
                .BucketSelections[SelectionBucket.SketchMirror].OfType<ISketchCurve>().ToArray();
            foreach (var mirrorSketchCurve in mirrorSketchCurves)
                SketchRecord.AppendLine(WrapCode(gen.GenerateMirrorScriptForSketch(mirrorSketchCurve)));

            // Append rather than AppendLine, so successive post-scripts are joined without an
            // added line break.
            PostScript.Append(gen.GeneratePostScript(datum));
        }

        /// <summary>
        /// Splits on any line ending, dropping empty lines, indents each line by four spaces and
        /// places them under try:; e.g. "a\n\nb" gives "try:", "    a", "    b", then a blank line,
        /// because the body already ends in a newline, then the except clause.
        /// </summary>
        private string WrapCode(string code)
        {
            var lines = code.Split(new string[] { "\r\n", "\r", "\n" },
                System.StringSplitOptions.RemoveEmptyEntries);
            var codeBuilder = new StringBuilder();
            foreach (var line in lines)
            {
                codeBuilder.AppendLine("    " + line);
            }

            var builder = new StringBuilder();
            builder.AppendLine("try:");
            builder.AppendLine(codeBuilder.ToString());
            builder.AppendLine("except:");
            builder.AppendLine("    if not self.__Force:");
            builder.AppendLine("        raise");
            return builder.ToString();
        }

        /// <summary>
        /// Lines from one starting with "# Start" up to one starting with "# End" go unindented
        /// into parameters; the marker lines and whitespace-only lines are dropped, and all other
        /// lines become the indented try body. E.g. "x=1\n# Start\np=2\n# End\ny=3" gives body "
        /// x=1" and "    y=3", and parameters "p=2".
        /// </summary>
        private string WrapCode(string code, out string parameters)
        {
            var lines = code.Split(new string[] { "\r\n", "\r", "\n" },
                System.StringSplitOptions.RemoveEmptyEntries);
            var codeBuilder = new StringBuilder();
            var canAppendCode = true;
            var parameterBuilder = new StringBuilder();
            foreach (var line in lines)
            {
                if (string.IsNullOrEmpty(line.Trim()))
                    continue;
                if (Regex.IsMatch(line, @"^\s*#\s*Start"))
                    canAppendCode = false;
                else if (Regex.IsMatch(line, @"^\s*#\s*End"))
                    canAppendCode = true;
                else if (canAppendCode)
                    codeBuilder.AppendLine("    " + line);
                else
                    parameterBuilder.AppendLine(line);
            }

            parameters = parameterBuilder.ToString();
            var builder = new StringBuilder();
            builder.AppendLine("try:");
            builder.AppendLine(codeBuilder.ToString());
            builder.AppendLine("except:");
            builder.AppendLine("    if not self.__Force:");
            builder.AppendLine("        raise");
            return builder.ToString();
        }

        /// <summary>
        /// Datums already recorded, used by RecordDatum to skip repeats and by IsEmpty.
        /// </summary>
        private readonly HashSet<IDatum> _recordedDatum = new HashSet<IDatum>();

        private readonly IOblaLioFeatureTrackManager _manager;

        /// <summary>
        /// Incremented once per emitted set-dimension script across every datum this instance
        /// records, and never reset.
        /// </summary>
        private int _dimensionCount;
    }
}
