using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Maintains the position and orientation of the coordinate system.
    /// </summary>
    public interface IMfgCurveTableRectangularCoordinateOrigin
    {
        /// <summary>
        /// Gets or sets the distance from the origin of the view's plane to the origin of this coordinate system along the x-axis.
        /// </summary>
        double ExtX { get; set; }

        /// <summary>
        /// Gets or sets the distance from the origin of the view's plane to the origin of this coordinate system along the y-axis.
        /// </summary>
        double ExtY { get; set; }

        /// <summary>
        /// Gets or sets the extention length.
        /// </summary>
        double AxisX { get; set; }

        /// <summary>
        /// Gets or sets the extention length.
        /// </summary>
        double AxisY { get; set; }

        /// <summary>
        /// Gets the Label of the X axis.
        /// </summary>
        IText LabelX { get; }

        /// <summary>
        ///  Gets the Label of the Y axis.
        /// </summary>
        IText LabelY { get; }

        /// <summary>
        /// Gets the extension line for x.
        /// </summary>
        LineSegment ExtXLine { get; }

        /// <summary>
        /// Gets the extension line for y.
        /// </summary>
        LineSegment ExtYLine { get; }

        /// <summary>
        ///  Gets the line for the X axis.
        /// </summary>
        LineSegment AxisXLine { get; }

        /// <summary>
        /// Gets the line for the Y axis.
        /// </summary>
        LineSegment AxisYLine { get; }

        /// <summary>
        /// Denotes that the labels for the x and y need to be re-created because the width of the label must be adjusted.
        /// </summary>
        void SetToRebuild();

        /// <summary>
        /// Method setting the secondary directions of a rectangular coordinate system to 
        /// default values.
        /// </summary>
        void SetDefaultDirections();
    }
}
