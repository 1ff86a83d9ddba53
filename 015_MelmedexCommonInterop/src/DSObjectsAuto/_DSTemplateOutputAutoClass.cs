/*
 * Declares a managed wrapper for a second COM class, created from the GUID below and reached
 * through IDSTemplateOutputAuto. As with the template wrapper, every member is an extern
 * InternalCall stub, and the runtime forwards each call to the COM object, marshaling strings as
 * BSTRs and object results as IDispatch references. The class declares no fields of its own.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("598c2d76-68d0-4edb-a816-6bd4996620f9")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSTemplateOutputAutoClass : IDSTemplateOutputAuto
    {
        /// <summary>
        /// Spreading the accessor attributes over several lines is equivalent to the single-line
        /// form; both accessors still share DispId 1.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern int ID {[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]  get; }

        [DispId(3)]
        public virtual extern int Class {[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]  get; }

        [DispId(4)]
        public virtual extern object Parent {[MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children {[MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Here FileName is read-write with DispId 10, whereas the template class exposes a
        /// read-only FileName at 11, and Text is 12 here against 13 there, so DispIds cannot be
        /// copied between the two classes.
        /// </summary>
        [DispId(10)]
        public virtual extern string FileName {[MethodImpl(MethodImplOptions.InternalCall), DispId(10)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)][param: In, MarshalAs(UnmanagedType.BStr)]
        set;}

        [DispId(11)]
        public virtual extern int FileStatus {[MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get;}

        [DispId(12)]
        public virtual extern string Text {[MethodImpl(MethodImplOptions.InternalCall), DispId(12)][return: MarshalAs(UnmanagedType.BStr)] get;}

        [DispId(18)]
        public virtual extern int DirValid {[MethodImpl(MethodImplOptions.InternalCall), DispId(18)] get;}

        /// <summary>
        /// SaveTo, Save, Refresh and AddComment run 14, 15, 0x10 (16) and 0x11 (17), while the same
        /// methods on the template class use 16 to 19.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void Save();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void Refresh();
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        /// <summary>
        /// Comments is placed after AddComment but is identified by DispId 13, not by its position.
        /// </summary>
        [DispId(13)]
        public virtual extern object Comments {[MethodImpl(MethodImplOptions.InternalCall), DispId(13)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        public virtual extern object Parameters {[MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.IDispatch)] get;}

        [DispId(7)]
        public virtual extern eObjectState State {[MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get;}
        /// <summary>
        /// 0x13 is 19; StatusCode and UserMessage at 20 are read-only and return the COM object's
        /// values unchanged, and Images and AddImage follow at 0x15 and 0x16 (21 and 22).
        /// </summary>
        [DispId(0x13)]
        public virtual extern int StatusCode {[MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get;}
        [DispId(20)]
        public virtual extern string UserMessage {[MethodImpl(MethodImplOptions.InternalCall), DispId(20)][return: MarshalAs(UnmanagedType.BStr)] get;}
        [DispId(8)]
        public virtual extern object ParameterSet {[MethodImpl(MethodImplOptions.InternalCall), DispId(8)][return: MarshalAs(UnmanagedType.IDispatch)] get;}
        [DispId(0x15)]
        public virtual extern object Images {[MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)][return: MarshalAs(UnmanagedType.IDispatch)] get;}
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
    }
}
