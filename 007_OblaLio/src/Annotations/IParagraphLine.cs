using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Represents a paragraphline of runs.
    /// </summary>
    public interface IParagraphLine
    {
        /// <summary>
        /// Gets the position of the first run in the paragraph object's line.
        /// </summary>
        int FirstRunInLine { get; }
        /// <summary>
        /// Gets the position of the last run in the paragraph object's line.
        /// </summary>
        int LastRunInLine { get; }
        /// <summary>
        /// Gets the position of the character immediately preceding the paragraphline.
        /// </summary>
        int PositionBeforeLine { get; }
        /// <summary>
        /// Gets the position of the character immediately following the paragraphline.
        /// </summary>
        int PositionAfterLine { get; }
        /// <summary>
        /// Gets the offset from the maximun run baseline of the paragraphline to the paragraphline's Origin.
        /// </summary>
        double Ascent { get; }
        /// <summary>
        /// Gets the distance from the paragraph line's bottom bounding box to the paragraphline's origin.
        /// </summary>
        double Descent { get; }
        /// <summary>
        /// Gets the space between the paragraph line's top bounding box and the calculated maximum ascent plus leading.
        /// </summary>
        double Gap { get; }
        /// <summary>
        /// Gets the Origin of the paragraphline.
        /// </summary>
        Point3D Origin { get; }
        /// <summary>
        /// Gets the width of the paragraphline.
        /// </summary>
        double Width { get; }
        /// <summary>
        /// Gets the height of the paragraphline.
        /// </summary>
        double Height { get; }
        /// <summary>
        /// Gets the height of the underline in the paragraphline.
        /// </summary>
        double UnderlineHeight { get; }
        /// <summary>
        /// Gets the position of the underline in the paragraphline.
        /// </summary>
        double UnderlinePosition { get; }
        /// <summary>
        /// Gets the left indent of the paragraphline following indention and alignment which are used 
        /// in the initial layouting of the paragraph.
        /// </summary>
        double HorizontalAdjustment { get; }
        /// <summary>
        /// Gets the bidirectional line object for the line, or NULL for non-bidirectional lines.
        /// </summary>
        IBidirectionalLine BidirectionalLine { get; }
    }
}
