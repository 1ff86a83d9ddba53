namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class _CAEBodyInteractionRepClass is the managed version of the COM object that implements ICAEBodyInteractionRep.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1F6E311D-C7CB-488F-81B3-F26630E506B6")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEBodyInteractionRepClass : ICAEBodyInteractionRep
    {
        /// <summary>
        /// The ReferenceScoping property is the managed version of the ReferenceScoping property of the COM object.
        /// </summary>
        public virtual extern string ReferenceScoping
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
        /// The MobileScoping property is the managed version of the MobileScoping property of the COM object.
        /// </summary>
        public virtual extern string MobileScoping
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
        /// The Type property is the managed version of the Type property of the COM object.
        /// </summary>
        public virtual extern string Type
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
