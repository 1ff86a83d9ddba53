/*
 * Defines contracts for special-results visualization tools and for the handle groups tied to
 * them, with no implementation. IVisualizationToolProxy carries the state common to every tool:
 * frames, activity, selection, visibility, display toggles and value refresh. Six interfaces
 * extend it with the settings of one tool each, and they match the six non-Unknown members of
 * VisualizationToolType. A proxy and a handle group refer to each other through HandleGroup and
 * Proxy. Both are IDisposable and expose IsDisposed, so code holding one side can check that flag
 * before using it.
 */
using System;

using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;

using ApolloAdapter;

namespace OblaLio.Live.Handles
{
  /// <summary>
  /// Every value is assigned explicitly, so reordering or inserting members does not shift the
  /// existing numbers. Unknown is 0, which is also the default value of an uninitialized field of
  /// this type.
  /// </summary>
  public enum VisualizationToolType
  {
    Unknown = 0,
    Result = 1,
    Streamline = 2,
    Particle = 3,
    LIC = 4,
    SurfaceAnimation = 5,
    Vector = 6
  }

  public interface ISrResultProxy : IVisualizationToolProxy
  {
    int ResultType { get; set; }

    bool CutPlaneOn { get; set; }

    ResultsRenderMethod RenderMethod { get; set; }

    ScComponentType Component { get; set; }

    bool ShowMaxMin { get; set; }

    double CompositeBandwidth { get; set; }

    double CompositeCenter { get; set; }

    double Isovalue { get; set; }

    int ModalSet { get; set; }

    void EnsureSrPlaneLocation();

    RayCasterMode RayCasterMode { get; set; }
  }

  public interface IStreamlineToolProxy : IVisualizationToolProxy
  {
    double XRadius { get; set; }

    double YRadius { get; set; }

    double DeltaT { get; set; }

    double Length { get; set; }

    double Width { get; set; }

    double TailLength { get; set; }

    bool Reverse { get; set; }

    bool DrawArrows { get; set; }

    /// <summary>
    /// Reports its outcome only as a bool, so callers need to check the return value.
    /// </summary>
    bool Export(string filePath);

    int MaxSteps { get; set; }

    int SeedCount { get; set; }

    double Interval { get;  set; }

    double AnimationSpeed { get; set; }
  }

  public interface IParticleToolProxy : IVisualizationToolProxy
  {
    bool IsEmitter { get; set; }

    double EmitterRadius { get; set; }

    int EmissionRate { get; set; }

    double DeltaT { get; set; }

    double MinGate { get; set; }

    double MaxGate { get; set; }

    bool ColorOn { get; set; }

    double PlaneThickeness { get; set; }

    int Size { get; set; }

    double Transparency { get; set; }
  }

  public interface ILICToolProxy : IVisualizationToolProxy
  {
    double ScaleStart { get; set; }

    double Scale { get; set; }

    double ScaleX { get; set; }

    double ScaleY { get; set; }

    LICToolTracingMode TracingMode { get; set; }

    LICToolOrientationMode OrientationMode { get; set; }
  }

  public interface ISurfaceAnimationToolProxy : IVisualizationToolProxy
  { 
    bool TrueScale { get; set; }

    bool AnimateForwardBack { get; set; }

    double Frequency { get; set; }

    double Scale { get; set; }

    bool ColorsOn { get; set; }

    bool AnimateColors { get; set; }
  }

  public interface IVectorToolProxy : IVisualizationToolProxy
  {
    VectorToolSizingMode SizingMode { get; set; }

    double Radius { get; set; }

    VectorToolCullingMode CullingMode { get; set; }

    double MaxCulling { get; set; }

    double MinCulling { get; set; }

    int SymbolCount { get; set; }

    int MaxSteps { get; set; }
  }

  /// <summary>
  /// Base contract for each tool-specific proxy above. VisTool, IsPreselected, IsSelected and
  /// IsDisposed are read-only here, while StartFrame, Frame, IsActive and Visible are settable.
  /// Both frame properties also appear on ISpecialResultsHandleGroup.
  /// </summary>
  public interface IVisualizationToolProxy :
    IDisposable
  {
    IVisualizationTool VisTool { get; }

    ISpecialResultsHandleGroup HandleGroup { get; set; }

    IFrame StartFrame { get; set; }

    IFrame Frame { get; set; }

    bool IsActive { get; set; }

    bool IsPreselected { get; }

    bool IsSelected { get; }

    bool Visible { get; set; }

    void EnableApolloDisplay();

    void DisableApolloDisplay();

    void SetVisibleFromData();

    void SetValues();

    bool IsDisposed { get; }

    void SetPreselection();
  }

  /// <summary>
  /// Disposed signals disposal to subscribers as an event, alongside the IsDisposed flag. ToolType,
  /// ExpandHandles, IsDragging, IsCopy and HandleOpacity are read-only, so callers can only observe
  /// them through this contract.
  /// </summary>
  public interface ISpecialResultsHandleGroup : IDisposable
  {
    event EventHandler Disposed;

    IVisualizationToolProxy Proxy { get; set; }

    IFrame StartFrame { get; set; }

    IFrame Frame { get; set; }

    VisualizationToolType ToolType { get; }

    bool Visible { get; set; }

    bool ExpandHandles { get; }

    bool Pinned { get; set; }

    bool IsDragging { get; }

    bool IsCopy { get; }

    int HandleOpacity { get; }

    bool IsDisposed { get; }

    void ResetHandles();
  }
}
