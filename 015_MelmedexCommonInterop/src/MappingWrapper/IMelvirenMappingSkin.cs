/*
 * Declares a dual COM interface through which managed code reads element, node and named-variable
 * data from an unmanaged object. Each method is only a declaration; the COM object supplies the
 * body. Results come back through out parameters as integer or double collection interfaces, and
 * names are marshaled as BSTR.
 */
using Melmedex.Common.Interop.MelvirenCoreObjects;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MappingWrapper
{
    /// <summary>
    /// Interface for MelvirenMappingSkin.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("f11407f6-fd9a-47fb-983b-ff712f2675a5")]
    public interface IMelvirenMappingSkin
    {
        /// <summary>
        /// One call fills four separate integer collections, and the bool is passed unchanged to
        /// the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetElementData([In] bool vbGetNodeIndices, [Out, MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl ppElemIds, [Out, MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl ppElemTypes, [Out, MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl ppElemNodeIds, [Out, MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl ppNodesPerElement);

        /// <summary>
        /// Node ids come back as integers, and the coordinates come back in a separate double
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNodeData([Out, MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl ppNodeIds, [Out, MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ppNodeXYZs);

        /// <summary>
        /// Alongside the data collection, the call returns two plain doubles as the maximum and
        /// minimum outputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVariableData([In, MarshalAs(UnmanagedType.BStr)] string variable, [Out, MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ppVariableData, out double pmax, out double pmin);

        /// <summary>
        /// It is declared as a method rather than a property, so callers must invoke
        /// get_NodeIndexForId directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_NodeIndexForId([In] int nodeId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVariableDataCopy([In, MarshalAs(UnmanagedType.BStr)] string variable, [Out, MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ppVariableData, out double pmax, out double pmin);

        /// <summary>
        /// Variable names are passed as a BSTR collection rather than as one string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVariableMagnitudeDataCopy([In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pVariables, [Out, MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ppVariableData, out double pmax, out double pmin);
    }
}
