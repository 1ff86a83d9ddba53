using System;
using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
    #region Helpers

    /// <summary>
    /// Maps each code-page member one to one by name between the internal and API enums. An
    /// unmatched value falls back to the enum's default member instead of throwing.
    /// </summary>
    static class BarcodeCodePageHelper
    {
        public static OblaLio.Api.V23.BarcodeCodePage ToExternal(this OblaLio.Annotations.BarcodeCodePage codePage)
        {
            switch (codePage)
            {
                case OblaLio.Annotations.BarcodeCodePage.Default: return OblaLio.Api.V23.BarcodeCodePage.Default;
                case OblaLio.Annotations.BarcodeCodePage.ANSI: return OblaLio.Api.V23.BarcodeCodePage.ANSI;
                case OblaLio.Annotations.BarcodeCodePage.Windows1252: return OblaLio.Api.V23.BarcodeCodePage.Windows1252;
                case OblaLio.Annotations.BarcodeCodePage.Latin_I: return OblaLio.Api.V23.BarcodeCodePage.Latin_I;
                case OblaLio.Annotations.BarcodeCodePage.ASCIIExt_437: return OblaLio.Api.V23.BarcodeCodePage.ASCIIExt_437;
                case OblaLio.Annotations.BarcodeCodePage.UTF8: return OblaLio.Api.V23.BarcodeCodePage.UTF8;
                case OblaLio.Annotations.BarcodeCodePage.Korean: return OblaLio.Api.V23.BarcodeCodePage.Korean;
                case OblaLio.Annotations.BarcodeCodePage.Japanese_Shift_JIS: return OblaLio.Api.V23.BarcodeCodePage.Japanese_Shift_JIS;
                case OblaLio.Annotations.BarcodeCodePage.Simplified_Chinese: return OblaLio.Api.V23.BarcodeCodePage.Simplified_Chinese;
                case OblaLio.Annotations.BarcodeCodePage.Traditional_Chinese_Big5: return OblaLio.Api.V23.BarcodeCodePage.Traditional_Chinese_Big5;
                case OblaLio.Annotations.BarcodeCodePage.ANSI_Cyrillic: return OblaLio.Api.V23.BarcodeCodePage.ANSI_Cyrillic;
                case OblaLio.Annotations.BarcodeCodePage.KOI8_R: return OblaLio.Api.V23.BarcodeCodePage.KOI8_R;
            }
            // Reached only for values outside the cases, for example a member added to one enum
            // but not the other.
            return default(OblaLio.Api.V23.BarcodeCodePage);
        }

        public static OblaLio.Annotations.BarcodeCodePage ToInternal(this OblaLio.Api.V23.BarcodeCodePage codePage)
        {
            switch (codePage)
            {
                case OblaLio.Api.V23.BarcodeCodePage.Default: return OblaLio.Annotations.BarcodeCodePage.Default;
                case OblaLio.Api.V23.BarcodeCodePage.ANSI: return OblaLio.Annotations.BarcodeCodePage.ANSI;
                case OblaLio.Api.V23.BarcodeCodePage.Windows1252: return OblaLio.Annotations.BarcodeCodePage.Windows1252;
                case OblaLio.Api.V23.BarcodeCodePage.Latin_I: return OblaLio.Annotations.BarcodeCodePage.Latin_I;
                case OblaLio.Api.V23.BarcodeCodePage.ASCIIExt_437: return OblaLio.Annotations.BarcodeCodePage.ASCIIExt_437;
                case OblaLio.Api.V23.BarcodeCodePage.UTF8: return OblaLio.Annotations.BarcodeCodePage.UTF8;
                case OblaLio.Api.V23.BarcodeCodePage.Korean: return OblaLio.Annotations.BarcodeCodePage.Korean;
                case OblaLio.Api.V23.BarcodeCodePage.Japanese_Shift_JIS: return OblaLio.Annotations.BarcodeCodePage.Japanese_Shift_JIS;
                case OblaLio.Api.V23.BarcodeCodePage.Simplified_Chinese: return OblaLio.Annotations.BarcodeCodePage.Simplified_Chinese;
                case OblaLio.Api.V23.BarcodeCodePage.Traditional_Chinese_Big5: return OblaLio.Annotations.BarcodeCodePage.Traditional_Chinese_Big5;
                case OblaLio.Api.V23.BarcodeCodePage.ANSI_Cyrillic: return OblaLio.Annotations.BarcodeCodePage.ANSI_Cyrillic;
                case OblaLio.Api.V23.BarcodeCodePage.KOI8_R: return OblaLio.Annotations.BarcodeCodePage.KOI8_R;
            }
            return default(OblaLio.Annotations.BarcodeCodePage);
        }
    }

    /// <summary>
    /// Maps the four QR error-correction levels by name. Any value that is not listed becomes Low.
    /// </summary>
    static class QRCodeErrorCorrectionLevelHelper
    {
        public static OblaLio.Api.V23.QRCodeErrorCorrectionLevel ToExternal(this OblaLio.Annotations.QRCodeErrorCorrectionLevel level)
        {
            switch (level)
            {
                case OblaLio.Annotations.QRCodeErrorCorrectionLevel.Low: return OblaLio.Api.V23.QRCodeErrorCorrectionLevel.Low;
                case OblaLio.Annotations.QRCodeErrorCorrectionLevel.Medium: return OblaLio.Api.V23.QRCodeErrorCorrectionLevel.Medium;
                case OblaLio.Annotations.QRCodeErrorCorrectionLevel.Quartil: return OblaLio.Api.V23.QRCodeErrorCorrectionLevel.Quartil;
                case OblaLio.Annotations.QRCodeErrorCorrectionLevel.High: return OblaLio.Api.V23.QRCodeErrorCorrectionLevel.High;
            }
            return OblaLio.Api.V23.QRCodeErrorCorrectionLevel.Low;
        }

        public static OblaLio.Annotations.QRCodeErrorCorrectionLevel ToInternal(this OblaLio.Api.V23.QRCodeErrorCorrectionLevel level)
        {
            switch (level)
            {
                case OblaLio.Api.V23.QRCodeErrorCorrectionLevel.Low: return OblaLio.Annotations.QRCodeErrorCorrectionLevel.Low;
                case OblaLio.Api.V23.QRCodeErrorCorrectionLevel.Medium: return OblaLio.Annotations.QRCodeErrorCorrectionLevel.Medium;
                case OblaLio.Api.V23.QRCodeErrorCorrectionLevel.Quartil: return OblaLio.Annotations.QRCodeErrorCorrectionLevel.Quartil;
                case OblaLio.Api.V23.QRCodeErrorCorrectionLevel.High: return OblaLio.Annotations.QRCodeErrorCorrectionLevel.High;
            }
            return OblaLio.Annotations.QRCodeErrorCorrectionLevel.Low;
        }
    }

    #endregion

    /// <summary>
    /// QR-specific settings. Each access checks that the underlying barcode really has QR
    /// properties.
    /// </summary>
    public class QRCodeBarcodeProperties : BarcodeProperties
    {
        internal QRCodeBarcodeProperties(IBarcodeLabel subject)
            : base(subject)
        {
        }

        public QRCodeErrorCorrectionLevel ErrorCorrection
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    // The barcode type can change at any time, so the properties are fetched again
                    // on each access instead of being cached.
                    var properties = this.Subject.Barcode.Properties as OblaLio.Annotations.IQRCodeBarcodeProperties;
                    if (properties == null)
                    {
                        // Thrown when the barcode is not currently a QR code.
                        throw new InvalidOperationException("Unable to access QR Code barcode properties");
                    }
                    return properties.ErrorCorrectionLevel.ToExternal();
                });
            }
            set
            {
                // Writes run on the main thread, while reads are allowed on any thread.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
                {
                    var properties = this.Subject.Barcode.Properties as OblaLio.Annotations.IQRCodeBarcodeProperties;
                    if (properties == null)
                    {
                        throw new InvalidOperationException("Unable to access QR Code barcode properties");
                    }
                    // The barcode value is replaced as a whole. A modified copy of the properties
                    // is assigned back rather than edited in place.
                    this.Subject.Barcode = this.Subject.Barcode.Copy(barcodeProperties: properties.Copy(ecLevel: value.ToInternal()));
                    // The new barcode is checked only after it has been assigned. If it is
                    // invalid, the exception is thrown but the new value stays assigned.
                    if (this.Subject.Barcode.Error != ErrorCode.None)
                    {
                        throw new InvalidOperationException("An error occurred while asetting the Size property");
                    }
                });
            }
        }

        public BarcodeCodePage CodePage
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    var properties = this.Subject.Barcode.Properties as OblaLio.Annotations.IQRCodeBarcodeProperties;
                    if (properties == null)
                    {
                        throw new InvalidOperationException("Unable to access QR Code barcode properties");
                    }
                    // The encoding is exposed through the API as a code page.
                    return properties.Encoding.ToExternal();
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
                {
                    var properties = this.Subject.Barcode.Properties as OblaLio.Annotations.IQRCodeBarcodeProperties;
                    if (properties == null)
                    {
                        throw new InvalidOperationException("Unable to access QR Code barcode properties");
                    }
                    // Same copy-then-assign pattern as for error correction, with only the
                    // encoding changed.
                    this.Subject.Barcode = this.Subject.Barcode.Copy(barcodeProperties: properties.Copy(codePage: value.ToInternal()));
                    if (this.Subject.Barcode.Error != ErrorCode.None)
                    {
                        throw new InvalidOperationException("An error occurred while asetting the Size property");
                    }
                });
            }
        }
    }

    /// <summary>
    /// Data Matrix settings. Size combines the symbol size and the rectangular flag.
    /// </summary>
    public class DataMatrixBarcodeProperties : BarcodeProperties
    {
        internal DataMatrixBarcodeProperties(IBarcodeLabel subject)
            : base(subject)
        {
        }

        public DataMatrixBarcodeSize Size
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    var properties = this.Subject.Barcode.Properties as OblaLio.Annotations.IDatamatrixBarcodeProperties;
                    if (properties == null)
                    {
                        throw new InvalidOperationException("Unable to access data matrix barcode properties");
                    }
                    // The external value is built from two internal fields, Size and Rectangular,
                    // together.
                    return DataMatrixSymbolSizeHelper.ToExternal(properties.Size, properties.Rectangular);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
                {
                    var properties = this.Subject.Barcode.Properties as OblaLio.Annotations.IDatamatrixBarcodeProperties;
                    if (properties == null)
                    {
                        throw new InvalidOperationException("Unable to access data matrix barcode properties");
                    }
                    // The rectangular flag is true only for AutomaticRectangular. Any other size
                    // value, including fixed sizes, sets it to false.
                    var rectangular = value == DataMatrixBarcodeSize.AutomaticRectangular;
                    // Size and the rectangular flag are written in one copy so they cannot get out
                    // of step.
                    this.Subject.Barcode = this.Subject.Barcode.Copy(barcodeProperties: properties.Copy(size: DataMatrixSymbolSizeHelper.ToInternal(value), rectangular: rectangular));
                    // As with the QR setters, an invalid result stays assigned after the exception
                    // is thrown.
                    if (this.Subject.Barcode.Error != ErrorCode.None)
                    {
                        throw new InvalidOperationException("An error occurred while setting the Size property");
                    }
                });
            }
        }
    }

    /// <summary>
    /// Class providing access to a barcode properties
    /// </summary>
    public abstract class BarcodeProperties : Aspect<Barcode>
    {
        /// <summary>
        /// Base for per-type barcode settings. Subclasses reach the label through Subject.
        /// </summary>
        internal BarcodeProperties(IBarcodeLabel subject)
            : base(subject)
        {
        }

        internal new IBarcodeLabel RawSubject => (IBarcodeLabel)base.RawSubject;

        /// <summary>
        /// Hides the base Subject with the label type so the subclasses can use it without casting.
        /// </summary>
        internal new IBarcodeLabel Subject => (IBarcodeLabel)base.Subject;
    }
}
