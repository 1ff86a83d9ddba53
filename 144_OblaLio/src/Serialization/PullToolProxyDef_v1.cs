/*
 * Holds the values read back from a stored PullToolProxyDef: the select mode, extrude type, pull
 * mode, handle-side flag and thicken flag. Deserialize fills these fields from named entries.
 * GetRealObject builds the definition from this holder once and caches it, and SetObjectData hands
 * this holder to an existing definition so it can copy the values.
 */
using System.Runtime.Serialization;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    internal class PullToolProxyDef_v1 : DeserializationProxy
    {
        PullToolProxyDef realObject;

        internal ExtensibleEnum<PullSelectMode> mode;

        internal ExtensibleEnum<ExtrudeType> extrudeType;

        internal ExtensibleEnum<PullMode> pullMode;

        /// <summary>
        /// Nullable, so besides true and false this field can hold no value at all.
        /// </summary>
        internal bool? isHandleInEdgeLeftSide;
        
        internal bool thickenSurfaces;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "mode", out mode);
            GetValue(info, "extrudeType", out extrudeType);
            GetValue(info, "pullMode", out pullMode);
            GetValue(info, "isHandleInEdgeLeftSide", out isHandleInEdgeLeftSide);
            GetValue(info, "thickenSurfaces", out thickenSurfaces);
        }

        public void SetObjectData(object obj)
        {
            ((PullToolProxyDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Cached, so repeated calls return one shared definition rather than a new one each
            // time.
            if (realObject == null)
                realObject = new PullToolProxyDef(this);
            return realObject;
        }
    }
}
