/*
 * Proxy for a nominal face that stores no fields. It overrides the base proxy's members, creates
 * and caches one NominalFaceDef, and lets that face copy from it.
 */
#pragma warning disable 618
using System.Runtime.Serialization;
using System.Security.Permissions;
using OblaLio.Serialization;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    sealed class NominalFaceDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        NominalFaceDef def;

        /// <summary>
        /// Nothing is read, because this layout has no fields.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public override void SetObjectData(object obj)
        {
            ((NominalFaceDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Created on the first GetRealObject call and returned on every later call.
        /// </summary>
        public override object GetRealObject()
        {
            if (def == null)
            {
                def = new NominalFaceDef(this);
            }
            return def;
        }
    }
}
#pragma warning restore 618
