/*
 * Wraps the native collection of plot objects. Plots are read by position or by identifier, added,
 * cleared, or removed by identifier. GenerateUniqueId hands out identifiers from the native side.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("eb930972-3cfe-4443-ae45-63662b1c5029"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _FEPlotsClass : IFEPlots
    {
        [DispId(1)]
        public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// get_Item takes a position, lIndex. get_ItemById and GetPlotObj take an identifier, lId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEPlot get_Item([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEPlot get_ItemById([In] int lId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IFEPlot pIFEPlot);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Clear();
        /// <summary>
        /// GetPlotObj and get_ItemById both look up by identifier, under different dispatch
        /// identifiers, 6 and 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFEPlot GetPlotObj([In] int lId);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GenerateUniqueId();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void RemoveById([In] int lId);
    }
}
