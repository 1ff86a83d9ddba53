/*
 * Supplies the fillet-specific hooks of the weld proxy base class AWeldObjectDef_v1. It reads no
 * extra fields, forwards object data to a FilletWeldDef, and builds that FilletWeldDef from this
 * proxy.
 */
#pragma warning disable 618
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security.Policy;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.Serialization
{
    sealed class FilletWeldDef_v1 : AWeldObjectDef_v1
    {
        /// <summary>
        /// Adds no reads of its own.
        /// </summary>
        protected override void DeserializeImpl(SerializationInfo info, StreamingContext context)
        {
        }

        protected override void SetObjectDataImpl(object weldobject)
        {
            ((FilletWeldDef)weldobject).SetObjectData(this);
        }

        /// <summary>
        /// Builds a new FilletWeldDef from this proxy on each call.
        /// </summary>
        protected override WeldObjectDef GetRealObjectImpl(AWeldObjectDef_v1 aWeldObjectDefV1)
        {
            return new FilletWeldDef(this);
        }


    }
}
#pragma warning restore 618
