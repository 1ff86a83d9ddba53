/*
 * Holds a set of spot-weld property objects behind a COM-imported class, and the runtime forwards
 * each of its extern calls. Entries are found by position, by Id, or through
 * GetSpotWeldPropertiesObj, and get_IndexOf turns an entry back into a position. Add and Clear
 * change the set, and CopyContentsFrom fills it from another set while passing two unit-system
 * codes. SaveData, LoadData, PID, Class and Version give the set the same stream persistence as
 * the single spot weld.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
namespace Melmedex.Common.Interop.FEControllerObjects
{
    [ComImport, Guid("8dcb13aa-7a66-4198-b9ac-c30434689c55"), TypeLibType(2), ClassInterface((short)0)]
    public class _FESpotWeldPropertiesSetClass : IFESpotWeldPropertiesSet, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        [DispId(1)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }
        /// <summary>
        /// get_IndexOf works the reverse way from get_Item: it takes an IFESpotWeldProperties
        /// pointer and returns an int position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFESpotWeldProperties pIFESpotWeldProperties);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFESpotWeldProperties get_Item([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFESpotWeldProperties get_ItemById([In] int lId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IFESpotWeldProperties pIFESpotWeldProperties);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Clear();
        /// <summary>
        /// GetSpotWeldPropertiesObj takes an int Id like get_ItemById but has its own DispId 7, so
        /// late-bound callers see two separate members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFESpotWeldProperties GetSpotWeldPropertiesObj([In] int lId);
        /// <summary>
        /// Unit systems arrive here as two int codes, a master and a target, whereas
        /// _FEServicesClass receives a unit system as a BSTR string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void CopyContentsFrom([In, MarshalAs(UnmanagedType.Interface)] IFESpotWeldPropertiesSet pIFESpotWeldPropertiesSet, [In] int lMasterUnitSystem, [In] int lUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint version);
        public virtual extern uint PID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        public virtual extern uint Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        public virtual extern uint Version
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
