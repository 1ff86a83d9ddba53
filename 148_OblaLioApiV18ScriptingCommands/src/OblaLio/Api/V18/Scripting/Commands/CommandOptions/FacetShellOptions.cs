namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    using OblaLio.Api.V18.Scripting.Selection;

    /// <summary>
    /// Options for the shell command, which shells a mesh with optional infill. The default
    /// thicknesses are in metres.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetShellOptions
    {
        /// <summary>
        /// 1.0e-3 is 1 mm, 1.0e-4 is 0.1 mm, and the 1.0e-3 increment is 1 mm.
        /// </summary>
        internal static double DefaultThickness = 1.0e-3;
        internal static double DefaultInFillThickness = 1.0e-4;
        internal static double DefaultInFillIncrement = 1.0e-3;

        /// <summary>
        /// Gets or sets the shell thickness.
        /// </summary>
        /// <value>The shell thickness.</value>
        public double Thickness { get; set; }
        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        /// <value>The direction.</value>
        public ThickenDirection Direction { get; set; }
        /// <summary>
        /// Gets or sets the infill increment.
        /// </summary>
        /// <value>The infill increment.</value>
        public double InfillIncrement { get; set; }
        /// <summary>
        /// Gets or sets the infill thickness.
        /// </summary>
        /// <value>The infill thickness.</value>
        public double InfillThickness { get; set; }
        /// <summary>
        /// Gets or sets the type of infill.
        /// </summary>
        /// <value>The type of the infill.</value>
        public MeshInfillType InfillType { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [keep original steps].
        /// </summary>
        /// <value><c>true</c> if [keep original steps]; otherwise, <c>false</c>.</value>
        public bool KeepOriginal { get; set; }
        /// <summary>
        /// Gets or sets the custom pattern.
        /// </summary>
        /// <value>The custom pattern.</value>
        public ISelection CustomPattern { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [scale to fit].
        /// </summary>
        /// <value><c>true</c> if [scale to fit]; otherwise, <c>false</c>.</value>
        public bool ScaleToFit { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FacetShellOptions"/> class.
        /// </summary>
        public FacetShellOptions()
        {
            this.Thickness = DefaultThickness;
            this.Direction = ThickenDirection.Inward;
            this.InfillIncrement = DefaultInFillIncrement;
            this.InfillThickness = DefaultInFillThickness;
            this.KeepOriginal = false;
            // A null CustomPattern means no custom selection has been given. InfillType is left at
            // the enum's zero value.
            this.CustomPattern = null;
            this.ScaleToFit = false;
        }
    }
}
