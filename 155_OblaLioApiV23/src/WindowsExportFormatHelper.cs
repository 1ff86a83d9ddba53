/*
 * Maps each window export format enum to the file extension used for it, with one extension method
 * for window formats, one for part window formats and one for drawing sheet window formats. Each
 * method is a plain switch. The results are string literals apart from the Discovery case, which
 * reads a shared constant. An unlisted value ends in the exception from Error.UnexpectedCase
 * instead of a fallback extension.
 */
using OblaLio.Api.V23.Private;
using OblaLio.TranslatorUtilities;

namespace OblaLio.Api.V23
{
    internal static class WindowsExportFormatHelper
    {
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
                // Jpeg and Tiff map to the three-letter forms .jpg and .tif.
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
                case WindowExportFormat.Anf:                           
                    return ".anf";
                case WindowExportFormat.Amm:
                    return ".amm";
                case WindowExportFormat.IcepakModel:
                    return "icepakmodel";
                case WindowExportFormat.QIF:
                    return ".QIF";
                case WindowExportFormat.MSH:
                    return ".msh";
                case WindowExportFormat.INP:
                    return ".inp";
                case WindowExportFormat.TGF:
                    return ".tgf";
                case WindowExportFormat.STL: 
                    return ".stl";
                case WindowExportFormat.FMD:
                    return ".fmd";
                // The Discovery extension comes from FileExtensions in TranslatorUtilities, so
                // changing it there changes what this case returns.
                case WindowExportFormat.DISCO:
                    return FileExtensions.Discovery;

                // An enum value with no case, such as one cast from an unlisted integer, throws
                // rather than yielding an extension.
                default:
                    throw Error.UnexpectedCase("Unexpected export format.");
            }
        }

        /// <summary>
        /// In part window formats, Stl shares the .stl extension with WindowExportFormat.STL,
        /// though the two enums are separate types.
        /// </summary>
        public static string GetFileExtension(this PartWindowExportFormat format)
        {
            switch (format)
            {                
                case PartWindowExportFormat.Vrml:
                    return ".wrl";
                case PartWindowExportFormat.Obj:
                    return ".obj";
                case PartWindowExportFormat.Xaml:
                    return ".xaml";
                case PartWindowExportFormat.Stl:
                    return ".stl";
                case PartWindowExportFormat.Bip:
                    return ".bip";

                // Unlisted part window formats throw the same UnexpectedCase error.
                default:
                    throw Error.UnexpectedCase("Unexpected export format.");
            }
        }

        /// <summary>
        /// Pdf is the only drawing sheet format with an extension, and every other value throws.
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
