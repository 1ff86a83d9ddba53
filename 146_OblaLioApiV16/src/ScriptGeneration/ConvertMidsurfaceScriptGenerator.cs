/*
 * Turns a convert-midsurface command's inputs into a one-line script call. GeneratePreScript
 * builds selection text from the nominal entities and keeps it in a field, and GenerateScript
 * combines it with the thickness into a Midsurface.Convert call, so the pre-script step has to run
 * first.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
	public class ConvertMidsurfaceScriptGenerator : ScriptGenerator<ConvertMidsurfaceBodiesCommandInitializer>
	{
		private string _selectionString;

		public override void GeneratePreScript(ConvertMidsurfaceBodiesCommandInitializer initializer)
		{
			// With no entities the field keeps its current value.
			if (initializer.NomEntities == null || initializer.NomEntities.Count == 0)
			{
				return;
			}
			_selectionString = ScriptingHelper.GenerateSelection(initializer.NomEntities);
		}

		public override string GenerateScript(ConvertMidsurfaceBodiesCommandInitializer initializer)
		{
			// Returns null when no selection was stored or no thickness was given.
			if (_selectionString == null)
				return null;

			if (initializer.Thickness == null)
				return null;

			return string.Format("result = Midsurface.Convert({0}, {1})", _selectionString, ScriptingHelper.GenerateCodeForLength(initializer.Thickness.Value));
		}
	}
}
