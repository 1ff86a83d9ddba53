/*
 * Holds the pixel spacing used to draw dimensions. ExtensionLine works out three points by moving
 * a given point along a direction. DimensionAppearance offers three presets for length, radius and
 * angle dimensions, built once in the static constructor. The Length, Radius and Angle getters
 * return those same shared objects, and ExtensionPixelLength and
 * SingleEndedDimensionLinePixelLength have setters, so a change made through a getter is seen by
 * every later reader of that preset. The copy constructor gives a separate instance that can be
 * changed alone. DimensionInformation only carries a text rectangle.
 */
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Immutable, and all three points lie on one line through the given point along dir.
    /// </summary>
    internal struct ExtensionLine
    {
        private readonly Point3D start;
        private readonly Point3D end;
        private readonly Point3D linePosition;            

        /// <summary>
        /// Each point is point plus a multiple of dir: start at offset, line position at
        /// lineOffset, end at offset + length. With the length preset (8, 24, 24), start is 8
        /// along, line position 24 and end 32. lineOffset is not tied to the other two, so the line
        /// position can fall outside start..end.
        /// </summary>
        public ExtensionLine(OblaLio.Geometry.Point3D point, OblaLio.Geometry.Direction dir, double length, double offset, double lineOffset)
        {
            this.start = point + offset * dir;
            this.linePosition = point + lineOffset * dir;
            this.end = point + (offset + length) * dir;
        }

        public Point3D Start
        {
            get
            {
                return this.start;
            }
        }

        public Point3D LinePosition
        {
            get
            {
                return this.linePosition;
            }
        }

        public Point3D End
        {
            get
            {
                return this.end;
            }
        }
    }

    /// <summary>
    /// Determines how and where to delineate a dimension.
    /// </summary>
    public class DimensionAppearance
    {
        /// <summary>
        /// Only the static constructor and the copy constructor assign these, apart from the two
        /// properties that have setters.
        /// </summary>
        private int extensionPixelOffset;
        private int extensionPixelLength;
        private int extensionPixelLineOffset;
        private int textPixelOffset;
        private int singleEndedDimensionLinePixelLength;

        /// <summary>
        /// Only the copy constructor assigns these, so the three presets keep the default
        /// DimensionEndShape value.
        /// </summary>
        private readonly DimensionEndShape startPointShape;
        private readonly DimensionEndShape endPointShape;

        private static readonly DimensionAppearance sketchLengthAppearance;
        private static readonly DimensionAppearance sketchRadiusAppearance;
        private static readonly DimensionAppearance sketchAngleAppearance;

        /// <summary>
        /// Each preset starts from the private constructor, with every field zero, and gets its
        /// values here. Radius uses offset 0, so its extension line starts at the point itself.
        /// Angle uses length 0 with line offset 50, so start and end meet at 8 while the line
        /// position sits at 50.
        /// </summary>
        static DimensionAppearance()
        {
            #region Sketch Length Dimensions
            sketchLengthAppearance = new DimensionAppearance();
            sketchLengthAppearance.extensionPixelOffset = 8;
            sketchLengthAppearance.extensionPixelLength = 24;
            sketchLengthAppearance.extensionPixelLineOffset = 24;
            sketchLengthAppearance.textPixelOffset = 24;
            sketchLengthAppearance.singleEndedDimensionLinePixelLength = 20;
            #endregion

            #region Radius Dimensions
            sketchRadiusAppearance = new DimensionAppearance();
            sketchRadiusAppearance.extensionPixelOffset = 0;
            sketchRadiusAppearance.extensionPixelLength = 40;
            sketchRadiusAppearance.extensionPixelLineOffset = 40;
            sketchRadiusAppearance.textPixelOffset = 40;
            sketchRadiusAppearance.singleEndedDimensionLinePixelLength = 60;
            #endregion

            #region Angle Dimensions
            sketchAngleAppearance = new DimensionAppearance();
            sketchAngleAppearance.extensionPixelOffset = 8;
            sketchAngleAppearance.extensionPixelLength = 0;
            sketchAngleAppearance.extensionPixelLineOffset = 50;
            sketchAngleAppearance.textPixelOffset = 24;
            sketchAngleAppearance.singleEndedDimensionLinePixelLength = 20;
            #endregion
        }

        
        /// <summary>
        /// Both presets and copies get 6 and 12 here. In the copy constructor these initializers
        /// run first, and its body then overwrites them with the source's values.
        /// </summary>
        private readonly int arrowPixelWidth = 6;
        private readonly int arrowPixelLength = 12;

        /// <summary>
        /// Private, so new instances from outside can come only through the copy constructor.
        /// </summary>
        private DimensionAppearance()
        {
        }

        /// <summary>
        /// Copies every field. The other argument must not be null.
        /// </summary>
        public DimensionAppearance(DimensionAppearance other)
        {
            this.extensionPixelOffset = other.extensionPixelOffset;
            this.extensionPixelLength = other.extensionPixelLength;
            this.extensionPixelLineOffset = other.extensionPixelLineOffset;
            this.arrowPixelWidth = other.arrowPixelWidth;
            this.arrowPixelLength = other.arrowPixelLength;
            this.textPixelOffset = other.textPixelOffset;
            this.singleEndedDimensionLinePixelLength = other.singleEndedDimensionLinePixelLength;
            this.startPointShape = other.startPointShape;
            this.endPointShape = other.endPointShape;
        }

        /// <summary>
        /// Returns the shared preset, not a copy; clone it with the copy constructor before
        /// changing it.
        /// </summary>
        public static DimensionAppearance Length
        {
            get
            {
                return DimensionAppearance.sketchLengthAppearance;
            }
        }

        public static DimensionAppearance Radius
        {
            get
            {
                return DimensionAppearance.sketchRadiusAppearance;
            }
        }

        public static DimensionAppearance Angle
        {
            get
            {
                return DimensionAppearance.sketchAngleAppearance;
            }
        }

        /// <summary>
        /// The space off from the measured item where extension lines start.
        /// </summary>
        public int ExtensionPixelOffset
        {
            get { return this.extensionPixelOffset; }
        }

        /// <summary>
        /// The length of each extension line in pixels
        /// </summary>
        public int ExtensionPixelLength
        {
            get { return this.extensionPixelLength; }
            // The setter changes the instance it is called on. On a preset that is the shared
            // object.
            set { this.extensionPixelLength = value; }
        }

        /// <summary>
        /// The offset from the dimensioned object where the dimension line is drawn out.
        /// </summary>
        public int ExtensionPixelLineOffset
        {
            get { return this.extensionPixelLineOffset; }
        }

        /// <summary>
        /// The width in pixels of the dimension arrow
        /// </summary>
        public int ArrowPixelWidth
        {
            get { return this.arrowPixelWidth; }
        }

        /// <summary>
        /// The length of the dimension arrow
        /// </summary>
        public int ArrowPixelLength
        {
            get { return this.arrowPixelLength; }
        }

        public int TextPixelOffset
        {
            get { return this.textPixelOffset; }
        }

        /// <summary>
        /// This is the other settable property. The presets hold 20, 60 and 20.
        /// </summary>
        public int SingleEndedDimensionLinePixelLength
        {
            get { return this.singleEndedDimensionLinePixelLength; }
            set { this.singleEndedDimensionLinePixelLength = value; }
        }

        public DimensionEndShape StartPointShape
        {
            get { return this.startPointShape; }
        }

        public DimensionEndShape EndPointShape
        {
            get { return this.endPointShape; }
        }
    }

    
    /// <summary>
    /// Represents the drawing info for a dimension object
    /// </summary>
    public class DimensionInformation
    {
        /// <summary>
        /// Rectangle is a value type, so this field holds its own copy. The class never changes it
        /// after construction.
        /// </summary>
        private readonly System.Drawing.Rectangle textLocation;

        public DimensionInformation(System.Drawing.Rectangle textLocation)
        {
            this.textLocation = textLocation;
        }

        public System.Drawing.Rectangle TextLocation
        {
            get { return this.textLocation; }
        }
    }
}
