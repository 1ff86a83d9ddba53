/*
 * Declares an IUnknown COM interface that hands out the object's IBodyViewData and reports,
 * through an out bool, whether it wants the body view shown.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("9446e0a4-35f7-11e9-b210-d663bd873d93")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBodyViewProvider
    {
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetBodyViewData([MarshalAs(UnmanagedType.Interface)] out IBodyViewData pVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetWantsToShowBodyView(out bool pVal);
    }
}
