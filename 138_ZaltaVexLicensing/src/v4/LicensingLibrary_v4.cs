using System.IO.Compression;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Web;

namespace ZaltaVex.Licensing.v4
{
	#region Support
	#region Enumerations
	/// <earliestSupportedVersion>4.0</earliestSupportedVersion>
	internal enum ValidationResult
    {
		Invalid = 0,
		Canceled = 1,
		Retry = 2,
		Valid = 4,
    }
    /// <earliestSupportedVersion>4.0</earliestSupportedVersion>
	internal enum TriBoolValue
    {
        Default = 0x2,
        Yes = 0x1,
        No = 0x0,
    }
    /// <earliestSupportedVersion>4.0</earliestSupportedVersion>
	internal enum VerifySignatureResult
    {
        /// <earliestSupportedVersion>4.0</earliestSupportedVersion>
		Invalid = 0x0,
		/// <earliestSupportedVersion>4.0</earliestSupportedVersion>
		DifferentKeys = 0x1,
		/// <earliestSupportedVersion>4.0</earliestSupportedVersion>
		Valid = 0x2,
    }
    /// <earliestSupportedVersion>4.0</earliestSupportedVersion>
	internal enum SoundEvent
    {
        NotSet = 0,
        NoSound = 1,
        SystemAsterisk = 2,
        SystemExclamation = 4,
        SystemExit = 8,
        SystemHand = 0x10,
        SystemNotification = 0x20,
        SystemQuestion = 0x40,
        SystemStart = 0x80,
        SystemDefault = 0x100
	}
    /// <earliestSupportedVersion>4.0</earliestSupportedVersion>
	internal enum TimeLimitType
    {
        AtATime = 0,
        Cumulative = 1,
        FromFirstUse = 2,
        SpecificDate = 3,
    }
    /// <earliestSupportedVersion>4.0</earliestSupportedVersion>
	internal enum UseLimitType
    {
        AtATime = 0,
        Cumulative = 1,
    }

	#endregion

	#region Event Args

	/// <earliestSupportedVersion>4.0</earliestSupportedVersion>
	internal delegate void ValidationHelpEventHandler(object sender, ValidationHelpEventArgs e);
	#endregion

	#endregion
}
namespace VeltaLia.com.oblalio.activation {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void Transfer_LicCompletedEventHandler(object sender, Transfer_LicCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void CheckLicenseCompletedEventHandler(object sender, CheckLicenseCompletedEventArgs e);
}
