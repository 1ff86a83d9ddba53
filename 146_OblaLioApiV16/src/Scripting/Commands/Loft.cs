/*
 * Builds a lofted body from script selections and reports which bodies the command produced.
 * Create copies the script LoftOptions into a LoftOptionsScriptHandler and builds a LoftAggregator
 * from the blend and guide selections. It then records the document's bodies in an ObjectTracker,
 * runs NewLoftCommandInitializer, and compares the bodies afterwards to build the LoftResult. The
 * tracker must be initialized after the aggregator is set up and before the command runs, so that
 * the comparison shows only the command's own changes.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    ///<summary>
    /// A command that creates a body by blending a series of curves or edges.
    ///</summary>
    public class Loft
    {
        private Loft() { }

        /// <summary>
        /// Execute command.
        /// </summary>
        /// <param name="blendSelection">The selection to blend through.</param>
        /// <param name="guideSelection">Additional called out guide curves.</param>
        /// <param name="options">The command options.</param>
        /// <returns>A result that contains an IDesignBody if the command is successful and the body is created.</returns>
        public static LoftResult Create(ISelection blendSelection, ISelection guideSelection = null, LoftOptions options = null)
        {
            // A null options argument means default options, so every later read of options is
            // safe from null.
            if (options == null)
                options = new LoftOptions();
            // Some names change on the way through. IsRuled becomes IsStraight, and ExtrudeType is
            // converted from the script enum to the command enum.
            LoftOptionsScriptHandler scriptOptions = new LoftOptionsScriptHandler
            {
                IsPeriodic = options.PeriodicBlend,
                IsRotational = options.RotationalBlend,
                IsClockIt = options.ClockIt,
                IsSheetMetalBlend = options.SheetMetalBlend,
                IsLocalGuide = options.IsLocalGuide,
                IsStraight = options.IsRuled,
                MergeType = options.ExtrudeType.ConvertEnum<OblaLio.Commands.ExtrudeType, OblaLio.Api.V16.Scripting.Commands.CommandOptions.ExtrudeType>()
            };
            // A missing guide selection is passed as an empty list, not null.
            LoftAggregator aggregator = new LoftAggregator(InteractionWindow.ActiveWindow,
                        options.GeometryCommandOptions.GetGeoOptions(),
                        SelectionMethods.GetEvaluations(blendSelection),
                        guideSelection == null ? new List<IEvaluation>() : SelectionMethods.GetEvaluations(guideSelection),
                        scriptOptions);

            // Sections are built here, before the initializer below receives the aggregator.
            aggregator.SetupSections();
            ObjectTracker<INominalBody> tracker = new ObjectTracker<INominalBody>(InteractionWindow.ActiveWindow.Document);
            tracker.Initialize();
    
            new NewLoftCommandInitializer(
                        InteractionWindow.ActiveWindow,
                        InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(),
                        options.GeometryCommandOptions.GetGeoOptions(),
                        aggregator,
                        NewLoftCommand.OperationType.Create,
                        LoftHelper.ChangeType.Body,
                        OblaLio.Commands.ExtrudeType.Cut,
                        false,
                        null,
                        false).Execute();
            List<INominalBody> added = new List<INominalBody>();
            List<INominalBody> changed = new List<INominalBody>();
            List<INominalBody> deleted = new List<INominalBody>();
            // GetChanges fills the three lists by comparing the current bodies with the snapshot
            // taken at Initialize.
            tracker.GetChanges(added, changed, deleted);

            List<INominalBody> newBodies = new List<INominalBody>();
            // Both added and deleted bodies are mapped to their equivalent occurrences in the
            // current part, and all of them go into the returned list.
            if (added.Count > 0)
                newBodies.AddRange(from body in added
                                   select Occurrence.GetEquivalentOccurrence<INominalBody>(CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), body));
            if (deleted.Count > 0)
                newBodies.AddRange(from body in deleted
                                   select Occurrence.GetEquivalentOccurrence<INominalBody>(CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), body));
            // There are three outcomes. If any bodies were added or deleted, the result succeeds
            // and wraps them. If existing bodies only changed, it succeeds with no bodies. If
            // nothing changed at all, it fails.
            if (newBodies.Count > 0)
                return new LoftResult(true, DesignBodyGeneral.Wrap(newBodies));
            if (changed.Count > 0)
                return new LoftResult(true, null);
            return new LoftResult(false, null);
        }
    }
}
