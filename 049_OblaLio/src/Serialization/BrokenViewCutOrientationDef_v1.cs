/*
 * Holds the saved state of a broken-view cut orientation while it is being read back. Deserialize
 * copies each named entry into its field, GetRealObject builds the drawing object from this proxy
 * and caches it, and SetObjectData hands this proxy to that object.
 */
using System.Runtime.Serialization;

using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
    internal class BrokenViewCutOrientationDef_v1 : DeserializationProxy, IDeserializationProxy, Xml.Serialization.IHasXmlUnknownData
    {
        internal int createdInVersion = default(int);
        internal IDerivedGeometry alignmentDerivation = default(IDerivedGeometry);
        internal Direction? lastEvaluatedDirection = default(Direction?);
        internal Point3D? lastEvaluatedPoint = default(Point3D?);
        internal ExtensibleEnum<CutOrientation>? cutOrientation = default(ExtensibleEnum<CutOrientation>?);

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // The key strings must match the names the data was saved under; the read order does
            // not matter, because each call looks up its own key.
            GetValue(info, "createdInVersion", out createdInVersion);
            GetValue(info, "alignmentDerivation", out alignmentDerivation);
            GetValue(info, "lastEvaluatedDirection", out lastEvaluatedDirection);
            GetValue(info, "cutOrientation", out cutOrientation);
            GetValue(info, "lastEvaluatedPoint", out lastEvaluatedPoint);
        }
        public void SetObjectData(object obj)
        {
            ((BrokenViewCutOrientationDef)obj).SetObjectData(this);
        }
        private BrokenViewCutOrientationDef realObject;
        public object GetRealObject()
        {
            // Built at most once per proxy, so repeated calls return the same instance and
            // references to it stay shared.
            if (realObject == null)
                realObject = new BrokenViewCutOrientationDef(this);
            return realObject;
        }
    }
}
