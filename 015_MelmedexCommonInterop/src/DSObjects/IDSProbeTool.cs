/*
 * Declares a COM interface, reached through IUnknown, for reading a probe tool's type, sequence
 * number and time display settings. Two members return values directly and two write through ref
 * parameters. All bind by declaration order to native vtable slots, and a failing call throws.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;

    [ComImport, Guid("3df1e3c7-c3a5-4995-8440-2cedd45d3135"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSProbeTool
    {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getProbeToolType(ref DSProbeResultType pType);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint getSequenceNumber();
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        DSTimeDisplayType getTimeDisplayType();
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getTransientDisplayTime(ref double pdTransientDisplayTime);
    }
}
