/*
 * Wraps one native pressure load: its identifier, the component it acts on, a normal value, a set
 * number, a load type and a face number. Component is readable and writable as an interface
 * pointer. ComponentId has only a getter, so it cannot be assigned from managed code.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("4501740a-ab0a-45c0-b342-041e0e23fe7f"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class _FEPressureClass : IFEPressure
    {
        [DispId(1)]
        public virtual extern int Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(2)]
        public virtual extern IFEComponent Component { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(3)]
        public virtual extern int ComponentId { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        public virtual extern double NormalValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(5)]
        public virtual extern int Set { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// PressureType uses the _eLoadType enumeration, which crosses the COM boundary as its
        /// underlying integer value.
        /// </summary>
        [DispId(6)]
        public virtual extern _eLoadType PressureType { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }
        /// <summary>
        /// Face declares its setter before its getter. Accessor order in C# source has no effect,
        /// since each accessor is bound by DispId 7.
        /// </summary>
        [DispId(7)]
        public virtual extern int Face { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
    }
}
