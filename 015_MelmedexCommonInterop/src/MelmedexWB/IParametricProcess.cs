/*
 * Declares a COM interface for a process that can be run, stopped, given arguments and traversed
 * into a data sink. Because the interface derives only from IUnknown, calls bind purely by vtable
 * order and the DispIds have no effect on them. None of the methods uses PreserveSig, so a failing
 * HRESULT from native code surfaces as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    [ComImport()]
    [Guid("97659CC2-48BC-43FB-9CFF-7FB93D447C16")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParametricProcess
    {
        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, and ref passes it both in
        /// and out, so the native side may replace the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Run([MarshalAs(UnmanagedType.Struct)] ref object pvtData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Stop([MarshalAs(UnmanagedType.Struct)] ref object pvtData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void AddArgument([MarshalAs(UnmanagedType.Struct)] ref object pvtDataType, [MarshalAs(UnmanagedType.Struct)] ref object pvtData);
        
        /// <summary>
        /// The sink is passed as a bare IUnknown; the type argument is an int whose values are
        /// defined by the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Traverse(int type, [MarshalAs(UnmanagedType.IUnknown)] object pDataSink);

        /// <summary>
        /// Returned as a pointer-sized IntPtr, so the caller must interpret the raw value itself.
        /// </summary>
        [DispId(5)]
        IntPtr Capabilities { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }

        /// <summary>
        /// Declared as a method that fills ppSink through ref, so callers pass a variable and read
        /// the sink from it afterward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void get_GenericSink(int type, [MarshalAs(UnmanagedType.IUnknown)] ref object ppSink);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void SetEventSource([In(), MarshalAs(UnmanagedType.IDispatch)] object pDispEventSource);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void FillInstructionData([MarshalAs(UnmanagedType.IDispatch)] object pProjectItemStub, [MarshalAs(UnmanagedType.IDispatch)] object pData, [MarshalAs(UnmanagedType.IDispatch)] object pNewData, [MarshalAs(UnmanagedType.IDispatch)] object pDispMapping);
        
        /// <summary>
        /// The return value is marshalled from a BSTR into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FilterParameters([In(), MarshalAs(UnmanagedType.IDispatch)] object pDispInstructionData);
        
        [DispId(10)]
        bool IsAsynchronous { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; }
    }
}
