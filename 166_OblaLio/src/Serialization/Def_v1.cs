/*
 * Deserialization proxies for the script parameter proxy, script proxy, stored selection, stored
 * selection table and tool proxy definitions. Deserialize copies named entries from
 * SerializationInfo into internal fields. GetRealObject constructs the definition by passing in
 * the proxy itself, and SetObjectData casts its target and passes the proxy to that target's
 * SetObjectData. The fields must be filled before the proxy reaches a constructor or
 * SetObjectData, or the definition sees null and default values.
 */
using System;
using System.Runtime.Serialization;
using OblaLio;

namespace OblaLio.Serialization
{
    class NamedScriptParameterProxyDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        /// <summary>
        /// Nothing is read here, so the parameter proxy definition receives a proxy that carries no
        /// data of its own.
        /// </summary>
        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if obj is of another type.
        /// </summary>
        public override void SetObjectData(object obj)
        {
            ((NamedScriptParameterProxyDef)obj).SetObjectData(this);
        }

        NamedScriptParameterProxyDef realObject;
        /// <summary>
        /// The definition is built on the first call and then cached, so later calls return the
        /// same instance rather than a new one.
        /// </summary>
        public override object GetRealObject()
        {
            if (realObject is null)
                realObject = new NamedScriptParameterProxyDef(this);
            return realObject;
        }
    }

    class ScriptProxyDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        public override void SetObjectData(object obj)
        {
            ((NamedScriptGroupProxyDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// This method throws instead of building an object, so this proxy can supply a script
        /// group proxy definition only through SetObjectData on an existing one.
        /// </summary>
        public override object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }

    class StoredSelectionDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        internal IMoniker<IEvaluation>[] primarySelection;
        internal IMoniker<IEvaluation>[] secondarySelection;
        /// <summary>
        /// Each bucket is a pair made of an extensible SelectionType value and a string.
        /// </summary>
        internal Collections.Pair<ExtensibleEnum<UserInterface.SelectionType>, string>[] buckets;
        internal IMoniker<IEvaluation>[][] selections;
        internal IMoniker<IInstance>[][][] paths;
        internal int[][] pathCounts;
        internal IMoniker<IEvaluation>[][] objects;

        /// <summary>
        /// Each string key must match the name its entry was stored under. Both the primary and
        /// secondary arrays and the bucket-based arrays are read.
        /// </summary>
        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "primarySelection", out primarySelection);
            GetValue(info, "secondarySelection", out secondarySelection);
            GetValue(info, "buckets", out buckets);
            GetValue(info, "selections", out selections);
            GetValue(info, "paths", out paths);
            GetValue(info, "pathCounts", out pathCounts);
            GetValue(info, "objects", out objects);
        }

        public override void SetObjectData(object obj)
        {
            ((StoredSelectionDef)obj).SetObjectData(this);
        }

        StoredSelectionDef realObject;
        public override object GetRealObject()
        {
            if (realObject is null)
                realObject = new StoredSelectionDef(this);
            return realObject;
        }
    }

    class StoredSelectionTableDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        internal Guid guid;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "guid", out guid);
        }

        public override void SetObjectData(object obj)
        {
            ((StoredSelectionTableDef)obj).SetObjectData(this);
        }

        StoredSelectionTableDef realObject;
        public override object GetRealObject()
        {
            if (realObject is null)
                realObject = new StoredSelectionTableDef(this);
            return realObject;
        }
    }

    class ToolProxyDef_v1 : DeserializationProxy, IDeserializationProxy
    {
        internal IMoniker<IEvaluation> anchor;
        /// <summary>
        /// Both points are nullable, so a tool proxy definition can be restored without an anchor
        /// point or an end point.
        /// </summary>
        internal Geometry.Point3D? anchorPoint;
        internal IMoniker<IEvaluation> endMoniker;
        internal Geometry.Point3D? endPoint;
        /// <summary>
        /// This field is the generic IDerivedValue&lt;double&gt;, while IToolProxyDef exposes the
        /// non-generic IDerivedValue.
        /// </summary>
        internal IDerivedValue<double> derivedValue;

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "anchor", out anchor);
            GetValue(info, "anchorPoint", out anchorPoint);
            GetValue(info, "endMoniker", out endMoniker);
            GetValue(info, "endPoint", out endPoint);
            GetValue(info, "derivedValue", out derivedValue);
        }

        public override void SetObjectData(object obj)
        {
            ((ToolProxyDef)obj).SetObjectData(this);
        }

        ToolProxyDef realObject;
        public override object GetRealObject()
        {
            if (realObject is null)
                realObject = new ToolProxyDef(this);
            return realObject;
        }
    }
}
