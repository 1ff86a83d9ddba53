/*
 * Restores a hole table definition: an id counter, moniker references to faces, a pattern and
 * datum features, an origin, labels and two ulong column lists. Deserialize reads all ten entries
 * by key into internal fields. GetRealObject builds one HoleTableDef from the proxy and caches it,
 * and SetObjectData passes the proxy to an existing table.
 */
namespace OblaLio.Serialization
{
    using OblaLio.Annotations;

    internal class HoleTableDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        /// <summary>
        /// Null until GetRealObject first runs; then returned by every later call.
        /// </summary>
        private HoleTableDef def;
        /// <summary>
        /// Read as a ulong, like the two column arrays, so values above int range survive the round
        /// trip.
        /// </summary>
        internal ulong nextId;
        /// <summary>
        /// Arrays named with a _Values suffix are kept exactly as read, including their length and
        /// order.
        /// </summary>
        internal IMoniker<INominalFace>[] faces_Values;
        internal IMoniker<INominalFace> faceX;
        internal IMoniker<INominalFace> faceY;
        internal IMoniker<IPattern> circularPattern;
        internal IMoniker<IDatumFeature>[] datumFeatures_Values;
        internal RectangularCoordinateOrigin origin;
        internal HoleTableLabel[] labels_Values;
        internal ulong[] columns_Values;
        internal ulong[] holeChartColumns_Values;
        #endregion Fields

        #region IDeserializationProxy Members

        /// <summary>
        /// The reads are independent lookups by key, so their order here has no effect on the
        /// result.
        /// </summary>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            DeserializationProxy.GetValue<ulong>(info, "nextId", out this.nextId);
            DeserializationProxy.GetValue<IMoniker<INominalFace>[]>(info, "faces_Values", out this.faces_Values);
            DeserializationProxy.GetValue<IMoniker<INominalFace>>(info, "faceX", out this.faceX);
            DeserializationProxy.GetValue<IMoniker<INominalFace>>(info, "faceY", out this.faceY);
            DeserializationProxy.GetValue<IMoniker<IPattern>>(info, "circularPattern", out this.circularPattern);
            DeserializationProxy.GetValue<IMoniker<IDatumFeature>[]>(info, "datumFeatures_Values", out this.datumFeatures_Values);
            DeserializationProxy.GetValue<RectangularCoordinateOrigin>(info, "origin", out this.origin);
            DeserializationProxy.GetValue<HoleTableLabel[]>(info, "labels_Values", out this.labels_Values);
            DeserializationProxy.GetValue<ulong[]>(info, "columns_Values", out this.columns_Values);
            DeserializationProxy.GetValue<ulong[]>(info, "holeChartColumns_Values", out this.holeChartColumns_Values);
        }

        public void SetObjectData(object obj)
        {
            ((HoleTableDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (def == null)
                def = new HoleTableDef(this);
            return def;
        }
        #endregion
    }
}
