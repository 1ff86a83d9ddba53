/*
 * Restores paragraph-level text settings: spacing, margins, an optional border line color, a
 * flagnote, layout flags, circular text settings and a hyperlink. Deserialize reads the eleven
 * entries by key into internal fields. GetRealObject makes one TextProperties from the proxy and
 * caches it, and SetObjectData passes the proxy to an existing TextProperties.
 */
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
    using OblaLio.Annotations;

    using SysDrawing = System.Drawing;

    internal class TextProperties_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        /// <summary>
        /// Null until GetRealObject first runs; afterwards every call returns it.
        /// </summary>
        private TextProperties realObject;
        internal double spaceBefore;
        internal double spaceAfter;
        internal double leftMargin;
        internal double rightMargin;
        /// <summary>
        /// System.Drawing.Color made nullable, so no border color can be stored.
        /// </summary>
        internal SysDrawing.Color? borderLineColor;
        internal IFlagnote flagnote;
        internal bool singleLine;
        internal bool uniformFontSize;
        internal ICircularTextProperties circularTextProperties;
        internal bool stacked;
        internal string hyperlink;
        #endregion Fields

        #region IDeserializationProxy Members

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // These calls omit the type argument; C# infers double from the out field, and bool
            // for singleLine, uniformFontSize and stacked further down.
            DeserializationProxy.GetValue(info, "spaceBefore", out this.spaceBefore);
            DeserializationProxy.GetValue(info, "spaceAfter", out this.spaceAfter);
            DeserializationProxy.GetValue(info, "leftMargin", out this.leftMargin);
            DeserializationProxy.GetValue(info, "rightMargin", out this.rightMargin);
            // The type argument is given here and for the interface and string reads that follow.
            DeserializationProxy.GetValue<SysDrawing.Color?>(info, "borderLineColor", out this.borderLineColor);
            DeserializationProxy.GetValue<IFlagnote>(info, "flagnote", out this.flagnote);
            DeserializationProxy.GetValue(info, "singleLine", out this.singleLine);
            DeserializationProxy.GetValue(info, "uniformFontSize", out this.uniformFontSize);
            DeserializationProxy.GetValue<ICircularTextProperties>(info, "circularTextProperties", out this.circularTextProperties);
            DeserializationProxy.GetValue(info, "stacked", out this.stacked);
            DeserializationProxy.GetValue<string>(info, "hyperlink", out this.hyperlink);
        }

        public void SetObjectData(object obj)
        {
            ((TextProperties)obj).SetObjectData(this);
        }

        /// <summary>
        /// Created from this proxy on the first call and cached, so all callers get one object.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
            { realObject = new TextProperties(this); }
            return realObject;
        }
        #endregion
    }
}
