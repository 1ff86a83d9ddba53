/*
 * Records an extrude-up-to-body command as script text in two stages. GeneratePreScript gathers
 * the extrude faces, split-edge points and passenger points into one selection and the up-to
 * points into a second, and stores both assignments in a field. GenerateScript later prefixes that
 * text to an ExtrudeFaceOptions block and an ExtrudeFaces.UpTo call. GeneratePreScript therefore
 * has to run first, and its stored text is reused by each later GenerateScript until the next
 * pre-script call replaces it.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Geometry;
using OblaLio.Api.V16;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Session = OblaLio.UserInterface.Session;
	public class ExtrudeFacesUptoBodyScriptGenerator : ScriptGenerator<ExtrudeUpToBodyCommandInitializer>
	{
		/// <summary>
		/// Holds the "selection =" and "upToSelection =" lines built by GeneratePreScript; null
		/// until that method runs.
		/// </summary>
		private string _selectionString;

		public override void GeneratePreScript(ExtrudeUpToBodyCommandInitializer initializer)
		{
			// The combined list holds extrude faces, then split-edge points, then passenger
			// points; a null collection is skipped rather than failing.
			List<ISelectionPoint> selectionPoints = new List<ISelectionPoint>();
			if (initializer.SelectedExtrudeFaces != null)
			{
				foreach (SelectionPoint selectionPoint in initializer.SelectedExtrudeFaces)
				{
					selectionPoints.Add(selectionPoint);
				}
			}
			if (initializer.SplitEdgesSelectionPoints != null)
			{
				foreach (SelectionPoint edgesSelectionPoint in initializer.SplitEdgesSelectionPoints)
				{
					selectionPoints.Add(edgesSelectionPoint);
				}
			}
			if (initializer.PassengersSelectionPoints != null)
			{
				foreach (SelectionPoint passengersSelectionPoint in initializer.PassengersSelectionPoints)
				{
					selectionPoints.Add(passengersSelectionPoint);
				}
			}
			_selectionString = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(selectionPoints, null, false));
			// A null UptoSelectionPoints yields an empty list, which is still passed to
			// GenerateSelection, so an upToSelection line is written in every case.
			List<ISelectionPoint> iupToSelectionPoints = new List<ISelectionPoint>();
			if (initializer.UptoSelectionPoints != null)
			{
				foreach (SelectionPoint uptoSelectionPoint in initializer.UptoSelectionPoints)
				{
					iupToSelectionPoints.Add(uptoSelectionPoint);
				}
			}
			_selectionString += string.Format("upToSelection = {0}\n", ScriptingHelper.GenerateSelection(iupToSelectionPoints, null, false));
		}

		public override string GenerateScript(ExtrudeUpToBodyCommandInitializer initializer)
		{
			if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
			{
				return null;
			}
			try
			{
				// Strings are immutable, so appending to this local leaves the stored selection
				// text unchanged for later calls.
				string start = _selectionString;
				string currentText = null;
				if (!initializer.CommandOptions.KeepMirror || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currentText += string.Format("options.KeepMirror = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepMirror));
					
				}
				if (initializer.CommandOptions.KeepLayoutSurfaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currentText += string.Format("options.KeepLayoutSurfaces = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepLayoutSurfaces));
					
				}
				if (!initializer.CommandOptions.KeepCompositeFaceRelationships || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currentText += string.Format("options.KeepCompositeFaceRelationships = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CommandOptions.KeepCompositeFaceRelationships));
					
				}
				if (initializer.ExtrudeBothSides || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currentText += string.Format("options.PullSymmetric = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeBothSides));
					
				}
				// CopyFaces is written under the script name Copy; unlike the plain extrude
				// generator, this one emits no OffsetMode line.
				if (initializer.CopyFaces || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currentText += string.Format("options.Copy = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.CopyFaces));
					
				}
				if (initializer.Op != ExtrudeType.ForceAdd || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
				{
					currentText += string.Format("options.ExtrudeType = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Op));
					
				}
				start += "options = ExtrudeFaceOptions()\n";
				start += currentText;

				IScriptObject commandInfo = initializer.CommandInfo;

				string result = "result = ExtrudeFaces.UpTo(selection, {0}, upToSelection, {1}, options{2})\n";
				string direction = ScriptingHelper.GenerateCodeForParameter(initializer.Direction);
				// The first up-to point supplies the approximate-point argument; a null or empty
				// UptoSelectionPoints throws here, and the catch turns that into a null result.
				SelectionPoint point = initializer.UptoSelectionPoints.First();
				return start + string.Format(result
					, direction
					, ScriptingHelper.GenerateCodeForParameter(point.ApproximatePoint)
					, commandInfo != null ? string.Format(", {0}", commandInfo.Name) : string.Empty);
			}
			catch
			{
			}
			return null;
		}
	}
}
