using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace OblaLio.Api.V9
{
    /// <summary>
	/// Base class for command data that can be converted to and from an XML string.
	/// </summary>
	public class CommandData<T> where T : class
	{
		/// <summary>
		/// One serializer per closed type T, built once and shared by every instance of that
		/// command data type.
		/// </summary>
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(T));

		protected CommandData() { }

		/// <summary>
		/// Returns a String that represents the current Object.
		/// </summary>
		/// <returns>A String that represents the current Command.</returns>
		public override string ToString()
		{
			using (var writer = new StringWriter())
			{
				// No declaration and no newline characters, so the result is a single line of XML
				// that can be stored or passed as a plain string.
				using (var xmlwriter =XmlWriter.Create(writer,
					new XmlWriterSettings { NewLineChars = string.Empty, OmitXmlDeclaration = true }))
				{
					// An empty namespace set keeps the serializer from adding its default xsi and
					// xsd namespace attributes.
					var xmlns =new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
					serializer.Serialize(xmlwriter, this, xmlns);
				}
				return writer.ToString();
			}
		}

		/// <summary>
		/// Returns an Command that is represented by a String.
		/// </summary>
		/// <returns>The Command.</returns>
		public static T FromString(string text)
		{
			// A null or empty string gives back null rather than an exception from the serializer.
			if (String.IsNullOrEmpty(text))
				return default(T);

			using (var reader = new StringReader(text))
				return (T)serializer.Deserialize(reader);
		}
	}
}
