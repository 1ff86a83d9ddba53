using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{

    // Extension methods for the `ILSDYNAKeywordArgumentColl` interface.
    public static partial class FEParsePlugin_LSDYNA_Extensions
    {
        /// <summary>
        /// Extension method to convert an ILSDYNAKeywordArgumentColl into an Enumerable::IEnumerable<ILSDYNAKeywordArgument>.
        /// This allows to use LINQ methods over ILSDYNAKeywordArgumentColl collections.
        /// </summary>
        /// <param name="coll">The ILSDYNAKeywordArgumentColl to convert into an Enumerable::IEnumerable<ILSDYNAKeywordArgument>"/>.</param>
        /// <returns>The Enumerable::IEnumerable<ILSDYNAKeywordArgument> from the specified ILSDYNAKeywordArgumentColl.</returns>
        public static IEnumerable<ILSDYNAKeywordArgument> ToEnumerable(this ILSDYNAKeywordArgumentColl coll)
        {
            // The native collection is 1-based, so indexing runs from 1 to Count inclusive; a
            // Count of 3 yields items 1, 2 and 3, and a Count of 0 yields nothing. Enumeration is
            // lazy and Count is read again on every step, so nothing is fetched until the sequence
            // is enumerated.
            for (uint i = 1; i <= coll.Count; ++i)
                yield return coll[i];
        }
    }

    /// <summary>
    /// Extension methods for the `ILSDYNAKeywordDataLine` interface.
    /// </summary>
    public static partial class FEParsePlugin_LSDYNA_Extensions
    {
        /// <summary>
        /// Extension method to convert an ILSDYNAKeywordDataLine into an Enumerable::IEnumerable<string>.
        /// This allows to use LINQ methods over ILSDYNAKeywordDataLine collections.
        /// </summary>
        /// <param name="coll">The ILSDYNAKeywordDataLine to convert into an Enumerable::IEnumerable<string>"/>.</param>
        /// <returns>The Enumerable::IEnumerable<string> from the specified ILSDYNAKeywordDataLine.</returns>
        public static IEnumerable<string> ToEnumerable(this ILSDYNAKeywordDataLine coll)
        {
            // 1-based indexing: positions 1 through Count are read. An empty line yields no
            // strings, and each value is read from the native object only when it is enumerated.
            for (uint i = 1; i <= coll.Count; ++i)
                yield return coll[i];
        }
    }

    /// <summary>
    /// Extension methods for the `ILSDYNAKeywordDataLineColl` interface.
    /// </summary>
    public static partial class FEParsePlugin_LSDYNA_Extensions
    {
        /// <summary>
        /// Extension method to convert an ILSDYNAKeywordDataLineColl into an Enumerable::IEnumerable<ILSDYNAKeywordDataLine>.
        /// This allows to use LINQ methods over ILSDYNAKeywordDataLineColl collections.
        /// </summary>
        /// <param name="coll">The ILSDYNAKeywordDataLineColl to convert into an Enumerable::IEnumerable<ILSDYNAKeywordDataLine>"/>.</param>
        /// <returns>The Enumerable::IEnumerable<ILSDYNAKeywordDataLine> from the specified ILSDYNAKeywordDataLineColl.</returns>
        public static IEnumerable<ILSDYNAKeywordDataLine> ToEnumerable(this ILSDYNAKeywordDataLineColl coll)
        {
            // 1-based indexing matches the native collection; starting at 0 would request an
            // invalid index. Count is read again on every step.
            for (uint i = 1; i <= coll.Count; ++i)
                yield return coll[i];
        }
    }

    /// <summary>
    /// Extension methods for the `ILSDYNAFieldValueMapCOM` interface.
    /// </summary>
    public static partial class FEParsePlugin_LSDYNA_Extensions
    {
        /// <summary>
        /// Extension method to convert an ILSDYNAFieldValueMapCOM into a 
        /// <see cref="Dictionary<string, object>"/>.
        /// </summary>
        /// <param name="map">The ILSDYNAFieldValueMapCOM to convert into a 
        /// <see cref="Dictionary<string, object>"/>.</param>
        /// <returns>The <see cref="Dictionary<string, object>"/> from the specified ILSDYNAFieldValueMapCOM.</returns>
        public static Dictionary<string, object> ToDictionary(this ILSDYNAFieldValueMapCOM map)
        {
            // Walks the map from its Begin iterator until that iterator equals End.
            ILSDYNAFieldValueMapItrCOM begin = map.Begin;
            ILSDYNAFieldValueMapItrCOM end = map.End;

            // Duplicate names collapse: because the indexer assigns rather than adds, a later
            // value overwrites an earlier one. A null name throws, because Dictionary rejects null
            // keys.
            Dictionary<string, object> keyToValue = new Dictionary<string, object>();
            // IsEqual returns 0 while the iterators differ. For an empty map Begin already equals
            // End, so an empty dictionary is returned.
            while (begin.IsEqual(end) == 0)
            {
                keyToValue[begin.Name] = begin.Value;
                // Advances `begin` in place; without this the loop never ends.
                begin.Increment();
            }
            return keyToValue;
        }
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{
    /// <summary>
    /// Managed wrapper for the native LSDYNAParser; the GUID must match the native class.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("f84c1edc-2272-4a3e-a96e-6278d7f26474")]
    public class LSDYNAParser : _LSDYNAParserClass
    {
        /// <summary>
        /// Registered in the static constructor so it is in place before the first instance is
        /// created.
        /// </summary>
        static LSDYNAParser()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        /// <summary>
        /// Creates the native object for each new instance; `aggr` is not forwarded.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LSDYNAParser), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{
    /// <summary>
    /// Managed wrapper for the native LSDYNACommandRepository; the GUID must match the native
    /// class.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("bd540630-de44-449e-a24f-a6fa7fcf7d82")]
    public class LSDYNACommandRepository : _LSDYNACommandRepositoryClass
    {
        /// <summary>
        /// Registered in the static constructor so it is in place before the first instance is
        /// created.
        /// </summary>
        static LSDYNACommandRepository()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        /// <summary>
        /// Creates the native object for each new instance; `aggr` is not forwarded.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(LSDYNACommandRepository), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{
    /// <summary>
    /// Managed wrapper for the native AnsLSDYNAFieldValueMap; the GUID must match the native class.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("ca61fe22-2af8-4058-873d-4d071847793c")]
    public class AnsLSDYNAFieldValueMap : _AnsLSDYNAFieldValueMapClass
    {
        /// <summary>
        /// Registered in the static constructor so it is in place before the first instance is
        /// created.
        /// </summary>
        static AnsLSDYNAFieldValueMap()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate)
                );
        }

        /// <summary>
        /// Creates the native object for each new instance; `aggr` is not forwarded.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsLSDYNAFieldValueMap), System.IntPtr.Zero);
        }
    }
}
