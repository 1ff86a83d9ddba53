/*
 * Holds the values of one saved datum callout definition while it is read back, then passes them
 * to a DatumCalloutDef. Deserialize copies seven named entries from the SerializationInfo into the
 * internal fields. GetRealObject builds a new DatumCalloutDef from this proxy, and SetObjectData
 * hands the proxy to a DatumCalloutDef that already exists.
 */
namespace OblaLio.Serialization
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using OblaLio.Geometry;
    using OblaLio.Annotations;

    internal class DatumCalloutDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        /// <summary>
        /// Cached result of GetRealObject: null until the first call, then returned unchanged by
        /// every later call.
        /// </summary>
        private DatumCalloutDef realObject;
        internal LineWeight lineWeight;
        internal ExtensibleEnum<RectangleSide> layout;
        internal double scale;
        internal int numberOfCallouts;
        internal KeyValuePair<int, IDatumCalloutNoteData>[] variableTextFields;
        internal ExtensibleEnum<DatumCalloutTextPosition> textPosition;
        internal bool isTargetHidden;
        #endregion Fields

        #region IDeserializationProxy Members

        /// <summary>
        /// Each key names the saved entry it reads, so a key must stay as it was written even if
        /// its field is renamed.
        /// </summary>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue<LineWeight>(info, "lineWeight", out this.lineWeight);
            DeserializationProxy.GetValue<ExtensibleEnum<RectangleSide>>(info, "layout", out this.layout);
            // No type argument is given here, so C# infers it from the out field: double for scale
            // and int for numberOfCallouts.
            DeserializationProxy.GetValue(info, "scale", out this.scale);
            DeserializationProxy.GetValue(info, "numberOfCallouts", out this.numberOfCallouts);
            DeserializationProxy.GetValue<ExtensibleEnum<DatumCalloutTextPosition>>(info, "textPosition", out this.textPosition);
            DeserializationProxy.GetValue<KeyValuePair<int, IDatumCalloutNoteData>[]>(info, "variableTextFields", out this.variableTextFields);
            DeserializationProxy.GetValue(info, "isTargetHidden", out this.isTargetHidden);
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is not a DatumCalloutDef.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((DatumCalloutDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new DatumCalloutDef(this);
            return realObject;
        }
        #endregion
    }
}
