/*
 * Declares a dual COM interface through which .NET code reaches a native object's settings and
 * actions. These include VARIANT-valued properties, boolean flags, image export to a path, undo
 * and redo by a count of actions, and formatting a number into a string. The runtime carries every
 * call through its COM wrapper, so no member has managed code. A caller gets the object from COM
 * and casts it to this type.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the native interface ID. InterfaceIsDual lets callers bind either
    /// through the vtable or through IDispatch using the DispIds. With ComImport, vtable slots
    /// follow declaration order, so reordering or inserting a member shifts every later call.
    /// </summary>
    [ComImport, Guid("8F1EF071-102E-4CC3-81D7-3087814274EB"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSAccessControl
    {
        /// <summary>
        /// Both accessors carry a VARIANT. The setter has no MarshalAs, but an object parameter on
        /// a COM interface marshals as VARIANT by default.
        /// </summary>
        [DispId(1)]
        object ValueLength{ [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

        [DispId(2)]
        object UnitSystem{ [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Reads and writes both pass the path as a VARIANT.
        /// </summary>
        [DispId(3)]
        object HTMLPath{ [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(4)]
        object DisplayImages{ [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        /// <summary>
        /// The path goes as a BSTR, width and height as 32-bit integers, and the enum as its
        /// underlying integer value.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void ExportImage(int dsid, [MarshalAs(UnmanagedType.BStr)] string bsPath, int width, int height, Melmedex.Common.Interop.DSObjectTypes.ImageType type);
        
        [DispId(6)]
        object ActiveProject{ [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }

        /// <summary>
        /// The argument is how many actions to step back; Redo below takes the same shape.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void Undo([In] int i_lNoOfActions);
        
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void Redo([In] int i_lNoOfActions);
        
        /// <summary>
        /// This is declared as a method because C# cannot declare a named property that takes an
        /// argument. The get_ prefix marks it as the getter of such a property.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitString([In] int ulCategory);
        
        /// <summary>
        /// vNum travels as a VARIANT, so any boxed numeric type can be passed. The BSTR result
        /// arrives as a managed string.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ConvertNumberByDigits([In, MarshalAs(UnmanagedType.Struct)] object vNum, [In] uint numColumns);
        
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ConvertNumberByColumns([In, MarshalAs(UnmanagedType.Struct)] object vNum, [In] uint numDigits);
        
        /// <summary>
        /// This is read-only; the IDispatch it returns arrives as an object that callers cast or
        /// invoke late-bound.
        /// </summary>
        [DispId(14)]
        object CustomData{ [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// On a COM interface a bool marshals as VARIANT_BOOL by default.
        /// </summary>
        [DispId(15)]
        bool UseDegrees{ [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }

        [DispId(16)]
        bool UseRadsSecond{ [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [param: In] set; }

        [DispId(17)]
        bool UseMetricTemperatureInCelsius{ [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [param: In] set; }
    }
}
