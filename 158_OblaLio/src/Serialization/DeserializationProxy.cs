/*
 * Lets a type deserialize through a separate proxy object. SetType rewrites a SerializationInfo's
 * type to ProxyWrapper<TProxy>. On reading, the formatter builds that wrapper, whose constructor
 * has the proxy read its fields; the formatter then takes the proxy's GetRealObject result in
 * place of the wrapper, and OnDeserialization passes that object back to the proxy's
 * SetObjectData. A second SetType on the same info nests the first wrapper inside
 * DerivedProxyWrapper, so several proxies feed one object. The per-thread current info caches the
 * wrapper type built so far.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
    public class DeserializationProxy : IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// The message of the Obsolete mark on deserialization constructors, which only the
        /// deserializer may call.
        /// </summary>
        public const string Message = "This constructor is for deserialization only.";

        /// <summary>
        /// Per-thread: each thread sees its own pair, which stays null until
        /// SetCurrentSerializationInfoType runs on that thread.
        /// </summary>
        [ThreadStatic]
        private static SerializationInfo currentInfo;
        [ThreadStatic]
        private static Type typeOfCurrentInfo;

        internal static void SetCurrentSerializationInfoType(SerializationInfo currentInfo, Type typeOfCurrentInfo)
        {
            DeserializationProxy.currentInfo = currentInfo;
            DeserializationProxy.typeOfCurrentInfo = typeOfCurrentInfo;
        }

        /// <summary>
        /// Returns false when this thread has no current info; the out values are copied either
        /// way.
        /// </summary>
        internal static bool GetCurrentSerializationInfoType(out SerializationInfo currentInfo, out Type typeOfCurrentInfo)
        {
            currentInfo = DeserializationProxy.currentInfo;
            typeOfCurrentInfo = DeserializationProxy.typeOfCurrentInfo;
            return currentInfo != null;
        }

        /// <summary>
        /// For the registered current info, the chain so far is kept in typeOfCurrentInfo. For any
        /// other info, the type is read back from the info's own type name, so repeated calls still
        /// chain. Example: a first call with P1 on an info whose type is no proxy gives
        /// ProxyWrapper&lt;P1&gt;, and a second call with P2 gives DerivedProxyWrapper&lt;P2,
        /// ProxyWrapper&lt;P1&gt;&gt;.
        /// </summary>
        public static void SetType(SerializationInfo info, Type proxyType)
        {
            if (info == currentInfo)
                SetType(info, proxyType, ref typeOfCurrentInfo);
            else
            {
                Type currentSerializationInfoType = null;
                SetType(info, proxyType, ref currentSerializationInfoType);
            }
        }

        private static Type GetType(SerializationInfo info)
        {
            if (info == null) return null;
            return Type.GetType($"{info.FullTypeName},{info.AssemblyName}");
        }

        /// <summary>
        /// When the current type is already a proxy (an earlier wrapper), the new proxy goes
        /// outermost and the earlier wrapper becomes TWrapper. A null current type, from an
        /// unresolved name, counts as no proxy because IsAssignableFrom(null) is false.
        /// </summary>
        internal static Type CombineTypeAndProxyType(Type currentSerializationInfoType, Type proxyType)
        {
            if (!typeof (IDeserializationProxy).IsAssignableFrom(currentSerializationInfoType))
                return typeof(ProxyWrapper<>).MakeGenericType(new[] { proxyType });
            return typeof(DerivedProxyWrapper<,>).MakeGenericType(new[] { proxyType, currentSerializationInfoType });
        }

        /// <summary>
        /// info.SetType changes the type the formatter will build on reading. The ref variable is
        /// left holding the wrapper so the next call chains from it.
        /// </summary>
        internal static void SetType(SerializationInfo info, Type proxyType, ref Type currentSerializationInfoType)
        {
            if (currentSerializationInfoType == null)
                currentSerializationInfoType = GetType(info);
            Type proxyWrapperType = CombineTypeAndProxyType(currentSerializationInfoType, proxyType);
            info.SetType(proxyWrapperType);
            currentSerializationInfoType = proxyWrapperType;
        }

        /// <summary>
        /// SerializationInfo throws if the name is missing or the value cannot be converted to T.
        /// For bool, int and double, the overloads below are chosen over this one.
        /// </summary>
        public static void GetValue<T>(SerializationInfo info, string name, out T value)
        {
            value = (T) info.GetValue(name, typeof (T));
        }

        public static void GetValue(SerializationInfo info, string name, out bool value)
        {
            value = info.GetBoolean(name);
        }

        public static void GetValue(SerializationInfo info, string name, out int value)
        {
            value = info.GetInt32(name);
        }

        public static void GetValue(SerializationInfo info, string name, out double value)
        {
            value = info.GetDouble(name);
        }

        public XmlUnknownData XmlUnknownData { get; private set; }

        /// <summary>
        /// False for both null and empty unknown data.
        /// </summary>
        public bool HasXmlUnknownData => XmlUnknownData != null && XmlUnknownData.Count > 0;

        /// <summary>
        /// Reads the proxy's fields; a proxy that overrides it calls the base first. This one has no fields.
        /// </summary>
        public virtual void Deserialize(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// Hands the read fields to the real object; this one has none to hand.
        /// </summary>
        public virtual void SetObjectData(object obj)
        {
        }

        /// <summary>
        /// The real object comes from a concrete proxy, which overrides this.
        /// </summary>
        public virtual object GetRealObject()
        {
            throw Error.AbstractMemberException(this);
        }
    }

    /// <summary>
    /// Wrapper type named in the SerializationInfo. It writes no data itself, because GetObjectData
    /// is empty, and as an IObjectReference it is replaced by the proxy's real object after
    /// reading.
    /// </summary>
    [Serializable]
    internal class ProxyWrapper<TProxy> : IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ISerializable, IDeserializationCallback, IObjectReference
        where TProxy : IDeserializationProxy, new()
    {
        private readonly TProxy proxy = new TProxy();

        public ProxyWrapper()
        { }

        [SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "The serialization constructor needs to selectively call a base constructor. (Can't do this with .NET 3.5.)")]
        public ProxyWrapper(SerializationInfo info, StreamingContext context)
        {
            proxy.Deserialize(info, context);
        }

        /// <summary>
        /// Called after the whole graph has been read, so the real object is filled from the
        /// proxy's fields only once the other objects exist.
        /// </summary>
        public void OnDeserialization(object sender)
        {
            proxy.SetObjectData(GetRealObject());
        }

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            proxy.Deserialize(info, context);
        }

        public void SetObjectData(object obj)
        {
            proxy.SetObjectData(obj);
        }

        public object GetRealObject()
        {
            return proxy.GetRealObject();
        }

        object IObjectReference.GetRealObject(StreamingContext context)
        {
            return GetRealObject();
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        XmlUnknownData IHasXmlUnknownData.XmlUnknownData => proxy.XmlUnknownData;
        bool IXmlUnknownDataEventProvider.HasXmlUnknownData => proxy.HasXmlUnknownData;
    }

    /// <summary>
    /// Chains a newer proxy (TProxy, held by the base) with an earlier wrapper (TWrapper).
    /// Re-listing the interfaces makes the new-declared methods below the ones reached through
    /// those interfaces. GetRealObject is inherited, so the real object always comes from the
    /// outermost TProxy.
    /// </summary>
    [Serializable]
    internal class DerivedProxyWrapper<TProxy, TWrapper> : ProxyWrapper<TProxy>, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider, IDeserializationCallback
        where TProxy : IDeserializationProxy, new()
        where TWrapper : IDeserializationProxy, new()
    {
        private readonly TWrapper nextWrapper = new TWrapper();

        public DerivedProxyWrapper() { }

        [SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "The serialization constructor needs to call a different base constructor that does not take a serialization context. (Can't do this with .NET 3.5.)")]
        public DerivedProxyWrapper(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The same info feeds both: the base proxy reads first, then the earlier wrapper reads
            // its own fields.
            nextWrapper.Deserialize(info, context);
        }

        /// <summary>
        /// The outer proxy fills the real object first, then the earlier wrapper fills the same
        /// object.
        /// </summary>
        public new void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);
            nextWrapper.SetObjectData(GetRealObject());
        }

        public new void Deserialize(SerializationInfo info, StreamingContext context)
        {
            base.Deserialize(info, context);
            nextWrapper.Deserialize(info, context);
        }

        /// <summary>
        /// Here the earlier wrapper goes first, the reverse of the order in OnDeserialization.
        /// </summary>
        public new void SetObjectData(object obj)
        {
            nextWrapper.SetObjectData(obj);
            base.SetObjectData(obj);
        }
    }

    public static class SerializationInfoHelper
    {
        public static T GetValue<T>(this SerializationInfo info, string name)
        {
            return (T) info.GetValue(name, typeof(T));
        }

        /// <summary>
        /// Scans the entries in order for the first with the given name. A match of the wrong type
        /// asserts through TypeHelper unless suppressAssert is true, and then stops the scan; a
        /// missing name fails without asserting. Both failures return TryGetHelper.Failed's result.
        /// </summary>
        public static bool TryGetValue<T>(this SerializationInfo info, string name, out T value, bool suppressAssert = false)
        {
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name == name)
                {
                    if (entry.Value is T || TypeHelper.IsType<T>(entry.ObjectType))
                    {
                        value = (T)entry.Value;
                        return true;
                    }
                    if (!suppressAssert)
                        TypeHelper.AssertIsType<T>(entry.ObjectType);
                    break;
                }
            }
            return TryGetHelper.Failed(out value);
        }
    }

    /// <summary>
    /// Proxy for DoubleKeyDictionary. Re-listing the interfaces makes its own Deserialize,
    /// SetObjectData and GetRealObject, which hide the base's virtual members, the ones the
    /// wrappers reach through IDeserializationProxy.
    /// </summary>
    internal class DoubleKeyDictionary_v1<TKey, TValue> : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private DoubleKeyDictionary<TKey, TValue> realObject;
        internal bool keysAreOrdered;
        internal TKey[] keysA;
        internal TKey[] keysB;
        internal TValue[] values;


        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "keysAreOrdered", out keysAreOrdered);
            GetValue(info, "keysA", out keysA);
            GetValue(info, "keysB", out keysB);
            GetValue(info, "values", out values);
        }

        /// <summary>
        /// The cast throws InvalidCastException if obj is not a DoubleKeyDictionary of the same key
        /// and value types.
        /// </summary>
        public void SetObjectData(object obj)
        {
            ((DoubleKeyDictionary<TKey, TValue>) obj).SetObjectData(this);
        }

        /// <summary>
        /// Cached so that the object the formatter substituted through IObjectReference is the same
        /// one that OnDeserialization later fills through SetObjectData.
        /// </summary>
        public object GetRealObject()
        {
            if (realObject == null)
                realObject = new DoubleKeyDictionary<TKey, TValue>(this);
            return realObject;
        }
    }
}
