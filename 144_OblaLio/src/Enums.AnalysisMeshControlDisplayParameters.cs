namespace OblaLio
{
  /// <summary>
  /// Soft is 0, so a default SizeControlInputsFE has Soft behavior.
  /// </summary>
  public enum AnalysisSizeControlBehaviorFE
  {
    Soft,
    Hard,
  }

  /// <summary>
  /// ElementSize is 0 and is the default. In that mode ElementSize is the value in use; in Division
  /// mode, NumberDivision is.
  /// </summary>
  public enum AnalysisEdgeControlSizeModeFE
  {
    ElementSize,
    Division,
  }

  /// <summary>
  /// None is numbered 4, not 0, so default(AnalysisMeshControlBiasTypeFE) is Right. A freshly
  /// created SizeControlInputsFE therefore has Right bias unless Bias is set to None explicitly.
  /// </summary>
  public enum AnalysisMeshControlBiasTypeFE
  {
    None = 4,
    Right = 0,
    Left = 1,
    Out = 2,
    In = 3,
  }

  /// <summary>
  /// BiasFactor (0) is the default. It selects between the BiasFactor and BiasGrowthRate fields of
  /// SizeControlInputsFE.
  /// </summary>
  public enum BiasOptionsFE
  {
    BiasFactor,
    SmoothTransition,
  }

  /// <summary>
  /// TotalThickness is 0, so it is the default option in a zeroed BoundaryLayerControlInputsFE.
  /// </summary>
  public enum BoundaryLayerOptionsFE
  {
    TotalThickness,
    FirstLayerThickness,
    SmoothTransition,
    FirstAspectRatio,
    LastAspectRatio,
  }

  /// <summary>
  /// A value type. Copies are independent, and default(SizeControlInputsFE) gives ElementSize mode,
  /// size 0, 0 divisions, Soft, Right bias and BiasFactor.
  /// </summary>
  public struct SizeControlInputsFE
  {
    /// <summary>
    /// Element size mode will be either Element Size or Division
    /// </summary>
    public AnalysisEdgeControlSizeModeFE SizeMode;

    /// <summary>
    /// Element size
    /// </summary>
    public double ElementSize;

    /// <summary>
    /// Number of divisions
    /// </summary>
    public int NumberDivision;

    /// <summary>
    /// Behavior will be hard or soft.
    /// </summary>
    public AnalysisSizeControlBehaviorFE Behavior;

    /// <summary>
    /// Bias type to be influenced on given edge seed points
    /// </summary>
    public AnalysisMeshControlBiasTypeFE Bias;

    /// <summary>
    /// This represents either bias factor or smooth transition
    /// </summary>
    public BiasOptionsFE BiasOption;

    /// <summary>
    /// Bias factor
    /// </summary>
    public double BiasFactor;

    /// <summary>
    /// Bias growth rate
    /// </summary>
    public double BiasGrowthRate;
  }

  /// <summary>
  /// A value type whose fields are all zero by default: TotalThickness, 0 layers, and every ratio
  /// and thickness 0.
  /// </summary>
  public struct BoundaryLayerControlInputsFE
  {
    /// <summary>
    /// Boundary layer options/type
    /// </summary>
    public BoundaryLayerOptionsFE BoundaryLayerOptions;

    /// <summary>
    /// Number of layer user wants to create
    /// </summary>
    public int NumLayers;

    /// <summary>
    /// Maximum number of layer user wants allowed to create
    /// </summary>
    public int MaxLayers;

    /// <summary>
    /// First layer height to be considered
    /// </summary>
    public double FirstLayerHeight;

    /// <summary>
    /// First aspect ratio
    /// </summary>
    public double FirstAspectRatio;

    /// <summary>
    /// Aspect ratio
    /// </summary>
    public double AspectRatio;

    /// <summary>
    /// Boundary layer growth rate
    /// </summary>
    public double BoundaryLayerGrowthRate;

    /// <summary>
    /// Transition ratio.
    /// </summary>
    public double TransitionRatio;

    /// <summary>
    /// Maximum thickness to be considered for boundary layer creation
    /// </summary>
    public double MaxThickness;
  }
}
