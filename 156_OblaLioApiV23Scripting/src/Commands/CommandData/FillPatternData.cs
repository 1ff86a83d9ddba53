using OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Commands.CommandData
{
    /// <summary>
    /// The data describing the current state of PMC
    /// </summary>
    public class FillPatternData : CommandDataBase
    {
        /// <summary>The direction of the lines within the pattern</summary>
        public ISelection LinearDirection { get; set; }

        /// <summary>The fill pattern</summary>
        public FillPatternType FillPatternType { get; set; }

        /// <summary>The spacing (distance between parallel lines) in X direction.</summary>
        public double XSpacing { get; set; }

        /// <summary>The spacing (distance between parallel lines) in Y direction.</summary>
        public double YSpacing { get; set; }

        /// <summary>The margin</summary>
        public double Margin { get; set; }

        /// <summary>The according X offset in row</summary>
        public double RowXOffset { get; set; }

        /// <summary>The according Y offset in row</summary>
        public double RowYOffset { get; set; }

        /// <summary>The according X offset in column</summary>
        public double ColumnXOffset { get; set; }

        /// <summary>The according Y offset in column</summary>
        public double ColumnYOffset { get; set; }
    }
}
