/*
 * Declares managed mirrors of native types for interop: an enum naming where a simulation object
 * comes from, sequential-layout structs whose fields map by position onto native memory, and a
 * dual COM interface whose four properties each carry a pointer-sized value. The structs hold
 * pointer fields as IntPtr, so the caller must read the data they point to separately. Field and
 * member order define the binary layout and vtable slots, so reordering anything changes what
 * native code sees.
 */
namespace Melmedex.Common.Interop.WBPostMesh {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Scoping type of an SimObjA.  It describes what context a SimObjA comes from.
    ///</summary>
    public enum ASimScopeType {
        
        /// <summary>
        ///<para />Normal simulation model
        ///</summary>
        enum_ASimScopeType_Normal,
        
        /// <summary>
        ///<para />Construction geometry
        ///</summary>
        enum_ASimScopeType_ConstructionGeometry,
        
        /// <summary>
        ///<para />Engineering context
        ///</summary>
        enum_ASimScopeType_Engineering,
    }
    
    /// <summary>
    ///<para />GRDisplayData structure
    ///</summary>
    [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    public struct GRDisplayData_ {
        public uint color;
        /// <summary>
        /// Under default packing the double is aligned to eight bytes, so four bytes of padding sit
        /// between color and translucency.
        /// </summary>
        public double translucency;
    }
    
    /// <summary>
    ///<para />GRElementInfo structure
    ///</summary>
    [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    public struct GRElementInfo_ {
        /// <summary>
        /// The four ints are laid out in declaration order with no padding, so their order must
        /// match the native layout position for position.
        /// </summary>
        public int m_elementType;
        public int m_materialNumber;
        public int m_iElem;
        public int m_elementID;
    }
    
    /// <summary>
    ///<para />GRElementTypeInfo structure
    ///</summary>
    [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    public struct GRElementTypeInfo_ {
        public int m_numElems;
        public int m_iShape;
        public int m_iOrder;
        public int m_iShell;
        public int m_iStiff;
        public int m_iElem;
        public int m_numNPerE;
        /// <summary>
        /// Only the pointer value crosses the boundary; the node data it addresses is not copied
        /// and must be read through Marshal or unsafe code.
        /// </summary>
        public System.IntPtr m_pNodes;
    }
    
    /// <summary>
    ///<para />GRMeshResultFileInfo structure
    ///</summary>
    [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    public struct GRMeshResultFileInfo_ {
        public int m_numNodes;
        public int m_numElements;
        public int m_numElementTypes;
        public System.IntPtr m_pNodeIDs;
        public System.IntPtr m_pNodeXYZs;
        /// <summary>
        /// This field is embedded by value rather than as a pointer, so exactly one element-type
        /// record and one element record sit inline after the two pointer fields.
        /// </summary>
        public GRElementTypeInfo_ m_pGRElementTypeInfo;
        public GRElementInfo_ m_pGRElementInfo;
    }
    
    /// <summary>
    ///<para />IAnsEvalResultEventArgs interface
    ///</summary>
    [Guid("37315040-b852-41fc-91ce-e6963e90e54b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IAnsEvalResultEventArgs {
        /// <summary>
        /// For a ComImport interface, declaration order fixes the vtable slots used by early-bound
        /// calls, while the DispId serves late-bound IDispatch calls, so both must agree with the
        /// native interface.
        /// </summary>
        [DispId(1)]
        System.IntPtr NumSet {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [param: In()]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        
        [DispId(2)]
        System.IntPtr Time {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [param: In()]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }
        
        [DispId(3)]
        System.IntPtr Expression {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            get;
            [param: MarshalAs(UnmanagedType.SysInt)]
            [param: In()]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }
        
        [DispId(4)]
        System.IntPtr Name {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            get;
            [param: MarshalAs(UnmanagedType.SysInt)]
            [param: In()]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            set;
        }
    }
}
