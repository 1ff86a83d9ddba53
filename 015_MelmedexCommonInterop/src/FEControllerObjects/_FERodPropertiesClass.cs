/*
 * Wraps one native rod property set: identifier, cross-section area, torsional constant, stress
 * recovery coefficient, NSM, a rigid flag and an OrigId. get_IsEqualTo compares this set with
 * another rod property object on the native side and returns a bool.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9c8e7277-503c-4e25-9214-aab8098531d3"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _FERodPropertiesClass : IFERodProperties
    {
        [DispId(1)]
        public virtual extern int Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        [DispId(2)]
        public virtual extern double Area { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// TorsionalConstant, NSM and OrigId list their setter first. C# accessor order does not
        /// matter, because each accessor keeps the property's DispId.
        /// </summary>
        [DispId(3)]
        public virtual extern double TorsionalConstant { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        public virtual extern double StressRecoveryCoefficient { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(5)]
        public virtual extern double NSM { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(6)]
        public virtual extern bool IsRigid { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }
        /// <summary>
        /// The comparison runs in native code and takes the other object as an interface pointer,
        /// so what counts as equal is decided there, not in C#.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern bool get_IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFERodProperties pMat);
        /// <summary>
        /// OrigId is its own writable integer, declared separately from Id under DispId 8.
        /// </summary>
        [DispId(8)]
        public virtual extern int OrigId { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
    }
}
