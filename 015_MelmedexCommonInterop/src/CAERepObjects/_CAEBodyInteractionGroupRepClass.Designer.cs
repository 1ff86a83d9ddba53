namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class _CAEBodyInteractionGroupRepClass is the managed version of the COM object that implements ICAEBodyInteractionGroupRep.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3422212A-526C-4363-8F06-60587C1920B2")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEBodyInteractionGroupRepClass : ICAEBodyInteractionGroupRep
    {
        /// <summary>
        /// The ContactDetection property is the managed version of the ContactDetection property of the COM object.
        /// </summary>
        public virtual extern string ContactDetection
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
        /// The UseBodySelfContact property is the managed version of the UseBodySelfContact property of the COM object.
        /// </summary>
        public virtual extern string UseBodySelfContact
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
        /// The UseElementSelfContact property is the managed version of the UseElementSelfContact property of the COM object.
        /// </summary>
        public virtual extern string UseElementSelfContact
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
        /// The UseContactRegion property is the managed version of the UseContactRegion property of the COM object.
        /// </summary>
        public virtual extern bool UseContactRegion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
