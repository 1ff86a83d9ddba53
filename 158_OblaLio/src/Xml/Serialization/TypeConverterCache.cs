/*
 * Keeps, per thread, two lists of one-entry converter caches addressed by a slot index that the
 * caller chooses: one list for conversions from string and one for conversions to string. A caller
 * that always asks with the same index and usually the same type gets the earlier
 * TypeConverterToUse back without another call to SerializationHelper.GetTypeConverterToUse. Each
 * slot remembers only its last type pair, so alternating types at one index recompute on every
 * call.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Xml.Serialization
{
    internal static class TypeConverterCache
    {
        /// <summary>
        /// ThreadStatic lists are created lazily on each thread, so no locking is needed and
        /// threads never share slots.
        /// </summary>
        [ThreadStatic]
        private static List<TypeAndTypeConverterToUse> cachedConvertersFromString;

        [ThreadStatic]
        private static List<TypeAndTypeConverterToUse> cachedConvertersToString;

        internal static TypeConverterToUse GetCachedTypeConverterFromStringToUse(Type toType, int index)
        {
            return GetCachedTypeConverterToUse(typeof(string), toType, index, ref cachedConvertersFromString);
        }

        internal static TypeConverterToUse GetCachedTypeConverterToStringToUse(Type fromType, int index)
        {
            return GetCachedTypeConverterToUse(fromType, typeof(string), index, ref cachedConvertersToString);
        }

        private static void ExpandListToCount<TClass>(IList<TClass> list, int newCount) where TClass : class
        {
            // InsertMultiple is called with null at the end of the list for the missing count, so
            // slot newCount - 1 exists and can be assigned by index; a list already long enough is
            // left alone.
            if (newCount > list.Count)
                ListHelper.InsertMultiple(list, null, list.Count, newCount - list.Count);
        }

        private static TypeConverterToUse GetCachedTypeConverterToUse(Type fromType, Type toType, int index, ref List<TypeAndTypeConverterToUse> localCache)
        {
            // The ref parameter lets the lazy creation write back into the calling thread's
            // ThreadStatic field.
            if (localCache == null)
                localCache = new List<TypeAndTypeConverterToUse>();
            TypeAndTypeConverterToUse cached = null;
            if (index < localCache.Count)
                cached = localCache[index];
            if (cached != null)
                return cached.GetTypeConverterToUse(fromType, toType);
            // Example: index 3 on an empty list grows it to four null slots and then fills slot 3;
            // slots 0 to 2 stay null until they are asked for.
            ExpandListToCount(localCache, index + 1);
            cached = new TypeAndTypeConverterToUse();
            TypeConverterToUse resultToReturn = cached.GetTypeConverterToUse(fromType, toType);
            localCache[index] = cached;
            return resultToReturn;
        }
    }

    internal class TypeAndTypeConverterToUse
    {
        private Type lastFromType;
        private Type lastToType;
        private TypeConverterToUse lastTypeConverterToUse;

        public TypeAndTypeConverterToUse()
        {
        }

        /// <summary>
        /// Starts with the same remembered pair and converter as other, so its first lookup for
        /// that pair is a hit.
        /// </summary>
        public TypeAndTypeConverterToUse(TypeAndTypeConverterToUse other)
        {
            lastFromType = other.lastFromType;
            lastToType = other.lastToType;
            lastTypeConverterToUse = other.lastTypeConverterToUse;
        }

        public TypeConverterToUse GetTypeConverterToUse(Type fromType, Type toType)
        {
            // A hit needs both types to equal the last pair.
            if (lastFromType == fromType && lastToType == toType)
                return lastTypeConverterToUse;

            // On a miss the remembered pair is replaced rather than added to, so the slot holds
            // one entry at a time.
            lastTypeConverterToUse = SerializationHelper.GetTypeConverterToUse(fromType, toType);
            lastFromType = fromType;
            lastToType = toType;
            return lastTypeConverterToUse;
        }
    }
}
