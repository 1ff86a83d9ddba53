namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class _CAEBondedRepClass is the managed version of the COM object that implements ICAEBondedRep.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E951156A-22A0-4CC9-9A57-7643D72C167E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEBondedRepClass : ICAEBondedRep
    {
        /// <summary>
        /// The set_MaximumOffset method is the managed version of the set_MaximumOffset method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_MaximumOffset([In()] [MarshalAs(UnmanagedType.BStr)] string bsUnits, [In()] double dMaximumOffset);
        
        /// <summary>
        /// The get_MaximumOffset method is the managed version of the get_MaximumOffset method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_MaximumOffset([In()] [MarshalAs(UnmanagedType.BStr)] string bsUnits);
        
        /// <summary>
        /// The Breakable property is the managed version of the Breakable property of the COM object.
        /// </summary>
        public virtual extern string Breakable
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
