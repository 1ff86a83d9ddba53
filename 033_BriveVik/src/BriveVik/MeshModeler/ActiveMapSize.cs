namespace BriveVik.MeshModeler
{
	/// <summary>
	/// Whether a mapped face size is active; the values 0 and 1 are fixed.
	/// </summary>
	public enum ActiveMapSize
	{
		No  = 0,
		Yes = 1,
		// The face style tool's spellings: no size, a size (the element size) is active.
		None = No,
		On = Yes,
		Size = Yes,
		ElementSize = Yes,
		// The maximum size and an automatic map size (appended).
		Max = 2,
		AutoMapSize = 3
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
		EdgeDivision = Division,
		Divisions = Division,
		NUMBER_DIVISIONS = Division,
		ELEMENT_SIZE = ElementSize,
		MeshSizeControl = ElementSize,
		// The block modeler's edge size modes (appended): the edge's own size, or the global one.
		Local = 2,
		Global = 3,
		// The bias conversions' spellings (091 HexaBlocking): by size, by number of divisions.
		SizeControl = ElementSize,
		NumberOfDivisions = Division
	}

	public enum AnalysisFaceStyleControlParameterType
	{
		SizeIsActive = 0,
		ElementSize,
		NumberOfDivisions,
		ConstrainBoundary,
		MapMeshMethod,
		MapMeshType,
		// Other spellings callers use for the parameters above.
		Size = ElementSize,
		NumberDivisions = NumberOfDivisions,
		MeshType = MapMeshType,
		MapSize = SizeIsActive,
		// Parameters of their own (appended).
		ElementShape = 6,
		RadialDivision = 7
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
		BellCurve = 16,
		// The block modeler's edge laws (091 HexaBlocking Set/GetEdgeMeshParams): uniform spacing is "uniform", the
		// geometric law with ratio is the mesher's "default" law (the Rightweight one), the bigeometric ratio
		// "bigeometric2", the geometric ratio "geo2", the geometric first height "geo1", as 087 draws them; the
		// plain geometric growth of face and body controls is the default law too.
		UniformSpacing = Uniform,
		GeometricWithRatio = Rightweight,
		Geometric = Rightweight,
		BiGeometricRatio = Bigeometric2,
		GeometricRatio = Geometric2,
		GeometricFirstHeight = Geometric1,
		// Laws of their own (the next free values): the edge's meshing points ("from_edge_pnts"), and the
		// preferential schemes of the curve parameters, in the order 091 lists them.
		UseEdgeMeshingPoints = 17,
		UseDefault = 18,
		BiasFromOrigin10Division = 19,
		BiasFromOrigin5Division = 20,
		BiasToOrigin = 21,
		BiasToOrigin5Division = 22,
		// The block modeler's bias directions (091 HexaBlocking.GetEdgeMeshParsFromBiasPars): a dual bias into the
		// middle is In, out of the ends Out; a single bias into the start (its first spacing) Left, out of the end
		// (its last spacing) Right.
		DualBiasInto = In,
		DualBiasOutOfEnds = Out,
		SingleBiasInto = Left,
		SingleBiasOutOfEnd = Right
	}

	public enum AnalysisSizeControlBehavior
	{
		Soft = 0,
		Hard,
		// Soft inflation is the soft behaviour; the size tools' other behaviours are appended.
		SoftInflation = Soft,
		ProgramControlled = 2,
		MoveNode = 3,
		Locked = 4,
		Inflate = 5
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
		BiasGrowthRate,
		// The edge size control's spellings of the parameters above.
		EdgeControlSizeMode = SizeMode,
		EdgeDivision = NumberDivision,
		NUMBER_DIVISIONS = NumberDivision,
		ELEMENT_SIZE = ElementSize,
		BehaviorMode = Behavior,
		EdgeBiasType = BiasType,
		EdgeBiasMethods = BiasOption,
		EdgeBiasFactor = BiasFactor,
		EdgeBiasGrowthRate = BiasGrowthRate
	}

	public enum BiasOptions
	{
		BiasFactor = 0,
		SmoothTransition,
		GrowthLaw,
		// The drawing code's spelling of the bias set by the left and right heights and growth ratios.
		Advanced = SmoothTransition,
		// The size tool's spellings: the bias by heights and ratios is the advanced one; a bias by initial
		// distance (sent with a factor of 1) is its own (appended).
		HeightAndRatio = SmoothTransition,
		InitialDistance = 3,
		// The size control tool's spellings: a bias by number of divisions and factor, by end heights
		// and growth rates, and a bias in one direction only (sent on as number of divisions with a
		// factor of 1: the bias by initial distance).
		NumberOfDivisions = BiasFactor,
		HeightAndGrowthRate = SmoothTransition,
		BiasOneDirection = InitialDistance,
		// The block modeler's spellings (091 HexaBlocking): the size given is the first element's, the second
		// (average) element's, or the adjacent element's of the result; each its own (appended).
		SizeAs1stElement = 4,
		SizeAs2ndElement = 5,
		SizeAsAdjacentResultElement = 6,
		// The bias conversions' spellings (091 HexaBlocking): a bias by factor, by growth rate (the growth law).
		Factor = BiasFactor,
		GrowthRate = GrowthLaw,
	}

	public enum ExplodeType
	{
		Off = 0,
		ExplodeToFaces,
		ExplodeToEdges,
		// The add-mesh tool's spellings: exploding to faces (surfaces); exploding to volumes is its own (appended).
		Faces = ExplodeToFaces,
		Surfaces = ExplodeToFaces,
		Volumes = 3
	}

	public enum InflationOptions
	{
		TotalThickness = 0,
		FirstLayerThickness,
		SmoothTransition,
		FirstAspectRatio,
		LastAspectRatio,
		// The block modeler's option given by total thickness and first layer height (091 HexaBlocking, appended).
		TotalThicknessAndFirstLayerHeight = 5
	}
}
