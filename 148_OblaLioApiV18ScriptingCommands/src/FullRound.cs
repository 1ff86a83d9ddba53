/*
 * Runs a full round over a face selection that its attribute requires to be exactly three faces.
 * ArgumentExceptions from validation or the command are rethrown. Other exceptions are swallowed
 * unless their inner exception is an ArgumentException, in which case that inner exception is
 * thrown instead. A swallowed failure yields a result whose success flag stays false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	public class FullRound
	{
		private FullRound()
		{
		}

		[SelectionValidation("FullRound", "selFaces", "Select three adjacent Faces to create a full round", SelectionType.Face, 3, ValidationComparer.Exactly, "The FullRound command can only be performed on three adjacent Faces")]
		public static FullRoundResult Execute(OblaLio.Api.V18.Scripting.Selection.ISelection selFaces, ICommandInfo info = null)
		{
			List<SelectionValidationAttribute> attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
			bool success = false;
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			var selection = SelectionValidation.SelectionValid(attributes, selFaces);
			try
			{
				// An empty validated selection raises an ArgumentException, which the first catch
				// rethrows unchanged.
				if (!selection.Any())
					throw new ArgumentException("No faces selected");
				success = new FullFilletCommandInitializer(InteractionWindow.ActiveWindow, selection.Cast<OblaLio.IEvaluation>().ToList(), info).Execute();
			}
			catch (ArgumentException)
			{
				throw;
			}
			//Internal exceptions caused by incorrect selections will cause the command to silently fail. 
			//ArgumentException are caused by incorrect selections and should be thown
			catch (Exception ex)
			{
				// Any other exception is dropped here, so the method still returns, with success
				// false.
				if (ex.InnerException is ArgumentException)
					throw ex.InnerException;
			}
			return new FullRoundResult(success, info);
		}
	}
}
