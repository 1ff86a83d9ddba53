/*
 * Records a helical revolve of edges and sketch curves as script text. GeneratePreScript stores
 * the selection line. GenerateScript appends one assignment per helix parameter and then a
 * RevolveHelixEdgesAndSketch.Execute call that refers to those variables by name.
 */
using System.Collections.Generic;
using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Api.V16;
using System.Collections.ObjectModel;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Session = OblaLio.UserInterface.Session;
	public class RevolveHelixEdgeScriptGenerator : ScriptGenerator<RevolveHelixEdgesAndSketchCommandInitializer>
	{
		private string selectionString;

		public override void GeneratePreScript(RevolveHelixEdgesAndSketchCommandInitializer initializer)
		{
			// Input edges come before sketch curves in the selection.
			ICollection<IEvaluation> edges = new Collection<IEvaluation>();
			edges.AddRange(initializer.InputEdges);
			edges.AddRange(initializer.SketchCurves);
			selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(edges));
		}

		public override string GenerateScript(RevolveHelixEdgesAndSketchCommandInitializer initializer)
		{
			if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
			{
				return null;
			}
			try
			{
				// Unlike the extrude generators, there is no verbose check: every parameter is
				// written on each call, so successful output always has the same shape.
				StringBuilder _source = new StringBuilder();
				_source.Append(selectionString);
				_source.AppendFormat("revolveLine = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RevolveAxisLine));
				_source.AppendFormat("height = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.height));
				_source.AppendFormat("pitch = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.pitch));
				_source.AppendFormat("taperAngle = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.taperAngle));
				_source.AppendFormat("rightHanded = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.rightHanded));
				// The bothSide field is written under the script variable bothSides, which is the
				// name the Execute call uses.
				_source.AppendFormat("bothSides = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.bothSide));
				_source.AppendFormat("result = RevolveHelixEdgesAndSketch.Execute(selection, revolveLine, height,pitch, taperAngle, rightHanded, bothSides)\n");
				return _source.ToString();
			}
			catch
			{
			}
			return null;
		}
	}
}
