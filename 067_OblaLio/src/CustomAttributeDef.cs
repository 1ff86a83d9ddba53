/*
 * Serves as the base for named custom attribute definitions by storing and serializing the name.
 * Value and Copy throw here, so subclasses supply them through their own interface
 * implementations, as the bool variant does. Deserialization first builds an empty instance
 * through the proxy constructor and then fills in the name with SetObjectData.
 */
using System;
using System.Runtime.Serialization;
using Serialization = OblaLio.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public abstract class CustomAttributeDef : Definition, ICustomAttributeDef
    {
        string name;
        protected CustomAttributeDef(IDefinition parent, string name) : base(parent)
        {
            this.name = name;
        }

        protected CustomAttributeDef(CustomAttributeDef other) : base(other)
        {
            this.name = other.name;
        }
        
        public string Name
        {
            get { return name; }
            set
            {
                // Null, empty or unchanged names are ignored, so Backup runs only for a real
                // change and before the old name is overwritten.
                if (value == name || string.IsNullOrEmpty(value)) return;
                Backup();
                name = value;
            }
        }

        //abstracts
        public object Value
        {
            get { throw Error.AbstractMemberException(this); }
            set { throw Error.AbstractMemberException(this); }
        }
        public ICustomAttributeDef Copy(IDefinition newParent)
        {
            throw Error.AbstractMemberException(this);
        }

        protected internal CustomAttributeDef(IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// Writes the base data and then the name, and tags the record with the v1 proxy type.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("name", name);
            DeserializationProxy.SetType(info, typeof(Serialization.CustomAttributeDef_v1));
        }
        internal void SetObjectData(Serialization.CustomAttributeDef_v1 data)
        {
            name = data.name;
        }
    }
}
