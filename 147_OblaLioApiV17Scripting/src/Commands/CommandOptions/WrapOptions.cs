namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Exposes options used by <see cref="WrapCommand"/>.
    /// </summary>
    public class WrapOptions
    {
        /// <summary>
        /// Do extrude the result.
        /// </summary>
        public bool Extrude { get; set; }
        /// <summary>
        /// Do imprint the result.
        /// </summary>
        public bool Imprint { get; set; }
        /// <summary>
        /// Creates and initialized a new WrapOptions with defaults.
        /// </summary>
        public WrapOptions()
        {
            // Wrap extrudes by default and does not imprint.
            Extrude = true;
            Imprint = false;
        }
    }
    /// <summary>
    /// Determines the direction options for <see cref="WrapCommand"/>.
    /// </summary>
    public class WrapDirections
    {
        /// <summary>
        /// Determines the target point
        /// </summary>
        public Api.V17.Geometry.Point TargetPoint { get; set; }
        /// <summary>
        /// Determines the source point
        /// </summary>
        public Api.V17.Geometry.Point SourcePoint { get; set; }
        /// <summary>
        /// Determines the source direction
        /// </summary>
        public Api.V17.Geometry.Direction SourceDirection { get; set; }
        /// <summary>
        /// Determines the target direction
        /// </summary>
        public Api.V17.Geometry.Direction TargetDirection { get; set; }
        /// <summary>
        /// Determines the basePlane for the mapping.
        /// </summary>
        public Api.V17.Geometry.Plane BasePlane { get; set; }
    }
}
