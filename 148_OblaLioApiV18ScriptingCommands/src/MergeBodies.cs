/*
 * Merges bodies taken from a script selection. The selection is validated against the Body rule on
 * the method's attribute. Each INominalBody is then wrapped in a SelectionPoint with null
 * selection info. These points go to MergeBodiesCommandInitializer in the active window's root
 * context, together with a fresh CommandResults collector and the options' AbortOnError and
 * CanMakeIndependent flags. The boolean from Execute becomes the MergeBodiesResult.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using Selection = OblaLio.Api.V18.Scripting.Selection.Selection;
using OblaLio.Api.V18.Scripting;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	public class MergeBodies
	{
		/// <summary>
		/// The private constructor prevents instances, leaving only the static Execute.
		/// </summary>
		private MergeBodies()
		{
		}

		[SelectionValidation("MergeBodies", "targetSel", "Select Bodies to merge", SelectionType.Body, 0, default(ValidationComparer), "The Merge command can only be performed on Bodies")]
		public static MergeBodiesResult Execute(ISelection targetSel, MergeBodiesOptions options, ICommandInfo info = null)
		{
			// Validation is called with a null parameter name, unlike the other commands, which
			// pass their argument's name.
			var allValid = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), targetSel, null);

			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			ICollection<SelectionPoint> validSelection = new List<SelectionPoint>();
			// A null or empty validation result leaves the list empty, and the initializer still
			// runs with it.
			if (allValid != null && allValid.Count > 0)
			{
				foreach (IEvaluation eval in allValid)
				{
					INominalBody body = eval as INominalBody;
					if (body != null)
						validSelection.Add(new SelectionPoint(body, (ISelectionInfo)null));
				}
			}

			var commandResult = new OblaLio.CommandResults();
			// The options parameter has no default here, so passing null throws when its flags are
			// read.
			var init = new MergeBodiesCommandInitializer(InteractionWindow.ActiveWindow.RootContext, validSelection, commandResult, options.AbortOnError, options.CanMakeIndependent, info);
			var result = new MergeBodiesResult(init.Execute(), info);
			return result;
		}
	}
}
