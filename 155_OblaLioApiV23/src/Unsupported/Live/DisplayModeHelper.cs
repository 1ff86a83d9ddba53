/*
 * Translates display modes between the engine's ScDisplayMode and the public DisplayMode enum
 * through two extension methods, ToExternal going outward and ToInternal coming back. Each listed
 * member maps to one counterpart, mostly with the same name, so a listed value survives a round
 * trip unchanged. The two directions fall back to different values: unmapped input becomes Compare
 * going out but Surface coming in.
 */
using OblaLio.SpecialResultsFoundation.Commands;

namespace OblaLio.Api.V23.Unsupported.Live
{
    internal static class DisplayModeHelper
    {
        public static DisplayMode ToExternal(this ScDisplayMode? internalDisplayMode)
        {
            // A null engine mode is reported as Compare, not as None; None is a separate member
            // with its own case below.
            if (!internalDisplayMode.HasValue)
                return DisplayMode.Compare;
            switch (internalDisplayMode.Value)
            {
                case ScDisplayMode.Compare: return DisplayMode.Compare;
                case ScDisplayMode.Composite: return DisplayMode.Composite;
                case ScDisplayMode.CompositeSurface: return DisplayMode.CompositeSurface;
                // Two names differ between the enums: InverseSurf becomes InverseSurface here, and
                // IsoSurfSurf becomes IsoSurfaceSurface two cases down.
                case ScDisplayMode.InverseSurf: return DisplayMode.InverseSurface;
                case ScDisplayMode.IsoSurface: return DisplayMode.IsoSurface;
                case ScDisplayMode.IsoSurfSurf: return DisplayMode.IsoSurfaceSurface;
                case ScDisplayMode.Minip: return DisplayMode.Minip;
                case ScDisplayMode.Mip: return DisplayMode.Mip;
                case ScDisplayMode.Morph: return DisplayMode.Morph;
                case ScDisplayMode.None: return DisplayMode.None;
                case ScDisplayMode.PlaneCut: return DisplayMode.PlaneCut;
                case ScDisplayMode.PlaneOnly: return DisplayMode.PlaneOnly;
                case ScDisplayMode.SphereCut: return DisplayMode.SphereCut;
                case ScDisplayMode.Surface: return DisplayMode.Surface;
            }
            // Reached only for a value with no case above, such as a number cast to ScDisplayMode
            // that names no member.
            return DisplayMode.Compare;
        }

        public static ScDisplayMode ToInternal(this DisplayMode displayMode)
        {
            switch (displayMode)
            {
                case DisplayMode.Compare: return ScDisplayMode.Compare;
                case DisplayMode.Composite: return ScDisplayMode.Composite;
                case DisplayMode.CompositeSurface: return ScDisplayMode.CompositeSurface;
                case DisplayMode.InverseSurface: return ScDisplayMode.InverseSurf;
                case DisplayMode.IsoSurface: return ScDisplayMode.IsoSurface;
                case DisplayMode.IsoSurfaceSurface: return ScDisplayMode.IsoSurfSurf;
                case DisplayMode.Minip: return ScDisplayMode.Minip;
                case DisplayMode.Mip: return ScDisplayMode.Mip;
                case DisplayMode.Morph: return ScDisplayMode.Morph;
                case DisplayMode.None: return ScDisplayMode.None;
                case DisplayMode.PlaneCut: return ScDisplayMode.PlaneCut;
                case DisplayMode.PlaneOnly: return ScDisplayMode.PlaneOnly;
                case DisplayMode.SphereCut: return ScDisplayMode.SphereCut;
                case DisplayMode.Surface: return ScDisplayMode.Surface;
            }
            // Unlike ToExternal, the fallback here is Surface, so an unmapped public value reaches
            // the engine as Surface and would come back out as Surface rather than as itself.
            return ScDisplayMode.Surface;
        }
    }
}
