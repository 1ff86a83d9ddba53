using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace VeltaLia.com.oblalio.activation {
    /// <summary>
    /// Client of the activation web service (SOAP 1.1, document/literal): CheckLicense asks the licence server
    /// which licence this machine holds, Transfer_Lic releases it from this machine.
    /// </summary>
    /// <remarks>
    /// The service's address is a setting: the environment variable named by <see cref="UrlSetting"/>. Without it
    /// <see cref="SoapHttpClientProtocol.Url"/> stays empty and no call is made.
    /// </remarks>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ActivationSoap", Namespace = "http://tempuri.org/")]
    public partial class Activation : SoapHttpClientProtocol {
        /// <summary>The environment variable that holds the service's address.</summary>
        public const string UrlSetting = "VELTALIA_ACTIVATION_URL";

        public Activation() {
            string url = Environment.GetEnvironmentVariable(UrlSetting);
            if (!string.IsNullOrEmpty(url))
                this.Url = url;
        }

        /// <summary>The licence that the machine with <paramref name="fingerprint"/> holds for a software type, or
        /// for one feature of it when <paramref name="feature"/> is not empty; the server refuses with a SOAP
        /// fault.</summary>
        [SoapDocumentMethod("http://tempuri.org/CheckLicense", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LicenseInfo CheckLicense(string fingerprint, int softwareType, string feature) {
            object[] results = this.Invoke("CheckLicense", new object[] { fingerprint, softwareType, feature });
            return (LicenseInfo)results[0];
        }

        /// <summary>Releases the licence <paramref name="licenseId"/> from the machine with
        /// <paramref name="fingerprint"/>, so that it can be activated on another.</summary>
        [SoapDocumentMethod("http://tempuri.org/Transfer_Lic", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool Transfer_Lic(string licenseId, string fingerprint) {
            object[] results = this.Invoke("Transfer_Lic", new object[] { licenseId, fingerprint });
            return (bool)results[0];
        }
    }
}
