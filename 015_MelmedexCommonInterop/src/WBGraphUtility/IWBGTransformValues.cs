/*
 * Declares a dual COM interface for a native object that maps an (x, y) pair to another (x, y)
 * pair. It also exposes input and output coordinates and a bool flag as read-write properties.
 * Each member is an InternalCall stub, so the call is forwarded to the COM object. Declaration
 * order fixes the vtable slots.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility
{
    [GuidAttribute("6aaa39bf-cd03-48fa-b6c0-b8b8aeed56c4")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBGTransformValues
    {

        /// <summary>
        /// xOut and yOut are marshaled as pointers to doubles that the callee writes, so the caller
        /// need not initialize them. A failing HRESULT surfaces as an exception instead of leaving
        /// these values set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void TransformValues([In] double xIn, [In] double yIn, out double xOut, out double yOut);

        /// <summary>
        /// Each property is a get/set accessor pair in consecutive vtable slots that share one
        /// DispId.
        /// </summary>
        [DispId(2)]
        double InputX
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(3)]
        double InputY
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(4)]
        double OutputX
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(5)]
        double OutputY
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// bool is marshaled as VARIANT_BOOL in both directions.
        /// </summary>
        [DispId(6)]
        bool FlagTransform
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

    }
}
