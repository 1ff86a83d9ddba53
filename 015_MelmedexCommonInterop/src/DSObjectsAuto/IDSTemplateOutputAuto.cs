#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Several DispIds here differ from the same-named members on IDSTemplateAuto; FileName is 10
    /// here, while 10 there is Output. A late-bound caller must therefore resolve names against the
    /// interface of the object it actually holds.
    /// </summary>
    [ComImport()]
    [Guid("11c6bd73-ae28-4042-9a1f-727216b98d70")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSTemplateOutputAuto
    {
        [DispId(1)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int ID
        {
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [DispId(3)]
            get;
        }

        [DispId(4)]
        object Parent
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// FileName can be both read and assigned here, with one DispId shared by the get and put.
        /// </summary>
        [DispId(10)]
        string FileName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(10)]
            get;
            [DispId(10)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(11)]
        int FileStatus
        {
            [DispId(11)]
            get;
        }

        /// <summary>
        /// Text exposes only a getter on this interface, whereas the template's Text can also be
        /// set.
        /// </summary>
        [DispId(12)]
        string Text
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(12)]
            get;
        }

        /// <summary>
        /// DirValid is declared before SaveTo even though its DispId is 18 and SaveTo's is 14, and
        /// the vtable follows this declaration order.
        /// </summary>
        [DispId(18)]
        int DirValid
        {
            [DispId(18)]
            get;
        }

        [DispId(14)]
        void SaveTo([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        [DispId(15)]
        void Save();
        [DispId(16)]
        void Refresh();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(17)]
        object AddComment();

        [DispId(13)]
        object Comments
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(13)]
            get;
        }

        [DispId(6)]
        object Parameters
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            get;
        }

        /// <summary>
        /// StatusCode and UserMessage have getters only, so managed code can read them but not
        /// assign them.
        /// </summary>
        [DispId(19)]
        int StatusCode
        {
            [DispId(19)]
            get;
        }

        [DispId(20)]
        string UserMessage
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(20)]
            get;
        }

        [DispId(8)]
        object ParameterSet
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
        }

        [DispId(21)]
        object Images
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(21)]
            get;
        }

        /// <summary>
        /// The newly added image is returned as an IDispatch wrapper typed as object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(22)]
        object AddImage();
    }
}

#pragma warning restore CS1591
