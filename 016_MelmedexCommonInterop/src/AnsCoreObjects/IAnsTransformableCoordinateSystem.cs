/*
 * Ties a base IAnsCoordinateSystem to an IAnsTransformColl and returns transformed coordinate
 * systems. BaseCoordinateSystem can be read and replaced, Transforms returns the collection, and
 * TransformCoordinateSystem and TransformedCoordinateSystem each return an IAnsCoordinateSystem.
 * GetTransformedCoordinateSystem2 returns a matrix struct from the idldsgelib interop types
 * instead of an interface pointer.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #pragma warning disable 1591 // CS1591: Missing XML comment for publicly visible type or member

    using System.Runtime.InteropServices;
    
    /// <summary>Inteface for IAnsTransformableCoordinateSystem.</summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("5baa0eae-4db5-4aa0-bb8d-0de2c03bd635")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsTransformableCoordinateSystem
    {
        
        /// <summary>
        /// The property is read-write. The setter takes an [in] interface pointer, so the native
        /// object receives a COM reference to the caller's coordinate system and the caller keeps
        /// its own.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        IAnsCoordinateSystem BaseCoordinateSystem
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// This property is get-only and, unlike TransformCoordinateSystem, takes no count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        IAnsCoordinateSystem TransformedCoordinateSystem
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns an IAnsTransformColl wrapper, so calls made on it go to whichever native
        /// collection the getter hands back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        IAnsTransformColl Transforms
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The count, named iNumTransformsToApply, is a uint, so a negative value cannot be passed.
        /// The native object combines it with the transforms it holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IAnsCoordinateSystem TransformCoordinateSystem([System.Runtime.InteropServices.InAttribute()] uint iNumTransformsToApply);
        
        /// <summary>
        /// Clone returns an IAnsTransformableCoordinateSystem wrapper with the same members as this
        /// one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IAnsTransformableCoordinateSystem Clone();
        
        /// <summary>
        /// Returns idlDSGeMatrix3d by value with no MarshalAs, so the struct's own layout decides
        /// how the native result is copied into managed memory.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d GetTransformedCoordinateSystem2();
    }

    #pragma warning restore 1591
}
