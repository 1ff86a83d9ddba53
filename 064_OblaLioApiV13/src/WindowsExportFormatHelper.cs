/*
 * Maps the window, part window and drawing sheet export format enums to file extensions with a
 * leading dot. Each method is an extension method whose switch covers a fixed set of values and
 * throws for any other value.
 */
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Api.V13
{
    internal static class WindowsExportFormatHelper
    {
        /// <summary>
        /// For example, WindowExportFormat.Jpeg gives ".jpg" and Tiff gives ".tif". These
        /// three-letter forms are what callers get, not ".jpeg" or ".tiff".
        /// </summary>
        public static string GetFileExtension(this WindowExportFormat format)
        {
            switch (format)
            {
                case WindowExportFormat.AutoCadDwg:
                    return ".dwg";
                case WindowExportFormat.AutoCadDxf:
                    return ".dxf";
                case WindowExportFormat.Bmp:
                    return ".bmp";
                case WindowExportFormat.Jpeg:
                    return ".jpg";
                case WindowExportFormat.Png:
                    return ".png";
                case WindowExportFormat.Tiff:
                    return ".tif";
                case WindowExportFormat.Gif:
                    return ".gif";
                case WindowExportFormat.Amf:
                    return ".amf";
                case WindowExportFormat.Pov:
                    return ".pov";
                default:
                    // Any enum value not listed above, including one cast from an out-of-range
                    // integer, throws instead of returning an empty extension.
                    throw Error.UnexpectedCase( "Unexpected export format." );
            }
        }
        public static string GetFileExtension(this PartWindowExportFormat format)
        {
            switch (format)
            {
                case PartWindowExportFormat.Vrml:
                    // Vrml maps to the ".wrl" extension, not to its own name.
                    return ".wrl";
                case PartWindowExportFormat.Obj:
                    return ".obj";
                case PartWindowExportFormat.Xaml:
                    return ".xaml";
                case PartWindowExportFormat.Stl:
                    return ".stl";
                case PartWindowExportFormat.Bip:
                    return ".bip";
                default:
                    throw Error.UnexpectedCase("Unexpected export format.");
            }
        }
        /// <summary>
        /// Pdf is the only drawing sheet format with an extension. Every other value throws.
        /// </summary>
        public static string GetFileExtension(this DrawingSheetWindowExportFormat format)
        {
            switch (format)
            {
                case DrawingSheetWindowExportFormat.Pdf:
                    return ".pdf";
                default:
                    throw Error.UnexpectedCase("Unexpected export format.");
            }
        }
    }
}
