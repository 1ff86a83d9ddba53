/*
 * Exposes a COM coclass holding mesh import settings to managed code. Creating it with new asks
 * the runtime to instantiate the COM object registered under the class GUID, and every member is
 * an extern InternalCall stub that the runtime forwards to that object. The properties carry IDs
 * for the source, root and assembly mesh, the file name, format, grouping, units and a reference
 * ID offset. The methods register and look up pairs of reference strings and uint IDs. No values
 * are stored on the managed side, so each read returns whatever the COM object reports at that
 * moment.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers work through the
    /// interface this class implements. FCanCreate marks the coclass as creatable, which is what
    /// lets managed code construct it directly with new.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("99759BA2-0F8C-4D13-97C4-14F0532B9070"), ClassInterface(ClassInterfaceType.None)]
    public class _CMMeshImportClass : ICMMeshImport
    {
        [DispId(1)]
        public virtual extern uint SourceId
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(2)]
        public virtual extern uint RootId
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(3)]
        public virtual extern uint AssemblyMeshId
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// String members are marshaled as BSTR in both directions, so the runtime allocates a BSTR
        /// for each set and builds a new managed string from the BSTR returned by each get.
        /// </summary>
        [DispId(4)]
        public virtual extern string MeshFileName
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(5)]
        public virtual extern cm_MeshFormat MeshFileFormat
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(6)]
        public virtual extern cm_BodyGrouping BodyGrouping
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Typed int rather than bool, so the value crosses the boundary unchanged and no boolean
        /// conversion is applied.
        /// </summary>
        [DispId(7)]
        public virtual extern int AutoIDHandling
        {
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(8)]
        public virtual extern string MeshUnitSystem
        {
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only and returned as IDispatch, so callers receive a late-bound object and must
        /// cast it or use dynamic to reach its members.
        /// </summary>
        [DispId(9)]
        public virtual extern object AssemblyMesh
        {
            [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(10)]
        public virtual extern uint ReferenceIdOffset
        {
            [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Only a getter exists, so the collection reference itself cannot be replaced from managed
        /// code; the same holds for ComponentRegionIds below.
        /// </summary>
        [DispId(11)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl PartRegionIds
        {
            [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(12)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ComponentRegionIds
        {
            [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// C# has no parameterized properties, so these get_ members appear as ordinary methods
        /// that take the reference string as an argument; HasReference returns a raw int, not a
        /// bool.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_HasReference([In][MarshalAs(UnmanagedType.BStr)] string refString);

        /// <summary>
        /// Both adders take a reference string and a uint ID, and no check on either value is made
        /// on the managed side.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTopologicalEntry([In][MarshalAs(UnmanagedType.BStr)] string refString, [In] uint refId);

        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddComponentEntry([In][MarshalAs(UnmanagedType.BStr)] string refString, [In] uint refId);

        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_TopoReferenceId([In][MarshalAs(UnmanagedType.BStr)] string refString);

        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_CompReferenceId([In][MarshalAs(UnmanagedType.BStr)] string refString);

        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_ReferenceId([In][MarshalAs(UnmanagedType.BStr)] string refString);

        /// <summary>
        /// The result comes back through a ref BSTR parameter: the caller's current string is sent
        /// in with the call, and the variable is then replaced with the string the COM object
        /// writes back.
        /// </summary>
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void get_TopoReferenceString([In] uint topoRefId, [MarshalAs(UnmanagedType.BStr)] ref string refString);

        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void get_CompReferenceString([In] uint compRefId, [MarshalAs(UnmanagedType.BStr)] ref string refString);
    }
}
