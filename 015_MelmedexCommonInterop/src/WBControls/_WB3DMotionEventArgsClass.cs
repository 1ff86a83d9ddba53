/*
 * Declares the creatable COM coclass for motion event arguments, which implements two interfaces
 * that split reading from writing. The public getters X through KeyCode serve
 * IWB3DMotionEventArgs, and the explicit setters serve IWB3DMotionEventArgsIUO. All fourteen
 * accessors are extern stubs that the runtime forwards to the COM object made from the class Guid.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("B0E30692-5D14-4e15-9BEF-866A73A69380")]
    public class _WB3DMotionEventArgsClass : IWB3DMotionEventArgs, IWB3DMotionEventArgsIUO
    {
        public extern virtual int X { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public extern virtual int Y { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public extern virtual int Z { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public extern virtual int RX { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public extern virtual int RY { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public extern virtual int RZ { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public extern virtual int KeyCode { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Explicit implementation keeps the setters off the class's public surface, so code must
        /// cast an instance to IWB3DMotionEventArgsIUO to assign values. The COM object decides
        /// whether a value set here is what the public getter then returns.
        /// </summary>
        extern int IWB3DMotionEventArgsIUO.X { [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        extern int IWB3DMotionEventArgsIUO.Y { [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        extern int IWB3DMotionEventArgsIUO.Z { [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        extern int IWB3DMotionEventArgsIUO.RX { [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        extern int IWB3DMotionEventArgsIUO.RY { [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        extern int IWB3DMotionEventArgsIUO.RZ { [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        extern int IWB3DMotionEventArgsIUO.KeyCode { [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
    }
}
