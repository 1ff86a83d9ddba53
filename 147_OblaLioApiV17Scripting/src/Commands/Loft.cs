/*
 * Loft.Create and Loft.CreateCenterLine turn script selections and LoftOptions into a loft on the
 * active window. Each fills in defaults for missing options and command info and copies the script
 * options into a LoftOptionsScriptHandler. It then builds a LoftAggregator from the blend and
 * guide evaluations and calls SetupSections on it before handing it to NewLoftCommandInitializer.
 * The value from Execute and the info are returned together in a LoftResult.
 */
using System.Collections.Generic;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Represents the command for creating a loft in the active document.
    /// </summary>
    public class Loft
    {
        /// <summary>
        /// The private constructor keeps the type from being instantiated, so it is used only
        /// through its static methods.
        /// </summary>
        private Loft()
        { }

        /// <param name="blendSelection">Sketch regions to be lofted</param>
        /// <param name="guideSelection">Sketch edges to define flow of loft</param>
        /// <param name="options">Configures the loft</param>
        /// <param name="info">Save the command </param>
        public static LoftResult Create(ISelection blendSelection, ISelection guideSelection = null, LoftOptions options = null, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Null options become a default LoftOptions, so the property reads below have an
            // object to read from.
            if (options == null)
                options = new LoftOptions();
            
            // Without a supplied info, a temporary command info is created from the session's
            // script object manager; the same info goes to the command and into the returned
            // result.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // Script flags map one to one onto the handler, except that IsRuled sets IsStraight;
            // ExtrudeType is converted to the internal enum through ConvertEnum.
            var loftOptions = new LoftOptionsScriptHandler()
            {
                IsPeriodic = options.PeriodicBlend,
                IsRotational = options.RotationalBlend,
                IsClockIt = options.ClockIt,
                IsSheetMetalBlend = options.SheetMetalBlend,
                IsLocalGuide = options.IsLocalGuide,
                IsStraight = options.IsRuled,
                MergeType = Internal.ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(options.ExtrudeType)
            };

            var window = InteractionWindow.ActiveWindow;
            var geoOptions = options.GeometryCommandOptions.GetGeoOptions();
            var blend = blendSelection.GetEvaluations();
            // A null guide selection becomes an empty list, so the aggregator receives a
            // collection rather than null.
            var guide = (guideSelection == null) ? new List<IEvaluation>() : guideSelection.GetEvaluations();
            var aggregator = new LoftAggregator(window, geoOptions, blend, guide, loftOptions);

            aggregator.SetupSections();
            // The script's extrude type reaches the command only through loftOptions inside the
            // aggregator, because the initializer's own extrude type argument is fixed to Default.
            var command = new NewLoftCommandInitializer(
                InteractionWindow.ActiveWindow,
                InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(),
                options.GeometryCommandOptions.GetGeoOptions(),
                aggregator,
                NewLoftCommand.OperationType.Loft,
                LoftHelper.ChangeType.Blend,
                OblaLio.Commands.ExtrudeType.Default,
                false, info, true);

            return new LoftResult(command.Execute(), info);
        }

        /// <param name="blendSelection">Sketch regions to create loft</param>
        /// <param name="centerLineSelection">Sketch edge as centerline for path of the loft</param>
        /// <param name="options">Configures the loft</param>
        public static LoftResult CreateCenterLine(ISelection blendSelection, ISelection centerLineSelection = null, LoftOptions options = null, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            if (options == null)
                options = new LoftOptions();

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // Only PeriodicBlend, NormalToCenterLine and ExtrudeType are read from options here;
            // the rotational, clocking, sheet metal, local guide and ruled settings are forced off
            // whatever the script set.
            var loftOptions = new LoftOptionsScriptHandler()
            {
                IsPeriodic = options.PeriodicBlend,
                IsRotational = false,
                IsClockIt = false,
                IsSheetMetalBlend = false,
                IsLocalGuide = false,
                IsStraight = false,
                IsCenterLine = true,
                NormalToCenterline = options.NormalToCenterLine,
                MergeType = Internal.ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(options.ExtrudeType)
            };

            var window = InteractionWindow.ActiveWindow;
            var geoOptions = options.GeometryCommandOptions.GetGeoOptions();
            var blend = blendSelection.GetEvaluations();
            // The centerline selection fills the guide role of the aggregator, and a null
            // selection again becomes an empty list.
            var guide = (centerLineSelection == null) ? new List<IEvaluation>() : centerLineSelection.GetEvaluations();
            var aggregator = new LoftAggregator(window, geoOptions, blend, guide, loftOptions);
            aggregator.SetupSections();

            // This call differs from the one in Create by the extra true argument placed before
            // info.
            var command = new NewLoftCommandInitializer(
                InteractionWindow.ActiveWindow,
                InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(),
                options.GeometryCommandOptions.GetGeoOptions(),
                aggregator,
                NewLoftCommand.OperationType.Loft,
                LoftHelper.ChangeType.Blend,
                OblaLio.Commands.ExtrudeType.Default,
                false, true, info, true);

            return new LoftResult(command.Execute(), info);
        }
    }
}
