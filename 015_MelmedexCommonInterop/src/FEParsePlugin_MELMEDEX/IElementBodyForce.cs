using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>
    /// ElementBodyForce Interface.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("3FCB3F68-5BF0-4B5C-BCDB-08A828688694")]
    public interface IElementBodyForce
    {
        /// <summary>
        /// Not an ICommand, so it has no Name or Index; dispatch ids start at 1.
        /// </summary>
        [DispId(1)]
        int Elem { get; }

        /// <summary>
        /// One count bounds both GetStloc and GetVal; GetVal returns a VARIANT as object, so check
        /// each boxed type.
        /// </summary>
        [DispId(2)]
        int Count { get; }

        /// <summary>
        /// Get Stloc.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>int</returns-type>
        [DispId(3)]
        int GetStloc(
             [In] int index);

        /// <summary>
        /// Get Val.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns-type>object</returns-type>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetVal(
             [In] int index);

    }
}
