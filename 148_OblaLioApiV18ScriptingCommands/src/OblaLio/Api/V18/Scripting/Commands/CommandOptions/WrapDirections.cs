namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Determines the direction options for <see cref="WrapCommand"/>.
    /// </summary>
    public class WrapDirections
    {
        /// <summary>
        /// Determines the target point
        /// </summary>
        public Api.V18.Geometry.Point TargetPoint { get; set; }
        /// <summary>
        /// Determines the source point
        /// </summary>
        public Api.V18.Geometry.Point SourcePoint { get; set; }
        /// <summary>
        /// Determines the source direction
        /// </summary>
        public Api.V18.Geometry.Direction SourceDirection { get; set; }
        /// <summary>
        /// Determines the target direction
        /// </summary>
        public Api.V18.Geometry.Direction TargetDirection { get; set; }
        /// <summary>
        /// Determines the basePlane for the mapping.
        /// </summary>
        public Api.V18.Geometry.Plane BasePlane { get; set; }
    }
}
