/*
 * Records a fix of specific split edges as a single FixSplitEdges.FixSpecific call.
 * GeneratePreScript always assigns the selection string and falls back to an empty-selection
 * expression. GenerateScript appends the command name after a comma when command info exists.
 */
#pragma warning disable 108

using System.Linq;

namespace OblaLio.Api.V16.ScriptGeneration
{

		public class FixSplitEdgesScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixSplitEdgesCommandInitializer>
		{
			public override string GenerateScript(OblaLio.Commands.FixSplitEdgesCommandInitializer initializer)
			{
				if (OblaLio.UserInterface.Session.Current.ScriptingContext == null || !OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
				{
					return null;
				}
				OblaLio.Commands.Script.ICommandInfo commandInfo = initializer.CommandInfo;
				// A command named X gives "FixSpecific(sel, X)". Without command info, only the
				// selection appears.
				string text = (commandInfo == null) ? string.Empty : (", " + commandInfo.Name);
				return string.Format("result = FixSplitEdges.FixSpecific({0}{1})", this._selectionString, text);
			}
			public override void GeneratePreScript(OblaLio.Commands.FixSplitEdgesCommandInitializer initializer)
			{
				// If SelPoints is null, FixSpecific is recorded with an empty selection.
				this._selectionString = "Selection.Empty()";
				if (initializer.SelPoints != null)
				{
					this._selectionString = OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateSelection(((System.Collections.Generic.IList<OblaLio.ISelectionPoint>)initializer.SelPoints.Cast<OblaLio.ISelectionPoint>().ToList<OblaLio.ISelectionPoint>()), default, true);
				}
			}
			private string _selectionString;
		}
	}
#pragma warning restore 108
