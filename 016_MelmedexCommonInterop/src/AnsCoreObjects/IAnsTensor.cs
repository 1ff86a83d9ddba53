/*
 * Exposes a native object whose double entries are read and written by integer row and column,
 * plus a Symmetric flag that can be read and set. Because the interface is dual, early calls bind
 * by slot in declaration order and late calls by DispId.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #pragma warning disable 1591 // CS1591: Missing XML comment for publicly visible type or member

    using System.Runtime.InteropServices;
    
    /// <summary>Inteface for IAnsTensor.</summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("72f43b88-36de-4d84-89f8-9ca1e3e2255e")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsTensor
    {
        
        /// <summary>
        /// COM's indexed At property cannot be written as a named C# indexed property, so its
        /// getter and setter appear as get_At and set_At, both carrying DispId 1 as a get/put pair.
        /// For example, t.set_At(1, 2, 5.0) stores an entry that t.get_At(1, 2) then reads. This
        /// interface does no range check; the indices go straight to the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col);
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Symmetric is a read-write bool; in COM methods a bool marshals as VARIANT_BOOL by
        /// default. Any effect of setting it on the stored entries is decided by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool Symmetric
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }

    #pragma warning restore 1591
}
