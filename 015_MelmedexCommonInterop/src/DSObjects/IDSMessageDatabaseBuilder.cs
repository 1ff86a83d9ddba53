/*
 * Lets managed code send lifecycle notifications to a native message database builder, mostly as
 * Will/Was pairs keyed by a uint object id. The pairs cover loading, cleaning, solving, meshing,
 * geometry updates, posting results, condensing, expanding and similar operations. The interface
 * does not enforce pairing or order, so any bracketing of a Will call by its Was call is up to the
 * caller and the native side. Every method returns void, so the only failure signal is an
 * exception raised from a failing HRESULT.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    #pragma warning disable 1591

    /// <summary>
    /// Members follow IUnknown in vtable order. A new notification must be appended, never
    /// inserted, or every later call would land on the wrong native slot.
    /// </summary>
    [Guid("e1e542a1-4f10-4d1a-be94-94676023481c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSMessageDatabaseBuilder
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenericRemove(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillLoadDatabase();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasLoadDatabase();

        /// <summary>
        /// Unlike the other Will calls, this one carries an extra flag. It travels as a one-byte
        /// signed char, not a bool, so callers have to convert explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillClean(uint idObject, sbyte bQuiet);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasClean(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillSolve(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasSolve(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillMesh(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasMesh(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillUpdateGeometry(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasUpdateGeometry(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillPostResults(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasPostResults(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillMeshNumbered(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasMeshNumbered(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillMeshConnected(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasMeshConnected(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillMultiDelete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasMultiDelete();

        /// <summary>
        /// Takes a list wrapper instead of a single id. Only the interface pointer is passed to
        /// native code, so the list object is shared, not copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenericRemoveList(
            [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillCondense(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasCondensed(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillSolveContactTool(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasSolvedContactTool(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillGenerateAMSupport(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasGenerateAMSupport(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillAssembleDatabases(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasAssembleDatabases(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WillExpand(uint idObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WasExpanded(uint idObject);


    } // IDSMessageDatabaseBuilder


}
#pragma warning restore 1591
