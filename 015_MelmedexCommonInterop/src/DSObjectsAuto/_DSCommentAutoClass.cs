/*
 * Exposes a native COM comment object to managed code as a runtime-callable wrapper. The class
 * holds no managed logic: the runtime routes every extern member to the native object through
 * IDSCommentAuto, marshaling strings as BSTRs and returning object-valued members as IDispatch
 * references. Tags form a separate list addressed by index and are handled through the Tag
 * accessors, AddTag, RemoveTag, IsTagInUse and TagCount.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.CodeDom.Compiler;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSObjectsAuto;
    using Melmedex.Common.Interop.DSObjectTypes;
    
    /// <summary>
    /// ComImport makes this Guid the class identifier the runtime uses to create the native object
    /// when the class is constructed with new. ClassInterfaceType.None means callers reach the
    /// members only through the implemented interface.
    /// </summary>
    [Guid("0C0A6976-7297-4de1-BF68-03D47895FABE")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [TypeLibType(((short)(2)))]
    public class _DSCommentAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSCommentAuto
    {
        
        #region Methods
        
        /// <summary>
        /// Name, CommentOwner and Text can be read and written; each setter passes the managed
        /// string in as a BSTR, and each getter returns a newly marshaled managed string.
        /// </summary>
        [DispId(((int)(1)))]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] set; }
        
        [DispId(((int)(2)))]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        
        [DispId(((int)(3)))]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }
        
        /// <summary>
        /// Parent, Children, Parameters and ParameterSet come back as untyped IDispatch references,
        /// so callers must cast them to a concrete interface or use late binding.
        /// </summary>
        [DispId(((int)(4)))]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        [DispId(((int)(5)))]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        [DispId(((int)(10)))]
        public virtual extern string CommentOwner { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] set; }
        
        [DispId(((int)(11)))]
        public virtual extern string Text { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] set; }
        
        [DispId(((int)(6)))]
        public virtual extern object Parameters { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        [DispId(((int)(7)))]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }
        
        [DispId(((int)(8)))]
        public virtual extern object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the two accessors of one indexed
        /// Tag property; nothing on the managed side checks the index against a range.
        /// </summary>
        [DispId(((int)(10006)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);
        
        [DispId(((int)(10006)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispId(((int)(10003)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispId(((int)(10004)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Despite its getter-style name, this takes the tag to check as an argument and returns
        /// whether that tag is in use.
        /// </summary>
        [DispId(((int)(10005)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// This value is read-only and comes from the native object on each read.
        /// </summary>
        [DispId(((int)(10002)))]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10002)] get; }
        #endregion
    }
}
