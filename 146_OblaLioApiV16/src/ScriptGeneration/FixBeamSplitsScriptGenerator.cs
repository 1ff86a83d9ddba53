/*
 * Records a fix of one beam split. GeneratePreScript keeps a selection of the intersection's
 * target point and tool beam, and GenerateScript writes a FixSpecific call with that selection,
 * the external intersection type and, when present, the command name. GenerateScript returns null
 * without a scripting context or with recording off.
 */
using System.Collections.Generic;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Api = global::OblaLio.Api;
	using Session = OblaLio.UserInterface.Session;
	public class FixBeamSplitsScriptGenerator : Api.Scripting.ScriptGenerator<FixSplitBeamsCommandInitializer>
	{
		private string _selectionString;

		public override string GenerateScript(FixSplitBeamsCommandInitializer initializer)
		{
			if (Session.Current.ScriptingContext == null)
				return null;
			if (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
				return null;

			ICommandInfo commandInfo = initializer.CommandInfo;
			string name = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
			// Example: with a command named X the line is "result =
			// FixBeamSplits.FixSpecific(sel,type, X)"; with no command info the name part is
			// empty.
			return string.Format("result = FixBeamSplits.FixSpecific({0},{1}{2})",
				_selectionString,
				ScriptingHelper.GenerateCodeForParameter(IntersectionTypeHelper.GetExternal(initializer.BeamIntersection.InOutType)),
				name
			);
		}

		public override void GeneratePreScript(FixSplitBeamsCommandInitializer initializer)
		{
			// The tool beam is selected with selection info from CopyRayInfo(false) on the target
			// point's info.
			_selectionString = ScriptingHelper.GenerateSelection(new List<ISelectionPoint>() {
				initializer.BeamIntersection.TargetPoint,
				new SelectionPoint(initializer.BeamIntersection.ToolBeam, initializer.BeamIntersection.TargetPoint.SelectionInfo.CopyRayInfo(false))
			});
		}
	}
}
