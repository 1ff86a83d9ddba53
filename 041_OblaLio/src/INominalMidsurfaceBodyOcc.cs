/*
 * Declares the midsurface body's Occ form, which re-exposes Original and Master typed as
 * INominalMidsurfaceBody.
 */
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    public interface INominalMidsurfaceBodyOcc : INominalMidsurfaceBody, INominalBodyOcc, IDesignBodyOcc, IOccurrence<INominalMidsurfaceBody>
    {
        INominalMidsurfaceBody Original { get; }

        INominalMidsurfaceBody Master { get; }
    }
}
