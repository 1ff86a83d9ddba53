namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class _CAECommandsRepClass is the managed version of the COM object that implements ICAECommandsRep.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("04C2875B-F4ED-419F-8365-6BF0CE1BE65E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAECommandsRepClass : ICAECommandsRep
    {
        /// <summary>
        /// The Commands property is the managed version of the Commands property of the COM object.
        /// </summary>
        public virtual extern string Commands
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
        /// The ParentName property is the managed version of the ParentName property of the COM object.
        /// </summary>
        public virtual extern string ParentName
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
        /// The Context property is the managed version of the Context property of the COM object.
        /// </summary>
        public virtual extern string Context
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
