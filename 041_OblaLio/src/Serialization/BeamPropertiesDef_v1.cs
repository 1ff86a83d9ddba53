/*
 * Reads the single "beamProperties" entry of a saved beam properties definition and turns it into
 * a BeamPropertiesDef, either built once and cached by GetRealObject or filled in place through
 * SetObjectData.
 */
using OblaLio.Geometry;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
    internal class BeamPropertiesDef_v1 : DeserializationProxy, IDeserializationProxy
    {

        BeamPropertiesDef realObject;
        internal BeamProperties beamProperties;

        public BeamPropertiesDef_v1()
        {
        }

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<BeamProperties>(info, "beamProperties", out this.beamProperties);
        }

        public void SetObjectData(object obj)
        {
            ((BeamPropertiesDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Repeated calls return the same instance.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new BeamPropertiesDef(this);
            }
            return realObject;
        }
    }
}
