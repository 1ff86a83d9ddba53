/*
 * Declares a managed binding to a native COM dual interface, identified by the GUID below. Through
 * it the native object exposes a settable name, a read-only selection string, a settable flag, a
 * read-only type code, a host object, a location count, a per-location state lookup and a method
 * that passes a selection object in. Casting a COM object's runtime-callable wrapper to this type
 * makes the runtime query the native object for this interface ID. Calls then run through the
 * vtable in declaration order or, when late bound, through IDispatch by DispId, and a failing
 * HRESULT from any member is raised as an exception.
 */
namespace Melmedex.Common.Interop.branoTor
{
    /// <summary>
    /// Declaration order fixes the vtable slots after the three IUnknown and four IDispatch
    /// methods, and each accessor takes its own slot: Name's getter is slot 7 and its setter 8,
    /// FlowPathSelection's getter is 9, and PutFlowPathSelection lands at 16. Inserting, removing
    /// or reordering any member shifts every later slot, so early-bound calls would reach the wrong
    /// native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("C37CFF40-AF48-42D1-BB56-2AA0FFB6967B")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFClientBMMultiZone
    {
        /// <summary>
        /// Getter and setter share DispId 1 because IDispatch tells a read from a write by the
        /// invoke flag, not by number; the string crosses as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// No setter is declared, so managed code can only read this string; the one member sharing
        /// its name, PutFlowPathSelection, takes an IDispatch object rather than a string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string FlowPathSelection
        {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// A bool in a COM interface signature marshals by default as a VARIANT_BOOL, where true is
        /// -1, not 1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        bool CreateNamedSelections
        {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        [System.Runtime.InteropServices.DispId(101)]
        int FeatureType
        {
            [System.Runtime.InteropServices.DispId(101)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The host comes back as an IDispatch-based wrapper typed as object, so callers must cast
        /// it to a concrete interface for early-bound use, and that cast makes another
        /// QueryInterface call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        object Host
        {
            [System.Runtime.InteropServices.DispId(102)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispId(201)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int LocationCount();
        /// <summary>
        /// The ID is passed by value as a 32-bit int, and the result is another IDispatch wrapper
        /// typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(202)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetLocationState([System.Runtime.InteropServices.In()] int LocationID);
        [System.Runtime.InteropServices.DispId(203)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutFlowPathSelection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIFCFlowPath);
    }
}
