namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class _CAEBeamEndReleaseRepClass is the managed version of the COM object that implements ICAEBeamEndReleaseRep.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F5E2191A-4D03-455F-938E-D4F055DA2C01")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEBeamEndReleaseRepClass : ICAEBeamEndReleaseRep
    {
        /// <summary>
        /// The EdgeScoping property is the managed version of the EdgeScoping property of the COM object.
        /// </summary>
        public virtual extern string EdgeScoping
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The VertexScoping property is the managed version of the VertexScoping property of the COM object.
        /// </summary>
        public virtual extern string VertexScoping
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The NodeDOFMask property is the managed version of the NodeDOFMask property of the COM object.
        /// </summary>
        public virtual extern uint NodeDOFMask
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The ConnectionMethod property is the managed version of the ConnectionMethod property of the COM object.
        /// </summary>
        public virtual extern string ConnectionMethod
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
