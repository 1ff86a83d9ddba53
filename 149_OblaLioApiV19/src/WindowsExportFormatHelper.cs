/*
 * Maps each window export format to the file extension used for it. Three overloads cover general
 * window, part window and drawing sheet formats. Each switches over the values it knows and throws
 * through Error.UnexpectedCase for any other, so a newly added enum value needs a case here.
 */
using Extension = OblaLio.TranslatorUtilities.FileExtensions;

namespace OblaLio.Api.V19
{
    internal static class WindowsExportFormatHelper
    {
        public static string GetFileExtension(this WindowExportFormat format)
        {
            switch (format)
            {
                // Most cases return a literal that begins with the dot.
                case WindowExportFormat.AutoCadDwg:
                    return ".dwg";
                case WindowExportFormat.AutoCadDxf:
                    return ".dxf";
                case WindowExportFormat.Bmp:
                    return ".bmp";
                case WindowExportFormat.Jpeg:
                    // .jpg and .tif are the three-letter forms of these formats' extensions.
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
                // The same extension as PartWindowExportFormat.Stl in the overload below.
                case WindowExportFormat.STL:
                    return ".stl";
                case WindowExportFormat.FMD:
                    return ".fmd";
                case WindowExportFormat.DISCO:
                    // Taken from the shared FileExtensions constant rather than written here.
                    return Extension.Discovery;
                default:
                    throw Error.UnexpectedCase("Unexpected export format.");
            }
        }

        /// <summary>
        /// Part window formats; an unknown value throws as in the overload above.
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
                default:
                    throw Error.UnexpectedCase("Unexpected export format.");
            }
        }

        /// <summary>
        /// Only Pdf is handled; every other drawing sheet value throws.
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
