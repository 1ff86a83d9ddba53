namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class _CAECircularSolidBeamSectionClass is the managed version of the COM object that implements ICAECircularSolidBeamSection.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4B8E28E7-36ED-4D78-9017-D002FEE55E03")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAECircularSolidBeamSectionClass : ICAECircularSolidBeamSection
    {
        /// <summary>
        /// The set_Radius method is the managed version of the set_Radius method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Radius([In()] [MarshalAs(UnmanagedType.BStr)] string bsUnits, [In()] double dRadius);
        
        /// <summary>
        /// The get_Radius method is the managed version of the get_Radius method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_Radius([In()] [MarshalAs(UnmanagedType.BStr)] string bsUnits);
    }
}
