using System.Runtime.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    /// <summary>
    /// Reads a custom object's type, its fields (names and values in the same order), selection
    /// order, design tree images and lock, and builds one CustomObjectDef from them.
    /// </summary>
    internal class CustomObjectDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<string>(info, "type", out this.type);
            GetValue<string[]>(info, "fieldNames", out this.fieldNames);
            GetValue<object[]>(info, "fieldValues", out this.fieldValues);
            GetValue<CustomObjectSelectionOrder>(info, "selectionOrder", out this.selectionOrder);
            GetValue<int>(info, "imageWhenVisible", out this.imageWhenVisible);
            GetValue<int>(info, "imageWhenHidden", out this.imageWhenHidden);
            GetValue<bool?>(info, "isLocked", out this.isLocked);
        }

        public void SetObjectData(object obj)
        {
            ((CustomObjectDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (this.def == null)
            {
                this.def = new CustomObjectDef(this);
            }
            return this.def;
        }

        private CustomObjectDef def;

        internal string type;

        internal string[] fieldNames;

        internal object[] fieldValues;

        internal CustomObjectSelectionOrder selectionOrder;

        internal int imageWhenVisible;

        internal int imageWhenHidden;

        internal bool? isLocked;
    }
}
