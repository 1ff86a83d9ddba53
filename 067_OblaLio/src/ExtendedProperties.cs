/*
 * Builds the application properties record for a document. It takes the producing application's
 * name and version from the entry assembly, and the document's length scale and type from two
 * static delegates. Create is the only way to build an instance in code, and it needs both
 * delegates assigned first because it calls them without a null check.
 */
using System;
using Xml = System.Xml.Serialization;
using System.Reflection;

namespace OblaLio
{
    [Serializable]
    [System.Xml.Serialization.XmlRoot("Properties", Namespace = "http://www.oblalio.com/designDocument/appProperties")]
    public class ExtendedProperties
    {
        string application;
        string lengthScale;
        string lengthType;
        string version;

        /// <summary>
        /// Supplied from outside; Create invokes both, so they must be set before Create runs.
        /// </summary>
        public static GetDocumentLengthScaleDelegate GetDocumentLengthScale;
        public static GetDocumentLengthTypeDelegate GetDocumentLengthType;

        private ExtendedProperties()
        {
        }
        
        public string Application
        {
            get { return application; }
            set { application = value; }
        }

        public string LengthScale
        {
            get { return lengthScale; }
            set { lengthScale = value; }
        }

        public string LengthType
        {
            get { return lengthType; }
            set { lengthType = value; }
        }

        public string AppVersion
        {
            get { return version; }
            set { version = value; }
        }

        public static ExtendedProperties Create(Document doc)
        {
            return new ExtendedProperties()
            {
                Application = GetApplicationName(),
                AppVersion = GetApplicationVersion(),
                LengthScale = GetDocumentLengthScale(doc),
                LengthType = GetDocumentLengthType(doc),
            };
        }

        private static Assembly EntryAssembly
        {
            get { return Assembly.GetEntryAssembly(); }
        }

        private static string GetApplicationName()
        {
            // Falls back to the fixed name when the entry assembly carries no product attribute.
            AssemblyProductAttribute productAttribute = (AssemblyProductAttribute)Attribute.GetCustomAttribute(EntryAssembly, typeof(AssemblyProductAttribute));
            if (productAttribute == null)
            {
                return "OblaLio";
            }
            return productAttribute.Product;
        }

        /// <summary>
        /// Uses the entry assembly's version formatted by Version.ToString, for example 2.1.0.0.
        /// </summary>
        private static string GetApplicationVersion()
        {
            return EntryAssembly.GetName().Version.ToString();
        }

    }
}
