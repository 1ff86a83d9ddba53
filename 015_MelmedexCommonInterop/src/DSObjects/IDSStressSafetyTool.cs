/*
 * Reads a stress safety tool's settings from native code: tool type, up-to-date flag, two limit
 * types, two custom limits, a limit factor, and a defined state returned together with a uint
 * error. SetUpToDate is the only call here that takes no output. Even though the interface derives
 * from IDSGuiTool2, a ComImport interface's vtable is built from its own declared members.
 * getToolType therefore takes the first slot after IUnknown, and IDSGuiTool2 members are reached
 * through that interface itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("2e4e9cd8-6672-4362-b89f-c8654d030319")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSStressSafetyTool : IDSGuiTool2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getToolType(ref uint type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isUpToDate(ref sbyte pBool);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetUpToDate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLimitType(ref DSObjectTypes.DSSafetyLimitType type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLimitType2(ref DSObjectTypes.DSSafetyLimitType type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCustomLimit(ref double _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCustomLimit2(ref double _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLimitFactor(ref double _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefinedState(ref DSObjectTypes.eObjectState pVal, ref uint error);
    }
}
