/*
 * Writes the start of an XML attribute on construction and its end on dispose, so a using block
 * brackets the attribute value.
 */
using System;
using System.Xml;

namespace OblaLio.UserInterface
{
	public class StartAttribute : IDisposable
	{
		private readonly XmlWriter writer;

		public StartAttribute(XmlWriter writer, string name)
		{
			this.writer = writer;
			writer.WriteStartAttribute(name);
		}

		public void Dispose()
		{
			writer.WriteEndAttribute();
		}
	}
}
