/*
 * Represents one native load step with a start time, an end time, an activity flag and an attached
 * variation object, all read and written through IMBDLoadStep with no managed-side storage.
 * Because the class implements IMBDLoadStep, an instance can be passed to
 * IMBDLoadFunction.AddLoadStep.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    [ComImport()]
    [Guid("9f49a0d5-e7f2-4a29-a7fe-bb73de74b362")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _MBDLoadStepClass : IMBDLoadStep
    {
        /// <summary>
        /// StartTime and EndTime are set separately, and nothing here checks that the start is not
        /// later than the end.
        /// </summary>
        [DispId(1)]
        public virtual extern double StartTime
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(2)]
        public virtual extern double EndTime
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(2)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// IsActive is a signed byte rather than a bool, so callers compare it as a number; which
        /// values count as active is fixed by the native object.
        /// </summary>
        [DispId(3)]
        public virtual extern sbyte IsActive
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(4)]
        public virtual extern IMBDVariation Variation
        {
            // Variation crosses as a COM interface pointer, so the step is handed a reference to
            // the variation object, not a copy of its values.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(4)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
    }
}
