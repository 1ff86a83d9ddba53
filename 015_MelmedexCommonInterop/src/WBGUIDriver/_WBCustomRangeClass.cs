/*
 * Imports a creatable COM class whose only member, AddRangeInfo, forwards three 32-bit integers to
 * the native object through the IWBCustomRange interface the class implements.
 */
namespace Melmedex.Common.Interop.WBGUIDriver
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [TypeLibType(((short)(2)))]
    [Guid("e0f12ff4-34ce-4e99-8cb5-4f23c0e91cf6")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _WBCustomRangeClass : IWBCustomRange
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddRangeInfo([In()] int lMin, [In()] int lMax, [In()] int lIncrement);
    }
}
