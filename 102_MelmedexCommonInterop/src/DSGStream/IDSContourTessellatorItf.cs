/*
 * A dual COM interface for a contour tessellator. Calls bind by declaration order in the vtable,
 * or by DispIds 1 to 6 when late-bound.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [Guid("A9CC9684-33D2-4278-9BE5-520EDAFE4E13"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IDSContourTessellatorItf
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void select(int tessellateID);
        /// <summary>
        /// Only a pointer to one double crosses for colorList, with numColors passed separately.
        /// How many doubles are read past that address is decided natively; setResultMap passes
        /// resultMap the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void setColorMap(int numColors, ref double colorList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void setResultMap(int mapType, ref double resultMap);
        /// <summary>
        /// The active id comes back through ref, so the variable must be assigned before the call.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getActiveTsl(ref int tslID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void enableTslFunc(int funcType);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void disableTslFunc(int funcType);
    }
}
