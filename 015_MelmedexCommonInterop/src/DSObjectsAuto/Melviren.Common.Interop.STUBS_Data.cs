/*
 * Exposes a COM coordinate-system group object to .NET, so code can create it, read its name,
 * identity and related collections, add child items and manage text tags. Each member is an extern
 * stub that the runtime forwards to the COM object through IDSCoordinateSystemGroupAuto, so no
 * logic or state lives in managed code. Strings cross as BSTRs and object results come back as
 * untyped IDispatch references. A failing HRESULT from the COM side surfaces as a .NET exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the class ID: constructing this type with new makes the runtime create the COM
    /// object registered under it, which FCanCreate permits. With ClassInterfaceType.None no class
    /// interface is generated, so members are reached through the implemented interface.
    /// </summary>
    [ComImport]
    [Guid("625a1abe-57c1-4d22-80e4-79866d639a0b")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSCoordinateSystemGroupAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSCoordinateSystemGroupAuto
    {
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;

            // The In direction means the string is only converted to a BSTR and handed over;
            // nothing is copied back after the call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        public virtual extern object Parent
        {
            // The result arrives as a plain object wrapping an IDispatch pointer; no concrete
            // interface is declared, so callers must cast or query it themselves.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        public virtual extern object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(10)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(10)]
            get;
        }

        [DispId(11)]
        public virtual extern object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(11)]
            get;
        }

        [DispId(12)]
        public virtual extern object CoordinateSystems
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(12)]
            get;
        }

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        /// <summary>
        /// piSelectMgr is handed over as an IDispatch pointer, so it must be an object the runtime
        /// can expose that way; null goes across as a null pointer.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCoordinateSystem([In] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// Dispatch identifiers, not position in this class, bind members to the COM object, so
        /// ParameterSet (8) placed after the methods numbered 20–22 is harmless.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
        }

        [DispId(13)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(13)]
            get;
        }

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because COM sees them as the two accessors of one
        /// indexed Tag property, which C# can only express as separate methods.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The bool result uses the COM default VARIANT_BOOL marshalling and is converted back to
        /// true or false.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// The selection-manager argument is the same one that AddCoordinateSystem takes, with the
        /// name passed first as a BSTR.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCoordinateSystemWithName([In] [MarshalAs(UnmanagedType.BStr)] string bsName, [In] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
    }
}
