/*
 * Declares two dual COM interfaces with no managed implementation: IController takes paths, a mesh
 * and an assembly in Init and offers script, teardown and assignment calls, and its Helper method
 * returns an IHelper for string queries. Most IController methods return an int produced by the
 * native side. Because the interfaces are dual, declaration order fixes each member's vtable slot,
 * so members must not be reordered or inserted.
 */
namespace Melmedex.Common.Interop.DesignAssessmentAssembly {
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("7f932dd3-f8aa-353e-bd2f-7f6c9cc98385")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IController {
        
        /// <summary>
        /// mesh and Assembly cross as raw IUnknown pointers, so the marshaler accepts any COM
        /// object for them; the three strings go as BSTRs and the int result is whatever the native
        /// Init reports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        int Init([In()] [MarshalAs(UnmanagedType.BStr)] string CAERepPath, [In()] [MarshalAs(UnmanagedType.IUnknown)] object mesh, [In()] [MarshalAs(UnmanagedType.IUnknown)] object Assembly, [In()] [MarshalAs(UnmanagedType.BStr)] string SolverOutputPath, [In()] [MarshalAs(UnmanagedType.BStr)] string CallerType);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        int UnInit();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IHelper Helper();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        int PrimeScript();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        int RunScript([In()] [MarshalAs(UnmanagedType.BStr)] string ScriptPath);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        void AssignWBPostController([In()] [MarshalAs(UnmanagedType.IUnknown)] object pWBPostController);
    }
    
    /// <summary>
    /// IHelper's DispIds start at 2, and both these numbers and the declaration order must match
    /// the native interface, since dispatch calls use the numbers and vtable calls use the slots.
    /// </summary>
    [ComImport()]
    [Guid("e7a67065-d663-3145-a1a8-3f78d7e3df5c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IHelper {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getGeometryPath();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getLastError();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getOutputFile();
        
        /// <summary>
        /// AssignWBCALHost takes its argument as an IDispatch pointer, unlike the IUnknown object
        /// arguments of IController.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        void AssignWBCALHost([In()] [MarshalAs(UnmanagedType.IDispatch)] object pWBHost);
    }
}
