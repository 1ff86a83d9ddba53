using System;
using OblaLio.UserInterface;
using TranUtil = OblaLio.TranslatorUtilities.TranUtil;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// The licence checks of this API version, as the other versions' License classes make them:
    /// every API call runs only on a copy licensed for the API.
    /// </summary>
    static class License
    {
        public static void CheckLicenseForApi()
        {
            if (!global::OblaLio.License.Instance.LicensedForAPI)
            {
                throw LicenseViolation;
            }
        }

        public static void CheckLicenseToSave()
        {
            // View-only copies may not save.
            if (global::OblaLio.License.Instance.IsViewOnly)
            {
                throw LicenseViolation;
            }
        }

        public static void CheckLicenseToExecuteBuiltInCommand(global::OblaLio.UICommands.UICommand command)
        {
            // A viewer may run only commands marked as API commands.
            if (global::OblaLio.License.Instance.IsViewer && !command.IsApiCommand)
            {
                throw LicenseViolation;
            }
        }

        /// <summary>
        /// Throws exceptions if the caller is not licensed to import in the specfied format, or if the
        /// format is not supported.
        /// </summary>
        /// <param name="path">The file to import.</param>
        public static void CheckLicenseToImport(string path)
        {
            // The application's own file format is always allowed to import.
            if (FileName.IsOblaLioFile(path, true))
            {
                return;
            }

            TranUtil.SuffixAndType suffix;
            // The file type comes only from the path's suffix; the file contents are not read.
            FileTypes type = TranUtil.SuffixAndType.FindType(path, out suffix);
            if (type == FileTypes.None)
            {
                throw UnrecognizedFormat;
            }

            // The program's licence answers as the application does for its own imports.
            if (!global::OblaLio.License.Instance.IsLicensedForImport(type))
            {
                throw LicenseViolation;
            }
        }

        /// <summary>
        /// Throws exceptions if the caller is not licensed to export in the specfied format, or if the
        /// format is not supported.
        /// </summary>
        /// <param name="path">The file to export.</param>
        public static void CheckLicenseToExport(string path)
        {
            // Checked before the format check, so a view-only copy fails even for the
            // application's own format.
            if (global::OblaLio.License.Instance.IsViewOnly)
            {
                throw LicenseViolation;
            }

            if (FileName.IsOblaLioFile(path, false))
            {
                return;
            }

            TranUtil.SuffixAndType suffix;
            FileTypes type = TranUtil.SuffixAndType.FindType(path, out suffix);
            if (type == FileTypes.None)
            {
                throw UnrecognizedFormat;
            }

            if (!global::OblaLio.License.Instance.IsLicensedForExport(type))
            {
                throw LicenseViolation;
            }
        }

        private static Exception UnrecognizedFormat
        {
            get { return new InvalidOperationException("Unrecognized file format."); }
        }

        private static Exception LicenseViolation
        {
            get { return new InvalidOperationException("This copy of OblaLio is not licensed for the specified operation."); }
        }
    }
}
