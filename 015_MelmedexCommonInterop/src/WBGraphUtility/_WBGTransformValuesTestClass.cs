/*
 * Wraps a creatable COM class behind IWBGTransformValues, letting managed code hand a coordinate
 * pair to the COM object and read a pair back. TransformValues returns both results through out
 * parameters in one call. InputX, InputY, OutputX, OutputY and FlagTransform expose values held by
 * the COM object as read-write properties. No state or computation lives in managed code, because
 * the runtime supplies every body and forwards the call.
 */
namespace Melmedex.Common.Interop.WBGraphUtility
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("267DF215-F934-4685-88EA-0DDD1904074E")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBGTransformValuesTestClass : IWBGTransformValues
    {
        /// <summary>
        /// xOut and yOut are COM out pointers: the marshaler copies the values the COM object
        /// writes into the managed variables after the call returns, and a failing HRESULT throws
        /// before they can be used.
        /// </summary>
        [DispId(0x00000001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformValues([In()] double xIn, [In()] double yIn, out double xOut, out double yOut);
        
        [DispId(0x00000002)]
        public virtual extern double InputX
        {
            [DispId(0x00000002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x00000002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(0x00000003)]
        public virtual extern double InputY
        {
            [DispId(0x00000003)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x00000003)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(0x00000004)]
        public virtual extern double OutputX
        {
            [DispId(0x00000004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x00000004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(0x00000005)]
        public virtual extern double OutputY
        {
            [DispId(0x00000005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x00000005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(0x00000006)]
        public virtual extern bool FlagTransform
        {
            [DispId(0x00000006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x00000006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
