namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class _CAEBearingLoadClass is the managed version of the COM object that implements ICAEBearingLoad.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("79467331-9C8C-4C9A-A7A9-413C9D180316")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEBearingLoadClass : ICAEBearingLoad
    {
        /// <summary>
        /// The Scoping property is the managed version of the Scoping property of the COM object.
        /// </summary>
        public virtual extern string Scoping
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
        /// The getVector method is the managed version of the getVector method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCVector getVector();
    }
}
