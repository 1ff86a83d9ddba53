using System;
using OblaLio.Api.V9;
using OblaLio.UserInterface;
using TranUtil = OblaLio.TranslatorUtilities.TranUtil;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Each check throws InvalidOperationException when not allowed and returns without effect
    /// otherwise.
    /// </summary>
    static class License
    {
        public static void CheckLicenseToSave()
        {
            // View-only copies may not save.
            if (global::OblaLio.License.Instance.IsViewOnly)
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
            // The application's own file format is always allowed to import, before any type
            // lookup or licence check.
            if (FileName.IsOblaLioFile(path, true))
            {
                return;
            }

            TranUtil.SuffixAndType suffix;
            // The file type comes only from the path's suffix; the file contents are not read.
            FileTypes type = TranUtil.SuffixAndType.FindType(path, out suffix);
            if (type == FileTypes.None)
            {
                // An unknown type gives a format error rather than a licence error.
                throw UnrecognizedFormat;
            }

            if (!ApplicationManager.Application.IsLicensedForImport(type))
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

            // The false argument is passed where import passes true; here it is used for export.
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

            if (!ApplicationManager.Application.IsLicensedForExport(type))
            {
                throw LicenseViolation;
            }
        }

        public static void CheckLicenseForApi()
        {
            if (!global::OblaLio.License.Instance.LicensedForAPI)
            {
                throw LicenseViolation;
            }
        }

        public static void CheckLicenseToExecuteBuiltInCommand(InnerCommand command)
        {
            // A viewer may run only commands marked as API commands.
            if (global::OblaLio.License.Instance.IsViewer && !command.Subject.IsApiCommand)
            {
                throw LicenseViolation;
            }
        }


        /// <summary>
        /// A new exception object is returned each time, so no thrown object is ever shared between
        /// calls.
        /// </summary>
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
