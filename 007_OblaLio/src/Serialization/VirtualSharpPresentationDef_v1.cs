/*
 * Restores how a virtual sharp is shown: a moniker for the sharp, monikers for start and end
 * annotation views, a layer id, and optional visibility, color, line weight and left and right
 * offsets. Deserialize reads the nine entries by key. GetRealObject turns them into one cached
 * VirtualSharpPresentationDef. SetObjectData passes the proxy to an existing presentation instead.
 */
using OblaLio.Annotations;
using SysDraw = System.Drawing;

namespace OblaLio.Serialization
{
    internal class VirtualSharpPresentationDef_v1 : DeserializationProxy, IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
    {
        #region Fields
        private VirtualSharpPresentationDef realObject;
        /// <summary>
        /// The sharp and both views are held as moniker references rather than as the objects
        /// themselves.
        /// </summary>
        internal IMoniker<IVirtualSharp> virtualSharpMoniker;
        internal IMoniker<IAnnotationView> startViewMoniker;
        internal IMoniker<IAnnotationView> endViewMoniker;
        internal ObjectId layerId;

        /// <summary>
        /// Nullable, as are color and the two offsets, so each can be saved with no value;
        /// lineWeight is not nullable.
        /// </summary>
        internal bool? visible;
        internal SysDraw.Color? color;
        internal LineWeight lineWeight;
        internal double? leftOffset;
        internal double? rightOffset;
        #endregion Fields

        #region IDeserializationProxy Members

        /// <summary>
        /// Every read names its type explicitly so it matches the declared field, including the
        /// nullable ones.
        /// </summary>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            DeserializationProxy.GetValue<IMoniker<IVirtualSharp>>(info, "virtualSharpMoniker", out this.virtualSharpMoniker);
            DeserializationProxy.GetValue<IMoniker<IAnnotationView>>(info, "startViewMoniker", out this.startViewMoniker);
            DeserializationProxy.GetValue<IMoniker<IAnnotationView>>(info, "endViewMoniker", out this.endViewMoniker);
            DeserializationProxy.GetValue<ObjectId>(info, "layerId", out this.layerId);
            DeserializationProxy.GetValue<bool?>(info, "visible", out this.visible);
            DeserializationProxy.GetValue<SysDraw.Color?>(info, "color", out this.color);
            DeserializationProxy.GetValue<LineWeight>(info, "lineWeight", out this.lineWeight);
            DeserializationProxy.GetValue<double?>(info, "leftOffset", out this.leftOffset);
            DeserializationProxy.GetValue<double?>(info, "rightOffset", out this.rightOffset);

        }

        public void SetObjectData(object obj)
        {
            ((VirtualSharpPresentationDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// The first call builds the presentation from this proxy; later calls return that same
        /// instance.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new VirtualSharpPresentationDef(this);
            return realObject;
        }
        #endregion

    }
}
