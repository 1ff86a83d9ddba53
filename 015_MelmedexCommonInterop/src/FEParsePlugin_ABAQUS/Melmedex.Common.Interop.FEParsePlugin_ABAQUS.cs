using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_ABAQUS
{
    // Extension methods for the `IAbaqusKeywordArgumentColl` interface.
    public static partial class FEParsePlugin_ABAQUS_Extensions
    {
        /// <summary>
        /// Extension method to convert an IAbaqusKeywordArgumentColl into an Enumerable::IEnumerable<IAbaqusKeywordArgument>.
        /// This allows to use LINQ methods over IAbaqusKeywordArgumentColl collections.
        /// </summary>
        /// <param name="coll">The IAbaqusKeywordArgumentColl to convert into an Enumerable::IEnumerable<IAbaqusKeywordArgument>"/>.</param>
        /// <returns>The Enumerable::IEnumerable<IAbaqusKeywordArgument> from the specified IAbaqusKeywordArgumentColl.</returns>
        public static IEnumerable<IAbaqusKeywordArgument> ToEnumerable(this IAbaqusKeywordArgumentColl coll)
        {
            // The native collection is 1-based, so the loop runs from 1 to Count inclusive; a
            // Count of 2 yields items 1 and 2, and a Count of 0 yields nothing. Enumeration is
            // lazy and Count is read again on every iteration.
            for (uint i = 1; i <= coll.Count; ++i)
                yield return coll[i];
        }
    }

    /// <summary>
    /// Extension methods for the `IAbaqusKeywordDataLine` interface.
    /// </summary>
    public static partial class FEParsePlugin_ABAQUS_Extensions
    {
        /// <summary>
        /// Extension method to convert an IAbaqusKeywordDataLine into an Enumerable::IEnumerable<string>.
        /// This allows to use LINQ methods over IAbaqusKeywordDataLine collections.
        /// </summary>
        /// <param name="coll">The IAbaqusKeywordDataLine to convert into an Enumerable::IEnumerable<string>"/>.</param>
        /// <returns>The Enumerable::IEnumerable<string> from the specified IAbaqusKeywordDataLine.</returns>
        public static IEnumerable<string> ToEnumerable(this IAbaqusKeywordDataLine coll)
        {
            // 1-based indexing over the data line's values; each string is read from the native
            // object only when it is enumerated, and an empty line yields nothing.
            for (uint i = 1; i <= coll.Count; ++i)
                yield return coll[i];
        }
    }

    /// <summary>
    /// Extension methods for the `IAbaqusKeywordDataLineColl` interface.
    /// </summary>
    public static partial class FEParsePlugin_ABAQUS_Extensions
    {
        /// <summary>
        /// Extension method to convert an IAbaqusKeywordDataLineColl into an Enumerable::IEnumerable<IAbaqusKeywordDataLine>.
        /// This allows to use LINQ methods over IAbaqusKeywordDataLineColl collections.
        /// </summary>
        /// <param name="coll">The IAbaqusKeywordDataLineColl to convert into an Enumerable::IEnumerable<IAbaqusKeywordDataLine>"/>.</param>
        /// <returns>The Enumerable::IEnumerable<IAbaqusKeywordDataLine> from the specified IAbaqusKeywordDataLineColl.</returns>
        public static IEnumerable<IAbaqusKeywordDataLine> ToEnumerable(this IAbaqusKeywordDataLineColl coll)
        {
            // Same 1-based walk as the other collections; starting at 0 would request an index
            // outside the native range.
            for (uint i = 1; i <= coll.Count; ++i)
                yield return coll[i];
        }
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_ABAQUS
{
    /// <summary>
    /// Managed wrapper for the native ABAQUSParser; the GUID must match the native class.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("dc43bd4a-9ecc-4551-afd5-1f8ee4a4520d")]
    public class ABAQUSParser : _ABAQUSParserClass
    {
        /// <summary>
        /// Registered in the static constructor so it is in place before the first instance is
        /// created.
        /// </summary>
        static ABAQUSParser()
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
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ABAQUSParser), System.IntPtr.Zero);
        }
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_ABAQUS
{
    /// <summary>
    /// Managed wrapper for the native ABAQUSCommandRepository; the GUID must match the native
    /// class.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("c96f2383-13e6-4fa5-a57d-170b35545d02")]
    public class ABAQUSCommandRepository : _ABAQUSCommandRepositoryClass
    {
        /// <summary>
        /// Registered in the static constructor so it is in place before the first instance is
        /// created.
        /// </summary>
        static ABAQUSCommandRepository()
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
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ABAQUSCommandRepository), System.IntPtr.Zero);
        }
    }
}
