using System;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// Marks a list field that is written as a list of the given item type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class XmlCustomListAttribute : System.Attribute
    {
        private readonly Type itemType;

        /// <summary>
        /// Initializes a new instance of the XmlCustomListAttribute class.
        /// </summary>
        /// <param name="itemType">The type of the list's items.</param>
        public XmlCustomListAttribute(Type itemType)
        {
            this.itemType = itemType;
        }

        /// <summary>
        /// The type of the list's items.
        /// </summary>
        public Type ItemType
        {
            get { return itemType; }
        }
    }
}
