using System;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
	/// <summary>Converts between the internal and the external fill modes</summary>
	[ScriptEnumConverter]
	static class FillModeHelper
	{
		/// <summary>Converts an internal FillMode to the external FillMode</summary>
		public static FillMode GetExternal(this OblaLio.Commands.FillMode mode)
		{
			// Every internal mode must have a case here; an unmapped value throws instead of
			// silently choosing a mode.
			switch (mode)
			{
				case OblaLio.Commands.FillMode.Sketch:
					return FillMode.Sketch;
				case OblaLio.Commands.FillMode.Section:
					return FillMode.Section;
				case OblaLio.Commands.FillMode.Layout:
					return FillMode.Layout;
				case OblaLio.Commands.FillMode.ThreeD:
					return FillMode.ThreeD;
				default:
					throw new ArgumentOutOfRangeException("Mode", mode, null);
			}
		}

		/// <summary>Converts an external FillMode to the internal FillMode</summary>
		public static OblaLio.Commands.FillMode GetInternal(this FillMode mode)
		{
			// Mirror of GetExternal; both switches must change together when a mode is added.
			switch (mode)
			{
				case FillMode.Sketch:
					return OblaLio.Commands.FillMode.Sketch;
				case FillMode.Section:
					return OblaLio.Commands.FillMode.Section;
				case FillMode.Layout:
					return OblaLio.Commands.FillMode.Layout;
				case FillMode.ThreeD:
					return OblaLio.Commands.FillMode.ThreeD;
				default:
					throw new ArgumentOutOfRangeException("Mode", mode, null);
			}
		}
	}

	/// <summary>
	/// Registers FillCommandInitializer as the command this script type generates.
	/// </summary>
	[ScriptGeneratorType(typeof(FillCommandInitializer))]
	public class Fill
	{
		/// <summary>
		/// Private constructor; Fill is used only through its static Execute.
		/// </summary>
		private Fill()
		{
		}

		/// <summary>
		///  Executes the Fill command with a face or edge selection.
		/// </summary>
		/// <param name="selection">Specifies the object that is to be filled.</param>
		/// <param name="secondarySelection">Specifies an optional secondary selection of guide curves</param>
		/// <param name="options">Specifies the fill options</param>
		/// <param name="mode">Specifies the active fill state (if absent ThreeD is used).</param>
		/// <param name="info">Contains additional information about the command being run by a script.</param>
		/// <exception cref="T:System.ArgumentException">
		/// One of the arguments provided to the method is not valid. The exception message will contain more information.
		///  If the argument name is "selection", then the exception was caused by an invalid selection. The selection does not exist in the DataModel or is the wrong kind of object.
		///  If the argument name is "secondarySelection", then
		///  the exception was caused by an invalid secondarySelection. The secondarySelection does not exist in the DataModel or is the wrong kind of object.
		/// </exception>
		[SelectionValidation("Fill", "selection", "Select Faces or Edges to fill", SelectionType.AllInteractive,
			parameterPosition: 0, type: ValidationComparer.Default,
			error: "The Fill command must include a Face or Edge selection")]
		[SelectionValidation("Fill", "secondarySelection", "Select a guide Curve", SelectionType.Curve,
			parameterPosition: -1, type: ValidationComparer.Default,
			error: "The Fill command must include Curve secondarySelection")]
		public static FillResult Execute(ISelection selection, ISelection secondarySelection = null,
			CommandOptions.FillOptions options = null, FillMode mode = FillMode.ThreeD, ICommandInfo info = null)
		{
			// The validation rules are read from this method's own SelectionValidation attributes,
			// so editing those attributes changes what is accepted.
			var attributes = MethodBase.GetCurrentMethod()
				.GetCustomAttributes(typeof(SelectionValidationAttribute))
				.Cast<SelectionValidationAttribute>().ToList();

			// Validation runs before the try, so its ArgumentException reaches the caller
			// directly.
			var primarySelection = SelectionValidation.SelectionValid(attributes, selection, "selection");
			var guideSelection = SelectionValidation.SelectionValid(attributes, secondarySelection, "secondarySelection");

			try
			{
				info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager
					       .CreateTempCommandInfo() as ICommandInfo;
				// Guide points are built only when a secondary selection was given; otherwise null
				// is passed. Missing options fall back to FillOptions.Default.
				var commandInitializer = new FillCommandInitializer(InteractionWindow.ActiveWindow,
					primarySelection.Select(eval => new SelectionPoint(eval)).ToList(),
					secondarySelection == null ? null : guideSelection.Select(eval => new SelectionPoint(eval)).ToList(),
					mode.GetInternal(), options == null ? 
					OblaLio.Commands.FillOptions.Default : options.GetOptions(), info);
				commandInitializer.Execute();
			}
			catch (ArgumentException)
			{
				// Argument errors are rethrown unchanged so scripts see which parameter was
				// invalid.
				throw;
			}
			catch(Exception e)
			{
				// An ArgumentException wrapped inside another exception is unwrapped and rethrown;
				// any other exception gives a failed result.
				if (e.InnerException is ArgumentException)
				{
					// Rethrowing the inner exception this way starts a new stack trace.
					throw e.InnerException;
				}
				return new FillResult(false, info);
			}

			// Reached only when the fill ran without an exception.
			return new FillResult(true, info);
		}
	}
}
