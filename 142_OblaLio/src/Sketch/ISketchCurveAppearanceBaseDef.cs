namespace OblaLio.Sketch
{
	/// <summary>
	/// Stored appearance of a sketch curve or sketch point: layer, master color, line style and
	/// weight overrides, and master visibility.
	/// </summary>
	public interface ISketchCurveAppearanceBaseDef : IHasLayerDef, IHasMasterColorDef, IHasLineStyleDef, IHasLineWeightDef, IHasMasterVisibilityDef
	{
	}
}
