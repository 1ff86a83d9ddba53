using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.ScriptGeneration;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Script entry point that joins two sketch curves into a corner, plus the recorder that turns
    /// a corner trim back into a replayable script line.
    /// </summary>
    public class SketchCorner
    {
        /// <summary>
        /// Generates the script trim.
        /// </summary>
        /// <param name="generator">The generator.</param>
        /// <returns>System.String.</returns>
        internal static string GenerateScriptTrim(IGenerateCurveScript generator)
        {
            StringBuilder sb = new StringBuilder();
            // Any other options type means this generator did not come from a corner trim, so null
            // is returned and no script is emitted for it.
            TrimCornerOptions options = generator.Options as TrimCornerOptions;
            if (options == null)
            {
                return null;
            }

            RecordInfo info;

            ISketchCurve curveOne = options.FirstPair.First as ISketchCurve;
            ISketchCurve curveTwo = options.SecondPair.First as ISketchCurve;

            // Both picked objects must be sketch curves; otherwise no script is produced rather
            // than a partial one.
            if (curveOne == null || curveTwo == null)
            {
                return null;
            }

            // Both selections share one out variable because only the emitted script text is used,
            // not the record info.
            sb.AppendLine(generator.RecordSelection(DesignCurveGeneral.Wrap(curveOne), out info, "curveOne"));
            sb.AppendLine(generator.RecordSelection(DesignCurveGeneral.Wrap(curveTwo), out info, "curveTwo"));

            bool includeOptions = false;

            // The options object is written only when verbose recording is on or TrimOneSide
            // differs from its default, so plain corners replay with the short form.
            if (OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                || options.TrimOneSide)
            {
                sb.AppendLine("options = SketchCornerOptions()");
                sb.AppendLine(string.Format("options.TrimOneSide = {0}",
                    ScriptingHelper.GenerateCodeForParameter(options.TrimOneSide)));
                includeOptions = true;
            }
            

            // The recorded parameters pick which side of each curve survives; replaying with other
            // values keeps other segments.
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = SketchCorner.Create(curveOne, {0}, curveTwo, {1}{2})",
                options.FirstPair.Second.Param, options.SecondPair.Second.Param,
                (includeOptions ? ", options" : string.Empty)));

            return sb.ToString();
        }

        /// <summary>
        /// Generates a geometric corner between two curves.
        /// </summary>
        /// <param name="curveOne">The first curve.</param>
        /// <param name="paramOne">The parameter on the first curve indicating which segment will remain 
        /// a part of the final result.</param>
        /// <param name="curveTwo">The second curve.</param>
        /// <param name="paramTwo">The parameter on the second curve indicating which segment will remain 
        /// a part of the final result.</param>
        /// <param name="options">The corner options.</param>
        /// <returns>SketchCurveResult.</returns>
        public static CommandResults.SketchCurveResult Create(IDesignCurve curveOne, double paramOne,
            IDesignCurve curveTwo, double paramTwo, CommandOptions.SketchCornerOptions options = null)
        {
            // The table collects the new geometry per curve; it stays empty when the corner cannot
            // be formed, and then nothing is modified.
            ModifiedCurveTable modifyTable = new ModifiedCurveTable();
            ISketchCurve c1 = DesignCurveGeneral.Unwrap("curve1", curveOne);
            ISketchCurve c2 = DesignCurveGeneral.Unwrap("curve2", curveTwo);
            // Each parameter is turned into a point on that curve's trimmed geometry so the trim
            // knows which side to keep.
            Pair<ISketchCurve, ParamPoint> pairOne = new Pair<ISketchCurve, ParamPoint>(c1, new ParamPoint(c1.TrimmedCurve, paramOne));
            Pair<ISketchCurve, ParamPoint> pairTwo = new Pair<ISketchCurve, ParamPoint>(c2, new ParamPoint(c2.TrimmedCurve, paramTwo));
            
            if (options == null)
            {
                options = new CommandOptions.SketchCornerOptions();
            }

            // The false argument and the shared table mean TrimCorner only records the changes
            // here; they are applied by the modification command below.
            if (SketchHelper.TrimCorner(pairOne.First, pairTwo.First, pairOne.Second.Point, pairTwo.Second.Point, false, modifyTable))
            {
                // Dropping the second curve's entry leaves it untouched, so only the first curve
                // is cut or extended to the corner.
                if (options.TrimOneSide)
                {
                    //if we are to trim only one side, just remove the modifications to the last curve
                    modifyTable.RemoveKey(pairTwo.First);
                }
            }

            //otherwise run the normal trimming operation to snap, etc.
            ICollection<ISketchCurve> createdSketchCurves = null;
            // An empty table means no corner could be formed; the command is skipped and the
            // result reports failure with null curves.
            if (!modifyTable.IsEmpty)
            {
                createdSketchCurves =
                    SketchCurveModificationCommand.DoModification(
                        InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                        "Trim Sketch Curve", SketchCommandType.Trim, modifyTable, null);
            }

            // Success is judged only by whether the command returned a collection, even an empty
            // one.
            return new CommandResults.SketchCurveResult((createdSketchCurves != null), createdSketchCurves);
        }

        /// <summary>
        /// Generates a geometric corner between two curves.
        /// </summary>
        /// <param name="curveOne">The first curve.</param>
        /// <param name="paramOne">The parameter on the first curve indicating which segment will remain 
        /// a part of the final result.</param>
        /// <param name="curveTwo">The second curve.</param>
        /// <param name="paramTwo">The parameter on the second curve indicating which segment will remain 
        /// a part of the final result.</param>
        /// <param name="options">The corner options.</param>
        /// <returns>SketchCurveResult.</returns>
        public static CommandResults.SketchCurveResult Create(ISelection curveOne, double paramOne,
            ISelection curveTwo, double paramTwo, CommandOptions.SketchCornerOptions options = null)
        {
            // Overload for selections: each must resolve to a sketch curve, and the work is handed
            // to the design-curve overload.
            ISketchCurve c1 = ScriptSketchHelper.GetSketchCurveFromSelection(curveOne);
            ISketchCurve c2 = ScriptSketchHelper.GetSketchCurveFromSelection(curveTwo);

            return Create(DesignCurveGeneral.Wrap(c1), paramOne, DesignCurveGeneral.Wrap(c2), paramTwo, options);
        }
    }
}
