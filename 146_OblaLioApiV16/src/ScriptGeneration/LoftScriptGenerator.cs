/*
 * Records a loft as script text in two steps. The pre-script captures the primary selection and,
 * when present, the secondary selection into a field; the script call later puts those lines
 * before a LoftOptions block and a Loft.Create call. The pre-script has to run first for each
 * loft, otherwise the field is null and no selection lines are written, or it still holds the
 * previous loft's lines. Option lines are written only when they differ from their default or when
 * the session records verbosely.
 */
using System;
using System.Linq;
using System.Text;
using OblaLio;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using Session = OblaLio.UserInterface.Session;
using ExtrudeType = OblaLio.Commands.ExtrudeType;
using LoftHelper = OblaLio.UserInterface.LoftHelper;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class LoftScriptGenerator : ScriptGenerator<NewLoftCommandInitializer>
    {
        /// <summary>
        /// Selection lines from the latest pre-script, shared with GenerateScript; null until the
        /// pre-script first runs.
        /// </summary>
        private string selectionString;

        /// <summary>
        /// called by the loft command to tell the script recorder what the selection was
        /// </summary>
        public override void GeneratePreScript(NewLoftCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Aggregator.Selection)));
            // The secondary line is written only for a non-empty secondary selection, the same
            // test the Loft.Create call uses to choose between secondarySelection and None.
            if (initializer.Aggregator.Secondary != null && initializer.Aggregator.Secondary.Count > 0)
            {
                stringBuilder.AppendLine(string.Format("secondarySelection = {0}", ScriptingHelper.GenerateSelection(initializer.Aggregator.Secondary)));
            }
            selectionString = stringBuilder.ToString();
        }

        /// <summary>
        /// Generates the the loft by selection from a NewLoftCommandInitializer
        /// </summary>
        public override string GenerateScript(NewLoftCommandInitializer initializer)
        {
            // Only a model operation that adds a loft is recorded; any other operation or change
            // type yields null rather than script text.
            if (initializer.OperationType != NewLoftCommand.OperationType.Model ||
                initializer.ChangeType != LoftHelper.ChangeType.Add)
                return null;

            var sb = new StringBuilder(selectionString ?? string.Empty);
            
            sb.AppendLine("options = LoftOptions()");

            sb.AppendLine("options.GeometryCommandOptions = GeometryCommandOptions()");

             // An Add type is replaced by the merge type chosen in the options handler, while any
             // other type is kept as it stands. For example, Add with a handler merge type of
             // ForceIndependent ends up omitted unless recording is verbose.
             var mergeType = initializer.Type == ExtrudeType.Add
                                ? initializer.Aggregator.OptionsHandler.MergeType
                                : initializer.Type;

             // Each of these geometry flags counts as default when true, so a line appears only
             // for a value other than true or in verbose mode.
             if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CommandOptions.KeepMirror != true)
                 sb.AppendLine(string.Format("options.GeometryCommandOptions.KeepMirror = {0}", initializer.CommandOptions.KeepMirror));
             if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CommandOptions.KeepLayoutSurfaces != true)
                 sb.AppendLine(string.Format("options.GeometryCommandOptions.KeepLayoutSurfaces = {0}", initializer.CommandOptions.KeepLayoutSurfaces));
             if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CommandOptions.KeepCompositeFaceRelationships != true)
                 sb.AppendLine(string.Format("options.GeometryCommandOptions.KeepCompositeFaceRelationships = {0}", initializer.CommandOptions.KeepCompositeFaceRelationships));
             if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CommandOptions.Select != true)
                 sb.AppendLine(string.Format("options.GeometryCommandOptions.Select = {0}", initializer.CommandOptions.Select));

             // The blend, clock, ruled and guide flags below count as default when false and are
             // written only when set or in verbose mode.
             if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Aggregator.OptionsHandler.IsPeriodic)
                 sb.AppendLine(string.Format("options.PeriodicBlend = {0}", initializer.Aggregator.OptionsHandler.IsPeriodic));

             // Rotational blend is set if either the options handler or the initializer asks for
             // it, and the written value is that same combined test.
             if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Aggregator.OptionsHandler.IsRotational ||
                 initializer.IsRotational)
                 sb.AppendLine(string.Format("options.RotationalBlend = {0}",
                     initializer.Aggregator.OptionsHandler.IsRotational || initializer.IsRotational));

             if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Aggregator.OptionsHandler.IsSheetMetalBlend)
                 sb.AppendLine(string.Format("options.SheetMetalBlend = {0}",
                     initializer.Aggregator.OptionsHandler.IsSheetMetalBlend));

             if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Aggregator.OptionsHandler.IsClockIt)
                 sb.AppendLine(string.Format("options.ClockIt = {0}", initializer.Aggregator.OptionsHandler.IsClockIt));

             if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Aggregator.OptionsHandler.IsStraight)
                 sb.AppendLine(string.Format("options.IsRuled = {0}", initializer.Aggregator.OptionsHandler.IsStraight));

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Aggregator.OptionsHandler.IsLocalGuide)
                sb.AppendLine(string.Format("options.IsLocalGuide = {0}",initializer.Aggregator.OptionsHandler.IsLocalGuide));
             

             // ForceIndependent is the default merge type, so it is left out of non-verbose
             // scripts.
             if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || mergeType != ExtrudeType.ForceIndependent)
                 sb.AppendLine(string.Format("options.ExtrudeType = ExtrudeType.{0}", mergeType));

             sb.AppendLine(string.Format("result = Loft.Create(selection, {0}, options)",
                 initializer.Aggregator.Secondary == null || initializer.Aggregator.Secondary.Count == 0
                     ? "None"
                     : "secondarySelection"));

            return sb.ToString();
        }
    }
}
