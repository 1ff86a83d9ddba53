using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;

namespace SyreNor.Transfer
{
    /// <summary>
    /// Attributes gathered while the bodies are built (AttributeData) and added to their part once
    /// it exists.
    /// </summary>
    internal static class AttributeHelper
    {
        public static AttributeData CreateAttributeData(ePMAttributeType attributeType, string name, uint topoId, object value)
        {
            AttributeData data;
            data.AttributeType = attributeType;
            data.Name = name;
            data.TopoId = topoId;
            data.Value = value;
            return data;
        }

        /// <summary>
        /// Adds the attribute to the part; an attribute without a value is a flag and is added with
        /// none.
        /// </summary>
        public static IPmAttribute CreateAttribute(IPmPart pmPart, AttributeData data)
        {
            IPmAttribute attribute = pmPart.CreateAndAddAttribute(data.AttributeType, data.Name, data.TopoId);
            if (data.Value != null)
            {
                attribute.Value = data.Value;
            }
            return attribute;
        }
    }
}
