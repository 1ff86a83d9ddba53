/*
 * Declares a COM interface for a PSD load: its suppression flag, direction, load data object,
 * boundary condition selection and spring details. Unlike the unsigned selection ids in the
 * neighbouring interfaces, the selection id here is a signed int.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport()]
    [Guid("5818f3e0-2e1a-4478-81d9-919385c667df")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPSDLoad
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDirection(ref DSObjectTypes.NormalOrientationType pVal);

        /// <summary>
        /// Load data arrives as an IDispatch object and is reached late-bound unless it is cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLoadData([MarshalAs(UnmanagedType.IDispatch)] ref object pDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBoundaryConditionSelection(ref int BCSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setBoundaryConditionSelection(int BCSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getIsSpringBC(ref sbyte pbIsSpringBC);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringReferenceNodeID(ref int piSpringReferenceNodeID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void checkForValidPSDBoundaryConditionSelection(ref sbyte pbPSDBCSelectionSetToNone);

        /// <summary>
        /// One call fills the caller's list wrapper with a BC type for each support. It also sets
        /// three one-byte flags for nonzero UX, UY and UZ displacement.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBCTypesForAllSupports([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper peBCTypesForAllSupports, ref sbyte pbHasNonZeroUXDisp, ref sbyte pbHasNonZeroUYDisp, ref sbyte pbHasNonZeroUZDisp);
    }
}
