/*
 * Imports a creatable COM class with a single Value property marshaled as a VARIANT in both
 * directions. A boxed primitive, string or COM object can therefore be stored, and it is read back
 * as its boxed managed equivalent.
 */
namespace Melmedex.Common.Interop.WBGUIDriver
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [TypeLibType(((short)(2)))]
    [Guid("3b093c5e-76d8-4a9f-91d0-b8e2eb141867")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _WBListEntryWrapClass : IWBListEntryWrap
    {
        
        [DispId(1)]
        public virtual extern object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
}
