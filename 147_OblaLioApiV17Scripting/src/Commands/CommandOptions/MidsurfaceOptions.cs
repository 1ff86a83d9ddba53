namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Exposes options for the <see cref="MidsurfaceCommand"/>
    /// </summary>
    public class MidsurfaceOptions
    {
        /// <summary>
        /// Whether to allow non-ruled faces. Defaults to false.
        /// </summary>
        public bool AllowNonManifold { get; set; }
        /// <summary>
        /// Extends surfaces to make them more rule-able. Defaults to true.
        /// </summary>
        public bool ExtendSurfaces { get; set; }
        /// <summary>
        /// Trims surfaces where surfaces cross. Defaults to false.
        /// </summary>
        public bool TrimSurfaces { get; set; }
        /// <summary>
        /// Determines whether to create the resulting geometry at the level of the selected faces or in the context component. Defaults to <see cref="CommandOptions.CreationLocation.ActiveComponent"/>.
        /// </summary>
        public CreationLocation CreationLocation { get; set; }
        /// <summary>
        /// Whether to group the midsurface into a group. Defaults to true.
        /// </summary>
        public bool Group { get; set; }
        /// <summary>
        /// Creates and initializes a new MidsurfaceOptions with defaults. 
        /// </summary>
        public MidsurfaceOptions()
        {
            // This property is described as allowing non-ruled faces, while the name speaks of
            // manifold.
            AllowNonManifold = false;
            ExtendSurfaces = true;
            TrimSurfaces = false;
            // ActiveComponent places the result in the context component, not beside the selected
            // faces.
            CreationLocation = CreationLocation.ActiveComponent;
            Group = true;
        }
    }
}
