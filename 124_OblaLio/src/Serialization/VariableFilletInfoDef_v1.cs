/*
 * Reads a variable fillet's stored fillet points and its edit-as-variable flag under nameof keys.
 * The proxy creates the VariableFilletInfoDef once and caches it, and SetObjectData hands this
 * proxy to it so it can copy these two fields.
 */
#pragma warning disable 618
using System.Runtime.Serialization;
using System.Security.Permissions;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.Serialization
{
    sealed class VariableFilletInfoDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Created on the first GetRealObject call and returned on every later call.
        /// </summary>
        VariableFilletInfoDef realObject;

        internal FilletPoint[] filletPoints;
        internal bool editAsVariable;

        /// <summary>
        /// Two reads; renaming either field changes the key that is looked up.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, nameof(filletPoints), out filletPoints);
            GetValue(info, nameof(editAsVariable), out editAsVariable);
        }

        public void SetObjectData(object obj)
        {
            ((VariableFilletInfoDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new VariableFilletInfoDef(this);
            }

            return realObject;
        }
    }
}
#pragma warning restore 618
