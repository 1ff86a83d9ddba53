/*
 * Declares a dual COM interface made up only of read-write properties, with DispIds 1 to 10. Each
 * Filter* boolean sits directly before a matching value property: Suppressed, ContactType,
 * ContactSetting, ContactFormulation and ContactInitialEffect. Flags and values alternate
 * throughout the interface.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// This Guid must match the server's IID exactly, or casting a COM object to this interface
    /// fails.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("e851ce1d-44b4-48e3-bb2a-33cd48ee01d4")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IDSContactToolSelection {
        
        /// <summary>
        /// These bool properties use the default COM interface marshaling for bool, VARIANT_BOOL,
        /// where true is -1 and false is 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        bool FilterSuppression {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        bool Suppressed {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        bool FilterContactType {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The four enum-typed properties cross as their underlying integers. A number outside an
        /// enum's declared members passes through the marshaler unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        Melmedex.Common.Interop.DSObjectTypes.DSContactType ContactType {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        bool FilterContactSetting {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        Melmedex.Common.Interop.DSObjectTypes.DSContactSetting ContactSetting {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        bool FilterContactFormulation {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
        Melmedex.Common.Interop.DSObjectTypes.DSContactFormulation ContactFormulation {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
        bool FilterContactInitialEffect {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ContactInitialEffect is the last get/set pair. Members added anywhere but after it would
        /// shift the existing slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        Melmedex.Common.Interop.DSObjectTypes.DSContactInitialEffect ContactInitialEffect {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
