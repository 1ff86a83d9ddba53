using Melmedex.Common.Interop.DSPartMgrTypes;

namespace SyreNor.Transfer
{
    /// <summary>
    /// Class for holding Attribute Data
    /// </summary>
    public struct AttributeData
    {
        /// <summary>
        /// Tells the receiver how to read Value.
        /// </summary>
        public ePMAttributeType AttributeType;
        public string Name;
        /// <summary>
        /// Identifies the topology entity the attribute is attached to.
        /// </summary>
        public uint TopoId;
        public object Value;
    }
}
