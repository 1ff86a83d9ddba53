/*
 * Settings for creating midsurfaces, exposed to scripts: switches for manifold handling, extension
 * and trimming, plus where results go, whether they are grouped and how the offset is found.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class MidsurfaceOptions
    {
        [LocalizedParameter("AllowNonManifold", "ScriptAllowNonManifold")]
        public bool AllowNonManifold { get; set; }

        [LocalizedParameter("ExtendSurfaces", "ScriptExtendSurfaces")]
        public bool ExtendSurfaces { get; set; }

        [LocalizedParameter("TrimSurfaces", "ScriptTrimSurfaces")]
        public bool TrimSurfaces { get; set; }

        /// <summary>
        /// Converted to and from the midsurface command's own enum by CreationLocationHelper. Only
        /// ActiveComponent and SameComponent translate; other values throw there.
        /// </summary>
        [LocalizedParameter("CreationLocation", "ScriptCreationLocation")]
        public CreationLocation CreationLocation { get; set; }

        [LocalizedParameter("Group", "ScriptGroup")]
        public bool Group { get; set; }

        [LocalizedParameter("offsetType", "ScriptOffsetType")]
        public MidSurfaceOffsetType OffsetType { get; set; }

        /// <summary>
        /// Defaults: results go to the active component and are grouped. Surfaces are extended but
        /// not trimmed, non-manifold results are not allowed, and the offset is calculated.
        /// </summary>
        public MidsurfaceOptions()
        {
            AllowNonManifold = false;
            ExtendSurfaces = true;
            TrimSurfaces = false;
            CreationLocation = CreationLocation.ActiveComponent;
            Group = true;
            OffsetType = MidSurfaceOffsetType.Calculated;
        }
    }
}
