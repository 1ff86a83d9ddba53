/*
 * Looks up and caches, per type, delegates that construct objects during deserialization. There
 * are three kinds: a constructor taking SerializationInfo and StreamingContext, a one-dimensional
 * array constructor taking a length, and a parameterless constructor tied to OnDeserializing
 * callbacks. Each kind has one process-wide AddOnlyDictionary, and each thread lazily wraps it in
 * its own MultithreadedAddOnlyDictionaryWrapper. DemandValue is then given the key type together
 * with the factory that builds the delegate for it. TypeDelegator arguments are first replaced by
 * their UnderlyingSystemType, so a delegator and the type it wraps use the same key.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using OblaLio.Collections;

namespace OblaLio.Xml.Serialization
{
    internal static class XmlConstructionHelper
    {
        /// <summary>
        /// Static rather than ThreadStatic, so the wrappers on every thread are built over these
        /// same three dictionaries.
        /// </summary>
        private static AddOnlyDictionary<Type, TwoArgumentConstructor<SerializationInfo, StreamingContext>> globalWrapperConstructorDictionary = new AddOnlyDictionary<Type, TwoArgumentConstructor<SerializationInfo, StreamingContext>>();
        private static AddOnlyDictionary<Type, OneArgumentConstructor<int>> globalArrayConstructorDictionary = new AddOnlyDictionary<Type, OneArgumentConstructor<int>>();
        private static AddOnlyDictionary<Type, OneArgumentConstructor<StreamingContext>> globalInstanceConstructorDictionary = new AddOnlyDictionary<Type, OneArgumentConstructor<StreamingContext>>();

        /// <summary>
        /// Null on each new thread; every getter creates its wrapper before first use.
        /// </summary>
        [ThreadStatic]
        private static MultithreadedAddOnlyDictionaryWrapper<Type, TwoArgumentConstructor<SerializationInfo, StreamingContext>> threadStaticWrapperConstructorDictionary;

        [ThreadStatic]
        private static MultithreadedAddOnlyDictionaryWrapper<Type, OneArgumentConstructor<int>> threadStaticArrayConstructorDictionary;

        [ThreadStatic]
        private static MultithreadedAddOnlyDictionaryWrapper<Type, OneArgumentConstructor<StreamingContext>> threadStaticInstanceConstructorDictionary;

        public static TwoArgumentConstructor<SerializationInfo, StreamingContext> GetDeserializationConstructor(Type objectType)
        {
            if (threadStaticWrapperConstructorDictionary == null)
                threadStaticWrapperConstructorDictionary = new MultithreadedAddOnlyDictionaryWrapper<Type, TwoArgumentConstructor<SerializationInfo, StreamingContext>>(globalWrapperConstructorDictionary);

            TypeDelegator delegator = objectType as TypeDelegator;
            if (delegator != null)
                objectType = delegator.UnderlyingSystemType;

            return threadStaticWrapperConstructorDictionary.DemandValue(objectType, TypeHelper.DoGetTwoArgumentConstructor<SerializationInfo, StreamingContext>);
        }

        public static OneArgumentConstructor<int> GetOneDimensionalArrayConstructor(Type elementType)
        {
            // Unlike the other two getters, any failure here, including one while building the
            // delegate, returns null, so callers must test the result.
            try
            {
                if (threadStaticArrayConstructorDictionary == null)
                    threadStaticArrayConstructorDictionary = new MultithreadedAddOnlyDictionaryWrapper<Type, OneArgumentConstructor<int>>(globalArrayConstructorDictionary);

                TypeDelegator delegator = elementType as TypeDelegator;
                if (delegator != null)
                    elementType = delegator.UnderlyingSystemType;
                return threadStaticArrayConstructorDictionary.DemandValue(elementType, TypeHelper.DoGetOneDimensionalArrayConstructor);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static OneArgumentConstructor<StreamingContext> GetParameterlessConstructorWithOnDeserializingCallback(Type objectType)
        {
            if (threadStaticInstanceConstructorDictionary == null)
                threadStaticInstanceConstructorDictionary = new MultithreadedAddOnlyDictionaryWrapper<Type, OneArgumentConstructor<StreamingContext>>(globalInstanceConstructorDictionary);

            TypeDelegator delegator = objectType as TypeDelegator;
            if (delegator != null)
                objectType = delegator.UnderlyingSystemType;

            return threadStaticInstanceConstructorDictionary.DemandValue(objectType, DoGetParameterlessConstructorWithOnDeserializingCallback);
        }

        /// <summary>
        /// The factory passes OnDeserializingAttribute as the callback attribute and
        /// StreamingContext as the delegate's argument type.
        /// </summary>
        private static OneArgumentConstructor<StreamingContext> DoGetParameterlessConstructorWithOnDeserializingCallback(Type objectType)
        {
            return TypeHelper.DoGetParameterlessConstructorWithCallbackAttributes<StreamingContext>(objectType, typeof(OnDeserializingAttribute));
        }
    }
}
