/*
 * Immutable barcode settings: the base class holds the text run properties, whether the text is
 * shown and a check digit method, and each subclass adds the settings of one symbology. Every
 * class has a value constructor, where a null argument takes a fixed default, and a copy
 * constructor, where a null argument takes the value from another instance of the same kind, or
 * else the default. The Copy methods are thin wrappers over the copy constructors, so a changed
 * setting always yields a new object. Numeric settings are clamped or mapped to -1 both when given
 * directly and when copied.
 */
using System;

namespace OblaLio.Annotations
{
    [Serializable]
    public class BarcodeProperties : IBarcodeProperties
    {
        /// <summary>
        /// Never null after either public constructor, because both store the result of Copy() or a
        /// freshly built default.
        /// </summary>
        private readonly ITextRunProperties textProperties;
        private readonly bool               showText;
        private readonly ExtensibleEnum<CheckDigitMethod> checkDigitMethod;

        /// <summary>
        /// Leaves every field at its type default, so textProperties is null here.
        /// </summary>
        private BarcodeProperties()
        {
        }

        public BarcodeProperties(ITextRunProperties     textProperties = null,
                                 bool?             showText       = null,
                                 CheckDigitMethod? checkDigitMethod = null)

        {
            // A null argument gets new run properties built from the default paragraph's text
            // properties with no run attached; otherwise the result of Copy() is stored rather
            // than the argument itself.
            this.textProperties = textProperties?.Copy() ?? new TextRunProperties(TextParagraphProperties.DefaultParagraphProperties.TextProperties, (IRegularTextRun) null);
            this.showText       = showText ?? true;
            // A null argument yields the type's default value, not a value taken from anywhere
            // else.
            this.checkDigitMethod = checkDigitMethod.GetValueOrDefault();
        }

        public BarcodeProperties(IBarcodeProperties other,
                                 ITextRunProperties textProperties = null,
                                 bool?             showText       = null,
                                 CheckDigitMethod? checkDigitMethod = null)
        {
            // other is required because every null argument below falls back to one of its values.
            Argument.IsNotNull(nameof(other), other);
            // Both branches store the result of Copy(), so the new instance never keeps the
            // argument or other's text properties object itself.
            this.textProperties = textProperties != null ? textProperties.Copy() : other.TextProperties.Copy();
            this.showText       = showText ?? other.ShowText;
            this.checkDigitMethod = checkDigitMethod ?? other.CheckDigitMethod;
        }


        public ITextRunProperties TextProperties => textProperties;

        public bool ShowText => showText;

        /// <summary>
        /// Virtual so that the symbology subclasses can return a fixed method regardless of the
        /// stored field.
        /// </summary>
        public virtual CheckDigitMethod CheckDigitMethod => checkDigitMethod;

        /// <summary>
        /// Each null argument keeps this instance's value; for example Copy(showText: false) keeps
        /// the check digit method and a copy of the text properties.
        /// </summary>
        public virtual IBarcodeProperties Copy(ITextRunProperties textProperties = null,
                                               bool?             showText       = null,
                                               CheckDigitMethod? checkDigitMethod = null)
        {
            return new BarcodeProperties(this,
                                         textProperties,
                                         showText,
                                         checkDigitMethod);
        }
    }

    /// <summary>
    /// Data Matrix settings: a symbol size and a rectangular flag on top of the shared text
    /// settings.
    /// </summary>
    [Serializable]
    internal class DatamatrixBarcodeProperties : BarcodeProperties, IDatamatrixBarcodeProperties
    {
        private readonly ExtensibleEnum<DataMatrixSize> size;
        private readonly bool rectangular;

        private DatamatrixBarcodeProperties() : base()
        {
        }

        /// <summary>
        /// Only text properties and showText reach the base, so the stored check digit method is
        /// the base default; the overridden property hides it anyway.
        /// </summary>
        internal DatamatrixBarcodeProperties(ITextRunProperties textProperties = null,
                                    bool?             showText       = null,
                                    DataMatrixSize? size = null,
                                    bool? rectangular = null) : base(textProperties, showText)
        {
            // Defaults are DataMatrixSize.Default and a square symbol (rectangular false).
            this.size = size ?? DataMatrixSize.Default;
            this.rectangular = rectangular ?? false;
        }

        internal DatamatrixBarcodeProperties(IBarcodeProperties other,
                                    ITextRunProperties textProperties  = null,
                                    bool?      showText        = null,
                                    DataMatrixSize? size = null,
                                    bool? rectangular = null) : base(other, textProperties, showText)
        {
            // Each setting is resolved in priority order: the explicit argument, then other's
            // value if other is also Data Matrix, then the default. Copying a plain
            // BarcodeProperties therefore gives size Default and rectangular false.
            if (size is DataMatrixSize size1)
                this.size = size1;
            else if (other is IDatamatrixBarcodeProperties datamatrixBarcodeProperties)
                this.size = datamatrixBarcodeProperties.Size;
            else
                this.size = DataMatrixSize.Default;
            if (rectangular != null)
                this.rectangular = rectangular.Value;
            else if (other is IDatamatrixBarcodeProperties datamatrixBarcodeProperties2)
                this.rectangular = datamatrixBarcodeProperties2.Rectangular;
            else
                this.rectangular = false;
        }

        /// <summary>
        /// Always Standard for this symbology, whatever the constructors stored.
        /// </summary>
        public override CheckDigitMethod CheckDigitMethod => CheckDigitMethod.Standard;

        /// <summary>
        /// Text settings come from the arguments or this instance, and size and rectangular are
        /// carried over from this through the copy constructor.
        /// </summary>
        public override IBarcodeProperties Copy(ITextRunProperties textProperties = null,
                                   bool?             showText       = null,
                                   CheckDigitMethod? checkDigitMethod = null)
        {
            return new DatamatrixBarcodeProperties(this,
                                          textProperties,
                                          showText);
        }

        public DataMatrixSize Size => size;
        public bool Rectangular => rectangular;

        /// <summary>
        /// Changes only the Data Matrix settings; the current text properties and ShowText are
        /// passed explicitly, and the copy constructor copies the text properties again.
        /// </summary>
        public IDatamatrixBarcodeProperties Copy(DataMatrixSize? size = null, bool? rectangular = null)
        {
            return new DatamatrixBarcodeProperties(this,
                                          TextProperties,
                                          ShowText,
                                          size,
                                          rectangular);
        }
    }

    /// <summary>
    /// QR Code settings: an error correction level and a code page on top of the shared text
    /// settings.
    /// </summary>
    [Serializable]
    internal class QRCodeBarcodeProperties : BarcodeProperties, IQRCodeBarcodeProperties
    {
        private readonly ExtensibleEnum<QRCodeErrorCorrectionLevel> ecLevel;
        private readonly ExtensibleEnum<BarcodeCodePage> codePage;

        private QRCodeBarcodeProperties() : base()
        {
        }

        internal QRCodeBarcodeProperties(ITextRunProperties textProperties = null,
                                    bool?             showText            = null,
                                    QRCodeErrorCorrectionLevel? ecLevel = null,
                                    BarcodeCodePage? codePage = null) : base(textProperties, showText)
        {
            // Defaults are error correction level Medium and code page Default.
            this.ecLevel = ecLevel ?? QRCodeErrorCorrectionLevel.Medium;
            this.codePage = codePage ?? BarcodeCodePage.Default;
        }

        internal QRCodeBarcodeProperties(IBarcodeProperties other,
                                    ITextRunProperties textProperties  = null,
                                    bool?      showText        = null,
                                    QRCodeErrorCorrectionLevel? ecLevel = null,
                                    BarcodeCodePage? codePage = null) : base(other, textProperties, showText)
        {
            // Same fallback order as the other symbologies: argument, then other's value if it is
            // a QR Code instance, then the default.
            if (ecLevel is QRCodeErrorCorrectionLevel ecLevel1)
                this.ecLevel = ecLevel1;
            else if (other is IQRCodeBarcodeProperties qrCodeBarcodeProperties)
                this.ecLevel = qrCodeBarcodeProperties.ErrorCorrectionLevel;
            else
                this.ecLevel = QRCodeErrorCorrectionLevel.Medium;
            // The other instance's code page is read through its Encoding property.
            if (codePage is BarcodeCodePage codePage1)
                this.codePage = codePage1;
            else if (other is IQRCodeBarcodeProperties qrCodeBarcodeProperties2)
                this.codePage = qrCodeBarcodeProperties2.Encoding;
            else
                this.codePage = BarcodeCodePage.Default;
        }

        public override CheckDigitMethod CheckDigitMethod => CheckDigitMethod.Standard;

        public override IBarcodeProperties Copy(ITextRunProperties textProperties = null,
                                   bool?             showText       = null,
                                   CheckDigitMethod? checkDigitMethod = null)
        {
            return new QRCodeBarcodeProperties(this,
                                          textProperties,
                                          showText);
        }


        public QRCodeErrorCorrectionLevel ErrorCorrectionLevel => ecLevel;
        /// <summary>
        /// Exposes the stored code page under the name Encoding.
        /// </summary>
        public BarcodeCodePage Encoding => codePage;


        /// <summary>
        /// Changes only the error correction level and code page, carrying over the current text
        /// properties and ShowText.
        /// </summary>
        public IQRCodeBarcodeProperties Copy(QRCodeErrorCorrectionLevel? ecLevel = null, BarcodeCodePage? codePage = null)
        {
            return new QRCodeBarcodeProperties(this,
                                          TextProperties,
                                          ShowText,
                                          ecLevel,
                                          codePage);
        }
    }

    /// <summary>
    /// PDF417 settings: an error correction level and the row and column counts, where -1 marks a
    /// count that is not set.
    /// </summary>
    [Serializable]
    internal class PDF417BarcodeProperties : BarcodeProperties, IPDF417BarcodeProperties
    {
        private readonly ExtensibleEnum<PDF417ErrorCorrectionLevel> ecLevel;
        /// <summary>
        /// Either -1 or a value from 3 to 90 after the public constructors.
        /// </summary>
        private readonly int rows;
        /// <summary>
        /// Either -1 or a value from 1 to 30 after the public constructors.
        /// </summary>
        private readonly int columns;

        private PDF417BarcodeProperties() : base()
        {
        }

        internal PDF417BarcodeProperties(ITextRunProperties textProperties = null,
                                    bool?             showText            = null,
                                    PDF417ErrorCorrectionLevel?             ecLevel = null,
                                    int? rows = null,
                                    int? columns = null) : base(textProperties, showText)
        {
            this.ecLevel = ecLevel ?? PDF417ErrorCorrectionLevel.Default;
            // When rows or columns is null they become -1, as the copy constructor uses.
            if (rows is int rows1)
            {
                // Values below the minimum become -1 rather than 3, while values above the maximum
                // are capped: 2 gives -1, 40 stays 40 and 95 gives 90.
                this.rows = rows1 < 3 ? -1 : rows1 > 90 ? 90 : rows1;
            }
            else
                this.rows = -1;
            if (columns is int columns1)
            {
                // Same scheme with range 1 to 30: 0 gives -1, 12 stays 12 and 31 gives 30.
                this.columns = columns1 < 1 ? -1 : columns1 > 30 ? 30 : columns1;
            }
            else
                this.columns = -1;
        }

        internal PDF417BarcodeProperties(IBarcodeProperties other,
                                    ITextRunProperties textProperties  = null,
                                    bool?      showText        = null,
                                    PDF417ErrorCorrectionLevel? ecLevel = null,
                                    int? rows = null,
                                    int? columns = null) : base(other, textProperties, showText)
        {
            // Error correction falls back to other's level when other is also PDF417, else to
            // PDF417ErrorCorrectionLevel.Default.
            if (ecLevel is PDF417ErrorCorrectionLevel ecLevel1)
                this.ecLevel = ecLevel1;
            else if (other is IPDF417BarcodeProperties pdf417BarcodeProperties)
                this.ecLevel = pdf417BarcodeProperties.ErrorCorrectionLevel;
            else
                this.ecLevel = PDF417ErrorCorrectionLevel.Default;
            // An explicit count is clamped exactly as in the value constructor; a count taken from
            // other is used unchanged.
            if (rows is int rows1)
                this.rows = rows1 < 3 ? -1 : rows1 > 90 ? 90 : rows1;
            else if (other is IPDF417BarcodeProperties pdf417BarcodeProperties2)
                this.rows = pdf417BarcodeProperties2.Rows;
            else
                this.rows = -1;
            if (columns is int columns1)
                this.columns = columns1 < 1 ? -1 : columns1 > 30 ? 30 : columns1;
            else if (other is IPDF417BarcodeProperties pdf417BarcodeProperties3)
                this.columns = pdf417BarcodeProperties3.Columns;
            else
                this.columns = -1;
        }

        public override CheckDigitMethod CheckDigitMethod => CheckDigitMethod.Standard;

        public override IBarcodeProperties Copy(ITextRunProperties textProperties = null,
                                   bool?             showText       = null,
                                   CheckDigitMethod? checkDigitMethod = null)
        {
            return new PDF417BarcodeProperties(this,
                                          textProperties,
                                          showText);
        }


        public PDF417ErrorCorrectionLevel ErrorCorrectionLevel => ecLevel;
        public int Rows => rows;
        public int Columns => columns;

        /// <summary>
        /// Changes only the PDF417 settings; rows and columns given here are clamped by the copy
        /// constructor.
        /// </summary>
        public IPDF417BarcodeProperties Copy(PDF417ErrorCorrectionLevel? ecLevel = null, int? rows = null, int? columns = null)
        {
            return new PDF417BarcodeProperties(this,
                                          TextProperties,
                                          ShowText,
                                          ecLevel,
                                          rows,
                                          columns);
        }
    }

    /// <summary>
    /// Aztec settings: a numeric error correction level, a symbol size, a flag forcing binary
    /// encoding and a rune value.
    /// </summary>
    [Serializable]
    internal class AztecBarcodeProperties : BarcodeProperties, IAztecBarcodeProperties
    {
        /// <summary>
        /// Clamped into 0 to 89 when given, 23 when not given and not copied.
        /// </summary>
        private readonly int ecLevel;
        private readonly ExtensibleEnum<AztecSize> size;
        private readonly bool enforceBinaryEncoding;
        /// <summary>
        /// Either -1 or a value from 0 to 255 after the public constructors.
        /// </summary>
        private readonly int rune;

        /// <summary>
        /// Leaves every field at its type default, so rune is 0 here and Rune reads 0.
        /// </summary>
        private AztecBarcodeProperties() : base()
        {
        }

        internal AztecBarcodeProperties(ITextRunProperties textProperties = null,
                                    bool?             showText            = null,
                                    int? ecLevel = null,
                                    AztecSize? size = null,
                                    bool? enforceBinaryEncoding = null,
                                    int? rune = null) : base(textProperties, showText)
        {
            // Unlike the PDF417 counts, out-of-range levels are clamped rather than mapped to -1:
            // -5 gives 0, 40 stays 40 and 100 gives 89.
            if (ecLevel is int ecLevel1)
                this.ecLevel = ecLevel1 < 0 ? 0 : ecLevel1 > 89 ? 89 : ecLevel1;
            else
                this.ecLevel = 23;
            this.size = size ?? AztecSize.Default;
            this.enforceBinaryEncoding = enforceBinaryEncoding ?? false;
            if (rune is int rune1)
                this.rune = rune1 < 0 || rune1 > 0xff ? -1 : rune1;
            else
                this.rune = -1;
        }

        internal AztecBarcodeProperties(IBarcodeProperties other,
                                    ITextRunProperties textProperties  = null,
                                    bool?      showText        = null,
                                    int? ecLevel = null,
                                    AztecSize? size = null,
                                    bool? enforceBinaryEncoding = null,
                                    int? rune = null) : base(other, textProperties, showText)
        {
            // Same clamping for an explicit level; a level read from another Aztec instance is
            // used unchanged, and 23 is the last fallback.
            if (ecLevel is int ecLevel1)
                this.ecLevel = ecLevel1 < 0 ? 0 : ecLevel1 > 89 ? 89 : ecLevel1;
            else if (other is IAztecBarcodeProperties aztecBarcodeProperties)
                this.ecLevel = aztecBarcodeProperties.ErrorCorrectionLevel;
            else
                this.ecLevel = 23;
            if (size is AztecSize size1)
                this.size = size1;
            else if (other is IAztecBarcodeProperties aztecBarcodeProperties2)
                this.size = aztecBarcodeProperties2.Size;
            else
                this.size = AztecSize.Default;
            if (enforceBinaryEncoding is bool enforceBinaryEncoding1)
                this.enforceBinaryEncoding = enforceBinaryEncoding1;
            else if (other is IAztecBarcodeProperties aztecBarcodeProperties3)
                this.enforceBinaryEncoding = aztecBarcodeProperties3.EnforceBinaryEncoding;
            else
                this.enforceBinaryEncoding = false;
            // A rune read from other comes through its Rune getter, which on this class already
            // maps out-of-range values to -1.
            if (rune is int rune1)
                this.rune = rune1 < 0 || rune1 > 0xff ? -1 : rune1;
            else if (other is IAztecBarcodeProperties aztecBarcodeProperties4)
                this.rune = aztecBarcodeProperties4.Rune;
            else
                this.rune = -1;
        }

        public override CheckDigitMethod CheckDigitMethod => CheckDigitMethod.Standard;

        public override IBarcodeProperties Copy(ITextRunProperties textProperties = null,
                                   bool?             showText       = null,
                                   CheckDigitMethod? checkDigitMethod = null)
        {
            return new AztecBarcodeProperties(this,
                                          textProperties,
                                          showText);
        }


        public int ErrorCorrectionLevel => ecLevel;
        public AztecSize Size => size;
        public bool EnforceBinaryEncoding => enforceBinaryEncoding;
        /// <summary>
        /// Checks the range again on every read, so a stored value outside 0 to 255 is reported as
        /// -1.
        /// </summary>
        public int Rune => rune >= 0 && rune <= 0xff ? rune : -1;

        /// <summary>
        /// Changes only the Aztec settings, carrying over the current text properties and ShowText;
        /// explicit values are clamped or mapped by the copy constructor.
        /// </summary>
        public IAztecBarcodeProperties Copy(int? ecLevel = null, AztecSize? size = null, bool? enforceBinaryEncoding = null, int? rune = null)
        {
            return new AztecBarcodeProperties(this,
                                          TextProperties,
                                          ShowText,
                                          ecLevel,
                                          size,
                                          enforceBinaryEncoding,
                                          rune);
        }
    }
}
