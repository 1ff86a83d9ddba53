/*
 * Holds the outcome of one property check (pass flag, property name, expected and actual value)
 * and writes it out as a single VALIDATE XML element. Failure reporting depends only on the pass
 * flag.
 */
#region Using directives

using System.IO.Packaging;
using System.Xml;

using OblaLio.Api.V20;


#endregion

namespace OblaLio.Api.V20.Scripting.Internal
{
    /// <summary>
    ///  ScriptValidation
    /// </summary>
    public class ScriptValidation : OblaLio.UserInterface.IWritableValidation
    {
        bool passed;
        public bool AnyFailuresScripting { get { return false; } }
        /// <summary>
        /// Inverse of the stored flag: constructing with passed false makes AnyFailures true, while
        /// the scripting and mismatch flags stay false whatever is passed in.
        /// </summary>
        public bool AnyFailures { get { return !passed; } }
        public bool AnyMismatches { get { return false; } }
        string propertyName;
        string expectedValue;
        string actualValue;

        /// <summary>
        ///  ScriptValidation
        /// </summary>
        public ScriptValidation(bool passed, string propertyName, string expectedValue, string actualValue)
        {
            this.passed = passed;
            this.propertyName = propertyName;
            this.expectedValue = expectedValue;
            this.actualValue = actualValue;
        }



        /// <summary>
        ///  GenerateScriptValidation
        /// </summary>
        public void GenerateScriptValidation(string infoName, System.Xml.XmlWriter writer)
        {
            // The writer must be at a point where an element may start; the element is closed
            // before returning, so repeated calls produce sibling elements.
            writer.WriteStartElement("VALIDATE");
            writer.WriteAttributeString("INFO", infoName);
            writer.WriteAttributeString("ITEM", propertyName);
            // A null expected or actual value is written as an empty attribute.
            writer.WriteAttributeString("TARGET", expectedValue);
            writer.WriteAttributeString("TEST", actualValue);
            // The result is written as text content rather than as an attribute.
            writer.WriteString(passed ? "PASSED" : "FAILED");
            writer.WriteEndElement();
        }

    }
}
