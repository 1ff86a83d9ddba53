/*
 * Wraps a creatable COM coclass that describes a plane, with read-only members for its display
 * name, origin and normal vectors, persistence flag and key, and a reference object. Each member
 * is an extern stub that the runtime forwards to the COM object created for the class GUID. None
 * of these values can be set from managed code.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgrTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("6B4F1455-2CD8-48BB-82AA-944F3B2165D2"), ClassInterface(ClassInterfaceType.None)]
    public class _CMPlaneClass : ICMPlane
    {
        [DispId(1)]
        public virtual extern string DisplayName
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Origin and Normal are returned as AnsPlaneVector values with no MarshalAs attribute, so
        /// the runtime's default marshaling for that type applies.
        /// </summary>
        [DispId(2)]
        public virtual extern AnsPlaneVector Origin
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        public virtual extern AnsPlaneVector Normal
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// PersistenceFlag is a plain int, so any boolean meaning has to be read by comparing it
        /// with zero.
        /// </summary>
        [DispId(6)]
        public virtual extern int PersistenceFlag
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(9)]
        public virtual extern string PersistenceKey
        {
            [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Returns three uint IDs through out parameters, so the caller gets all of them in one
        /// call and does not need to initialize them first.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetReferenceData(out uint pAsmId, out uint pPartId, out uint refValue);

        [DispId(11)]
        public virtual extern IAnsReference Reference
        {
            [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
