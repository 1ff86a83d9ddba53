namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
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
}
