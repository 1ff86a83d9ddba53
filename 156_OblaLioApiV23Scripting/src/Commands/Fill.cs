/*
 * Gives scripts a Fill command: Execute checks the primary and secondary selections against the
 * rules declared on itself, turns the resulting evaluations into selection points and runs a
 * FillCommandInitializer with the converted mode and options. FillModeHelper converts the
 * script-facing FillMode to and from the command layer's FillMode. Argument errors reach the
 * caller as exceptions, while other failures come back as a failed result.
 */
using System;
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
	using Command = OblaLio.Api.V23.Scripting.Commands.CommandResults.FillResult;
	using Session = OblaLio.UserInterface.Session;
	using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
	[ScriptEnumConverter]
	internal static class FillModeHelper
	{
		/// <summary>
		/// Maps each of the four command-layer modes to the script mode of the same name; any other
		/// value, such as an integer cast to the enum, throws ArgumentOutOfRangeException.
		/// </summary>
		public static FillMode GetExternal(this OblaLio.Commands.FillMode mode)
		{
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

		/// <summary>
		/// Reverse of GetExternal, with the same four names and the same exception for anything
		/// else.
		/// </summary>
		public static OblaLio.Commands.FillMode GetInternal(this FillMode mode)
		{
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

	[ScriptGeneratorType(typeof(FillCommandInitializer))]
	public class Fill
	{
		/// <summary>
		/// Private, so Fill is used only through its static Execute.
		/// </summary>
		private Fill()
		{
		}

		[SelectionValidationAttribute2("Fill", "selection", SelectionType.Design,
			0, default(ValidationComparer), displayName: "ScriptSelection", hint: "ScriptFillSelection",
			errorMessage: "ScriptFillErrorSelection")]
		[SelectionValidationAttribute2("Fill", "secondarySelection", SelectionType.Edge, -1,
			default(ValidationComparer), displayName: "ScriptSecondarySelection", hint: "ScriptFillGuideSelection",
			errorMessage: "ScriptFillGuideErrorSelection")]
		[LocalizedParameter("mode", "ScriptFillMode"), LocalizedParameter("options", "ScriptOptions")]
		public static Command Execute(ISelection selection, ISelection secondarySelection = null,
			CommandOptions.FillOptions options = null, FillMode mode = FillMode.ThreeD, ICommandInfo info = null)
		{
			// Reads the validation attributes off Execute itself, so the rules checked below are
			// the ones declared above the method.
			List<SelectionValidationAttribute2> atts =
				MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<
					SelectionValidationAttribute2>().ToList();
			// Validation runs before the try, so any exception it raises reaches the caller
			// directly instead of becoming a failed result.
			ICollection<IEvaluation> inputSel = SelectionValidation.SelectionValid(atts, selection, "selection");
			ICollection<IEvaluation> secondarySel = SelectionValidation.SelectionValid(atts, secondarySelection,
				"secondarySelection");

			try
			{
				info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
				// A secondary list is built only when secondarySelection was passed, otherwise
				// null goes through; without options, FillOptions.Default is used.
				new FillCommandInitializer(InteractionWindow.ActiveWindow,
					inputSel.Select(eval => new SelectionPoint(eval)).ToList(),
					secondarySelection == null ? null : secondarySel.Select(eval => new SelectionPoint(eval)).ToList(), mode.GetInternal(),
					options == null ? OblaLio.Commands.FillOptions.Default : options.GetOptions(), info).Execute();
			}
			catch (ArgumentException)
			{
				// Rethrown so argument errors are not caught by the general handler below and
				// turned into a failed result.
				throw;
			}
			catch (Exception e)
			{
				// An argument error wrapped by another exception is unwrapped and rethrown; every
				// other failure gives a failed result.
				if (e.InnerException is ArgumentException)
					throw e.InnerException;
				// If creating the temporary info itself threw, info here is still the value passed
				// in, which may be null.
				return new Command(false, info);
			}

			return new Command(true, info);
		}
	}
}
