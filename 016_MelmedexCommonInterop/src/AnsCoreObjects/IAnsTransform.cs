/*
 * Exposes a native transform whose double entries are read and written by row and column. It can
 * be applied to a point, either returning an IAnsXYZ object or updating three doubles in place,
 * and combined with another transform through PreMultiply or PostMultiply. InitSimpleTransform
 * takes a type, an axis and a VARIANT value, and GetSimpleTransform returns those same three kinds
 * of value through out parameters. The entries are also reachable as an IAnsDoubleColl through
 * Doubles, and Clone returns another IAnsTransform.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #pragma warning disable 1591 // CS1591: Missing XML comment for publicly visible type or member

    using System.Runtime.InteropServices;
    
    /// <summary>Inteface for IAnsTransform.</summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("bfeefa79-5d4a-4ffd-8645-b4f5d302de22")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsTransform
    {
        
        /// <summary>
        /// At is a COM indexed property, exposed as get_At and set_At sharing DispId 1 because C#
        /// has no named indexed properties. The row and column go to the native object without any
        /// check in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col);
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Doubles returns the entries as an IAnsDoubleColl interface pointer rather than an array,
        /// so each read goes through that collection's own COM calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        IAnsDoubleColl Doubles
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns the result as an IAnsXYZ object, whereas TransformXYZValues overwrites its three
        /// arguments. The bool marshals as VARIANT_BOOL, the default for COM interface methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IAnsXYZ TransformXYZ([System.Runtime.InteropServices.InAttribute()] double dX, [System.Runtime.InteropServices.InAttribute()] double dY, [System.Runtime.InteropServices.InAttribute()] double dZ, [System.Runtime.InteropServices.InAttribute()] bool bUseTranslation);
        
        /// <summary>
        /// PreMultiply and PostMultiply have the same signature and differ only in slot and DispId.
        /// For matrix products the operand order matters, so swapping one call for the other can
        /// change the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IAnsTransform PreMultiply([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsTransform piOther);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IAnsTransform PostMultiply([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsTransform piOther);
        
        /// <summary>
        /// vtVal is marshalled as a VARIANT (UnmanagedType.Struct on object), so a boxed double or
        /// another VARIANT-compatible value can be passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitSimpleTransform([System.Runtime.InteropServices.InAttribute()] eAnsTransformType eType, [System.Runtime.InteropServices.InAttribute()] eAnsCSysData eAxis, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);
        
        /// <summary>
        /// All three results come back through out parameters. The value arrives as a VARIANT
        /// unpacked into a managed object, so callers must cast vtVal to the type they expect.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSimpleTransform(out eAnsTransformType eType, out eAnsCSysData eAxis, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object vtVal);
        
        /// <summary>
        /// Clone's result is wrapped as an IAnsTransform, so it offers the same members, including
        /// another Clone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IAnsTransform Clone();
        
        /// <summary>
        /// dX, dY and dZ are ref with In and Out, so the caller's variables go in and are
        /// overwritten with the transformed values. With x=1, y=2, z=3 before the call, the same
        /// three variables hold the result afterwards, and no IAnsXYZ object is created.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TransformXYZValues([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double dX, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double dY, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double dZ, [System.Runtime.InteropServices.InAttribute()] bool bUseTranslation);
    }

    #pragma warning restore 1591
}
