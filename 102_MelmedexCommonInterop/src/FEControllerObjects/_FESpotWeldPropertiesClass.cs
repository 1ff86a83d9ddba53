/*
 * Describes one spot weld between two components in a COM-imported class, and each member is an
 * extern call the runtime forwards to the native object. Id, Name, WeldRadius, SourceComponentId
 * and TargetComponentId are read-write. The counts of source and target Ids are read-only. The
 * geometry lookups per Id are methods that take one int each. Persistence goes through SaveData,
 * LoadData and the read-only PID, Class and Version.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
namespace Melmedex.Common.Interop.FEControllerObjects
{
    [ComImport, Guid("9308b843-e014-46cf-af40-d42aae1e3f1c"), TypeLibType(2), ClassInterface((short)0)]
    public class _FESpotWeldPropertiesClass : IFESpotWeldProperties, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        /// <summary>
        /// NumberOfSourceIds and NumberOfTargetIds have no setter, so managed code can read these
        /// counts but cannot change them through this wrapper.
        /// </summary>
        [DispId(1)]
        public virtual extern int NumberOfSourceIds
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }
        [DispId(2)]
        public virtual extern int NumberOfTargetIds
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
        }
        /// <summary>
        /// These are indexed getters with DispIds 3 and 4 and no matching setter. Each maps an int
        /// Id to an int geometry entity, so the source side and the target side of the weld are
        /// looked up the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern int get_GeomEntityBySourceId([In] int lId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern int get_GeomEntityByTargetId([In] int lId);
        [DispId(5)]
        public virtual extern int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In]
            set;
        }
        /// <summary>
        /// Name crosses the boundary as a BSTR in both directions, marshalled from and to a managed
        /// string.
        /// </summary>
        [DispId(6)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// WeldRadius is a double passed by value, and this declaration fixes no unit for it.
        /// </summary>
        [DispId(7)]
        public virtual extern double WeldRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [param: In]
            set;
        }
        /// <summary>
        /// SourceComponentId and TargetComponentId use DispIds 8 and 9, and each has a getter and a
        /// setter on the same id.
        /// </summary>
        [DispId(8)]
        public virtual extern int SourceComponentId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [param: In]
            set;
        }
        [DispId(9)]
        public virtual extern int TargetComponentId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [param: In]
            set;
        }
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
