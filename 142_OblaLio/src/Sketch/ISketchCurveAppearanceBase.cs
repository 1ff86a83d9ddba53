namespace OblaLio.Sketch
{
	/// <summary>
	/// Appearance of a sketch curve or sketch point: layer, color, line style and weight,
	/// and visibility.
	/// </summary>
	public interface ISketchCurveAppearanceBase : IHasLayer, IHasColor, IHasLineStyle, IHasLineWeight, IHasOccurrenceVisibility, IHasMasterVisibility, IHasLinkedVisibility
	{
	}
}
