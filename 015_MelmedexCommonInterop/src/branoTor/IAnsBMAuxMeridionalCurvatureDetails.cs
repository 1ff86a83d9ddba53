/*
 * Declares a read-only COM view of five double values around meridional curvature, plus three
 * methods: one returns an int for a property name, one a title string, and one a localized name.
 * As a dual interface it is called through its vtable in declaration order and late-bound by the
 * listed DispIds, so neither the member order nor the numbers may change.
 */
namespace Melmedex.Common.Interop.branoTor {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("26767FF6-27F3-4CA2-933B-8B6A27F89CEC")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsBMAuxMeridionalCurvatureDetails {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        double Z { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        double R { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        double M { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        double Mfraction { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        double Curvature { get; }
        
        /// <summary>
        /// propname is passed by reference but marked In only, so it is marshaled as input. The
        /// meaning of the int result is defined by the COM object, not here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        int isApplyCancel([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string propname);
        
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Title();
        
        /// <summary>
        /// The name and the result both cross as BSTRs, and the returned BSTR is freed after
        /// conversion to a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LocalizePropertyName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName);
    }
}
