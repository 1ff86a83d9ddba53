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
		// Callers' bias laws with no value above (the next free values).
		Exponential = 6,
		BellCurve = 7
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
