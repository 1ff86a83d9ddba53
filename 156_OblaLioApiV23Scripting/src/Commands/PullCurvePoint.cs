/*
 * Provides three static script entry points that pull curve points: by a numeric distance, by a
 * dimension measured against a reference, or up to a target object. Execute and UpTo check their
 * selections against the SelectionValidationAttribute2 attributes on the running method, read by
 * reflection, and cast the resulting evaluations to ICurvePoint. They then pass those points, the
 * active InteractionWindow and its RootContext to a PullCurvePointCommandInitializer. The
 * initializer's Execute result is wrapped in a PullCurvePointCommandResult together with the
 * command info, which is created as a temporary object from the current session when none is
 * passed. SetDimension only turns the dimension into a distance and then calls Execute.
 */
using System;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;

namespace OblaLio.Api.V23.Scripting.Commands
{
	/// <summary>
	/// Defines the SpaceScript command PullCurvePoint.
	/// </summary>
#nullable enable
	[global::OblaLio.Commands.ScriptGeneratorType(typeof(global::OblaLio.Commands.PullCurvePointCommandInitializer))]
	public class PullCurvePoint
	{
		/// <summary>
		/// The private constructor keeps the class from being instantiated, so callers use only the
		/// static methods.
		/// </summary>
		private PullCurvePoint() {}

		[global::OblaLio.Scripting.SelectionValidationAttribute2("PullCurvePoint", "selectObject", global::OblaLio.Scripting.SelectionType.Design | global::OblaLio.Scripting.SelectionType.Point, 0, global::OblaLio.Scripting.ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptPointCurveSelectionError")]
		[global::OblaLio.Scripting.LocalizedParameterAttribute("options", "ScriptOptions", null)]
		[global::OblaLio.Scripting.ValueParameterAttribute("distance", OblaLio.ScriptValueType.Number, Double.MinValue, Double.MaxValue, true, "ScriptDistance", null)]
		[global::OblaLio.Commands.ScriptGeneratorMethodId(1)]
		public static PullCurvePointCommandResult Execute(global::OblaLio.Api.V23.Scripting.Selection.ISelection selectObject, double distance, global::OblaLio.Api.V23.Scripting.Commands.CommandOptions.PullCurvePointOptions options, global::OblaLio.Commands.Script.ICommandInfo? info = null)
		{
			// GetCurrentMethod reads the attributes of Execute itself, so the validation always
			// matches the attribute list declared just above it; the same code placed in another
			// method would check that method's attributes instead.
			System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> evaluations = global::OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(System.Reflection.CustomAttributeExtensions.GetCustomAttributes(System.Reflection.MethodBase.GetCurrentMethod(),typeof(global::OblaLio.Scripting.SelectionValidationAttribute2)).Cast<global::OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), selectObject);
			// A caller-supplied info is kept; otherwise a temporary one is made, and the same
			// object goes to both the initializer and the result.
			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			var selections = new System.Collections.Generic.List<global::OblaLio.Sketch.ICurvePoint>();
			foreach (var evaluation in evaluations)
			{
				// Each evaluation is cast to ICurvePoint, keeping the points in the same order as
				// the validated evaluations.
				var selection = evaluation as global::OblaLio.Sketch.ICurvePoint;
				selections.Add(selection);
			}
			// Linear approximation is asked for only when the distance is positive and the Linear
			// option is set. For example, a distance of 5 with Linear gives true, while 0 or -5
			// with Linear gives false. Linear itself is still passed on separately.
			bool? useLinearApproximation = false;
			if(distance > 0 && options.Linear)
				useLinearApproximation = true;
			return new PullCurvePointCommandResult(new global::OblaLio.Commands.PullCurvePointCommandInitializer(selections, distance, options.Linear, options.Reversed, OblaLio.UserInterface.InteractionWindow.ActiveWindow, OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, info, true, useLinearApproximation).Execute(), info);
		}

		[global::OblaLio.Scripting.SelectionValidationAttribute2("PullCurvePoint", "selectObject", global::OblaLio.Scripting.SelectionType.Design | global::OblaLio.Scripting.SelectionType.Point, 0, global::OblaLio.Scripting.ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptPointCurveSelectionError")]
		[global::OblaLio.Scripting.SelectionValidationAttribute2("PullCurvePoint", "reference", global::OblaLio.Scripting.SelectionType.All, 0, global::OblaLio.Scripting.ValidationComparer.GreaterThanOrEqual, "ScriptSecondarySelection", null, "ScriptSelectionError")]
		[global::OblaLio.Scripting.LocalizedParameterAttribute("options", "ScriptOptions", null)]
		[global::OblaLio.Scripting.ValueParameterAttribute("dimension", OblaLio.ScriptValueType.Number, Double.MinValue, Double.MaxValue, true, "ScriptDimension", null)]
		[global::OblaLio.Commands.ScriptGeneratorMethodId(2)]
		public static PullCurvePointCommandResult SetDimension(global::OblaLio.Api.V23.Scripting.Selection.ISelection selectObject, double dimension, global::OblaLio.Api.V23.Scripting.Selection.ISelection reference, global::OblaLio.Api.V23.Scripting.Commands.CommandOptions.PullCurvePointOptions options, global::OblaLio.Commands.Script.ICommandInfo? info = null)
		{
// The dimension is converted to a pull distance against the first reference evaluation, and
// FirstOrDefault yields the default when the reference is empty; a null result means no distance
// could be derived.
double? amount = OblaLio.Commands.TransformDistanceFromRulerDimension.GetDistance(global::OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject), global::OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(reference).FirstOrDefault(), dimension, global::OblaLio.Commands.TransformDistanceFromRulerDimension.TransformCommandType.PullCurvePoint);
			// Execute receives the derived distance, not the dimension. On failure the result
			// carries info as passed, which may be null because this path creates no temporary
			// info.
			if (amount.HasValue)
				return Execute(selectObject, amount.Value, options, info);
			else return new PullCurvePointCommandResult(false, info);
		}

		[global::OblaLio.Scripting.SelectionValidationAttribute2("PullCurvePoint", "selectObject", global::OblaLio.Scripting.SelectionType.All, 0, global::OblaLio.Scripting.ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptSelectionError")]
		[global::OblaLio.Scripting.SelectionValidationAttribute2("PullCurvePoint", "pullUpTo", global::OblaLio.Scripting.SelectionType.All, 0, global::OblaLio.Scripting.ValidationComparer.GreaterThanOrEqual, "ScriptSecondarySelection", null, "ScriptSelectionError")]
		public static PullCurvePointCommandResult UpTo(global::OblaLio.Api.V23.Scripting.Selection.ISelection selectObject, global::OblaLio.Api.V23.Scripting.Selection.ISelection pullUpTo, global::OblaLio.Commands.Script.ICommandInfo? info = null)
		{
			// The attributes are read once, and the parameter name passed to each check picks the
			// attribute meant for that selection.
			System.Collections.Generic.List<global::OblaLio.Scripting.SelectionValidationAttribute2> validationAttributes = System.Reflection.CustomAttributeExtensions.GetCustomAttributes(System.Reflection.MethodBase.GetCurrentMethod(),typeof(global::OblaLio.Scripting.SelectionValidationAttribute2)).Cast<global::OblaLio.Scripting.SelectionValidationAttribute2>().ToList();
			System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> evaluations = global::OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(validationAttributes, selectObject, "selectObject");
			System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> pullUpToEvaluations = global::OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(validationAttributes, pullUpTo, "pullUpTo");
			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			var selections = new System.Collections.Generic.List<global::OblaLio.Sketch.ICurvePoint>();
			foreach (var evaluation in evaluations)
			{
				var selection = evaluation as global::OblaLio.Sketch.ICurvePoint;
				selections.Add(selection);
			}
			// Without a target the method fails before any initializer is built.
			if (pullUpToEvaluations.Count == 0)
				return new PullCurvePointCommandResult(false, info);
			// This initializer overload takes only the first target evaluation, with no distance
			// or options, so any further targets are ignored.
			return new PullCurvePointCommandResult(new global::OblaLio.Commands.PullCurvePointCommandInitializer(selections, pullUpToEvaluations.First(), OblaLio.UserInterface.InteractionWindow.ActiveWindow, OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, info, true).Execute(), info);
		}
	}
#nullable restore
}
