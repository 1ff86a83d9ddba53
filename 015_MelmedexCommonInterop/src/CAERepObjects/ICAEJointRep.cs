/*
 * Declares the managed view of a COM object that describes a joint through string scopings, two
 * unsigned point identifiers, a type, a DOF mask, a mesh reference id and a solver element type.
 * Every member is a read-write property whose getter and setter each take their own vtable slot,
 * in declaration order, because the interface derives straight from IUnknown. The DispIds do not
 * route these calls. Moving, adding or removing an accessor shifts every later slot, so calls land
 * on the wrong native function. A failing native call surfaces as a managed exception, since the
 * signatures do not preserve HRESULTs.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [Guid("4e6d1d8d-2836-44a3-b05b-c996bad187e6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEJointRep
    {
        /// <summary>
        /// ReferenceScoping and MobileScoping have the same shape: strings marshaled as BSTRs. The
        /// runtime allocates the BSTR passed to a set, and frees the one returned by a get after
        /// copying it into a managed string.
        /// </summary>
        [DispId(1)]
        string ReferenceScoping
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        string MobileScoping
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ReferenceAnsPoint and MobileAnsPoint are plain 32-bit unsigned values with no MarshalAs,
        /// so they cross by value without conversion. A negative managed number cannot reach them
        /// without an explicit cast.
        /// </summary>
        [DispId(3)]
        uint ReferenceAnsPoint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }

        [DispId(4)]
        uint MobileAnsPoint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        [DispId(5)]
        string ScopingType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        string Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// DOFMask travels as a single uint, so the native side receives all 32 bits exactly as
        /// they were set.
        /// </summary>
        [DispId(7)]
        uint DOFMask
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        /// <summary>
        /// MeshReferenceId is an unsigned id. Nothing in this declaration ties it to ICAEMesh,
        /// whose ids are signed ints.
        /// </summary>
        [DispId(8)]
        uint MeshReferenceId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            set;
        }

        /// <summary>
        /// This is the last declared member, so it owns the final two vtable slots. A member added
        /// after it leaves every earlier slot in place, whereas one inserted above it shifts them.
        /// </summary>
        [DispId(9)]
        string SolverElementType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
