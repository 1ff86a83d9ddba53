/*
 * Declares a managed binding to a native COM dual interface, identified by the GUID below, with a
 * settable name, two read-only strings, a settable integer, a read-only type code, a host object
 * and two methods that each hand an IDispatch object to the native side. The runtime reaches it by
 * querying the native object for this interface ID when a wrapper is cast to it. Strings cross as
 * BSTRs, object parameters and results as IDispatch pointers, and a failing HRESULT from any
 * member is raised as an exception.
 */
namespace Melmedex.Common.Interop.branoTor
{
    /// <summary>
    /// Vtable slots follow declaration order after IDispatch's seven inherited methods: Name get 7
    /// and set 8, Blade get 9, Sketch get 10, FlowType get 11 and set 12, FeatureType 13, Host 14,
    /// PutSketchSelection 15 and PutBladeSelection 16. Moving any member changes the slot of every
    /// member after it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("438d6d1f-49b3-4463-96ce-24cfc2c66bf6")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFClientBMSectorCut
    {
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
        /// Blade and Sketch have getters only, so managed code cannot assign them as strings; the
        /// input members sharing their names take IDispatch objects instead.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string Blade
        {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        [System.Runtime.InteropServices.DispId(3)]
        string Sketch
        {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Both accessors share DispId 4, and the int passes by value; the binding applies no range
        /// check, so any 32-bit value reaches the native setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        int FlowType
        {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(4)]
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
        [System.Runtime.InteropServices.DispId(102)]
        object Host
        {
            [System.Runtime.InteropServices.DispId(102)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, and DispId 201 is what late-bound
        /// callers must use to reach this method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(201)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutSketchSelection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pISketch);
        /// <summary>
        /// This method takes DispId 202, but PutBladeSelection on the splitter interface uses 310;
        /// DispIds are scoped to each interface, so the same name may carry different numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(202)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutBladeSelection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIFCBlade);
    }
}
