using System;
using System.Xml.Serialization;

namespace VeltaLia.com.oblalio.activation {
    /// <summary>
    /// The licence that the activation web service grants a machine (the answer of <see cref="Activation.CheckLicense"/>).
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class LicenseInfo {
        /// <summary>The licence (serial) number.</summary>
        public string LicenseId;

        /// <summary>The licence type, as the values of <see cref="VeltaLia.ResourceLoad.LicenseTypes"/>.</summary>
        public int LicenseType;

        /// <summary>The date the licence ends, empty when it does not end.</summary>
        public string ExpireDate;

        /// <summary>The days left until <see cref="ExpireDate"/>.</summary>
        public int ExpireDays;

        /// <summary>Whether the licence includes updates.</summary>
        public bool Updates;
    }
}
