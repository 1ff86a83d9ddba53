/*
 * Holds the saved state of a cross-section arrow while it is being read back: the two views it
 * links, the arrow lengths, the extent offsets on each side, an optional depth, and label
 * settings. Deserialize reads each field by its key name, GetRealObject builds and caches the
 * CrossSectionArrowDef, and SetObjectData gives that object this proxy.
 */
using System.Runtime.Serialization;

using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
    internal class CrossSectionArrowDef_v1 : DeserializationProxy, IDeserializationProxy, Xml.Serialization.IHasXmlUnknownData
    {
        internal IMoniker<IDrawingView> arrowViewMoniker = default(IMoniker<IDrawingView>);
        internal IMoniker<IDrawingView> crossSectionViewMoniker = default(IMoniker<IDrawingView>);
        internal double leftArrowLength = default(double);
        internal double rightArrowLength = default(double);
        internal Vector leftExtentOffset = default(Vector);
        internal Vector rightExtentOffset = default(Vector);
        /// <summary>
        /// The two R4 offsets are nullable, unlike leftExtentOffset and rightExtentOffset, so they
        /// can hold no value at all.
        /// </summary>
        internal Vector? leftExtentOffsetR4 = default(Vector?);
        internal Vector? rightExtentOffsetR4 = default(Vector?);
        /// <summary>
        /// Nullable, so a missing depth stays distinct from a depth of zero.
        /// </summary>
        internal double? depth = default(double?);
        internal string carGridDescriptionLabel = default(string);
        internal bool showCarGridDescription = default(bool);
        /// <summary>
        /// Read as a plain integer; any meaning given to its value is decided by the object that
        /// consumes this proxy.
        /// </summary>
        internal int sideParamVersion = default(int);

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // Every key must match the stored name exactly, including the R4 suffix.
            GetValue(info, "arrowViewMoniker", out arrowViewMoniker);
            GetValue(info, "crossSectionViewMoniker", out crossSectionViewMoniker);
            GetValue(info, "leftArrowLength", out leftArrowLength);
            GetValue(info, "rightArrowLength", out rightArrowLength);
            GetValue(info, "leftExtentOffset", out leftExtentOffset);
            GetValue(info, "rightExtentOffset", out rightExtentOffset);
            GetValue(info, "leftExtentOffsetR4", out leftExtentOffsetR4);
            GetValue(info, "rightExtentOffsetR4", out rightExtentOffsetR4);
            GetValue(info, "depth", out depth);
            GetValue(info, "carGridDescriptionLabel", out carGridDescriptionLabel);
            GetValue(info, "showCarGridDescription", out showCarGridDescription);
            GetValue(info, "sideParamVersion", out sideParamVersion);
        }
        public void SetObjectData(object obj)
        {
            ((CrossSectionArrowDef)obj).SetObjectData(this);
        }
        private CrossSectionArrowDef realObject;
        public object GetRealObject()
        {
            // Cached after first creation, so every reference resolves to the same
            // CrossSectionArrowDef.
            if (realObject == null)
                realObject = new CrossSectionArrowDef(this);
            return realObject;
        }
    }
}
