/*
 * Holds the scripting settings for the loft command, with every blend and guide flag starting off
 * and the extrude type starting at None.
 */
#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for Loft command
    /// </summary>
    public class LoftOptions
    {

        /// <inheritdoc cref="Document.LoftOptions.ExtrudeType"/>
        public ExtrudeType ExtrudeType { get; set; }

        /// <inheritdoc cref="Document.LoftOptions.GeometryCommandOptions"/>
        public GeometryCommandOptions GeometryCommandOptions { get; set; }

        /// <inheritdoc cref="Document.LoftOptions.PeriodicBlend"/>
        public bool PeriodicBlend { get; set; }

        /// <inheritdoc cref="Document.LoftOptions.RotationalBlend"/>
        public bool RotationalBlend { get; set; }

        /// <inheritdoc cref="Document.LoftOptions.ClockIt"/>
        public bool ClockIt { get; set; }

        /// <inheritdoc cref="Document.LoftOptions.SheetMetalBlend"/>
        public bool SheetMetalBlend { get; set; }

        /// <inheritdoc cref="Document.LoftOptions.IsRuled"/>
        public bool IsRuled { get; set; }

        /// <inheritdoc cref="Document.LoftOptions.IsLocalGuide"/>
        public bool IsLocalGuide { get; set; }

        /// <summary>
        /// Create an instance of LoftOptions
        /// </summary>
        public LoftOptions()
        {
            // Each LoftOptions gets its own GeometryCommandOptions built with true, so changing
            // the nested options of one loft leaves other instances untouched; the property can
            // still be replaced, including with null.
            GeometryCommandOptions = new GeometryCommandOptions(true);
            PeriodicBlend = false;
            RotationalBlend = false;
            ClockIt = false;
            SheetMetalBlend = false;
            // IsRuled and IsLocalGuide are set explicitly even though false is already the
            // language default for bool.
            IsRuled = false;
            IsLocalGuide = false;
            ExtrudeType = CommandOptions.ExtrudeType.None;
        }
    }
}
