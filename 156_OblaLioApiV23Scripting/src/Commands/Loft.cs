/*
 * Gives scripts three loft commands that share one pipeline: check the blend selection and the
 * guide or centerline selection against the method's own attributes, copy LoftOptions into a
 * LoftOptionsScriptHandler, build a LoftAggregator and set up its sections, then run a
 * NewLoftCommandInitializer and wrap what it returns with info. The overloads differ in which
 * flags they copy, whether section magnitudes are passed, and whether the loft follows a
 * centerline. None of them catches exceptions, so validation or command errors reach the caller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
	using Command = OblaLio.Api.V23.Scripting.Commands.CommandResults.LoftResult;
	using Session = OblaLio.UserInterface.Session;
	public class Loft
	{
		/// <summary>
		/// Private, so Loft is used only through its static methods.
		/// </summary>
		private Loft()
		{
		}

		[SelectionValidationAttribute2("Loft", "blendSelection", SelectionType.Design, 1,
			default(ValidationComparer), displayName: "ScriptSelection",
			hint: "Select Bodies, Faces, Curves, Edges, or Points to loft between",
			errorMessage: "The Loft command must include Bodies, Faces, Edges, Curves, or Points selection")]
		[SelectionValidationAttribute2("Loft", "guideSelection", SelectionType.Face | SelectionType.Curve | SelectionType.Edge, -1,
			default(ValidationComparer), displayName: "ScriptSecondarySelection",
			hint: "Select a guide Curve, Edge, or Face",
			errorMessage: "The Loft command must include an Edge, Curve or Face secondarySelection")]
		[LocalizedParameter("options", "ScriptOptions")]
		public static Command Create(ISelection blendSelection, ISelection guideSelection = null,
			LoftOptions options = null, ICommandInfo info = null)
		{
			// Reads the validation attributes declared on this overload itself; each overload
			// repeats them because GetCurrentMethod returns only the running method.
			List<SelectionValidationAttribute2> atts =
				MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<
					SelectionValidationAttribute2>().ToList();
			ICollection<IEvaluation> blendSel = SelectionValidation.SelectionValid(atts, blendSelection, "blendSelection");
			ICollection<IEvaluation> guideSel = SelectionValidation.SelectionValid(atts, guideSelection, "guideSelection");

			// A missing options object becomes a default LoftOptions, so the property reads below
			// never see null options.
			if (options == null)
				options = new LoftOptions();
			// Without a caller-supplied info a temporary one is created; the same info goes to the
			// initializer and into the result.
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			// Copies the option flags one by one; IsRuled becomes IsStraight and the script
			// ExtrudeType is converted to the command enum for MergeType.
			LoftOptionsScriptHandler optionsHandler = new LoftOptionsScriptHandler
			{
				IsPeriodic = options.PeriodicBlend,
				IsRotational = options.RotationalBlend,
				IsClockIt = options.ClockIt,
				IsSheetMetalBlend = options.SheetMetalBlend,
				IsLocalGuide = options.IsLocalGuide,
				IsStraight = options.IsRuled,
				IsTightSurfaceTolerance = options.TightSurfaceTolerance,
				MergeType = ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(options.ExtrudeType)
			};

			// If validation gives null for the guide set, an empty list is passed instead, so the
			// aggregator always gets a collection.
			LoftAggregator aggregator = new LoftAggregator(InteractionWindow.ActiveWindow, options.GeometryCommandOptions.GetGeoOptions(), blendSel,
				guideSel ?? new List<IEvaluation>(), optionsHandler);
			// Sections are set up here, with no magnitudes, before the aggregator is handed to the
			// initializer.
			aggregator.SetupSections();

			// Operation, change type, ExtrudeType.NewBody and the booleans are fixed for every
			// call; the user's ExtrudeType reaches the command only through the handler's
			// MergeType.
			NewLoftCommandInitializer loft = new NewLoftCommandInitializer(InteractionWindow.ActiveWindow,
				InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(), options.GeometryCommandOptions.GetGeoOptions(),
				aggregator,
				NewLoftCommand.OperationType.Boss, LoftHelper.ChangeType.NewSketchyBodyOrMerge, OblaLio.Commands.ExtrudeType.NewBody, false,
				info, true);

			return new Command(loft.Execute(), info);
		}

		[SelectionValidationAttribute2("Loft", "blendSelection", SelectionType.Design, 1,
			default(ValidationComparer), displayName: "ScriptSelection",
			hint: "Select Bodies, Faces, Curves, Edges, or Points to loft between",
			errorMessage: "The Loft command must include Bodies, Faces, Edges, Curves, or Points selection")]
		[SelectionValidationAttribute2("Loft", "guideSelection", SelectionType.Face | SelectionType.Curve | SelectionType.Edge, -1,
			default(ValidationComparer), displayName: "ScriptSecondarySelection",
			hint: "Select a guide Curve, Edge, or Face",
			errorMessage: "The Loft command must include an Edge, Curve or Face secondarySelection")]
		[LocalizedParameter("options", "ScriptOptions")]
		public static Command Create(ISelection blendSelection, ISelection guideSelection, double in_magnitude = 1,
			double out_magnitude = 1, LoftOptions options = null, ICommandInfo info = null)
		{
			List<SelectionValidationAttribute2> atts =
				MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<
					SelectionValidationAttribute2>().ToList();
			ICollection<IEvaluation> blendSel = SelectionValidation.SelectionValid(atts, blendSelection, "blendSelection");
			ICollection<IEvaluation> guideSel = SelectionValidation.SelectionValid(atts, guideSelection, "guideSelection");

			if (options == null)
				options = new LoftOptions();
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			// Same mapping as the first Create except that IsTightSurfaceTolerance is not set, so
			// the handler keeps its own value for it.
			LoftOptionsScriptHandler optionsHandler = new LoftOptionsScriptHandler
			{
				IsPeriodic = options.PeriodicBlend,
				IsRotational = options.RotationalBlend,
				IsClockIt = options.ClockIt,
				IsSheetMetalBlend = options.SheetMetalBlend,
				IsLocalGuide = options.IsLocalGuide,
				IsStraight = options.IsRuled,
				MergeType = ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(options.ExtrudeType)
			};

			LoftAggregator aggregator = new LoftAggregator(InteractionWindow.ActiveWindow, options.GeometryCommandOptions.GetGeoOptions(), blendSel,
				guideSel ?? new List<IEvaluation>(), optionsHandler);
			// The in and out magnitudes, both 1 unless given, go to the sections here; this
			// overload also needs guideSelection, as it has no default.
			aggregator.SetupSections(in_magnitude, out_magnitude);

			NewLoftCommandInitializer loft = new NewLoftCommandInitializer(InteractionWindow.ActiveWindow,
				InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(), options.GeometryCommandOptions.GetGeoOptions(),
				aggregator,
				NewLoftCommand.OperationType.Boss, LoftHelper.ChangeType.NewSketchyBodyOrMerge, OblaLio.Commands.ExtrudeType.NewBody, false,
				info, true);

			return new Command(loft.Execute(), info);
		}

		[SelectionValidationAttribute2("Loft", "blendSelection", SelectionType.Design, 1,
			default(ValidationComparer), displayName: "ScriptSelection",
			hint: "Select Bodies, Faces, Curves, Edges, or Points to loft between",
			errorMessage: "The Loft command must include Bodies, Faces, Edges, Curves, or Points selection")]
		[SelectionValidationAttribute2("Loft", "centerLineSelection", SelectionType.Curve | SelectionType.Edge, -1,
			default(ValidationComparer), displayName: "ScriptSecondarySelection", hint: "Select a centerline Curve or Edge",
			errorMessage: "The Loft command must include an Edge or Curve secondarySelection")]
		[LocalizedParameter("options", "ScriptOptions")]
		public static Command CreateCenterLine(ISelection blendSelection, ISelection centerLineSelection = null,
			LoftOptions options = null, ICommandInfo info = null)
		{
			List<SelectionValidationAttribute2> atts =
				MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<
					SelectionValidationAttribute2>().ToList();
			ICollection<IEvaluation> blendSel = SelectionValidation.SelectionValid(atts, blendSelection, "blendSelection");
			ICollection<IEvaluation> centerLineSel = SelectionValidation.SelectionValid(atts, centerLineSelection,
				"centerLineSelection");

			if (options == null)
				options = new LoftOptions();
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			// For a centerline loft, rotational, clock, sheet metal, local guide and straight are
			// forced off whatever options say; only PeriodicBlend, NormalToCenterLine and
			// ExtrudeType come from options, and IsCenterLine is set on.
			LoftOptionsScriptHandler optionsHandler = new LoftOptionsScriptHandler
			{
				IsPeriodic = options.PeriodicBlend,
				IsRotational = false,
				IsClockIt = false,
				IsSheetMetalBlend = false,
				IsLocalGuide = false,
				IsStraight = false,
				IsCenterLine = true,
				NormalToCenterline = options.NormalToCenterLine,
				MergeType = ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(options.ExtrudeType)
			};

			// The centerline evaluations take the guide slot of the aggregator, with the same
			// empty-list fallback.
			LoftAggregator aggregator = new LoftAggregator(InteractionWindow.ActiveWindow, options.GeometryCommandOptions.GetGeoOptions(), blendSel,
				centerLineSel ?? new List<IEvaluation>(), optionsHandler);
			aggregator.SetupSections();

			// Unlike the Create overloads, one more boolean, true, is passed before info.
			NewLoftCommandInitializer loft = new NewLoftCommandInitializer(InteractionWindow.ActiveWindow,
				InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(), options.GeometryCommandOptions.GetGeoOptions(),
				aggregator,
				NewLoftCommand.OperationType.Boss, LoftHelper.ChangeType.NewSketchyBodyOrMerge, OblaLio.Commands.ExtrudeType.NewBody, false,
				true, info, true);

			return new Command(loft.Execute(), info);
		}
	}
}
