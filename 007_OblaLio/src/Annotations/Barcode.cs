/*
 * Builds a barcode annotation from a type, a size, data and properties by handing them to one of
 * the statically registered generators, which return bars, polylines, text anchors and check
 * digits. The constructors first settle the size and properties, then either generate geometry or
 * reuse another instance's arrays when nothing they treat as affecting the geometry has changed,
 * which is the type, data, properties, generator and aspect ratio. Glyphs, placed texts, the
 * module width and the resolved generator are caches built lazily from the stored geometry, so
 * they can be rebuilt after deserialization. When generation fails, a hollow rectangular
 * placeholder frame is produced instead. The nested ContourMerger can fuse bars and polylines that
 * touch along whole edges into shared outlines.
 */
using OblaLio.Fonts;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Annotations
{
    [Serializable]
    public class Barcode : IBarcode
    {
        protected Barcode() { }
        /// <summary>
        /// Builds a fresh barcode. The fields are assigned in dependency order: Type comes first
        /// because the generator lookup and MakeBarcodeProperties both match on it. Properties come
        /// before HeightToWidthRatio because DataMatrix reads its symbol size from them. The final
        /// size is settled before GenerateBarcode, which reads Width and Height through this
        /// instance.
        /// </summary>
        protected Barcode(BarcodeType type, double width, double height, string data = null, IBarcodeProperties barcodeProperties = null, string generatorName = null)
        {
            this.type = type;
            // When no name is passed, Generator is resolved here while the generatorName field is
            // still null, so SetGenerator picks the first registered generator that supports Type,
            // and its name is stored for later resolution.
            this.generatorName = generatorName ?? Generator.Name;
            this.width = width;
            this.height = height;
            // A null data string is replaced with the chosen generator's default sample for this
            // type.
            this.data = data ?? DefaultData;
            this.barcodeProperties = MakeBarcodeProperties(barcodeProperties);

            // For types with a fixed aspect ratio the height wins. For DataMatrix 8x18 the ratio
            // is 8/18, so a requested height of 10 forces the width to 22.5, whatever width was
            // passed.
            if (HeightToWidthRatio.HasValue)
            {
                this.width = this.height / HeightToWidthRatio.Value;
            }

            // Both dimensions are clamped to the same lower bound of 0.0001, so the Width / Height
            // ratios used in generation, ModuleWidth and the placeholder frame always have a
            // positive divisor.
            if (this.width < minBarcodeHeight)
            {
                this.width = minBarcodeHeight;
            }

            if (this.height < minBarcodeHeight)
            {
                this.height = minBarcodeHeight;
            }

            // The out arguments write straight into the readonly geometry fields, which C# allows
            // only inside a constructor. GenerateBarcode also records the error code and builds
            // the glyph.
            GenerateBarcode(out bars, out polylines, out barcodeTexts, out checkDigits);
        }

        /// <summary>
        /// Builds a variant of other, using each argument that is not null in place of the matching
        /// value of other. other must be a Barcode and not just an IBarcode, because its private
        /// geometry and text fields are read directly. The second Argument.IsNotNull call rejects
        /// other implementations of IBarcode.
        /// </summary>
        protected Barcode(IBarcode other, BarcodeType? type = null, double? width = null, double? height = null, string data = null, IBarcodeProperties barcodeProperties = null, string generatorName = null)
        {
            Argument.IsNotNull(nameof(other), other);

            Barcode otherBarcode = other as Barcode;
            Argument.IsNotNull(nameof(otherBarcode), otherBarcode);

            this.type = type ?? other.Type;
            this.generatorName = generatorName ?? otherBarcode.Generator.Name;
            this.width = width ?? other.Width;
            this.height = height ?? other.Height;
            this.data = data ?? other.Data;
            this.barcodeProperties = MakeBarcodeProperties(barcodeProperties ?? other.Properties);

            // With a fixed ratio, passing only a width derives the height. In every other case,
            // including when both are passed, the height wins. For a QR code with ratio 1,
            // Copy(width: 5) yields a 5 by 5 barcode.
            if (HeightToWidthRatio.HasValue)
            {
                if (width.HasValue && !height.HasValue)
                {
                    this.height = this.width * HeightToWidthRatio.Value;
                }
                else
                {
                    this.width = this.height / HeightToWidthRatio.Value;
                }
            }

            // When the resolved generator reports itself invalid, the new data and properties
            // cannot be rendered, so they are reverted to other's and only the size changes.
            if (!IsGeneratorValid)
            {
                this.data = other.Data;
                this.barcodeProperties = MakeBarcodeProperties(other.Properties);

                // A resize with a free aspect ratio keeps other's proportions. One given dimension
                // derives the other, and if both are given the height is kept. Example: other is
                // 20 wide and 10 high, so the aspect is 0.5, and a new width of 40 gives a height
                // of 20.
                if ((width != null || height != null) && !HeightToWidthRatio.HasValue)
                {
                    double aspectRatio = other.Height / other.Width;

                    if (height == null)
                    {
                        this.height = this.width * aspectRatio;
                    }
                    else
                    {
                        this.width = this.height / aspectRatio;
                    }

                    // Calling Texts first makes other fill its texts field if it is still empty,
                    // so the loop below can read that field directly.
                    if (otherBarcode.Texts.Any())
                    {
                        double scale = this.height / other.Height;
                        texts = new List<IText>();

                        foreach (IText text in otherBarcode.texts)
                        {
                            IText newText = text.CloneText();
                            // Each text keeps its width and Y, but its horizontal centre is scaled
                            // by the height ratio, which equals the width ratio here. Example:
                            // origin X 2 and width 4 put the centre at 4; doubling the height
                            // moves the centre to 8 and the origin to 6.
                            newText.Origin = new Point3D((newText.Origin.X + newText.Width / 2.0) * scale - newText.Width / 2.0, newText.Origin.Y, 0.0);
                            texts.Add(newText);
                        }
                    }
                }
            }

            if (this.width < minBarcodeHeight)
            {
                this.width = minBarcodeHeight;
            }

            if (this.height < minBarcodeHeight)
            {
                this.height = minBarcodeHeight;
            }

            // Reuse needs the same type, data, generator name and aspect ratio, and the very same
            // properties instance, because the object cast makes that a reference comparison.
            // MakeBarcodeProperties hands back the passed instance when its class already fits, so
            // a plain resize of other that keeps the aspect ratio qualifies.
            if (Type == other.Type &&
                this.data == other.Data &&
                (object)this.barcodeProperties == other.Properties &&
                this.generatorName == otherBarcode.Generator.Name &&
                Accuracy.EqualDoubles(Width / Height, other.Width / other.Height))
            {
                // The arrays and the glyph are shared with other by reference, not copied.
                // glyphWithMergedContours and moduleWidth are not taken over and are rebuilt
                // lazily on first use.
                bars = otherBarcode.bars;
                polylines = otherBarcode.polylines;
                barcodeTexts = otherBarcode.barcodeTexts;
                checkDigits = otherBarcode.checkDigits;
                glyph = otherBarcode.glyph;

                // Texts repositioned above are kept; otherwise other's list is shared as it is.
                if (texts == null)
                {
                    texts = otherBarcode.texts;
                }
            }
            else
            {
                GenerateBarcode(out bars, out polylines, out barcodeTexts, out checkDigits);
            }
        }

        /// <summary>
        /// Public entry point for a new barcode, since the constructors are protected.
        /// </summary>
        public static IBarcode MakeBarcode(BarcodeType type, double width, double height, string data = null, IBarcodeProperties barcodeProperties = null, string generatorName = null)
        {
            return new Barcode(type, width, height, data, barcodeProperties, generatorName);
        }

        /// <summary>
        /// Makes a barcode of the given type patterned on other. If the new instance has no valid
        /// generator, it is discarded and replaced by a copy of other with the size, data and
        /// properties overrides and a null generator name, so the generator is chosen again.
        /// </summary>
        public static IBarcode MakeBarcode(BarcodeType type, IBarcode other, double? width = null, double? height = null, string data = null, IBarcodeProperties barcodeProperties = null, string generatorName = null)
        {
            IBarcode aSameBarcode = new Barcode(other, type, width, height, data, barcodeProperties, generatorName);

            // if any barcode SDK or fonts are missed
            if (!aSameBarcode.IsGeneratorValid)
            {
                // Copy keeps other's type, so in this case the result can differ from the
                // requested type.
                aSameBarcode = other.Copy(width, height, data, barcodeProperties, null);
            }
            return aSameBarcode;
        }

        /// <summary>
        /// Yields the union of types from all registered generators, collected once by the static
        /// constructor, without handing out the list itself.
        /// </summary>
        public static IEnumerable<BarcodeType> SupportedBarcodes
        {
            get
            {
                foreach (var type in supportedBarcodes)
                {
                    yield return type;
                }
            }
        }

        /// <summary>
        /// A type with no entry gives an empty sequence rather than an error.
        /// </summary>
        public static IEnumerable<CheckDigitMethod> SupportedCheckDigitMethods(BarcodeType type)
        {
            if (supportedCheckDigitMethods.TryGetValue(type, out List<CheckDigitMethod> result))
            {
                foreach (var check in result)
                {
                    yield return check;
                }
            }
        }

        /// <summary>
        /// Every check-digit method that any type supports, each listed once and sorted by the
        /// static constructor.
        /// </summary>
        public static IEnumerable<CheckDigitMethod> AllSupportedCheckDigitMethods
        {
            get
            {
                foreach (var i in allSupportedCheckDigitMethods)
                {
                    yield return i;
                }
            }
        }

        public BarcodeType Type
        {
            get { return type; }
        }

        /// <summary>
        /// Gives height divided by width for types whose shape is fixed, and null for all others,
        /// whose size is then free.
        /// </summary>
        public double? HeightToWidthRatio
        {
            get
            {
                if (Type == BarcodeType.DataMatrix)
                {
                    // The cast expects the DataMatrix properties object that MakeBarcodeProperties
                    // creates for this type.
                    IDatamatrixBarcodeProperties properties = Properties as IDatamatrixBarcodeProperties;

                    switch (properties.Size)
                    {
                        // Each named rectangular size returns its first dimension over its second,
                        // for example 8/18, about 0.444, for 8x18.
                        case DataMatrixSize.RectangularSymbol_8x18:
                            return 8.0 / 18.0;
                        case DataMatrixSize.RectangularSymbol_8x32:
                            return 8.0 / 32.0;
                        case DataMatrixSize.RectangularSymbol_12x26:
                            return 12.0 / 26.0;
                        case DataMatrixSize.RectangularSymbol_12x36:
                            return 12.0 / 36.0;
                        case DataMatrixSize.RectangularSymbol_16x36:
                            return 16.0 / 36.0;
                        case DataMatrixSize.RectangularSymbol_16x48:
                            return 16.0 / 48.0;
                        case DataMatrixSize.RectangularExtensionSymbol_8x48:
                            return 8.0 / 48.0;
                        case DataMatrixSize.RectangularExtensionSymbol_8x64:
                            return 8.0 / 64.0;
                        case DataMatrixSize.RectangularExtensionSymbol_12x64:
                            return 12.0 / 64.0;
                        case DataMatrixSize.RectangularExtensionSymbol_16x64:
                            return 16.0 / 64.0;
                        case DataMatrixSize.RectangularExtensionSymbol_24x32:
                            return 24.0 / 32.0;
                        case DataMatrixSize.RectangularExtensionSymbol_24x36:
                            return 24.0 / 36.0;
                        case DataMatrixSize.RectangularExtensionSymbol_24x48:
                            return 24.0 / 48.0;
                        case DataMatrixSize.RectangularExtensionSymbol_24x64:
                            return 24.0 / 64.0;
                        case DataMatrixSize.RectangularExtensionSymbol_26x32:
                            return 26.0 / 32.0;
                        case DataMatrixSize.RectangularExtensionSymbol_26x40:
                            return 26.0 / 40.0;
                        case DataMatrixSize.RectangularExtensionSymbol_26x48:
                            return 26.0 / 48.0;
                        case DataMatrixSize.RectangularExtensionSymbol_26x64:
                            return 26.0 / 64.0;
                        default:
                            // For any other size, a rectangular symbol asks the generator for its
                            // computed height and width, so 16 by 48 would give 1/3. Square
                            // symbols, or a failed lookup, give 1.
                            if (properties.Rectangular &&
                                Generator.Get2DBarcodeSize(this, out int height, out int width))
                            {
                                return (double)height / (double)width;
                            }

                            return 1.0;
                    }
                }
                else if (Type == BarcodeType.QRCode || Type == BarcodeType.Aztec)
                {
                    // QR codes and Aztec symbols are treated as square.
                    return 1.0;
                }

                return null;
            }
        }

        public IBarcodeProperties Properties
        {
            get { return barcodeProperties; }
        }

        public string Data
        {
            get { return data; }
        }

        public string CheckDigits
        {
            // Never returns null, so callers can use the string directly.
            get { return checkDigits ?? string.Empty; }
        }

        public bool IsDataValid
        {
            get { return false; }
        }

        public double Width
        {
            get { return width; }
        }

        public double Height
        {
            get { return height; }
        }

        /// <summary>
        /// Yields nothing when the bars array is null, and never exposes the array itself.
        /// </summary>
        public IEnumerable<BarcodeBar> Bars
        {
            get
            {
                if (bars == null)
                {
                    yield break;
                }

                foreach (var bar in bars)
                {
                    yield return bar;
                }
            }
        }

        public IEnumerable<BarcodePolyline> Polylines
        {
            get
            {
                if (polylines == null)
                {
                    yield break;
                }

                foreach (var polyline in polylines)
                {
                    yield return polyline;
                }
            }
        }

        /// <summary>
        /// Usually filled by GenerateBarcode or taken from the source barcode. It is rebuilt here
        /// only when the field is empty, as after deserialization.
        /// </summary>
        public IGlyph Glyph
        {
            get
            {
                if (glyph == null)
                {
                    glyph = MakeGlyph();
                }

                return glyph;
            }
        }

        /// <summary>
        /// Built on first use only, by running ContourMerger over all bars and polylines.
        /// </summary>
        public IGlyph GlyphWithMergedContours
        {
            get
            {
                if (glyphWithMergedContours == null)
                {
                    glyphWithMergedContours = MakeGlyphWithMergedContours();
                }

                return glyphWithMergedContours;
            }
        }

        /// <summary>
        /// The first enumeration places the generator's text anchors through MakeTexts; later
        /// enumerations reuse that list.
        /// </summary>
        public IEnumerable<IText> Texts
        {
            get
            {
                if (texts == null)
                {
                    MakeTexts();
                }

                foreach (var text in texts)
                {
                    yield return text;
                }
            }
        }

        /// <summary>
        /// Finds the smallest bar width or positive gap between bars and converts it from bar units
        /// to the barcode's size. The result is cached in moduleWidth.
        /// </summary>
        public double ModuleWidth
        {
            get
            {
                if (moduleWidth == null)
                {
                    // A barcode without a bars array reports 0.
                    if (bars == null)
                    {
                        moduleWidth = 0.0;
                    }
                    else
                    {
                        // Bar X coordinates are compared against Width / Height, which is used as
                        // the right edge of each row.
                        double aspectRatio = width / height;
                        double barWidth = double.MaxValue;
                        double lastXPosition = 0.0;
                        double xPositionShift = 0.0;
                        double minX = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;

                        // The first pass finds the horizontal extent and the top of all bars for
                        // the scale factor.
                        foreach (BarcodeBar bar in bars)
                        {
                            if (minX > bar.X)
                                minX = bar.X;
                            if (maxX < bar.X + bar.Width)
                                maxX = bar.X + bar.Width;
                            if (maxY < bar.Y + bar.Height)
                                maxY = bar.Y + bar.Height;
                        }

                        // Scales bar units by the Width / Height ratio over the bar extent, times
                        // the top. Example: Width 20 and Height 10 with bars spanning X 0 to 2 and
                        // a top of 1 give 2 / 2 × 1 = 1.
                        double barcodeScaleFactor = width / height / (maxX - minX) * maxY;
                        // Gaps at or below this tolerance count as touching and are never taken as
                        // the minimum.
                        double offset = 0.00001;

                        foreach (BarcodeBar bar in bars)
                        {
                            double xPosition = bar.X;
                            double barWidth_ = bar.Width;

                            // The shift is the gap between the end of the previous bar and the
                            // start of this one.
                            xPositionShift = xPosition - lastXPosition;

                            // A bar that starts left of where the previous one ended begins a new
                            // row. The trailing gap of the finished row is measured against the
                            // Width / Height right edge first, and X then restarts from 0.
                            if (xPositionShift < 0)
                            {
                                // this is the case where there is a carriage return between bars
                                xPositionShift = aspectRatio - lastXPosition;

                                if (xPositionShift > offset && Accuracy.CompareLength(barWidth, xPositionShift) > 0)
                                {
                                    barWidth = xPositionShift;
                                }

                                lastXPosition = 0.0;
                                xPositionShift = xPosition - lastXPosition;
                            }

                            // A gap becomes the new minimum only when it exceeds the tolerance and
                            // the current minimum compares larger per Accuracy.CompareLength.
                            if (xPositionShift > offset && Accuracy.CompareLength(barWidth, xPositionShift) > 0)
                            {
                                barWidth = xPositionShift;
                            }

                            // shortest local distance from the origin of a bar to the left edge of any bar
                            if (barWidth > barWidth_)
                            {
                                barWidth = barWidth_;
                            }

                            // Records where this bar ends, so the next bar's gap can be measured
                            // from there.
                            lastXPosition = xPosition + barWidth_;
                        }

                        // The gap after the last bar of the last row is checked as well.
                        xPositionShift = aspectRatio - lastXPosition;

                        if (xPositionShift > offset && Accuracy.CompareLength(barWidth, xPositionShift) > 0)
                        {
                            barWidth = xPositionShift;
                        }

                        if (barWidth < double.MaxValue)
                        {
                            // Example: Height 10, a smallest element of 0.05 and a scale factor of
                            // 1 give a module width of 0.5.
                            moduleWidth = height * barWidth * barcodeScaleFactor;
                        }
                    }
                }

                return moduleWidth.Value;
            }
        }

        /// <summary>
        /// Keeps this barcode's type, and every argument left null is taken from this instance.
        /// </summary>
        public IBarcode Copy(double? width = null, double? height = null, string data = null, IBarcodeProperties barcodeProperties = null, string generatorName = null)
        {
            return new Barcode(this, null, width, height, data, barcodeProperties, generatorName);
        }

        /// <summary>
        /// Delegates to the resolved generator, so the answer depends on which generator
        /// SetGenerator found.
        /// </summary>
        public string DefaultData
        {
            get { return Generator.DefaultData(this); }
        }

        public int MaxLengthOfData
        {
            get { return Generator.MaxLengthOfData(this); }
        }

        /// <summary>
        /// Reads the resolved generator's IsValid flag, which decides whether the constructors and
        /// MakeBarcode fall back to the source barcode's values.
        /// </summary>
        public bool IsGeneratorValid
        {
            get { return this.Generator.IsValid; }
        }

        public ErrorCode Error
        {
            get { return error; }
        }

        /// <summary>
        /// Turns the error code recorded by the last failed generation into a resource message.
        /// InvalidData, BadLength and TooManyCharacters append details; the remaining codes return
        /// their text directly.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                string result = string.Empty;

                switch (error)
                {
                    case (ErrorCode.OK):
                        return OblaLio.Properties.Resources.BarcodeErrorMessageIsOK;
                    case (ErrorCode.InvalidParameter):
                        {
                            result = OblaLio.Properties.Resources.BarcodeErrorMessageInvalidParameter;
                        }
                        break;
                    case (ErrorCode.InvalidData):
                        {
                            result = OblaLio.Properties.Resources.BarcodeErrorMessageInvalidData;

                            // The list of valid characters for the type is appended only when it
                            // is not blank.
                            string character = Type.ValidCharacters();

                            if (!string.IsNullOrWhiteSpace(character))
                            {
                                result += " " + string.Format(OblaLio.Properties.Resources.BarcodeErrorMessageValidCharacters, Type.ValidCharacters());
                            }
                        }
                        break;
                    case (ErrorCode.BadLength):
                        {
                            result = OblaLio.Properties.Resources.BarcodeErrorMessageInvalidLength;
                            int maxLength = MaxLengthOfData;

                            // A length limit of 0 or less adds no count to the message.
                            if (maxLength > 0)
                            {
                                result += " " + string.Format(OblaLio.Properties.Resources.BarcodeErrorMessageNumberCharacters, maxLength);
                            }
                        }
                        break;
                    case (ErrorCode.TooManyCharacters):
                        {
                            result = OblaLio.Properties.Resources.BarcodeErrorMessageTooLong;
                            int maxLength = MaxLengthOfData;

                            if (maxLength > 0)
                            {
                                result += " " + string.Format(OblaLio.Properties.Resources.BarcodeErrorMessageMaxCharacters, maxLength);
                            }
                        }
                        break;
                    case (ErrorCode.Empty):
                        return OblaLio.Properties.Resources.BarcodeErrorMessageDataEmpty;
                    case (ErrorCode.NotImplemented):
                        return OblaLio.Properties.Resources.BarcodeErrorMessageNotImplemented;
                    case (ErrorCode.InvalidCodePage):
                        return OblaLio.Properties.Resources.BarcodeErrorMessageInvalidCodePage;
                    case (ErrorCode.BadFormat):
                        return OblaLio.Properties.Resources.BarcodeErrorMessageBadFormat;
                    case (ErrorCode.WrongCheckDigit):
                        return OblaLio.Properties.Resources.BarcodeErrorMessageWrongCheckDigit;
                    case (ErrorCode.InvalidHexDigit):
                        return OblaLio.Properties.Resources.BarcodeErrorMessageInvalidHexDigit;
                    case (ErrorCode.OtherError):
                        {
                            // When IncubatorOptions.ValdanoMark is set and shown text is taller
                            // than the barcode allows, a hint to shrink the font is returned.
                            // Example: a font size of 10 needs a height of at least 12, so a
                            // barcode 11 high gets the hint.
                            if (IncubatorOptions.ValdanoMark && BarcodeHelper.BarcodeHasText(this) && Properties.ShowText && Height < Properties.TextProperties.FontSize * 1.2)
                            {
                                return OblaLio.Properties.Resources.BarcodeErrorMessageOtherErrorTryDecreasingFontSize;
                            }

                            return OblaLio.Properties.Resources.BarcodeErrorMessageOtherError;
                        }
                    default:
                        {
                            if (IncubatorOptions.ValdanoMark && BarcodeHelper.BarcodeHasText(this) && Properties.ShowText && Height < Properties.TextProperties.FontSize * 1.2)
                            {
                                return OblaLio.Properties.Resources.BarcodeErrorMessageOtherErrorTryDecreasingFontSize;
                            }

                            return OblaLio.Properties.Resources.BarcodeErrorMessageOtherError;
                        }
                }

                return result;
            }
        }

        /// <summary>
        /// Resolves the generator on first use from the stored name. The success flag of
        /// SetGenerator is ignored, because even its fallback leaves a generator set.
        /// </summary>
        internal BarcodeGenerator Generator
        {
            get
            {
                if (generator == null)
                {
                    SetGenerator(generatorName);
                }

                return generator;
            }
        }

        /// <summary>
        /// Chooses a generator in three steps. First it takes one matching the name, or any
        /// generator when no name is passed, that supports Type. Otherwise it takes any registered
        /// generator supporting Type. Otherwise it takes the entry at index 0, and only that last
        /// case returns false.
        /// </summary>
        private bool SetGenerator(string generatorName = null)
        {
            foreach (var generator in generators)
            {
                if (generatorName == null || generatorName == generator.Name)
                {
                    foreach (var currType in generator.SupportedBarcodes)
                    {
                        if (currType == Type)
                        {
                            this.generator = generator;

                            return true;
                        }
                    }
                }
            }

            // the specified generator to create this barcode cannot handle the barcode type, try the other generators
            foreach (var generatorNew in generators)
            {
                foreach (var currType in generatorNew.SupportedBarcodes)
                {
                    if (currType == Type)
                    {
                        this.generator = generatorNew;

                        return true;
                    }
                }
            }

            this.generator = generators[0]; // the none generator

            return false;
        }

        /// <summary>
        /// Asks the generator for the geometry. When the call fails, or it returns no bars,
        /// polylines or texts at all, the generator's error code is recorded and a placeholder is
        /// built in place of the polylines.
        /// </summary>
        private void GenerateBarcode(out BarcodeBar[] bars, out BarcodePolyline[] polylines, out BarcodeText[] texts, out string checkDigits)
        {
            if (!Generator.GenerateBarcode(this, out bars, out polylines, out texts, out checkDigits) ||
                ((bars == null || bars.Length == 0) && (polylines == null || polylines.Length == 0) && (texts == null || texts.Length == 0)))
            {
                error = Generator.ErrorCode;

                // make default barcode
                const double height = 1.0;
                // The placeholder uses a frame 1 high and Width / Height wide, with a border of
                // 1/50 of the height, which is 0.02.
                double width = Width / Height;
                double borderWidth = height / 50.0;

                if (2.0 * borderWidth >= width) // the width of the barcode is too small for the default border
                {
                    // Example: a Width / Height of 0.03 leaves no room for two borders of 0.02, so
                    // the border becomes 0.01.
                    borderWidth = width / 3.0;
                }

                // The hollow frame is drawn as two polygons split at mid-height, an upper and a
                // lower U shape. Each is a simple outline without a hole, and together they cover
                // the whole ring.
                polylines = new[] { new BarcodePolyline(new[] { 0.0, height / 2.0, /*size of coordpairs array is divisible by 2!, (num_points-1)*2 = size(coordpairs)*/
                                                                0.0, height, width, height, width, height / 2.0, width - borderWidth, height/2.0,
                                                                width-borderWidth, height-borderWidth, borderWidth, height - borderWidth, borderWidth, height/2.0}),
                                    new BarcodePolyline( new [] {0.0, height/2.0, borderWidth, height/2.0, borderWidth, borderWidth, width-borderWidth,
                                                                 borderWidth, width-borderWidth, height/2.0, width, height/2.0, width, 0.0, 0.0, 0.0})
                                  };
            }

            // Runs on both success and failure, so the glyph matches the geometry just produced.
            glyph = MakeGlyph();
        }

        private IGlyph MakeGlyph()
        {
            return GlyphFactory.MakeBarcodeGlyph(GetContours(true));
        }

        private IGlyph MakeGlyphWithMergedContours()
        {
            return GlyphFactory.MakeBarcodeGlyph(GetContours(false));
        }

        /// <summary>
        /// With raw set, each bar becomes a four-corner rectangle and each polyline keeps its
        /// coordinates, so touching shapes stay separate outlines. Otherwise ContourMerger fuses
        /// the shapes that share edges.
        /// </summary>
        private ICollection<ICollection<double>> GetContours(bool raw)
        {
            if (raw)
            {
                List<ICollection<double>> contours = new List<ICollection<double>>((bars == null ? 0 : bars.Length) + (polylines == null ? 0 : polylines.Length));

                if (bars != null)
                {
                    foreach (var bar in bars)
                    {
                        // Corners follow the same order that ContourMerger uses for bars.
                        contours.Add(new[] { bar.X, bar.Y, bar.X, bar.Y + bar.Height, bar.X + bar.Width, bar.Y + bar.Height, bar.X + bar.Width, bar.Y });
                    }
                }

                if (polylines != null)
                {
                    foreach (var polyline in polylines)
                    {
                        contours.Add(polyline.Coords);
                    }
                }

                return contours;
            }
            else
            {
                var merger = new ContourMerger(bars, polylines);
                return merger.Contours;
            }
        }

        /// <summary>
        /// Places every generator text anchor. HorzParam is a fraction of the width, and values
        /// below 0 or above 1 put the text left or right of the barcode. VertParam is a fraction of
        /// the height.
        /// </summary>
        private void MakeTexts()
        {
            texts = new List<IText>();

            if (barcodeTexts != null)
            {
                foreach (BarcodeText barcodeText in barcodeTexts)
                {
                    Text text = Text.MakeText();
                    text.SetFontProperties(new FontProperties(Properties.TextProperties));
                    text.InsertText(1, barcodeText.Text);
                    double x;

                    // Left of the barcode, with its right edge half a font size clear.
                    if (barcodeText.HorzParam < 0.0)
                    {
                        x = -text.Width - Properties.TextProperties.FontSize / 2.0;
                    }
                    else if (barcodeText.HorzParam <= 1.0)
                    {
                        // Centred on the fraction of the width. Example: width 40, HorzParam 0.5
                        // and a text 6 wide give x = 20 - 3 = 17.
                        x = barcodeText.HorzParam * width - text.Width / 2.0;
                    }
                    else
                    {
                        // Right of the barcode, half a font size clear.
                        x = width + Properties.TextProperties.FontSize / 2.0;
                    }

                    // The text is shifted down from its anchor by 1.2 text heights in the lower
                    // half and by 1 text height otherwise. Example: height 10 and a text 2 high
                    // give y = -2.4 for VertParam 0 and y = 8 for VertParam 1.
                    double y = barcodeText.VertParam * height + (barcodeText.VertParam < 0.5 ? -1.2 : -1.0) * text.Height;
                    text.Origin = new Point3D(x, y, 0.0);
                    texts.Add(text);
                }
            }
        }

        /// <summary>
        /// Ensures the properties object has the class that belongs to Type. Null gives defaults,
        /// and an object already of that class is returned unchanged, which keeps the reference
        /// equality the reuse check needs. Any other object is passed to the type's constructor
        /// that takes existing properties.
        /// </summary>
        protected IBarcodeProperties MakeBarcodeProperties(IBarcodeProperties barcodeProperties)
        {
            if (Type == BarcodeType.DataMatrix)
            {
                if (barcodeProperties == null)
                {
                    return new DatamatrixBarcodeProperties(null, null, null, null);
                }
                else if (barcodeProperties is DatamatrixBarcodeProperties)
                {
                    return barcodeProperties;
                }
                else
                {
                    return new DatamatrixBarcodeProperties(barcodeProperties, null, null, null, null);
                }
            }
            else if (Type == BarcodeType.QRCode)
            {
                if (barcodeProperties == null)
                {
                    return new QRCodeBarcodeProperties(null, null, null, null);
                }
                else if (barcodeProperties is QRCodeBarcodeProperties)
                {
                    return barcodeProperties;
                }
                else
                {
                    return new QRCodeBarcodeProperties(barcodeProperties, null, null, null, null);
                }
            }
            else if (Type == BarcodeType.PDF417)
            {
                if (barcodeProperties == null)
                {
                    return new PDF417BarcodeProperties(null, null, null, null, null);
                }
                else if (barcodeProperties is PDF417BarcodeProperties)
                {
                    return barcodeProperties;
                }
                else
                {
                    return new PDF417BarcodeProperties(barcodeProperties, null, null, null, null, null);
                }
            }
            else if (Type == BarcodeType.Aztec)
            {
                if (barcodeProperties == null)
                {
                    return new AztecBarcodeProperties(null, null, null, null, null, null);
                }
                else if (barcodeProperties is AztecBarcodeProperties)
                {
                    return barcodeProperties;
                }
                else
                {
                    return new AztecBarcodeProperties(barcodeProperties, null, null, null, null, null, null);
                }
            }
            else
            {
                if (barcodeProperties == null)
                {
                    return new BarcodeProperties(null, null, null);
                }
                else if (barcodeProperties is BarcodeProperties)
                {
                    return barcodeProperties;
                }
                else
                {
                    return new BarcodeProperties(barcodeProperties, null, null, null);
                }
            }
        }

        /// <summary>
        /// Fuses bars and polylines that share whole edges into outlines. Coordinates are first
        /// snapped to a grid so that near-equal corners share one vertex index, and contours are
        /// then merged by comparing indexes, not coordinates.
        /// </summary>
        private class ContourMerger
        {
            private readonly BarcodeBar[] bars;
            private readonly BarcodePolyline[] polylines;
            private readonly List<ICollection<double>> coords;
            private readonly List<Vertex2D> vertices;
            private readonly List<Contour> contours;

            /// <summary>
            /// The whole merge runs in the constructor, so Contours is ready as soon as the object
            /// exists. The counts only presize the lists.
            /// </summary>
            internal ContourMerger(BarcodeBar[] bars, BarcodePolyline[] polylines)
            {
                this.bars = bars;
                this.polylines = polylines;
                int contoursCount = (bars == null ? 0 : bars.Length) + (polylines == null ? 0 : polylines.Length);

                int verticesCount = bars == null ? 0 : 4 * bars.Length;

                if (polylines != null)
                {
                    foreach (var polyline in polylines)
                    {
                        verticesCount += polyline.VerticesCount;
                    }
                }

                coords = new List<ICollection<double>>();
                vertices = new List<Vertex2D>(verticesCount);
                contours = new List<Contour>(contoursCount);
                MergeContours();
            }

            internal ICollection<ICollection<double>> Contours
            {
                get { return coords; }
            }

            /// <summary>
            /// Builds the shared vertex list and one index contour for each bar and each polyline.
            /// </summary>
            private void MakeVerticesAndContours()
            {
                // Grid columns and rows collect the coordinates of bars and polylines. The
                // BinarySearch calls below rely on each list being sorted ascending.
                BarcodeBarExtensions.TryGetGridColumns(bars, out List<double> gridColumns);
                BarcodePolylineExtensions.TryAddGridColumns(polylines, ref gridColumns);

                BarcodeBarExtensions.TryGetGridRows(bars, out List<double> gridRows);
                BarcodePolylineExtensions.TryAddGridRows(polylines, ref gridRows);

                // With fewer than two values in both directions, no contours are built and
                // Contours stays empty.
                if (gridColumns.Count < 2 && gridRows.Count < 2)
                {
                    return;
                }

                // Turns the coordinate list into cell boundaries: a sentinel 1 below the first
                // value, midpoints between neighbours, and the last value plus 1. Example: columns
                // 0, 1 and 3 become -1, 0.5, 2 and 4, so BinarySearch sends 0, 1 and 3 to cells 1,
                // 2 and 3, and 1.0001 still lands in cell 2.
                gridColumns.Insert(0, gridColumns[0] - 1.0);
                for (int i = 1; i < gridColumns.Count - 1; i++)
                {
                    gridColumns[i] = (gridColumns[i] + gridColumns[i + 1]) / 2.0;
                }

                gridColumns[gridColumns.Count - 1] += 1.0;

                gridRows.Insert(0, gridRows[0] - 1.0);
                for (int i = 1; i < gridRows.Count - 1; i++)
                {
                    gridRows[i] = (gridRows[i] + gridRows[i + 1]) / 2.0;
                }

                gridRows[gridRows.Count - 1] += 1.0;

                // Maps each grid cell to the vertex created for it; -1 marks a cell not used yet.
                int[,] verticesIndexes = new int[gridRows.Count, gridColumns.Count];
                for (int i = 0; i < verticesIndexes.GetLength(0); i++)
                {
                    for (int j = 0; j < verticesIndexes.GetLength(1); j++)
                    {
                        verticesIndexes[i, j] = -1;
                    }
                }

                if (bars != null)
                {
                    foreach (var bar in bars)
                    {
                        List<int> contourIndexes = new List<int>();
                        List<int> gridColumnsOfThisContour = new List<int>();
                        List<int> gridRowsOfThisContour = new List<int>();
                        // The four corners go in the same order as the raw contours in
                        // GetContours.
                        for (int i = 0; i < 4; i++)
                        {
                            double x, y;
                            switch (i)
                            {
                                case 0:
                                    {
                                        x = bar.X;
                                        y = bar.Y;
                                    }
                                    break;
                                case 1:
                                    {
                                        x = bar.X;
                                        y = bar.Y + bar.Height;
                                    }
                                    break;
                                case 2:
                                    {
                                        x = bar.X + bar.Width;
                                        y = bar.Y + bar.Height;
                                    }
                                    break;
                                default:
                                    {
                                        x = bar.X + bar.Width;
                                        y = bar.Y;
                                    }
                                    break;
                            }

                            // A negative result is the complement of the insertion point, which is
                            // the cell whose boundaries enclose the value.
                            int columnIndex = gridColumns.BinarySearch(x);
                            if (columnIndex < 0)
                                columnIndex = ~columnIndex;
                            gridColumnsOfThisContour.Add(columnIndex);
                            int rowIndex = gridRows.BinarySearch(y);
                            if (rowIndex < 0)
                                rowIndex = ~rowIndex;
                            gridRowsOfThisContour.Add(rowIndex);
                            // The first corner that reaches a cell creates the vertex with its own
                            // coordinates. Later corners in that cell reuse the index, which lets
                            // adjacent bars share vertices.
                            int vertexIndex = verticesIndexes[rowIndex, columnIndex];
                            if (vertexIndex == -1)
                            {
                                vertexIndex = vertices.Count;
                                vertices.Add(new Vertex2D(x, y));
                                verticesIndexes[rowIndex, columnIndex] = vertexIndex;
                            }

                            contourIndexes.Add(vertexIndex);
                        }

                        // All contours index the same vertices list.
                        Contour contour = new Contour(vertices, contourIndexes);
                        contours.Add(contour);
                    }
                }

                if (polylines != null)
                {
                    foreach (var polyline in polylines)
                    {
                        List<int> contourIndexes = new List<int>();
                        List<int> gridColumnsOfThisContour = new List<int>();
                        List<int> gridRowsOfThisContour = new List<int>();
                        // Polyline vertices are snapped to the same grid, so they can share vertex
                        // indexes with bar corners.
                        for (int i = 0; i < polyline.VerticesCount; i++)
                        {
                            double x = polyline.X(i);
                            double y = polyline.Y(i);
                            int columnIndex = gridColumns.BinarySearch(x);
                            if (columnIndex < 0)
                                columnIndex = ~columnIndex;
                            gridColumnsOfThisContour.Add(columnIndex);
                            int rowIndex = gridRows.BinarySearch(y);
                            if (rowIndex < 0)
                                rowIndex = ~rowIndex;
                            gridRowsOfThisContour.Add(rowIndex);
                            int vertexIndex = verticesIndexes[rowIndex, columnIndex];
                            if (vertexIndex == -1)
                            {
                                vertexIndex = vertices.Count;
                                vertices.Add(new Vertex2D(x, y));
                                verticesIndexes[rowIndex, columnIndex] = vertexIndex;
                            }

                            contourIndexes.Add(vertexIndex);
                        }

                        Contour contour = new Contour(vertices, contourIndexes);
                        contours.Add(contour);
                    }
                }
            }

            /// <summary>
            /// Repeatedly takes the first pending contour and tries to merge it with each later
            /// one. A successful merge replaces both with the results, which go back into the
            /// pending list to be tried again. A contour that merges with nothing is final.
            /// </summary>
            private void MergeContours()
            {
                MakeVerticesAndContours();

                List<Contour> mergedContours = new List<Contour>();
                while (contours.Count > 0)
                {
                    Contour contour = contours[0];
                    List<Contour> mortar = null;
                    for (int i = 1; i < contours.Count; i++)
                    {
                        Contour otherContour = contours[i];
                        if (Contour.Merge(contour, otherContour, out mortar))
                        {
                            contours.Remove(contour);
                            contours.Remove(otherContour);
                            contours.AddRange(mortar);

                            break;
                        }
                    }

                    // mortar still holds the result of the last Merge call, which is null or empty
                    // when no partner was found.
                    if (mortar == null || mortar.Count == 0)
                    {
                        mergedContours.Add(contour);
                        contours.Remove(contour);
                    }

                    // A single remaining contour has no partner, so it is final.
                    if (contours.Count == 1)
                    {
                        mergedContours.AddRange(contours);
                        contours.Clear();
                    }
                }

                foreach (Contour mergedContour in mergedContours)
                {
                    // Drops vertices in the middle of straight runs, such as former shared
                    // corners, before flattening each contour to alternating X and Y values.
                    mergedContour.RemoveRedundantVertices();

                    List<double> coords = new List<double>();
                    foreach (var vertex in mergedContour.Vertices)
                    {
                        coords.Add(vertex.X);
                        coords.Add(vertex.Y);
                    }

                    this.coords.Add(coords);
                }
            }

            /// <summary>
            /// An immutable point held in the shared vertex list.
            /// </summary>
            private class Vertex2D
            {
                private readonly double x;
                private readonly double y;

                private Vertex2D() { }
                internal Vertex2D(double x, double y)
                {
                    this.x = x;
                    this.y = y;
                }

                internal Vertex2D(Vertex2D other)
                {
                    this.x = other.x;
                    this.y = other.y;
                }

                internal double X
                {
                    get { return x; }
                }

                internal double Y
                {
                    get { return y; }
                }

                /// <summary>
                /// Treats two points as equal when their distance is under the length accuracy. The
                /// Y term is computed only once the X difference alone passes.
                /// </summary>
                internal static bool Equals(double firstX, double firstY, double secondX, double secondY)
                {
                    double squaredLength = (firstX - secondX) * (firstX - secondX);
                    if (squaredLength < Accuracy.LengthAccuracySquared)
                    {
                        double squaredHeight = (firstY - secondY) * (firstY - secondY);
                        return squaredLength + squaredHeight < Accuracy.LengthAccuracySquared;
                    }

                    return false;
                }
            }

            /// <summary>
            /// A closed outline stored as indexes into the shared vertex list, so two corners are
            /// the same when their integer indexes are equal.
            /// </summary>
            private class Contour
            {
                private List<Vertex2D> vertices;
                private int[] indexes;
                /// <summary>
                /// other and nodes are filled only during Merge. other is the partner contour, and
                /// nodes[i] is the position in it of the vertex shared with vertex i along a common
                /// edge, or -1.
                /// </summary>
                private Contour other;
                private int[] nodes;
                internal Contour(List<Vertex2D> vertices, ICollection<int> indexes)
                {
                    this.vertices = vertices;
                    this.indexes = new int[indexes.Count];
                    nodes = new int[indexes.Count];
                    int i = 0;
                    foreach (int index in indexes)
                    {
                        this.indexes[i] = index;
                        nodes[i++] = -1;
                    }
                }

                internal Contour(List<Vertex2D> vertices, params int[] indexes)
                {
                    this.vertices = vertices;
                    this.indexes = new int[indexes.Length];
                    nodes = new int[indexes.Length];
                    int i = 0;
                    foreach (int index in indexes)
                    {
                        this.indexes[i] = index;
                        nodes[i++] = -1;
                    }
                }

                /// <summary>
                /// Wraps non-negative positions, so index + 1 past the last vertex returns the
                /// first.
                /// </summary>
                internal Vertex2D Vertex(int index)
                {
                    return vertices[indexes[index % indexes.Length]];
                }

                internal IEnumerable<Vertex2D> Vertices
                {
                    get
                    {
                        for (int i = 0; i < indexes.Length; i++)
                        {
                            yield return vertices[indexes[i]];
                        }
                    }
                }

                /// <summary>
                /// Wraps any position, including negative ones, into the valid range. Example: with
                /// 4 vertices, -1 gives 3 and 5 gives 1.
                /// </summary>
                internal int Index(int index)
                {
                    int i = index % indexes.Length;
                    return i < 0 ? indexes.Length + i : i;
                }

                /// <summary>
                /// Length of the edge from this vertex to the next, wrapping at the end.
                /// </summary>
                internal double Magnitude(int index)
                {
                    Vertex2D vertex = Vertex(index);
                    Vertex2D otherVertex = Vertex(index + 1);
                    double du = otherVertex.X - vertex.X;
                    double dv = otherVertex.Y - vertex.Y;
                    return System.Math.Sqrt(du * du + dv * dv);
                }

                /// <summary>
                /// Edge vector from this vertex to the next, which RemoveRedundantVertices compares
                /// between edges.
                /// </summary>
                internal Direction Direction(int index)
                {
                    Vertex2D vertex = Vertex(index);
                    Vertex2D otherVertex = Vertex(index + 1);
                    double u = otherVertex.X - vertex.X;
                    double v = otherVertex.Y - vertex.Y;
                    return new Direction(u, v, 0.0);
                }

                /// <summary>
                /// Tells whether the given vertex-list index occurs anywhere in this contour.
                /// </summary>
                internal bool Contains(int index)
                {
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        if (indexes[i] == index)
                        {
                            return true;
                        }
                    }

                    return false;
                }

                /// <summary>
                /// Called for a vertex that both contours share. It returns true when a neighbour
                /// of that vertex is also shared, that is, when the contours have a whole edge in
                /// common. All four pairings of previous and next neighbours are checked.
                /// </summary>
                internal static bool TwoCongruentSegmentsInOppositeDirection(Contour a, int aIndex, Contour b, int bIndex)
                {
                    int aIndexToCheck = a.indexes[a.Index(aIndex + 1)];
                    int bIndexToCheck = b.indexes[b.Index(bIndex - 1)];
                    if (aIndexToCheck == bIndexToCheck)
                    {
                        return true;
                    }
                    else
                    {
                        int bIndexToCheck2 = b.indexes[b.Index(bIndex + 1)];
                        int aIndexToCheck2 = a.indexes[a.Index(aIndex - 1)];
                        if (aIndexToCheck2 == bIndexToCheck2)
                        {
                            return true;
                        }
                        else
                        {
                            if (aIndexToCheck == bIndexToCheck2)
                            {
                                return true;
                            }
                            else
                            {
                                if (aIndexToCheck2 == bIndexToCheck)
                                {
                                    return true;
                                }
                            }
                        }
                    }

                    return false;
                }

                /// <summary>
                /// Fuses a and b along their shared edges and returns the outlines that result.
                /// Example: squares A B C D and D C E F share the edge C-D. The walk from A goes A,
                /// B, C, switches to b for E and F, returns through D and stops at A, giving A B C
                /// E F D, which RemoveRedundantVertices later reduces to A B E F.
                /// </summary>
                internal static bool Merge(Contour a, Contour b, out List<Contour> merged)
                {
                    bool contourDoNotHaveTwoCongruentSegmentsInOppositeDirection = true;
                    // Links each vertex of a to its matching position in b when they share an
                    // edge. When no vertex qualifies, the method returns false with merged set to
                    // null.
                    for (int i = 0; i < a.indexes.Length; i++)
                    {
                        for (int j = 0; j < b.indexes.Length; j++)
                        {
                            if (a.indexes[i] == b.indexes[j] && TwoCongruentSegmentsInOppositeDirection(a, i, b, j))
                            {
                                contourDoNotHaveTwoCongruentSegmentsInOppositeDirection = false;
                                a.nodes[i] = j;
                                break;
                            }
                            else
                            {
                                a.nodes[i] = -1;
                            }
                        }
                    }

                    if (contourDoNotHaveTwoCongruentSegmentsInOppositeDirection)
                    {
                        merged = null;
                        return false;
                    }

                    a.other = b;
                    b.other = a;
                    merged = new List<Contour>();
                    // The same linking from b's side, so the walk can cross back into a.
                    for (int i = 0; i < b.indexes.Length; i++)
                    {
                        for (int j = 0; j < a.indexes.Length; j++)
                        {
                            if (b.indexes[i] == a.indexes[j] && TwoCongruentSegmentsInOppositeDirection(b, i, a, j))
                            {
                                b.nodes[i] = j;
                                break;
                            }
                            else
                            {
                                b.nodes[i] = -1;
                            }
                        }
                    }

                    // Each pass starts a walk from one vertex of a that is not on a shared edge
                    // and not yet part of a result, then restarts. The loop ends after a pass
                    // finds no such vertex.
                    while (!contourDoNotHaveTwoCongruentSegmentsInOppositeDirection)
                    {
                        contourDoNotHaveTwoCongruentSegmentsInOppositeDirection = true;
                        for (int k = 0; k < a.nodes.Length; k++)
                        {
                            if (a.nodes[k] == -1)
                            {
                                bool alreadyMerged = false;
                                foreach (Contour currMerged in merged)
                                {
                                    if (currMerged.Contains(a.indexes[k]))
                                    {
                                        alreadyMerged = true;
                                        break;
                                    }
                                }

                                if (!alreadyMerged)
                                {
                                    contourDoNotHaveTwoCongruentSegmentsInOppositeDirection = false;
                                    List<int> mergedContourIndexes = new List<int>();
                                    Contour mergingContour = a;
                                    int index = k;
                                    do
                                    {
                                        // At a shared vertex the walk normally switches to the
                                        // partner contour. If another vertex of the current
                                        // contour maps to the same partner position, the walk
                                        // jumps there instead and stays on the same contour.
                                        if (mergingContour.nodes[index] != -1)
                                        {
                                            bool mergedThroughThisVertex = true;
                                            for (int n = 0; n < mergingContour.nodes.Length; n++)
                                            {
                                                if (index != n && mergingContour.nodes[index] == mergingContour.nodes[n])
                                                {
                                                    index = n;
                                                    mergedThroughThisVertex = false;
                                                    break;
                                                }
                                            }

                                            if (mergedThroughThisVertex)
                                            {
                                                index = mergingContour.nodes[index];
                                                mergingContour = mergingContour.other;
                                            }
                                        }

                                        mergedContourIndexes.Add(mergingContour.indexes[index]);
                                        // Steps to the next vertex with wrapping. The walk ends on
                                        // returning to the starting vertex of a.
                                        index = mergingContour.Index(index + 1);
                                    } while (mergingContour != a || index != k);

                                    // The new contour reuses a's vertex list, which is the list
                                    // shared by every contour.
                                    merged.Add(new Contour(a.vertices, mergedContourIndexes));
                                    break;
                                }
                            }
                        }
                    }

                    // The same tracing starts from b's own vertices, so outlines that contain no
                    // free vertex of a are still found. Vertices already traced through a are
                    // skipped.
                    contourDoNotHaveTwoCongruentSegmentsInOppositeDirection = false;
                    while (!contourDoNotHaveTwoCongruentSegmentsInOppositeDirection)
                    {
                        contourDoNotHaveTwoCongruentSegmentsInOppositeDirection = true;
                        for (int k = 0; k < b.nodes.Length; k++)
                        {
                            if (b.nodes[k] == -1)
                            {
                                bool alreadyMerged = false;
                                foreach (Contour currMerged in merged)
                                {
                                    if (currMerged.Contains(b.indexes[k]))
                                    {
                                        alreadyMerged = true;
                                        break;
                                    }
                                }

                                if (!alreadyMerged)
                                {
                                    contourDoNotHaveTwoCongruentSegmentsInOppositeDirection = false;
                                    List<int> mergedContourIndexes = new List<int>();
                                    Contour mergingContour = b;
                                    int index = k;
                                    do
                                    {
                                        if (mergingContour.nodes[index] != -1)
                                        {
                                            bool mergedThroughThisVertex = true;
                                            for (int n = 0; n < mergingContour.nodes.Length; n++)
                                            {
                                                if (index != n && mergingContour.nodes[index] == mergingContour.nodes[n])
                                                {
                                                    index = n;
                                                    mergedThroughThisVertex = false;
                                                    break;
                                                }
                                            }

                                            if (mergedThroughThisVertex)
                                            {
                                                index = mergingContour.nodes[index];
                                                mergingContour = mergingContour.other;
                                            }
                                        }

                                        mergedContourIndexes.Add(mergingContour.indexes[index]);
                                        index = mergingContour.Index(index + 1);
                                    } while (mergingContour != b || index != k);

                                    merged.Add(new Contour(b.vertices, mergedContourIndexes));
                                    break;
                                }
                            }
                        }
                    }

                    // Returns true when at least one outline was traced.
                    return merged.Count > 0;
                }

                /// <summary>
                /// Collapses each run of edges with the same direction, per Direction.IsSameAs, to
                /// its first vertex. Example: in the outline A B C E F D, edges B-C and C-E point
                /// the same way, as do F-D and D-A, so the kept vertices are A, B, E and F.
                /// </summary>
                internal void RemoveRedundantVertices()
                {
                    // Outlines with fewer than five vertices, such as plain rectangles, are left
                    // as they are.
                    if (indexes.Length < 5)
                    {
                        return;
                    }

                    List<int> newContourVerticesIndexes = new List<int>();
                    int currIndex = 0;
                    // currIndex marks the start of the current run; a change of direction keeps
                    // that vertex and opens a new run.
                    for (int i = 1; i < indexes.Length; i++)
                    {
                        if (!Direction(currIndex).IsSameAs(Direction(i)))
                        {
                            newContourVerticesIndexes.Add(currIndex);
                            currIndex = i;
                        }
                    }

                    // If the last run points the same way as the first edge, it is part of the
                    // same straight side, so its start replaces the first kept vertex.
                    if (!Direction(currIndex).IsSameAs(Direction(0)))
                    {
                        newContourVerticesIndexes.Add(currIndex);
                    }
                    else
                    {
                        newContourVerticesIndexes[0] = currIndex;
                    }

                    int[] newIndexes = new int[newContourVerticesIndexes.Count];
                    for (int i = 0; i < newContourVerticesIndexes.Count; i++)
                    {
                        newIndexes[i] = indexes[newContourVerticesIndexes[i]];
                    }

                    this.indexes = newIndexes;
                }
            }
        }

        /// <summary>
        /// The lower bound applies to the width as well as the height.
        /// </summary>
        private const double minBarcodeHeight = 0.0001;
        private readonly ExtensibleEnum<BarcodeType> type;
        private readonly double width;
        private readonly double height;
        private readonly string data;
        private readonly IBarcodeProperties barcodeProperties;
        private readonly string generatorName;

        /// <summary>
        /// The generated geometry is serialized with the barcode, so deserializing does not run a
        /// generator to get the bars back.
        /// </summary>
        private readonly BarcodeBar[] bars;
        private readonly BarcodePolyline[] polylines;
        private readonly BarcodeText[] barcodeTexts;
        private readonly string checkDigits;
        /// <summary>
        /// Caches rebuilt on demand by the Glyph, GlyphWithMergedContours and Texts getters, so
        /// after deserialization they stay null until first use.
        /// </summary>
        [NonSerialized] private IGlyph glyph;
        [NonSerialized] private IGlyph glyphWithMergedContours;
        [NonSerialized] private List<IText> texts;

        /// <summary>
        /// Null means the value has not been computed yet.
        /// </summary>
        [NonSerialized] private double? moduleWidth;

        /// <summary>
        /// Shared registry filled once by the static constructor. The order of generators decides
        /// which one SetGenerator tries first.
        /// </summary>
        [NonSerialized] private static List<BarcodeGenerator> generators;
        [NonSerialized] private static List<BarcodeType> supportedBarcodes;
        [NonSerialized] private static Dictionary<BarcodeType, List<CheckDigitMethod>> supportedCheckDigitMethods;
        [NonSerialized] private static List<CheckDigitMethod> allSupportedCheckDigitMethods;

        /// <summary>
        /// The generator is resolved again from generatorName after deserialization. error holds
        /// only the code from generation in this instance.
        /// </summary>
        [NonSerialized] private BarcodeGenerator generator;
        [NonSerialized] private ErrorCode error;

        /// <summary>
        /// Registers the generators and precomputes the type and check-digit lists that the static
        /// queries return.
        /// </summary>
        static Barcode()
        {
            generators = new List<BarcodeGenerator>();
            supportedBarcodes = new List<BarcodeType>();
            supportedCheckDigitMethods = new Dictionary<BarcodeType, List<CheckDigitMethod>>();
            allSupportedCheckDigitMethods = new List<CheckDigitMethod>();

            // The none generator stays first because SetGenerator falls back to generators[0].
            generators.Add(NoneBarcodeGenerator.GetGenerator);

            // add currently supported barcode generators
            generators.Add(BarCode.TBarCodeSDKBarcodeGenerator.GetGenerator);

            // gets the supported barcode types and their check digit methods
            foreach (var generator in generators)
            {
                // Types are added in registration order, each only once.
                foreach (var type in generator.SupportedBarcodes)
                {
                    if (!supportedBarcodes.Contains(type))
                    {
                        supportedBarcodes.Add(type);
                    }

                    // get the associated check digit methods and save them
                    if (!supportedCheckDigitMethods.ContainsKey(type))
                    {
                        // The first generator that supports a type provides its list, and later
                        // generators add only methods not yet present.
                        supportedCheckDigitMethods[type] = new List<CheckDigitMethod>(generator.SupportedCheckDigitMethods(type));
                    }
                    else
                    {
                        List<CheckDigitMethod> currentMethods = supportedCheckDigitMethods[type];

                        foreach (var method in generator.SupportedCheckDigitMethods(type))
                        {
                            if (!currentMethods.Contains(method))
                            {
                                currentMethods.Add(method);
                            }
                        }
                    }
                }
            }

            // Collects the union of all per-type methods, with no duplicates.
            foreach (var methods in supportedCheckDigitMethods.Values)
            {
                foreach (var currMethod in methods)
                {
                    if (!allSupportedCheckDigitMethods.Contains(currMethod))
                    {
                        allSupportedCheckDigitMethods.Add(currMethod);
                    }
                }
            }

            // Sorted with the default comparer of CheckDigitMethod.
            allSupportedCheckDigitMethods.Sort();
        }
    }
}
