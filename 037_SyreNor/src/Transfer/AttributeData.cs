/*
 * Plain value record of one attribute: its type, name, topology id and value stored as an object.
 */
using Melmedex.Common.Interop.DSPartMgrTypes;

namespace SyreNor.Transfer
{
    public struct AttributeData
    {
        public ePMAttributeType AttributeType;
        public string Name;
        public uint TopoId;
        public object Value;
    }
}
