/*
 * Exposes a native table object to managed code. It offers an interpolation call that maps one
 * property-value object to another, per-step time values as a vector, the independent variable's
 * name, the independent and dependent values, and two yes-or-no checks on the dependent values.
 * Each member is a method whose vtable slot follows declaration order. Object results come back as
 * COM interface pointers that the runtime wraps for managed callers.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("19eb024e-f6c3-4ee9-88e5-c5ae2e10df83")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAETable
    {
        /// <summary>
        /// The argument is passed as a raw interface pointer. The returned pointer is wrapped in a
        /// runtime callable wrapper, and a null native pointer becomes null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICAEPropertyValue interpolate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In] ICAEPropertyValue pPV1);
        /// <summary>
        /// The step number crosses as an unsigned 32-bit value, and the native side decides which
        /// steps are valid. A failing HRESULT is turned into a managed exception rather than a null
        /// result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICAEVector getTimeValues([System.Runtime.InteropServices.In] uint uiStepNumber);
        /// <summary>
        /// The marshaler copies the returned BSTR into a managed string and then frees the native
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getIndependentVariable();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICAEPropertyValue getIndependentValues();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICAEPropertyValue getDependentValues();
        /// <summary>
        /// PreserveSig is not applied, so the native HRESULT is hidden. A failure throws instead of
        /// returning false, and the bool comes from the method's out value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
        bool areAllDependentValuesZero();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
        bool hasConstantDependentValues();
    }
}
