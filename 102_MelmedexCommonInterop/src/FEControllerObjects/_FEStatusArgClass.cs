/*
 * Wraps a COM coclass that carries a single status message string, readable and writable, with
 * each access forwarded to the COM object and the text marshalled as a BSTR.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [TypeLibType(((short)(2)))]
    [Guid("60dbd401-5dc6-4e75-b19e-c134b5287a22")]
    [ComImport()]
    [ClassInterface(((short)(0)))]
    public class _FEStatusArgClass : IFEStatusArg
    {
        
        public virtual extern string Message
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
    }
}
