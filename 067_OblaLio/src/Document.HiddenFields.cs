/*
 * Stores named values keyed by an owning object and a name, in a table reached through the current
 * XML document.
 */
namespace OblaLio
{
    public class DocumentObsoleteFields : Collections.DoubleKeyDictionary<object, object>
    {
        internal DocumentObsoleteFields()
            : base(false)
        {
        }

        public void Set(object obj, string name, object value)
        {
            this[obj, name] = value;
        }

        /// <summary>
        /// Returns null both for a missing entry and for a stored null.
        /// </summary>
        public object Get(object obj, string name)
        {
            object result;
            if (TryGetValue(obj, name, out result))
            {
                return result;
            }
            return null;
        }

        public static DocumentObsoleteFields Current
        {
            // Without a current XML document, a fresh empty table is returned, so values set on it
            // are not kept.
            get { return Document.XmlDocument.Current?.obsoleteFields ?? new DocumentObsoleteFields(); }
        }
    }
}
