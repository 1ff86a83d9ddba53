/*
 * Holds four geometry-command flags and packs them into an OblaLio.Commands.GeometryCommandOptions
 * through GetGeoOptions.
 */
using OblaLio.Commands;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    public class GeometryCommandOptions 
    {
        public GeometryCommandOptions()
        {
            KeepMirror = true;
            KeepLayoutSurfaces = false;
            KeepCompositeFaceRelationships = true;
            Select = false;
        }

        /// <summary>
        /// Sets all four flags to one value, unlike the public constructor's mixed defaults.
        /// </summary>
        internal GeometryCommandOptions(bool value)
        {
            KeepMirror = value;
            KeepLayoutSurfaces = value;
            KeepCompositeFaceRelationships = value;
            Select = value;
        }

        public bool KeepMirror { get; set; }
        public bool KeepLayoutSurfaces { get; set; }
        public bool KeepCompositeFaceRelationships { get; set; }
        public bool Select { get; set; }

        internal OblaLio.Commands.GeometryCommandOptions GetGeoOptions()
        {
            // The internal constructor takes Select before KeepCompositeFaceRelationships, so the
            // argument order differs from the property order.
            return new OblaLio.Commands.GeometryCommandOptions(KeepMirror,KeepLayoutSurfaces,Select,KeepCompositeFaceRelationships);
        }

    }
}
