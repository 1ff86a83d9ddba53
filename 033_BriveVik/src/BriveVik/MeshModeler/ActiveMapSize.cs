namespace BriveVik.MeshModeler
{
	/// <summary>
	/// Whether a mapped face size is active; the values 0 and 1 are fixed.
	/// </summary>
	public enum ActiveMapSize
	{
		No  = 0,
		Yes = 1,
	}

	/// <summary>
	/// Names parameters of boundary layer controls, numbered from zero in order.
	/// </summary>
	public enum AnalysisBoundaryLayersControlParameterType
	{
		InflationOptions = 0,
		TransitionRatio,
		MaximumLayers,
		GrowthRate,
		NumberOfLayers,
		FirstLayerHeight,
		FirstAspectRatio,
		AspectRatio,
		MaximumThickness
	}

	public enum AnalysisEdgeControlSizeMode
	{
		ElementSize = 0,
		Division,
		/// <summary>
		/// 087 IDisplay's spellings of the two modes.
		/// </summary>
		BySize = ElementSize,
		ByDivision = Division,
	}

	public enum AnalysisFaceStyleControlParameterType
	{
		SizeIsActive = 0,
		ElementSize,
		NumberOfDivisions,
		ConstrainBoundary,
		MapMeshMethod,
		MapMeshType,
	}

	/// <summary>
	/// Bias types are numbered out of order: None is 4, Right starts at 0 and Edge is 5, so the
	/// stored values must not be renumbered.
	/// </summary>
	public enum AnalysisMeshControlBiasType
	{
		None = 4,
		Right = 0,
		Left,
		Out,
		In,
		Edge = 5,
		// The block edge bunching laws 087 GraphicsScene draws: no bias is uniform spacing; the others new, in the
		// order it lists them.
		Uniform = None,
		Rightweight = 6,
		Bigeometric2 = 7,
		Geometric2 = 8,
		Geometric1 = 9,
		// The spacing ratio kinds 087 GraphicsScene.CalculateBiasLocations maps onto a signed ratio, new, in its order.
		START_SPACING_SMALLER = 10,
		INI_SPACE_RATIO = 11,
		RATIO_SPACE_RATIO = 12,
		START_SPACING_LARGER = 13,
		SPACE_RATIO = 14,
		// Callers' bias laws with no value above (the next free values).
		Exponential = 15,
		BellCurve = 16
	}

	public enum AnalysisSizeControlBehavior
	{
		Soft = 0,
		Hard
	}

	/// <summary>
	/// Names parameters of size controls, numbered from zero in order.
	/// </summary>
	public enum AnalysisSizeControlParameterType
	{
		SizeMode = 0,
		ElementSize,
		NumberDivision,
		Behavior,
		BiasType,
		BiasOption,
		BiasFactor,
		BiasGrowthRate
	}

	public enum BiasOptions
	{
		BiasFactor = 0,
		SmoothTransition,
		GrowthLaw,
		// The drawing code's spelling of the bias set by the left and right heights and growth ratios.
		Advanced = SmoothTransition,
		// The size control tool's spellings: a bias by number of divisions and factor, by end heights
		// and growth rates, and a bias in one direction only (sent on as number of divisions with a
		// factor of 1).
		NumberOfDivisions = BiasFactor,
		HeightAndGrowthRate = SmoothTransition,
		BiasOneDirection = 3,
	}

	public enum ExplodeType
	{
		Off = 0,
		ExplodeToFaces,
		ExplodeToEdges
	}

	public enum InflationOptions
	{
		TotalThickness = 0,
		FirstLayerThickness,
		SmoothTransition,
		FirstAspectRatio,
		LastAspectRatio
	}
}
