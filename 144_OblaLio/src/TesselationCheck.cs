using System.IO;
using System.Text;

namespace OblaLio
{
    /// <summary>
    /// Whether the tessellation the TGF export runs through is installed: the converter the TGF
    /// export always uses (FMConverter_SCA.exe, as FMTranslator names it) in the application folder.
    /// </summary>
    internal static class TesselationCheck
    {
        internal const string TgfConverterFileName = "FMConverter_SCA.exe";

        /// <summary>
        /// True when the converter is there; otherwise false, and errors names the missing file.
        /// </summary>
        public static bool Check(out StringBuilder errors)
        {
            errors = new StringBuilder();
            string exeDirectory = ApplicationHelper.Instance.ExeDirectory ?? string.Empty;
            string converterPath = Path.Combine(exeDirectory, TgfConverterFileName);
            if (File.Exists(converterPath))
            {
                return true;
            }

            errors.AppendLine(converterPath);
            return false;
        }
    }
}
