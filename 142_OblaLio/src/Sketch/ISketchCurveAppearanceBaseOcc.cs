namespace OblaLio.Sketch
{
	/// <summary>
	/// Occurrence of a sketch curve or sketch point appearance in a placed copy.
	/// </summary>
	public interface ISketchCurveAppearanceBaseOcc : ISketchCurveAppearanceBase, IOccurrence<IHasLayer>
	{
	}
}
