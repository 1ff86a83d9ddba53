using System;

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

        private static Exception LicenseViolation
        {
            get { return new InvalidOperationException("This copy of OblaLio is not licensed for the specified operation."); }
        }
    }
}
