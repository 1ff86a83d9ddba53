/*
 * Records the outcome of one property check, with the property name and its expected and actual
 * values, and writes it as one VALIDATE XML element. The constructor fixes all state, and
 * AnyFailures follows the pass flag.
 */
#region Using directives

using OblaLio.UserInterface;
using System.Xml;

#endregion

namespace OblaLio.Api.V22.Scripting.Internal
{
    public class ScriptValidation : IWritableValidation
    {
        private bool passed;
        private string propertyName;
        private string expectedValue;
        private string actualValue;
        /// <summary>
        /// Always false, as is AnyMismatches, whatever the constructor receives.
        /// </summary>
        public bool AnyFailuresScripting { get { return false; } }
        public bool AnyFailures { get { return !passed; } }
        public bool AnyMismatches { get { return false; } }
        public ScriptValidation(bool passed, string propertyName, string expectedValue, string actualValue)
        {
            this.passed = passed;
            this.propertyName = propertyName;
            this.expectedValue = expectedValue;
            this.actualValue = actualValue;
        }

        /// <summary>
        /// infoName is given on each call, so one result can be written under different INFO
        /// labels; the element is closed before returning.
        /// </summary>
        public void GenerateScriptValidation(string infoName, XmlWriter writer)
        {
            writer.WriteStartElement("VALIDATE");
            writer.WriteAttributeString("INFO", infoName);
            writer.WriteAttributeString("ITEM", propertyName);
            // A null expected or actual value is written as an empty attribute. Attributes must
            // be written before the text content, or XmlWriter throws.
            writer.WriteAttributeString("TARGET", expectedValue);
            writer.WriteAttributeString("TEST", actualValue);
            writer.WriteString(passed ? "PASSED" : "FAILED");
            writer.WriteEndElement();
        }
    }
}
