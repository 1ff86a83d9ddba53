/*
 * Maps the values of three export format enumerations to file extension strings, with one
 * extension method each for window, part-window and drawing-sheet formats. A value with no case
 * throws through Error.UnexpectedCase, so a member added to any of these enumerations needs a
 * matching case here.
 */
namespace OblaLio.Api.V17
{
    internal static class WindowsExportFormatHelper
    {
        public static string GetFileExtension(this WindowExportFormat format)
        {
            switch (format)
            {
                case WindowExportFormat.AutoCadDwg: return ".dwg";
                case WindowExportFormat.AutoCadDxf: return ".dxf";
                case WindowExportFormat.Bmp: return ".bmp";
                case WindowExportFormat.Jpeg: return ".jpg";
                case WindowExportFormat.Png: return ".png";
                case WindowExportFormat.Tiff: return ".tif";
                case WindowExportFormat.Gif: return ".gif";
                case WindowExportFormat.Amf: return ".amf";
                case WindowExportFormat.Pov: return ".pov";
                case WindowExportFormat.Anf: return ".anf";
                case WindowExportFormat.Amm: return ".amm";
                case WindowExportFormat.IcepakModel: return "icepakmodel";
                // QIF is the only case whose extension is returned in upper case.
                case WindowExportFormat.QIF: return ".QIF";
                case WindowExportFormat.MSH: return ".msh";
                case WindowExportFormat.TGF: return ".tgf";
                // STL also appears in the part-window mapping, where it gives the same .stl
                // result.
                case WindowExportFormat.STL: return ".stl";
                case WindowExportFormat.FMD: return ".fmd";
                default: throw Error.UnexpectedCase("Unexpected export format.");

            }
        }

        public static string GetFileExtension(this PartWindowExportFormat format)
        {
            switch (format)
            {
                case PartWindowExportFormat.Vrml: return ".wrl";
                case PartWindowExportFormat.Obj: return ".obj";
                case PartWindowExportFormat.Xaml: return ".xaml";
                case PartWindowExportFormat.Stl: return ".stl";
                case PartWindowExportFormat.Bip: return ".bip";
                default: throw Error.UnexpectedCase("Unexpected export format.");
            }
        }

        /// <summary>
        /// Only PDF is mapped for drawing sheets, and every other value throws.
        /// </summary>
        public static string GetFileExtension(this DrawingSheetWindowExportFormat format)
        {
            switch (format)
            {
                case DrawingSheetWindowExportFormat.Pdf: return ".pdf";
                default: throw Error.UnexpectedCase("Unexpected export format.");
            }
        }
    }
}
