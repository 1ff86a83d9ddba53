namespace OblaLio.Api.V18.Unsupported.Live.Extensions
{
  using ScDisplayMode = OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode;

  /// <summary>
  /// Converts the public display mode to the internal ScDisplayMode (as V19's). Isosurface is
  /// spelled IsoSurface on the public side.
  /// </summary>
  internal static class DisplayModeHelper
  {
    /// <summary>
    /// A value without a case becomes Surface.
    /// </summary>
    public static ScDisplayMode ToInternal(this DisplayMode displayMode)
    {
      switch (displayMode)
      {
        case DisplayMode.Compare:
          return ScDisplayMode.Compare;

        case DisplayMode.Composite:
          return ScDisplayMode.Composite;

        case DisplayMode.CompositeSurface:
          return ScDisplayMode.CompositeSurface;

        case DisplayMode.InverseSurface:
          return ScDisplayMode.InverseSurf;

        case DisplayMode.IsoSurface:
          return ScDisplayMode.IsoSurface;

        case DisplayMode.IsoSurfaceSurface:
          return ScDisplayMode.IsoSurfSurf;

        case DisplayMode.Minip:
          return ScDisplayMode.Minip;

        case DisplayMode.Mip:
          return ScDisplayMode.Mip;

        case DisplayMode.Morph:
          return ScDisplayMode.Morph;

        case DisplayMode.None:
          return ScDisplayMode.None;
        
        case DisplayMode.PlaneCut:
          return ScDisplayMode.PlaneCut;
          
        case DisplayMode.PlaneOnly:
          return ScDisplayMode.PlaneOnly;
          
        case DisplayMode.SphereCut:
          return ScDisplayMode.SphereCut;

        case DisplayMode.Surface:
          return ScDisplayMode.Surface;

        default:
          return ScDisplayMode.Surface;
      }
    }
  }
}
