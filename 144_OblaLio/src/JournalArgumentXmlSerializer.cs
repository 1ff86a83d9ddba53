using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Writes a journal action's arguments as one XML value (an object such as <see cref="LayerJournalArgs"/>,
    /// serialized without namespaces on one line) and reads it back; older journals hold the values one by one,
    /// which <see cref="IsXmlArgument"/> tells apart.
    /// </summary>
    public static class JournalArgumentXmlSerializer
    {
        public static string ToString<T>(T args)
        {
            return XmlNoNamespaceWriter.ToXmlString<T>(args);
        }

        public static T FromString<T>(string xml)
        {
            return XmlNoNamespaceWriter.FromXmlString<T>(xml);
        }

        /// <summary>
        /// True when the value is XML (it begins with a tag), as <see cref="ToString{T}"/> writes it.
        /// </summary>
        public static bool IsXmlArgument(string value)
        {
            return !string.IsNullOrEmpty(value) && value.TrimStart().StartsWith("<");
        }
    }
}
