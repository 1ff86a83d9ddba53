/*
 * Wraps a COM class so managed code can create it with new and call it through
 * IDSContactInfoToolAuto. Every member is extern and has no managed body, so each call goes to the
 * COM object's own implementation, matched by its DispId. Strings cross the boundary as BSTRs, and
 * object-valued members come back as IDispatch pointers typed as object. Tags are read and written
 * by a uint index, and TagCount reports how many there are.
 */
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so callers
    /// reach these members only through the interface this class implements; ComImport with the
    /// Guid ties the class to the COM class registered under that CLSID.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("d3b750cd-721d-4ede-a87d-2cc222a91a5a")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _DSContactInfoToolAutoClass : IDSContactInfoToolAuto
    {
        /// <summary>
        /// The getter returns a BSTR, and the setter only passes its value in.
        /// </summary>
        [DispId(1)]
        public extern virtual string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set;
        }

        /// <summary>
        /// ID and Class have getters only, so managed code cannot assign them.
        /// </summary>
        [DispId(2)]
        public extern virtual int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        [DispId(3)]
        public extern virtual int Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

        /// <summary>
        /// The result is untyped, so callers must cast it to an interface or use late binding to
        /// reach its members.
        /// </summary>
        [DispId(4)]
        public extern virtual object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(4)] get; }

        [DispId(5)]
        public extern virtual object Children { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(5)] get; }

        [DispId(7)]
        public extern virtual DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }

        [DispId(6)]
        public extern virtual object Parameters { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(6)] get; }

        [DispId(11)]
        public extern virtual object Comments { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(11)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(10)]
        public extern virtual object AddComment();

        [DispId(12)]
        public extern virtual double UpdateInterval
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] [param: In] set;
        }

        [DispId(8)]
        public extern virtual object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(8)] get; }

        [DispId(13)]
        public extern virtual object Images { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(13)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(14)]
        public extern virtual object AddImage();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, so they act as the get and set accessors of one
        /// indexed dispatch property; C# has no way to declare a named indexed property, so they
        /// appear as methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        public extern virtual string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public extern virtual void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The tag text is passed in as a BSTR and not returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public extern virtual void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public extern virtual void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public extern virtual bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// An unsigned count that matches the uint index taken by get_Tag and set_Tag.
        /// </summary>
        [DispId(10002)]
        public extern virtual uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10002)] get; }
    }
}
