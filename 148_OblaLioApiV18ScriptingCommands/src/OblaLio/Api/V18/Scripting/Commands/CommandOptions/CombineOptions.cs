namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Base options shared by the commands that combine a target body with a cutting body.
    /// </summary>
    public abstract class CombineOptions
    {
        /// <summary>
        /// Gets or sets whether intersections are extended.
        /// </summary>
        public bool ExtendIntersections { get; set; }

        /// <summary>
        /// Creates the combine options.
        /// </summary>
        protected CombineOptions()
        {
        }
    }
}
