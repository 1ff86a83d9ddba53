/*
 * Declares a COM-imported class whose three members have no managed body: the runtime forwards
 * each call to the COM object that implements ICAEQuadrilateralBeamSection. Corners are picked by
 * an integer index, and every call also passes a units string marshalled as a BSTR. The setter and
 * the two getters exchange abscissa and ordinate as doubles. The shown code sets no call order or
 * index range, so those are up to the COM object.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    /// <summary>
    /// ComImport with this Guid makes new create the COM object by that CLSID;
    /// ClassInterfaceType.None (0) generates no class interface, so members are reached through
    /// ICAEQuadrilateralBeamSection, and type flag 2 marks the class creatable.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.GuidAttribute("41c8664e-9529-410d-94a9-d7866a2c8297")]
    public class _CAEQuadrilateralBeamSectionClass : ICAEQuadrilateralBeamSection {
        /// <summary>
        /// Sets both coordinates of one corner in a single call, interpreted in the given units.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_CornerLocation([global::System.Runtime.InteropServices.InAttribute()] int idx, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits, [global::System.Runtime.InteropServices.InAttribute()] double dAbscissa, [global::System.Runtime.InteropServices.InAttribute()] double dOrdinate);
        
        /// <summary>
        /// Returns one coordinate of the indexed corner in the requested units; get_CornerOrdinate
        /// below reads the other coordinate the same way.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_CornerAbscissa([global::System.Runtime.InteropServices.InAttribute()] int idx, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_CornerOrdinate([global::System.Runtime.InteropServices.InAttribute()] int idx, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsUnits);
    }
}
