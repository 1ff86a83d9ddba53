using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace OblaLio.Api.V18.Scripting.Commands
{
	/// <summary>
	/// Each entry point validates its selections, builds loft options and an aggregator, then runs
	/// NewLoftCommandInitializer.
	/// </summary>
	public class Loft
	{
		/// <summary>
		/// Private constructor; only the static Create methods are used.
		/// </summary>
		private Loft()
		{
		}

		/// <summary>
		/// Executes the Loft command
		/// </summary>
		/// <param name="blendSelection">Holds selection of types Body, Face, Edge, Very Dense Mesh, Point, Point Sets, or Plane for Loft</param>
		/// <param name="guideSelection">Optional selection, must be used for Non-Ruled loft types. 
		/// Should hold selection of types Curves or Loops for Guide Loft, Local Guide Loft, Contacting Guide Loft, and Sheet Metal Loft,
		/// Should hold selection of Edge or Loop for Merge Loft or Merge Mesh</param>
		/// <param name="options">Options for Loft command </param>
		/// <param name="info">ScriptingContext info hold</param>
		/// <returns>Command results for the loft command</returns>
		/// <exception cref="System.ArgumentException">
		/// One of the arguments provided to the method is not valid.
		/// If the argument name is "blendSelection" and blendSelection is null or empty, 
		/// then the exception was caused by an invalid blend selection.
		/// If the argument name is "guideSelection" and guideSelection is null or empty,
		/// then the exception was caused by an invalid secondary selection.
		/// </exception>
		[SelectionValidation("Loft", "blendSelection", "Select Bodies, Faces, Curves, Edges, or Points to loft between",
			SelectionType.AllInteractive, parameterPosition: 1, type: ValidationComparer.Default,
			error: "The Loft command must include Bodies, Faces, Edges, Curves, or Points selection")]
		[SelectionValidation("Loft", "guideSelection", "Select a guide Curve or Edge", SelectionType.CurveOrEdge,
			parameterPosition: -1, type: ValidationComparer.Default,
			error: "The Loft command must include an Edge or Curve secondarySelection")]
		public static LoftResult Create(ISelection blendSelection, ISelection guideSelection = null,
			LoftOptions options = null, ICommandInfo info = null)
		{
			// The rules come from Create's own attributes, so attribute edits change which blend
			// and guide selections pass.
			var attributes = MethodBase.GetCurrentMethod()
				.GetCustomAttributes(typeof(SelectionValidationAttribute))
				.Cast<SelectionValidationAttribute>().ToList();
			// The name passed must match the attribute's parameter name; nameof keeps them tied if
			// the parameter is renamed.
			var blendSelectionEval = SelectionValidation.SelectionValid(attributes, blendSelection, nameof(blendSelection));
			// The guide selection is optional; a null result is replaced by an empty list when the
			// aggregator is built.
			var guideSelectionEval =
				SelectionValidation.SelectionValid(attributes, guideSelection, nameof(guideSelection));

			if (options is null)
			{
				options = new LoftOptions();
			}

			// When no info is supplied, a temporary command info is created so the result still
			// carries one.
			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo()
				as ICommandInfo;

			// The script options are copied field by field; MergeType is converted from the
			// scripting ExtrudeType enum to the command enum.
			LoftOptionsScriptHandler scriptLoftOptions = new LoftOptionsScriptHandler
			{
				IsPeriodic = options.PeriodicBlend,
				IsRotational = options.RotationalBlend,
				IsClockIt = options.ClockIt,
				IsSheetMetalBlend = options.SheetMetalBlend,
				IsLocalGuide = options.IsLocalGuide,
				IsStraight = options.IsRuled,
				MergeType =
					ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(options.ExtrudeType)
			};

			// The aggregator always receives a list, never null, for the guides.
			var loftAggregator = new LoftAggregator(InteractionWindow.ActiveWindow,
				options.GeometryCommandOptions.GetGeoOptions(), blendSelectionEval,
				guideSelectionEval ?? new List<IEvaluation>(), scriptLoftOptions);

			// Sections must be set up before the initializer takes the aggregator.
			loftAggregator.SetupSections();

			// This always runs a Loft create that adds material, whatever MergeType says.
			NewLoftCommandInitializer commandInitializer = new NewLoftCommandInitializer(
				InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(),
				options.GeometryCommandOptions.GetGeoOptions(), loftAggregator, NewLoftCommand.OperationType.Loft,
				LoftHelper.ChangeType.Create, OblaLio.Commands.ExtrudeType.AddMaterial, false, info, true);

			return new LoftResult(commandInitializer.Execute(), info);
		}

		/// <summary>
		/// Executes the Loft command with the Center Line option enabled.
		/// </summary>
		/// <param name="blendSelection">Holds selection of types Body, Face, Edge, Very Dense Mesh, Point, Point Sets, or Plane for Loft</param>
		/// <param name="centerLineSelection">Optional selection, must be used for Non-Ruled loft types. Should hold
		/// selection of types Curves or Loops for Center line loft options.
		/// Should hold selection of Edge or Loop for Merge Loft or Merge Mesh</param>
		/// <param name="options">Options for Loft command with Center Line option enabled</param>
		/// <param name="info">ScriptingContext info hold</param>
		/// <returns>Command results for the loft command</returns>
		/// <exception cref="System.ArgumentException">
		/// One of the arguments provided to the method is not valid.
		/// If the argument name is "blendSelection" and blendSelection is null or empty, 
		/// then the exception was caused by an invalid blend selection.
		/// If the argument name is "centerLineSelection" and centerLineSelection is null or empty,
		/// then the exception was caused by an invalid secondary selection.
		/// </exception>
		[SelectionValidation("Loft", "blendSelection", "Select Bodies, Faces, Curves, Edges, or Points to loft between",
			SelectionType.AllInteractive, parameterPosition: 1, type: ValidationComparer.Default,
			error: "The Loft command must include Bodies, Faces, Edges, Curves, or Points selection")]
		[SelectionValidation("Loft", "centerLineSelection", "Select a centerline Curve or Edge",
			SelectionType.CurveOrEdge,
			parameterPosition: -1, type: ValidationComparer.Default,
			error: "The Loft command must include an Edge or Curve secondarySelection")]
		public static LoftResult CreateCenterLine(ISelection blendSelection, ISelection centerLineSelection = null,
			LoftOptions options = null, ICommandInfo info = null)
		{
			// Reads CreateCenterLine's own attributes, whose second rule names
			// centerLineSelection.
			var attributes = MethodBase.GetCurrentMethod()
				.GetCustomAttributes(typeof(SelectionValidationAttribute))
				.Cast<SelectionValidationAttribute>().ToList();
			var blendSelectionEval = SelectionValidation.SelectionValid(attributes, blendSelection, nameof(blendSelection));
			// The centerline curves go into the same guide slot that Create uses.
			var guideSelectionEval =
				SelectionValidation.SelectionValid(attributes, centerLineSelection, nameof(centerLineSelection));

			if (options is null)
			{
				options = new LoftOptions();
			}

			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo()
				as ICommandInfo;

			// Centerline lofts ignore the rotational, clock, sheet metal, local guide and ruled
			// options and force them off; only periodic, normal to centerline and merge type come
			// from options.
			LoftOptionsScriptHandler scriptLoftOptions = new LoftOptionsScriptHandler
			{
				IsPeriodic = options.PeriodicBlend,
				IsRotational = false,
				IsClockIt = false,
				IsSheetMetalBlend = false,
				IsLocalGuide = false,
				IsStraight = false,
				IsCenterLine = true,
				NormalToCenterline = options.NormalToCenterLine,
				MergeType =
					ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(options.ExtrudeType)


			};

			// The centerline selection is passed where Create passes guides, with an empty list
			// when none was given.
			var loftAggregator = new LoftAggregator(InteractionWindow.ActiveWindow,
				options.GeometryCommandOptions.GetGeoOptions(), blendSelectionEval,
				guideSelectionEval ?? new List<IEvaluation>(), scriptLoftOptions);

			loftAggregator.SetupSections();

			// Unlike Create, this passes an extra true flag before info.
			NewLoftCommandInitializer commandInitializer = new NewLoftCommandInitializer(
				InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(),
				options.GeometryCommandOptions.GetGeoOptions(), loftAggregator, NewLoftCommand.OperationType.Loft,
				LoftHelper.ChangeType.Create, OblaLio.Commands.ExtrudeType.AddMaterial, false, true, info, true);

			return new LoftResult(commandInitializer.Execute(), info);
		}
	}
}
