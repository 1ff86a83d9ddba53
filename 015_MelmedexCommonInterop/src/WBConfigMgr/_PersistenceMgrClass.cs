/*
 * Wraps a creatable COM persistence manager that works on maps identified by uint indexes.
 * AddPersistenceMap returns a uint of the same type as the mapIndex the other methods take. Those
 * methods add or initialize characteristic sets, generate a mapping, read back mapped and
 * unmatched entities, and reset a map. Every member is an extern stub that the runtime forwards to
 * the COM object.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("09A38484-3471-4BD3-9804-B0B0E9284239"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _PersistenceMgrClass : IPersistenceMgr
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsPersistenceMapEmpty([In] uint mapIndex);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint AddPersistenceMap();

        /// <summary>
        /// The characteristic set is passed as ref uint, so only the address of that one uint
        /// crosses the boundary, alongside the size argument. The callee therefore sees a pointer
        /// and a count rather than a managed array; InitializePersistenceMap below uses the same
        /// shape.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddCharacteristicSet([In] uint mapIndex, [In] uint entityId, [In] uint characteristicSetSize, [In] ref uint characteristicSet);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializePersistenceMap([In] uint mapIndex, [In] uint entityId, [In] uint setSize, [In] ref uint characteristicSet);

        /// <summary>
        /// These getters return a collection and also a count through an out int, so both arrive in
        /// one call. The count is signed, while the collection holds uint values.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsUINTColl GetUnMatchedEntities([In] uint mapIndex, out int size);

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsUINTColl GetMappedEntities(uint mapIndex, out int numEntitiesMapped);

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsUINTColl GetMappedEntityIds(uint mapIndex, out int numEntitiesMapped);

        /// <summary>
        /// useOptimizations is an int flag passed through unchanged, with no boolean conversion.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GenerateMapping([In] uint mapIndex, [In] int useOptimizations);

        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetPersistenceMap(uint mapIndex);

        /// <summary>
        /// Save and Resume are hidden from IntelliSense by EditorBrowsable(Never), but they stay
        /// public and callable.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void Save();

        [DispId(11), MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void Resume();
    }
}
