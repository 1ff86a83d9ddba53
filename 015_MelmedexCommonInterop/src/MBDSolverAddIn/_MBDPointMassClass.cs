/*
 * Wraps a native point mass object holding a mass, three inertia values, the id of a reference
 * body, and location, origin and rotation data. Scalars go through property accessors, while the
 * position data uses paired Set and Get methods because arrays cross the boundary as pointers to
 * fixed counts of doubles. All data stays in the COM object; the managed class only forwards each
 * call through IMBDPointMass.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    /// <summary>
    /// ClassInterfaceType.None means no extra class interface is generated, so these members are
    /// reached through IMBDPointMass, and creating the object fails with a COMException if this
    /// Guid is not registered.
    /// </summary>
    [ComImport()]
    [Guid("7356e645-dee2-489f-88be-b32fec43fbe7")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _MBDPointMassClass : IMBDPointMass
    {
        /// <summary>
        /// Id is an unsigned 32-bit value, so it never holds a negative number and can exceed
        /// int.MaxValue.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Id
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
        public virtual extern string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Only the number is passed; this accessor does not look up or check any body with that
        /// id.
        /// </summary>
        [DispId(3)]
        public virtual extern uint ReferenceBodyId
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Mass and the inertia values are plain doubles, and no sign or range check happens on the
        /// managed side, so zero or a negative value reaches the native object unchanged.
        /// </summary>
        [DispId(4)]
        public virtual extern double Mass
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(4)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(5)]
        public virtual extern double InertiaX
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(5)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(6)]
        public virtual extern double InertiaY
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(6)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(7)]
        public virtual extern double InertiaZ
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(7)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Pass a preallocated array of at least three doubles; In and Out let the native side
        /// write into it, and the caller reads the result from that same array afterwards.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetLocation([In()] [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3, ArraySubType=UnmanagedType.R8)] double[] dVal);

        /// <summary>
        /// Only sent in; the array must hold at least the three declared doubles.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetLocation([In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3, ArraySubType=UnmanagedType.R8)] double[] dVal);

        /// <summary>
        /// Origin has its own pair of calls with DispIds 10 and 11, separate from location, and
        /// takes the same three-double array.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetOrigin([In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3, ArraySubType=UnmanagedType.R8)] double[] dVal);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetOrigin([In()] [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3, ArraySubType=UnmanagedType.R8)] double[] dVal);

        /// <summary>
        /// Rotation is declared as nine doubles, so the array needs at least nine elements; the
        /// order of the elements is set by the native object, not by this declaration.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetRotation([In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=9, ArraySubType=UnmanagedType.R8)] double[] dVal);

        /// <summary>
        /// Allocate new double[9] before calling; the native object writes the rotation into that
        /// caller-owned array in place.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetRotation([In()] [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=9, ArraySubType=UnmanagedType.R8)] double[] dVal);
    }
}
