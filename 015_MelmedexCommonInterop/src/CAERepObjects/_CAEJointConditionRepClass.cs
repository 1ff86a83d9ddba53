/*
 * Wraps a COM class with two string properties, an unsigned integer property and a method that
 * returns an ICAEBCScalar. The runtime sends every call to the COM instance, and the class has no
 * managed logic or state of its own.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("aced0468-c104-4205-8d90-f6c52c9509c9")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _CAEJointConditionRepClass : ICAEJointConditionRep
    {
        public virtual extern string Type { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Passed as a plain 32-bit unsigned value, so no string conversion applies and zero or any
        /// other value goes unchanged to the COM object.
        /// </summary>
        public virtual extern uint JointSelectionId { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string DOF { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICAEBCScalar getScalar();
    }
}
