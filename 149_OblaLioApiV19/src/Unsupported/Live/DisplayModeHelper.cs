/*
 * Translates display modes in both directions between the internal ScDisplayMode enum and the
 * public DisplayMode enum, using extension methods that each hold one switch. Most members keep
 * the same name; InverseSurf and IsoSurfSurf are the internal spellings of InverseSurface and
 * IsoSurfaceSurface. The fallbacks differ by direction: a null or unmatched internal value becomes
 * Compare, while an unmatched public value becomes Surface.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
  using OblaLio;
  using OblaLio.Collections;
  using OblaLio.UserInterface;
  using OblaLio.SpecialResultsFoundation.Commands;

  internal static class DisplayModeHelper
  {
    public static DisplayMode ToExternal(this ScDisplayMode? internalDisplayMode)
    {
      // A missing internal mode reads as Compare, so a null does not survive a round trip: null
      // becomes Compare here, and ToInternal turns that back into Compare.
      if (!internalDisplayMode.HasValue)
      {
        return DisplayMode.Compare;
      }

      switch (internalDisplayMode.Value)
      {
        case ScDisplayMode.Compare:
          return DisplayMode.Compare;

        case ScDisplayMode.Composite:
          return DisplayMode.Composite;

        case ScDisplayMode.CompositeSurface:
          return DisplayMode.CompositeSurface;

        case ScDisplayMode.InverseSurf:
          return DisplayMode.InverseSurface;

        case ScDisplayMode.IsoSurface:
          return DisplayMode.IsoSurface;

        case ScDisplayMode.IsoSurfSurf:
          return DisplayMode.IsoSurfaceSurface;

        case ScDisplayMode.Minip:
          return DisplayMode.Minip;

        case ScDisplayMode.Mip:
          return DisplayMode.Mip;

        case ScDisplayMode.Morph:
          return DisplayMode.Morph;

        // None is a real member and maps to None, unlike a null input, which was already handled
        // above as Compare.
        case ScDisplayMode.None:
          return DisplayMode.None;
        
        case ScDisplayMode.PlaneCut:
          return DisplayMode.PlaneCut;
          
        case ScDisplayMode.PlaneOnly:
          return DisplayMode.PlaneOnly;
          
        case ScDisplayMode.SphereCut:
          return DisplayMode.SphereCut;

        case ScDisplayMode.Surface:
          return DisplayMode.Surface;

        // Any value not listed above, such as a number cast to the enum, is shown to callers as
        // Compare.
        default:
          return DisplayMode.Compare;
      }
    }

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

        // An unlisted public value is sent inward as Surface, not Compare, so the two fallbacks do
        // not mirror each other.
        default:
          return ScDisplayMode.Surface;
      }
    }
  }
}
