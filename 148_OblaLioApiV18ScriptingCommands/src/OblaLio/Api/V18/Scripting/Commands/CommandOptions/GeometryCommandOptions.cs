namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options common to the geometry commands: which relationships are kept and whether the
    /// result is selected.
    /// </summary>
    public class GeometryCommandOptions
    {
        /// <summary>
        /// GeometryCommandOptions constructor: mirror and composite face relationships kept, layout
        /// surfaces not kept, the result not selected.
        /// </summary>
        public GeometryCommandOptions()
        {
            KeepMirror = true;
            KeepLayoutSurfaces = false;
            KeepCompositeFaceRelationships = true;
            Select = false;
        }

        /// <summary>
        /// Every option set to value.
        /// </summary>
        internal GeometryCommandOptions(bool value)
        {
            KeepMirror = value;
            KeepLayoutSurfaces = value;
            KeepCompositeFaceRelationships = value;
            Select = value;
        }

        /// <summary>
        /// Keep mirror relationships
        /// </summary>
        public bool KeepMirror { get; set; }

        /// <summary>
        /// Keep layout surfaces
        /// </summary>
        public bool KeepLayoutSurfaces { get; set; }

        /// <summary>
        /// Keep composite face relationships
        /// </summary>
        public bool KeepCompositeFaceRelationships { get; set; }

        /// <summary>
        /// Select the result
        /// </summary>
        public bool Select { get; set; }

        /// <summary>
        /// The command's geometry options.
        /// </summary>
        internal OblaLio.Commands.GeometryCommandOptions GetGeoOptions()
        {
            return new OblaLio.Commands.GeometryCommandOptions(KeepMirror, KeepLayoutSurfaces, Select, KeepCompositeFaceRelationships);
        }
    }
}
