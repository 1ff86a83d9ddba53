/*
 * Deserialization proxy for a NoteDef: Deserialize reads the text, a moniker to a frame master
 * note and the matrix transform from that master. SetObjectData passes the proxy to an existing
 * NoteDef, and GetRealObject builds one from it once and reuses it.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Runtime.Serialization;
using OblaLio.Annotations;

namespace OblaLio.Serialization
{ 
    internal class NoteDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        private NoteDef realObject = null;

        internal Text text;
        internal IMoniker<INote> frameMasterMoniker;
        /// <summary>
        /// Read independently of frameMasterMoniker; nothing here checks that the two are present
        /// together.
        /// </summary>
        internal Matrix transformFromFrameMaster;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<Text>(info, "text", out text);
            GetValue<IMoniker<INote>>(info, "frameMasterMoniker", out frameMasterMoniker);
            GetValue<Matrix>(info, "transformFromFrameMaster", out transformFromFrameMaster);
        }
        public override void SetObjectData(Object obj) { ((NoteDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            if (realObject == null)
                realObject = new NoteDef(this);
            return realObject;
        }
    }
}
