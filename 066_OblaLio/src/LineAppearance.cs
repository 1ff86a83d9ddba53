/*
 * Describes how a line is drawn: colour, width, a 16-bit on/off dash pattern with a scale, and a
 * display style, plus shared preset instances. Constructors chain down to the five-argument one,
 * which stores the width negated. GetDashStyle turns a pattern into the dash and gap lengths a
 * dashed pen needs. Only Color can change after construction, through its setter or SetColorAlpha.
 */
using System.Drawing;

namespace OblaLio
{
    public class LineAppearance
    {
        private Color color;
        /// <summary>
        /// This is settable even on the shared static presets, so changing it on a preset changes
        /// it for every user; copy the preset with the copy constructor first.
        /// </summary>
        public Color Color { get => color; set => color = value; }
        private float width;
        /// <summary>
        /// Returns the stored, negated width: a preset built with 1.5f reports -1.5f.
        /// </summary>
        public float Width { get { return width; } }
        private int pattern;
        public int Pattern { get { return pattern; } }
        private float patternScale;
        public float PatternScale { get { return patternScale; } }
        private DisplayStyle displayStyle;
        public DisplayStyle DisplayStyle { get { return displayStyle; } }

        /// <summary>
        /// Each preset is one shared instance. The pattern constants used here are declared further
        /// down, which works because const values are fixed at compile time. Presets built without
        /// a pattern are solid and drawn AlwaysOnTop.
        /// </summary>
        public static readonly LineAppearance NoteBorder = new LineAppearance(Color.Blue, 1f, dashedPattern, 3f);
        public static readonly LineAppearance NoteBorderSelected = new LineAppearance(Color.Aqua, 1.5f);
        public static readonly LineAppearance FirstNoteBorderSelected = new LineAppearance(Color.Blue, 1.5f);
        public static readonly LineAppearance RubberbandLine = new LineAppearance(Color.Empty, 2f);
        public static readonly LineAppearance ConstructionRubberbandLine = new LineAppearance(Color.Empty, .75f, unchecked((int)0xfcfcfcfc), 1f);
        public static readonly LineAppearance DimensionLineExtension = new LineAppearance(Color.FromArgb(150, Color.Black), 1, dottedPattern, 1);
        public static readonly LineAppearance DimensionLineExtension3D = new LineAppearance(Color.FromArgb(150, Color.Black), 2, dashedPattern, 1);
        public static readonly LineAppearance DimensionAngleExtension = new LineAppearance(Color.FromArgb(150, Color.Black), 1, dottedPattern, 1);
        public static readonly LineAppearance DimensionAngleBaselineExtension = new LineAppearance(Color.FromArgb(150, Color.Red), 1, dottedPattern, 1);
        public static readonly LineAppearance SketchGizmoAxisX = new LineAppearance(Color.FromArgb(255, Color.Red), 1, dottedPattern, 1);
        public static readonly LineAppearance SketchGizmoAxisY = new LineAppearance(Color.FromArgb(255, Color.Blue), 1, dottedPattern, 1);
        public static readonly LineAppearance SketchEllipseAxis = new LineAppearance(Color.FromArgb(150, Color.Black), 1, dottedPattern, 1);
        public static readonly LineAppearance SketchSweepArcTrack = new LineAppearance(Color.FromArgb(150, Color.Black), 1, dottedPattern, 1);
        public static readonly LineAppearance SketchGridCrossHair = new LineAppearance(Color.FromArgb(150, Color.Black), 1.5f);
        public static readonly LineAppearance DragRegionBoundary = new LineAppearance(Color.FromArgb(180, Color.Black), 1, dashedPattern, 1);
        public static readonly LineAppearance SnapExtensionLine = new LineAppearance(Color.FromArgb(200, Color.Black), 1, unchecked((int)0xbbbbbbbb), 1);
        public static readonly LineAppearance RotateTrack3D = new LineAppearance(Color.FromArgb(200, Color.Black), 1, unchecked((int)0xcccccccc), 2);
        public static readonly LineAppearance TranslateTrack3D = new LineAppearance(Color.FromArgb(200, Color.Black), 1, unchecked((int)0xcccccccc), 2);
        public static readonly LineAppearance CylinderAxis = new LineAppearance(Color.FromArgb(200, Color.Black), 1, centerlinePattern, 3);
        public static readonly LineAppearance MirrorPlaneBorder = new LineAppearance(Color.FromArgb(200, Color.Blue), 1, mirrorLinePattern, 3, DisplayStyle.Hidden);
        public static readonly LineAppearance ProjectedCurvePreview = new LineAppearance(Color.FromArgb(150, Color.Purple), 1);
        public static readonly LineAppearance EquationCurvePreview = new LineAppearance(Color.FromArgb(200, 240, 0, 240), 2.5f);
        public static readonly LineAppearance EquationCurveDarkBgPreview = new LineAppearance(Color.FromArgb(200, 240, 0, 240), 2.5f);
        public static readonly LineAppearance ProjectedCurvePreviewDisabled = new LineAppearance(Color.FromArgb(100, Color.Gray), 1);
        public static readonly LineAppearance DatumLine = new LineAppearance(Color.FromArgb(200, Color.Black), 1, centerlinePattern, 3, DisplayStyle.Hidden);
        public static readonly LineAppearance DatumLineHidden = new LineAppearance(Color.FromArgb(40, Color.Black), 1, centerlinePattern, 3, DisplayStyle.AlwaysOnTop);
        public static readonly LineAppearance TransientLineAppearance = new LineAppearance(Color.FromArgb(200, Color.Black), 1, centerlinePattern, 3, DisplayStyle.AlwaysOnTop);
        public static readonly LineAppearance TransientPlaneAppearance = new LineAppearance(Color.FromArgb(200, Color.Black), 1, dashedPattern, 3, DisplayStyle.AlwaysOnTop);
        public static readonly LineAppearance SheetMetalBendExtentLineInner = new LineAppearance(Color.FromArgb(150, Color.Black), 1, sheetMetalInnerDashedPattern, 3);
        public static readonly LineAppearance SheetMetalBendExtentLineOuter = new LineAppearance(Color.FromArgb(150, Color.Black), 1, sheetMetalOuterDashedPattern, 3);
        public static readonly LineAppearance FillPatternMarginLine = new LineAppearance(Color.FromArgb(200, Color.Red), 1, dashedPattern, 3);
        public static readonly LineAppearance TangentIndicator = new LineAppearance(Color.Empty, 1.5f);


        /// <summary>
        /// Reads bits 0 to 15 of pattern, lowest first, and returns one length per run of equal
        /// bits, where each length is the run length times step; reverse fills the array from its
        /// end. Patterns 0 and -1, or any whose low 16 bits are all equal, return [1], a solid
        /// line. Example: 0x00FF with step 2 has a run of eight ones and a run of eight zeros,
        /// giving [16, 16].
        /// </summary>
        public static float[] GetDashStyle(int pattern, float step, bool reverse)
        {
            const int bitCount = 16;
            string str = string.Empty;
            int numEntries = 1;      // first unit entry handles the first two bits in the pattern, 0 and 1

            if ((pattern != 0) && (pattern != -1))
            {
                for (int i = 0; i < bitCount; ++i)
                {
                    // str holds a '0' or '1' per bit, so str[i] is bit i, and a change from the
                    // previous bit starts a new entry.
                    str += string.Format("{0}", (pattern >> i) & 0x01);
                    if ((i > 0) && (str[i] != str[i - 1]))
                        ++numEntries;
                }
            }

            float[] ret = new float[numEntries];

            if (numEntries == 1)
            {
                // dashed lines require at least 2 values (length of dash and length of space), since a single value means no
                // dashes
                ret[0] = 1;
                return ret;
            }

            int index = reverse ? numEntries - 1 : 0;
            int dir = reverse ? -1 : 1;
            int i2;
            // Adds step to the current entry for bits 0 to 14 and moves to the next entry after
            // the last bit of each run; bit 15 is handled after the loop.
            for (i2 = 0; i2 < bitCount - 1; ++i2)
            {
                ret[index] += step;

                if (str[i2] != str[i2 + 1])
                {
                    index += dir;
                }
            }
            // i2 is 15 here. If bit 15 continues the run of bit 14, it still needs its own step.
            // If it starts a new one-bit run, that entry is still zero, and the check below gives
            // it one step: 0x7FFF with step 1 gives [15, 1].
            if (str[i2] == str[i2 - 1])
            {
                ret[index] += step;
            }

            // need an entry to always fill the final gap
            if (ret[index] == 0)
            {
                ret[index] = step;
            }
            return ret;
        }

        public static LineAppearance GetSelectionPickBox(Color color, float width)
        {
            return new LineAppearance(color, width);
        }

        /// <summary>
        /// Dashed form of the pick box; the dash scale grows with dpiScale, so a dpiScale of 1.5
        /// gives a scale of 3.
        /// </summary>
        public static LineAppearance GetSelectionPickBoxPartial(Color color, float width, float dpiScale)
        {
            return new LineAppearance(color, width, dashedPattern, 2f * dpiScale);
        }

        public static LineAppearance GetSelectionPickBoxBackground(Color color, float width)
        {
            return new LineAppearance(color, width);
        }

        /// <summary>
        /// Builds a solid line: UnitDashesPattern (-1) makes GetDashStyle return [1], and the
        /// display style defaults to AlwaysOnTop through the constructor chain.
        /// </summary>
        private LineAppearance(Color color, float width)
            : this(color, width, UnitDashesPattern, 1f)
        {
        }

        private const int UnitDashesPattern = -1;
        private const float UnitDashesPatternScale = 1f;
        private const int dottedPattern = 0x11111111;
        private const int dashedPattern = 0x33333333;
        private const int centerlinePattern = 0x5f5f5f5f;
        private const int mirrorLinePattern = 0x5f5f5f5f;
        private const int pickboxPartialPattern = 0x33333333;
        private const int sheetMetalInnerDashedPattern = 0x77777777;
        private const int sheetMetalOuterDashedPattern = 0x3F3F3F3F;

        public LineAppearance(Color color, float width, int pattern, float patternScale)
            : this(color, width, pattern, patternScale, DisplayStyle.AlwaysOnTop)
        {
        }

        /// <summary>
        /// Copies the fields directly, so the width stays negated once instead of being negated
        /// again as the five-argument constructor would do.
        /// </summary>
        public LineAppearance(LineAppearance other)
        {
            this.color = other.color;
            this.width = other.width;
            this.pattern = other.pattern;
            this.patternScale = other.patternScale;
            this.displayStyle = other.displayStyle;
        }

        /// <summary>
        /// Every constructor but the copy constructor ends here. Because of the negation below, a
        /// caller passing 2 gets Width -2, and a caller passing an already negative width gets a
        /// positive one.
        /// </summary>
        public LineAppearance(Color color, float width, int pattern, float patternScale, DisplayStyle displayStyle)
        {
            this.color = color;
            // use negative to disable depth butter
            this.width = -width;
            this.pattern = pattern;
            this.patternScale = patternScale;
            this.displayStyle = displayStyle;
        }

        /// <summary>
        /// Keeps the RGB channels and replaces alpha; Color.FromArgb throws ArgumentException for
        /// an alpha outside 0 to 255. On a shared preset the change affects every user.
        /// </summary>
        public void SetColorAlpha(int alpha)
        {
            this.color = Color.FromArgb(alpha, this.color);
        }
    }
}
