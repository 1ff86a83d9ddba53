using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services.Protocols;
using VeltaLia.com.oblalio.activation;

namespace VeltaLia
{
    /// <summary>
    /// The licence object of the programs: each check asks the licence server, through the activation web service
    /// (<see cref="Activation"/>), which licence this machine holds for <see cref="SoftwareType"/>, and keeps the
    /// licence it grants. Nothing is granted without the server.
    /// </summary>
    public class ResourceLoad
    {
        /// <summary>The products a check asks for; the add-ons are asked for by number.</summary>
        public enum SoftwareTypes
        {
            OblaLio = 0
        }

        /// <summary>
        /// Licence types. A Government and a NoOEM licence are Engineer licences (the program reads them as
        /// Engineer); an Unlicensed machine keeps the edition it had.
        /// </summary>
        public enum LicenseTypes
        {
            Viewer = 1,
            Home = 2,
            Engineer = 3,
            NoOEM = Engineer,
            Government = Engineer,
            LimitedTime = 4,
            Student = 5,
            Unlicensed = 6,
            ViewOnly = 7
        }

        /// <summary>Why the last check failed.</summary>
        public enum ErrorCodes
        {
            /// <summary>No connection to the licence server, and no licence here.</summary>
            NoConnection = 0,
            /// <summary>The licence server refused the check.</summary>
            CheckFailed = 2,
            /// <summary>No licence, here or at the server.</summary>
            NoLicense = 4
        }

        private LicenseInfo license;
        private ErrorCodes errorCode = ErrorCodes.NoLicense;
        private string exploreKey;

        /// <summary>The product the next check asks for.</summary>
        public SoftwareTypes SoftwareType;

        /// <summary>Writes each check's result to the trace.</summary>
        public bool enable_logging;

        public ErrorCodes ErrorCode
        {
            get { return errorCode; }
        }

        /// <summary>Whether a check showed the activation form; checks are made without it.</summary>
        public bool FormShown
        {
            get { return false; }
        }

        /// <summary>Whether the explore key is a date (month,day,year) that has not passed.</summary>
        public bool ExploreVersion
        {
            get
            {
                DateTime until;
                return exploreKey != null &&
                       DateTime.TryParseExact(exploreKey, "M,d,yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out until) &&
                       DateTime.Today <= until;
            }
        }

        public void ExploreKey(string date)
        {
            exploreKey = date;
        }

        /// <summary>Whether licence files (*.cry) lie beside the program.</summary>
        public bool CryFilesPresent()
        {
            return Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.cry").Length > 0;
        }

        /// <summary>
        /// Checks the licence of <see cref="SoftwareType"/> with the licence server. The activation form, its
        /// silent and trial ways are not supported: both callers pass false. An offline activation cannot reach the
        /// server, so it finds no licence.
        /// </summary>
        public bool CheckLic(bool showForm, bool silent, bool trial, bool forceOfflineActivation)
        {
            if (showForm || silent || trial)
                throw new NotSupportedException("The licence is checked without the activation form.");
            return Check(string.Empty, forceOfflineActivation);
        }

        /// <summary>Checks one feature of <see cref="SoftwareType"/> with the licence server.</summary>
        public bool CheckFeature(string featureName)
        {
            return Check(featureName, false);
        }

        private bool Check(string feature, bool offline)
        {
            license = null;
            if (offline)
            {
                errorCode = ErrorCodes.NoLicense;
                return Log(feature, false);
            }
            using (Activation service = new Activation())
            {
                if (string.IsNullOrEmpty(service.Url))
                {
                    errorCode = ErrorCodes.NoConnection;
                    return Log(feature, false);
                }
                try
                {
                    license = service.CheckLicense(LicenseFingerprint(), (int)SoftwareType, feature);
                    if (license == null)
                        errorCode = ErrorCodes.NoLicense;
                }
                catch (SoapException)
                {
                    errorCode = ErrorCodes.CheckFailed;
                }
                catch (WebException)
                {
                    errorCode = ErrorCodes.NoConnection;
                }
            }
            return Log(feature, license != null);
        }

        private bool Log(string feature, bool valid)
        {
            if (enable_logging)
                Trace.WriteLine("Licence check of " + (string.IsNullOrEmpty(feature) ? SoftwareType.ToString() : feature) +
                                (valid ? " passed" : " failed: " + errorCode));
            return valid;
        }

        /// <summary>The licence number the server granted; empty without one.</summary>
        public string LicenseID()
        {
            return license != null ? license.LicenseId : string.Empty;
        }

        public LicenseTypes LicenseType()
        {
            return license != null ? (LicenseTypes)license.LicenseType : LicenseTypes.Unlicensed;
        }

        public bool CheckUpdates()
        {
            return license != null && license.Updates;
        }

        public int ExpireDays()
        {
            return license != null ? license.ExpireDays : 0;
        }

        public string ExpireDate()
        {
            return license != null ? license.ExpireDate : string.Empty;
        }

        /// <summary>This machine as the licence server knows it: a hash of its name and network adapters' addresses.</summary>
        public string LicenseFingerprint()
        {
            StringBuilder machine = new StringBuilder(Environment.MachineName);
            foreach (string address in NetworkInterface.GetAllNetworkInterfaces()
                         .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                         .Select(n => n.GetPhysicalAddress().ToString()).OrderBy(a => a, StringComparer.Ordinal))
                machine.Append('|').Append(address);
            using (SHA1 sha = SHA1.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(machine.ToString()))).Replace("-", "");
        }

        /// <summary>Forgets the licence this object holds; it keeps none elsewhere.</summary>
        public void kill_license(bool all)
        {
            license = null;
        }

        /// <summary>Releases the licence held from this machine at the licence server, then forgets it.</summary>
        public void DeactivateLic()
        {
            if (license == null)
                return;
            using (Activation service = new Activation())
            {
                try
                {
                    if (!string.IsNullOrEmpty(service.Url) && service.Transfer_Lic(license.LicenseId, LicenseFingerprint()))
                        license = null;
                }
                catch (SoapException)
                {
                    errorCode = ErrorCodes.CheckFailed;
                }
                catch (WebException)
                {
                    errorCode = ErrorCodes.NoConnection;
                }
            }
        }
    }
}
