/*
 * Declares the managed wrapper for a COM mesh container. Creating it with new makes the runtime
 * create the COM object registered under the class GUID, and every member call is forwarded to
 * that object instead of running managed code. Nodes and elements cross the boundary as MeshNode
 * and MeshElement arrays whose lengths come from a count parameter. The node, element and
 * maximum-id queries are offered again through IMeshProviderCOM.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.ModelConversion
{
    /// <summary>
    /// ComImport makes the runtime use this Guid as the CLSID to create. ClassInterfaceType.None
    /// exposes no class interface of its own, so calls go only through the two implemented
    /// interfaces.
    /// </summary>
    [Guid("769ef9a6-d28c-433b-b269-f4c39b479b4c")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _MeshContainerCOMClass : IMeshContainerCOM, IMeshProviderCOM {
        public extern virtual IMeshNodeEnumeratorCOM Nodes { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public extern virtual IMeshElementEnumeratorCOM Elements { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        public extern virtual int MaxNodeId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern virtual int MaxElementId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Reserve([In] int iMaxNodeCapacity, [In] int iMaxElemCapacity);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AddOrUpdateNodes([In] int iNumNodes, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] MeshNode[] meshNodes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AddOrUpdateElements([In] int iNumElements, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] MeshElement[] meshElements);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual MeshNode GetNode([In] int iNodeId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual MeshElement GetElement([In] int iElemId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetNumberOfElementsByType([In] int iElemType, out int pNumElements);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetElementsByType([In] int iElemType, out int pNumElements, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] out MeshElement[] meshElements);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetNumberOfElementsAttachedToNode([In] int iNodeId, out int pNumElements);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetElementsAttachedToNode([In] int iNodeId, out int pNumElements, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] out MeshElement[] meshElements);
        /// <summary>
        /// These four getters are explicit implementations, so they are reachable only through an
        /// IMeshProviderCOM reference and are dispatched through that interface's own COM slots.
        /// </summary>
        extern IMeshNodeEnumeratorCOM IMeshProviderCOM.Nodes { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern IMeshElementEnumeratorCOM IMeshProviderCOM.Elements { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        extern int IMeshProviderCOM.MaxNodeId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern int IMeshProviderCOM.MaxElementId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
