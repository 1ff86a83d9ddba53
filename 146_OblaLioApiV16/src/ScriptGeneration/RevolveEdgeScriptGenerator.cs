/*
 * Records a revolve of edges and sketch curves as script text. GeneratePreScript stores a
 * selection line covering both the input edges and the sketch curves. GenerateScript then emits
 * either an up-to revolve or an angle revolve, depending on the initializer's runtime type.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Session = OblaLio.UserInterface.Session;
	public class RevolveEdgeScriptGenerator : ScriptGenerator<RevolveEdgesAndSketchCommandInitializer>
	{
		/// <summary>
		/// Read only by the up-to branch of GenerateScript.
		/// </summary>
		private string selectionString;

		public override void GeneratePreScript(RevolveEdgesAndSketchCommandInitializer initializer)
		{
			ICollection<IEvaluation> list = new Collection<IEvaluation>();
			list.AddRange(initializer.InputEdges);
			list.AddRange(initializer.SketchCurves);
			selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(list, null));
		}

		public override string GenerateScript(RevolveEdgesAndSketchCommandInitializer initializer)
		{
			if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
			{
				return null;
			}
			try
			{
				// The up-to subtype revolves to an entity, so its call takes upToEntity in place
				// of an angle and a symmetric flag, and it reuses the pre-script selection.
				if (initializer is RotateEdgesUpToCommandInitializer rotateEdgesUpToCommandInitializer)
				{
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append(selectionString);
					stringBuilder.AppendFormat("upToEntity = {0}\n", ScriptingHelper.GenerateSelection(new List<IEvaluation> { rotateEdgesUpToCommandInitializer.UpToEntity }, null));
					stringBuilder.AppendFormat("result = RevolveEdge.Execute(selection,{0},upToEntity,{1})\n", ScriptingHelper.GenerateCodeForParameter(initializer.RevolveAxisLine), ScriptingHelper.GenerateCodeForParameter(initializer.ExtrueType));
					return stringBuilder.ToString();
				}
				StringBuilder stringBuilder2 = new StringBuilder();
				// This branch rebuilds the selection from the initializer's current edges and
				// curves at script time instead of using the stored field.
				ICollection<IEvaluation> list = new Collection<IEvaluation>();
				list.AddRange(initializer.InputEdges);
				list.AddRange(initializer.SketchCurves);
				stringBuilder2.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(list, null));
				// Argument order is axis line, spin angle, symmetric flag, then ExtrueType.
				stringBuilder2.AppendFormat("result = RevolveEdge.Execute(selection,{0},{1},{2},{3})\n", ScriptingHelper.GenerateCodeForParameter(initializer.RevolveAxisLine), ScriptingHelper.GenerateCodeForAngle(initializer.SpinAngle), ScriptingHelper.GenerateCodeForParameter(initializer.Symmetric), ScriptingHelper.GenerateCodeForParameter(initializer.ExtrueType));
				return stringBuilder2.ToString();
			}
			catch
			{
			}
			return null;
		}
	}
}
