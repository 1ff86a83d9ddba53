using OblaLio.Api.V18.Scripting.Selection;

namespace OblaLio.Api.V18.Scripting.Commands.CommandData
{
    /// <summary>
    /// A container for a Fill Pattern
    /// </summary>
    public class FillPatternData : CommandDataBase
    {
        /// <summary>
        /// Some linear direction selection
        /// </summary>
        public ISelection LinearDirection { get; set; }

        /// <summary>
        /// The type of the fill pattern
        /// </summary>
        /// <remarks>
        /// 0=Grid,
        /// 1=Offset
        /// 2=Skewed
        /// </remarks>
        public FillPatternType FillPatternType { get; set; } 

        /// <summary>
        /// The distance between the patterns along the X axis defined above
        /// </summary>
        public double XSpacing { get; set; }
        
        
        /// <summary>
        /// The distance between patterns along the y axis defined above
        /// </summary>
        public double YSpacing { get; set; }

        /// <summary>
        /// The margin on the body to apply the pattern
        /// </summary>
        public double Margin { get; set; }

        /// <summary>
        /// Row Offset along the Xdirection
        /// </summary>
        public double RowXOffset { get; set; }

        /// <summary>
        /// Row Offset along the Ydirection
        /// </summary>
        public double RowYOffset { get; set; }

        /// <summary>
        /// Column Offset along the Xdirection
        /// </summary>
        public double ColumnXOffset { get; set; }

        /// <summary>
        /// Column Offset along the Ydirection
        /// </summary>
        public double ColumnYOffset { get; set; }
    }
}
