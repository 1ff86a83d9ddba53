/*
 * Deserialization proxy for a LeaderDef: Deserialize reads the ordered list of leader point
 * monikers, the all-around flag, optional visibility and color, and the line weight. SetObjectData
 * passes the proxy to an existing LeaderDef, and GetRealObject creates one on its first call and
 * caches it.
 */
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Annotations;
using System.Drawing;

namespace OblaLio.Serialization
{ 
    internal class LeaderDef_v1 : global::OblaLio.Serialization.DeserializationProxy, IDeserializationProxy
    {
        private LeaderDef realObject = null;

        /// <summary>
        /// The monikers keep their stored order; Deserialize does not check for duplicates or for
        /// an empty list.
        /// </summary>
        internal List<IMoniker<Annotations.IAnnotationLeaderPoint>> pointOrderTable;
        internal bool allAround;
        internal bool? visible;
        internal Color? color;
        internal LineWeight lineWeight;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "pointOrderTable", out pointOrderTable);
            GetValue(info, "allAround", out allAround);
            GetValue(info, "visible", out visible);
            GetValue(info, "color", out color);
            GetValue(info, "lineWeight", out lineWeight);
        }
        public override void SetObjectData(Object obj) { ((LeaderDef)obj).SetObjectData(this); }

        public override object GetRealObject()
        {
            if (realObject == null)
                realObject = new LeaderDef(this);
            return realObject;
        }
    }
}
