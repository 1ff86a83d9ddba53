/*
 * Reads a face treatment's stored machined flag under a nameof key. The proxy creates the
 * FaceTreatmentDef once and caches it, and SetObjectData hands this proxy to the face treatment to
 * copy from.
 */
#pragma warning disable 618
using OblaLio.Xml.Serialization;
using Point = OblaLio.Geometry.Point3D;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Windows.Media.Media3D;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml;

namespace OblaLio.Serialization
{
    sealed class FaceTreatmentDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Created on the first GetRealObject call and returned on every later call.
        /// </summary>
        FaceTreatmentDef realObject;

        internal bool machined;

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // The only stored value; renaming the field changes the key.
            GetValue(info, nameof(machined), out machined);
        }

        public void SetObjectData(object obj)
        {
            ((FaceTreatmentDef)obj).SetObjectData(this);
        }
        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new FaceTreatmentDef(this);
            }
            return realObject;
        }
    }
}
#pragma warning restore 618
