/*
 * Declares a dual COM interface over a native object with a name, an ID, a class, a parent,
 * children, parameters and a state. It also offers HTML generation from a file path, comments and
 * images created through factory calls, a list of string tags, and image-plane settings such as
 * size, flips and translucency. Members returning IDispatch hand back objects that callers cast or
 * invoke late-bound. The tag members work together: AddTag and RemoveTag change the list, get_Tag
 * and set_Tag read or replace an entry by index, and TagCount and get_IsTagInUse query it.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Vtable slots follow declaration order, not DispId order. For example, ParameterSet with
    /// DispId 8 sits after GenerateHTML with DispId 15. Vtable callers therefore bind by position
    /// and late-bound callers by number, and neither may change unless the native side changes too.
    /// </summary>
    [ComImport, Guid("34C706A7-EAF1-4783-8251-ADB9F0FE2929"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSAdvancedPostOutputAuto
    {
        [DispId(1)]
        string Name{ [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        int ID{ [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        object Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The enum crosses COM as its underlying integer.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        /// <summary>
        /// AddComment's result and the Comments property are both IDispatch, reached by cast or
        /// late-bound.
        /// </summary>
        [DispId(0x32), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [DispId(0x33)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Unlike the BSTR properties around it, SourceType carries a VARIANT in both directions.
        /// </summary>
        [DispId(12)]
        object SourceType{ [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(13)]
        string HTML{ [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(14)]
        string ImagePath{ [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The file path goes in as a BSTR, and the result comes back as an IDispatch object.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GenerateHTML([In, MarshalAs(UnmanagedType.BStr)] string bsFile);
        
        [DispId(8)]
        object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x34)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because, under IDispatch, the getter and setter
        /// of one indexed property use a single dispatch ID and differ by invoke kind. The index is
        /// unsigned, so a negative value cannot be passed.
        /// </summary>
        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10003), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispId(10004), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// This is the getter of a property indexed by a tag string; the bool result marshals as
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(10005), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        [DispId(10002)]
        uint TagCount{ [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)] get; }

        [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshImageFromFile();
        
        /// <summary>
        /// This path is read-only, whereas ImagePath above can also be set.
        /// </summary>
        [DispId(0x37)]
        string TextureFilePath{ [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x36)]
        uint ImagePlaneCoordSystemSelection{ [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [param: In] set; }

        [DispId(0x38)]
        bool ImagePlaneFlipHorizontally{ [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] [param: In] set; }

        [DispId(0x39)]
        bool ImagePlaneFlipVertically{ [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] [param: In] set; }

        /// <summary>
        /// Height and width are doubles, while ImagePlanePixelWidth and ImagePlanePixelHeight below
        /// are read-only ints.
        /// </summary>
        [DispId(0x3a)]
        double ImagePlaneHeight{ [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] [param: In] set; }

        [DispId(0x3b)]
        double ImagePlaneWidth{ [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] [param: In] set; }

        /// <summary>
        /// 60 is written in decimal; it equals 0x3c, which falls between 0x3b and 0x3e in this hex
        /// run.
        /// </summary>
        [DispId(60)]
        bool ShowImagePlaneCSYS{ [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] [param: In] set; }

        [DispId(0x3e)]
        bool ShowImagePlaneAlways{ [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] [param: In] set; }

        [DispId(0x40)]
        int ImagePlaneTranslucencyPercentage{ [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] [param: In] set; }

        /// <summary>
        /// Both pixel dimensions are read-only and have no setter.
        /// </summary>
        [DispId(0x41)]
        int ImagePlanePixelWidth{ [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }

        [DispId(0x42)]
        int ImagePlanePixelHeight{ [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)] get; }
    }
}
