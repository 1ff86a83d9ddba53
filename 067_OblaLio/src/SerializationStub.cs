/*
 * Keeps a definition whose XML could not be understood by holding its raw XML node. On load,
 * XmlUnknownDefinition passes its loading source into the stub's UnknownData. On save, it writes
 * that node back unchanged, so the unknown content survives a load and save. The stub evaluates to
 * a SerializationStub and shows the node's name in its string form.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml;

namespace OblaLio
{
    [Serializable]
    public class SerializationStubDef : Definition, ISerializationStubDef
    {
        private XmlNode unknown;

        private SerializationStubDef(IDefinition parent) 
            :base(parent)
        {
        }

        /// <summary>
        /// The clone shares the same XmlNode object as the source rather than a copy.
        /// </summary>
        private SerializationStubDef(SerializationStubDef other)
            : base(other)
        {
            this.unknown = other.unknown;
        }

        /// <summary>
        /// Copies only what the base copies from the other definition, so UnknownData starts null.
        /// </summary>
        internal SerializationStubDef(Definition other)
            :base(other)
        {
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SerializationStub(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new SerializationStubDef(this);
        }

        public ISerializationStub GetEvaluation(IEvalContext context)
        {
            return (ISerializationStub)base.GetEvaluation(context);
        }

        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat format = base.StringFormat;
                // The Name property is added only when a node exists and its name is not empty.
                string name = unknown == null ? null : unknown.Name;
                if (!string.IsNullOrEmpty(name))
                {
                    format.AddProperty("Name", name);
                }
                return format;
            }
        }

        public XmlNode UnknownData
        {
            get
            {
                return unknown;
            }
            internal set
            {
                this.unknown = value;
            }
        }

        #region version control

        protected internal SerializationStubDef(IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// Base data is written first, and then SetType is given SerializationStubDef_v1 as the
        /// versioned type.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info, typeof(SerializationStubDef_v1));
        }

        internal void SetObjectData(SerializationStubDef_v1 data)
        {

        }

        #endregion
    }

    public class XmlUnknownDefinition : Definition.XmlElement
    {
        private XmlNode data;

        protected internal XmlUnknownDefinition(ISerializationStubDef def, XmlSerializerDocument doc)
            : base(def, doc)
        {
            this.data = def.UnknownData;
        }

        protected internal XmlUnknownDefinition(System.Type type, XmlSerializerDocument doc)
            : base(type, doc)
        {
        }

        /// <summary>
        /// Writes nothing when no unknown node is held.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            if (data != null)
                data.WriteTo(w);
        }

        public override void PostLoadElement()
        {
            // The node is stored on the real definition before base post-processing runs.
            GetRealObject<SerializationStubDef>().UnknownData = LoadingSource;
            base.PostLoadElement();
        }
    }
}
