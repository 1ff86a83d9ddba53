/*
 * Converts the public import type and file type enums into the translator's own enums.
 * ImportTypeHelper and FileTypeHelper each map every listed value to its counterpart through a
 * switch, with a fallback for any value not listed.
 * UnsupportedApplicationStatic.SetTranslatorOptions converts both values this way before it passes
 * them to TranslatorOptions.
 */
using OblaLio.Api.V23.Unsupported;
using OblaLio.Translator;

namespace OblaLio.Api.V23.Unsupported
{
    internal class ImportTypeHelper
    {
        public static TranslatorOptions.ImportType ToInternal(ImportType external)
        {
            switch (external)
            {
                case ImportType.IopHeavyweight:
                    return TranslatorOptions.ImportType.IopHeavyweight;
                case ImportType.HoopsHeavyweight:
                    return TranslatorOptions.ImportType.HoopsHeavyweight;
                case ImportType.HoopsLightweight:
                    return TranslatorOptions.ImportType.HoopsLightweight;
                // An unlisted value falls back to IopHeavyweight, the same result as the first
                // case, so an unknown import type never throws.
                default:
                    return TranslatorOptions.ImportType.IopHeavyweight;
            }
        }
    }

    internal class FileTypeHelper
    {
        public static FileTypes ToInternal(FileType external)
        {
            switch (external)
            {
                // CatiaV5 maps to CATIAV5 and Creo to ProE; any value not listed maps to
                // Unknown.
                case FileType.CatiaV5:
                    return FileTypes.CATIAV5;
                case FileType.Step:
                    return FileTypes.STEP;
                case FileType.Iges:
                    return FileTypes.IGES;
                case FileType.Creo:
                    return FileTypes.PROE;
                case FileType.SolidWorks:
                    return FileTypes.SolidWorks;
                case FileType.Inventor:
                    return FileTypes.Inventor;
                case FileType.JT:
                    return FileTypes.JT;
                case FileType.Rhino:
                    return FileTypes.Rhino;
                // File types not listed here return FileTypes.None, and no exception is thrown.
                default:
                    return FileTypes.None;
            }
        }
    }
}
