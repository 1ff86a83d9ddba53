/*
 * Holds the result of one property check and writes it as a single VALIDATE XML element. All state
 * is set in the constructor, so GenerateScriptValidation can be called repeatedly on a
 * caller-owned writer positioned where an element may start.
 */
using System.Xml;

namespace OblaLio.Api.V23.Scripting.Internal
{
    public class ScriptValidation : UserInterface.IWritableValidation
    {
        private bool passed;
        private string propertyName;
        private string expectedValue;
        private string actualValue;

        public bool AnyFailuresScripting => false;
        /// <summary>
        /// Only the pass flag drives this, and the other two flags are always false.
        /// </summary>
        public bool AnyFailures => !passed;
        public bool AnyMismatches => false;

        public ScriptValidation(bool passed, string propertyName, string expectedValue, string actualValue)
        {
            this.passed = passed;
            this.propertyName = propertyName;
            this.expectedValue = expectedValue;
            this.actualValue = actualValue;
        }

        public void GenerateScriptValidation(string infoName, XmlWriter writer)
        {
            writer.WriteStartElement("VALIDATE");
            writer.WriteAttributeString("INFO", infoName);
            writer.WriteAttributeString("ITEM", propertyName);
            // A null expected or actual value is written as an empty attribute.
            writer.WriteAttributeString("TARGET", expectedValue);
            writer.WriteAttributeString("TEST", actualValue);
            // For passed false this yields <VALIDATE ...>FAILED</VALIDATE>.
            writer.WriteString(passed ? "PASSED" : "FAILED");
            writer.WriteEndElement();
        }
    }
}
