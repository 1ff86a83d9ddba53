/*
 * Exposes body merging to scripts. The method validates the target selection, keeps only the
 * nominal bodies wrapped as selection points, and runs a MergeBodiesCommandInitializer on the
 * active window's root context. The options control abort-on-error and making the result
 * independent.
 */
using System.Linq;
using System.Reflection;
using OblaLio.Commands;
using Script = OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands
{
	public class MergeBodies
	{
		/// <summary>
		/// The private constructor leaves the static Execute method as the only entry point.
		/// </summary>
		private MergeBodies()
		{
		}
		/// <summary>
		/// Merges the bodies in the selection
		/// </summary>
		/// <param name="targetSel">Target Bodies for the merge operation, there must be at least two bodies in the selection.</param>
		/// <param name="options">Options for the merge</param>
		[OblaLio.Scripting.LocalizedParameterAttribute("options", "ScriptOptions", null)]
		[OblaLio.Scripting.SelectionValidationAttribute2("MergeBodies", "targetSel", OblaLio.Scripting.SelectionType.Any, 0, OblaLio.Scripting.ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
		public static CommandResults.MergeBodiesResult Execute(Selection.ISelection targetSel, Commands.CommandOptions.MergeBodiesOptions options, Script.ICommandInfo info = null)
		{
			// Unlike the other commands here, a null parameter name is passed to the validator.
			System.Collections.Generic.ICollection<IEvaluation> selarray = Internal.SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), targetSel, (string)null);
			info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as Script.ICommandInfo;

			System.Collections.Generic.ICollection<UserInterface.SelectionPoint> targetBody = new System.Collections.Generic.List<UserInterface.SelectionPoint>();
			// A null or empty validated collection simply leaves targetBody empty, and the
			// initializer still runs.
			if (selarray != null && selarray.Count > 0)
			{
				foreach (IEvaluation item in selarray)
				{
					// Non-body evaluations are skipped silently.
					INominalBody body = item as INominalBody;
					if (body != null)
					{
						targetBody.Add(new UserInterface.SelectionPoint(body, null));
					}
				}
			}
			// options has no default in this method, so it must be non-null before its flags are
			// read. A fresh OblaLio.CommandResults instance is handed to the initializer for each
			// call.
			var commandInitializer = new MergeBodiesCommandInitializer(UserInterface.InteractionWindow.ActiveWindow.RootContext, targetBody, new OblaLio.CommandResults(), options.AbortOnError, options.CanMakeIndependent, info);

			bool val = commandInitializer.Execute();
			return new CommandResults.MergeBodiesResult(val, info);
		}
	}
}
