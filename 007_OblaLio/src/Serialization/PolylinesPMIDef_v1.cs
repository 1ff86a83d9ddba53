/*
 * Restores a named set of polylines together with saved attribute data, all held as flat primitive
 * arrays read from a SerializationInfo. Deserialize fills the name and the six arrays by key.
 * GetRealObject builds one PolylinesPMIDef from this proxy and caches it. SetObjectData passes the
 * proxy to an existing PolylinesPMIDef instead.
 */
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Annotations;

namespace OblaLio.Serialization
{
    internal class PolylinesPMIDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        private PolylinesPMIDef def;
        internal string name;
        /// <summary>
        /// The four int arrays and the double and byte arrays are stored as read; this class does
        /// not compare their lengths.
        /// </summary>
        internal int[] nPoints;
        internal double[] polylinesValues;
        internal int[] savedAttributesKeysLengths;
        internal int[] savedAttributesKeys;
        internal int[] savedAttributesLengths;
        internal byte[] savedAttributesValues;
        #endregion Fields
        #region IDeserializationProxy Members

        /// <summary>
        /// Seven keyed reads, each filling the field of the same name.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue<string>(info, "name", out this.name);
            DeserializationProxy.GetValue<int[]>(info, "nPoints", out this.nPoints);
            DeserializationProxy.GetValue<double[]>(info, "polylinesValues", out this.polylinesValues);
            DeserializationProxy.GetValue<int[]>(info, "savedAttributesKeysLengths", out this.savedAttributesKeysLengths);
            DeserializationProxy.GetValue<int[]>(info, "savedAttributesKeys", out this.savedAttributesKeys);
            DeserializationProxy.GetValue<int[]>(info, "savedAttributesLengths", out this.savedAttributesLengths);
            // Read as raw bytes, apart from the int arrays that sit beside it.
            DeserializationProxy.GetValue<byte[]>(info, "savedAttributesValues", out this.savedAttributesValues);
        }

        public void SetObjectData(object obj)
        {
            ((PolylinesPMIDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// The first call builds the object and later calls return the cached one.
        /// </summary>
        public object GetRealObject()
        {
            if (def == null)
                def = new PolylinesPMIDef(this);
            return def;
        }
        #endregion
    }
}
