/*
 * Declares a runtime-callable wrapper for the COM class with this GUID, exposed to managed code
 * through IDSAutodynBCAuto. Every member is extern and marked InternalCall with Runtime code type,
 * so no managed body runs and the CLR forwards each call to the underlying COM object. Strings
 * cross as BSTR and object-valued members as IDispatch. Tags are read and written by index through
 * get_Tag and set_Tag, with TagCount giving how many exist.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport lets `new` create the COM object from this GUID. ClassInterface((short) 0) is
    /// ClassInterfaceType.None, so no class interface is generated and callers reach members
    /// through the implemented interface. TypeLibType 2 is the FCanCreate flag.
    /// </summary>
    [ComImport, Guid("dc613836-7f94-446d-872d-440383cd3dc0"), TypeLibType((short) 2), ClassInterface((short) 0)]
    public class _DSAutodynBCAutoClass : IDSAutodynBCAuto
    {
        /// <summary>
        /// Getter and setter share DispId 1, so a late-bound caller sees one property and picks the
        /// get or put form by invocation kind.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] set; }

        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }

        /// <summary>
        /// Returned as a bare IDispatch object, so the caller must cast it to a known interface or
        /// use late binding.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; }

        [DispId(5)]
        public virtual extern object Children { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }

        [DispId(0xc)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc)] [param: In] set; }

        [DispId(13)]
        public virtual extern int ComponentSelection { [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] [param: In] set; }

        /// <summary>
        /// Write-only: there is no getter, so the value cannot be read back through this wrapper.
        /// </summary>
        [DispId(11)]
        public virtual extern object GeometrySelection { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// Read-only, like Class, because neither declares a setter.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x15)]
        public virtual extern int AutodynType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)] [param: In] set; }

        [DispId(0x17)]
        public virtual extern double AutodynVelocityMagnitude { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// get_Tag and set_Tag both use DispId 0x2716, so COM treats them as one property indexed
        /// by an unsigned index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2716)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2714), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);

        /// <summary>
        /// Read-only count that pairs with the index accepted by get_Tag and set_Tag.
        /// </summary>
        [DispId(0x2712)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2712)] get; }
    }
}
