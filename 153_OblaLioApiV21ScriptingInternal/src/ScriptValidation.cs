/*
 * Records the result of one property check and writes it as a single XML VALIDATE element; the
 * constructor fixes all values, and GenerateScriptValidation writes them with PASSED or FAILED
 * text.
 */
using System.Xml;

namespace OblaLio.Api.V21.Scripting.Internal
{
	public class ScriptValidation : OblaLio.UserInterface.IWritableValidation
	{
		private bool passed;
		private string propertyName;
		/// <summary>
		/// Always false, whatever the passed flag holds.
		/// </summary>
		public bool AnyFailuresScripting
		{
			get
			{
				return false;
			}
		}

		// Functions to implement IWritableValidations
		public bool AnyFailures
		{
			get
			{
				// Inverse of the constructor's passed flag.
				return !passed;
			}
		}

		public bool AnyMismatches
		{
			get
			{
				return false;
			}
		}

		private string expectedValue;
		private string actualValue;

		public ScriptValidation(bool passed, string propertyName, string expectedValue, string actualValue)
		{
			this.passed = passed;
			this.propertyName = propertyName;
			this.expectedValue = expectedValue;
			this.actualValue = actualValue;
		}

		public void GenerateScriptValidation(string infoName, XmlWriter writer)
		{

			// Start and end are paired here, so the caller's writer must accept a new element at
			// this point.
			writer.WriteStartElement("VALIDATE");
			writer.WriteAttributeString("INFO", infoName);
			writer.WriteAttributeString("ITEM", propertyName);
			// A null expected or actual value is written as an empty attribute.
			writer.WriteAttributeString("TARGET", expectedValue);
			writer.WriteAttributeString("TEST", actualValue);
			writer.WriteString(passed ? "PASSED" : "FAILED");
			writer.WriteEndElement();
			
		}
	}
}
