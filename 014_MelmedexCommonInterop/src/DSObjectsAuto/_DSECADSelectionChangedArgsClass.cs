/*
 * Declares a COM-imported class for IDSECADSelectionChangedArgs whose only member is a read-write
 * Name string. Both accessors are extern InternalCall, so every read and write goes straight to
 * the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3b3c77aa-6dbb-4fcd-8fc6-d409573d81c9")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSECADSelectionChangedArgsClass : IDSECADSelectionChangedArgs
    {
        
        /// <summary>
        /// Unlike the members of _DSDirectMorphAutoClass, Name carries no DispId. Values cross as
        /// BSTRs, and assigning null sends a null BSTR.
        /// </summary>
        public virtual extern string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
