using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
	public partial class DimensionRepresentationDrawMethods
	{
		/// <summary>
		/// Shows what the representation measures: its nominal faces in translucent black with the
		/// incoming selection type, and its datum target highlighted in black, as feature visual
		/// responses are drawn (FeatureDrawMethods.DrawVisualResponse). A null representation (an
		/// occurrence of another type) draws nothing.
		/// </summary>
		internal static void DrawVisualResponse(DrawMethodsParams data, IDimensionRepresentation rep)
		{
			if (rep == null)
				return;

			var visualStyle = new SelectionStyle(
				data.SelectionStyle.Type,
				Color.FromArgb(120, Color.Black),
				data.SelectionStyle.Technique);
			if (rep.TryGetNominalFace(out var face))
				data.Scene.DrawObject(face, visualStyle);
			if (rep.TryGetSecondNominalFace(out var secondFace))
				data.Scene.DrawObject(secondFace, visualStyle);

			if (rep.TryGetDatumTarget(out var datumTarget))
			{
				var targetStyle = new SelectionStyle(
					SelectionType.Highlight,
					Color.Black,
					data.SelectionStyle.Technique);
				data.Scene.DrawObject(datumTarget, targetStyle);
			}
		}
	}
}
