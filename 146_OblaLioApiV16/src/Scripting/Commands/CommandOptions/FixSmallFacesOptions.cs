using OblaLio.Commands;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for fixing small faces.
    /// </summary>
    public class FixSmallFacesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Constructs FixSmallFacesOptions object.
        /// </summary>
        public FixSmallFacesOptions()
        {
            // Both limits start from FixSmallFacesCommand's defaults. Being nullable, they can be
            // cleared to null afterwards.
            Area = FixSmallFacesCommand.DefaultMaxArea;
            Width = FixSmallFacesCommand.DefaultMaxWidth;
        }

        /// <summary>
        /// Maximum area.
        /// </summary>
        public double? Area { get; set; }

        /// <summary>
        /// Maximum width.
        /// </summary>
        public double? Width { get; set; }
    }
}
