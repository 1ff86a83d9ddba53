namespace OblaLio.Serialization
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using OblaLio.Xml.Serialization;

    internal class FilletSelectionChain_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData
    {
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            DeserializationProxy.GetValue(info, "edgeToRadius", out this.edgeToRadius);
            DeserializationProxy.GetValue(info, "edgeToSetbacks", out this.edgeToSetbacks);
        }

        public void SetObjectData(object obj)
        {
            ((FilletSelectionChain)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            // Caching the built chain means every call after the first returns that same instance,
            // so all references that resolve through this proxy share one object.
            if (this.realObject == null)
            {
                this.realObject = new FilletSelectionChain(this);
            }
            return this.realObject;
        }
        
        #region Fields

        private FilletSelectionChain realObject;
        
        internal KeyValuePair<IMoniker<IEvaluation>, double>[] edgeToRadius;
        /// <summary>
        /// Each setback entry pairs an edge with two doubles held in a Pair.
        /// </summary>
        internal KeyValuePair<IMoniker<IEvaluation>, Pair<double, double>>[] edgeToSetbacks;
        #endregion
    }
}
