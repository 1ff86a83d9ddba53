/*
 * Reads a raw form template's body and its face and edge id arrays. The body is read only when the
 * runtime is not standalone. If that read leaves the body null, GetRealObject tries to recover it
 * from the XML template tearoff element that is currently loading, and only then builds and caches
 * the RawFormTemplate. SetObjectData casts its argument to RawFormTemplate and lets the template
 * copy this proxy's fields.
 */
#pragma warning disable 618
using System.Drawing;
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
    sealed class RawFormTemplate_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        RawFormTemplate realObject;

        /// <summary>
        /// Stays null in standalone runs, because Deserialize skips it there and GetRealObject does
        /// not restore it.
        /// </summary>
        internal ISolidBody body;
        internal int[] faceModelerIds;
        internal ObjectId[] faceObjectIds;
        internal int[] edgeModelerIds;
        internal ObjectId[] edgeObjectIds;

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            if (!RuntimeHelper.IsStandalone)
            {
                GetValue(info, nameof(body), out body);
            }
            GetValue(info, nameof(faceModelerIds), out faceModelerIds);
            GetValue(info, nameof(faceObjectIds), out faceObjectIds);
            GetValue(info, nameof(edgeModelerIds), out edgeModelerIds);
            GetValue(info, nameof(edgeObjectIds), out edgeObjectIds);
        }

        public void SetObjectData(object obj)
        {
            ((RawFormTemplate)obj).SetObjectData(this);
        }

        /// <summary>
        /// Walks three levels: the tearoff entry being loaded, its single RawFormTemplate element,
        /// and that element's single body element. It returns null as soon as any level is missing.
        /// </summary>
        private static ISolidBody RestoreBody()
        {
            // This should work only inside the modeler
            var rawFormTemplateTearoffEntryXmlSerializationElement = XmlTemplateTearoffDocument.GetLoadingElement<RawFormTemplateTearoffEntry>();
            if (rawFormTemplateTearoffEntryXmlSerializationElement != null)
            {
                var rawFormTemplateXmlSerializationElement = rawFormTemplateTearoffEntryXmlSerializationElement.GetSingleChild<XmlSerializerElement<RawFormTemplate>>();
                if (rawFormTemplateXmlSerializationElement != null)
                {
                    var child = rawFormTemplateXmlSerializationElement.GetSingleChild<XmlSerializerElement<ISolidBody>>();//The body may be null
                    if (child != null)
                    {
                        return child.RealObject;
                    }
                }
            }

            return null;
        }

        public object GetRealObject()
        {
            if (realObject == null)
            {
                // The restore has to come before the constructor, because the RawFormTemplate is
                // built from this proxy's fields, body included.
                if ((body == null) && !RuntimeHelper.IsStandalone)
                {
                    body = RestoreBody();
                }
                realObject = new RawFormTemplate(this);
            }
            return realObject;
        }
    }
}
#pragma warning restore 618
