/*
 * Carries a saved bolt definition's points and its edge-loop and location references from the
 * SerializationInfo into a BoltDef. Deserialize fills the internal fields by key. Afterwards
 * GetRealObject constructs the BoltDef from this proxy once and returns that cached object on
 * every later call, while SetObjectData instead passes the proxy to a BoltDef that already exists.
 */
using OblaLio.Geometry;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
    internal class BoltDef_v1 : DeserializationProxy, IDeserializationProxy
    {

        BoltDef realObject;
        internal String name;
        internal ObjectId boltSource;
        internal Point3D head;
        internal Point3D tail;
        internal IMoniker<IEvaluation>[] headEdgeLoop;
        internal IMoniker<IEvaluation>[] tailEdgeLoop;
        internal bool isBlind;
        internal IMoniker<IEvaluation>[] locations;

        public BoltDef_v1()
        {
        }

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue<String>(info, "name", out this.name);
            GetValue<ObjectId>(info, "boltSource", out this.boltSource);
            GetValue<Point3D>(info, "head", out this.head);
            GetValue<Point3D>(info, "tail", out this.tail);
            GetValue<IMoniker<IEvaluation>[]>(info, "headEdgeLoop", out this.headEdgeLoop);
            GetValue<IMoniker<IEvaluation>[]>(info, "tailEdgeLoop", out this.tailEdgeLoop);
            GetValue<bool>(info, "isBlind", out this.isBlind);
            GetValue<IMoniker<IEvaluation>[]>(info, "locations", out this.locations);
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is not a BoltDef.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((BoltDef)obj).SetObjectData(this);
        }

        public object GetRealObject()
        {
            if (realObject == null)
            {
                realObject = new BoltDef(this);
            }
            return realObject;
        }
    }
}
