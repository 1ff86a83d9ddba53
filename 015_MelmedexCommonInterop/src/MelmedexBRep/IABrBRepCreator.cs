/*
 * Builds BRep topology natively through a vtable-only COM interface. Cells are created from int
 * and double arrays with an optional evaluator, from data alone, or from an existing cell. Frames
 * and uses take earlier cells as arguments, so those cells must exist first. The Done methods take
 * no outputs, and reference keys are read and written per topology id. Being IUnknown-based, this
 * interface ignores the DispId attributes when routing calls: declaration order alone picks the
 * vtable slot.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.AnsStdContainerWrapperCOM;
    using Melmedex.Common.Interop.MelmedexBRepTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("757a977f-b026-42b8-aec7-10274d2f19b3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrBRepCreator
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void CreateTopoCell([In] eABrTopoType eType, [In] int iSizeIntArray, [MarshalAs(UnmanagedType.LPArray), In] int[] iArray, [In] int iSizeDblArray, [MarshalAs(UnmanagedType.LPArray), In] double[] dArray, [MarshalAs(UnmanagedType.Interface), In] IABrEvaluator piEval, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piTopoCell);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void CreateTopoFrame([MarshalAs(UnmanagedType.Interface), In] IABrTopoCell piParent, [In] eABrFrameClass eClass, [MarshalAs(UnmanagedType.Interface)] out IABrTopoFrame piTopoFrame, [In] int isCellActive = 1);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void CreateTopoUse([MarshalAs(UnmanagedType.Interface), In] IABrTopoCell piParent, [MarshalAs(UnmanagedType.Interface), In] IABrTopoCell piChild, [MarshalAs(UnmanagedType.Interface), In] IABrTopoFrame piFrame, [In] int bOrientation, [In] eABrUseClass eClass, [MarshalAs(UnmanagedType.Interface)] out IABrTopoUse piTopoUse, [In] int isCellActive = 1);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Done([In] eABrBRepDoneOptions doneOptions = eABrBRepDoneOptions.kABrBRepDoneDefault);

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void CreateTopoCellFromData([In] eABrTopoType eType, [In] int iSizeIntArray, [MarshalAs(UnmanagedType.LPArray), In] int[] iArray, [In] int iSizeDblArray, [MarshalAs(UnmanagedType.LPArray), In] double[] dArray, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piTopoCell);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void CreateTopoCell2([In] eABrTopoType eType, [In] uint ulTopoId, [In] int iSizeIntArray, [MarshalAs(UnmanagedType.LPArray), In] int[] iArray, [In] int iSizeDblArray, [MarshalAs(UnmanagedType.LPArray), In] double[] dArray, [MarshalAs(UnmanagedType.Interface), In] IABrEvaluator piEval, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piTopoCell);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void CreateVirtualCell([In] eABrTopoType eType, [In] uint ulTopoId, [In] int iSizeIntArray, [In] ref int iArray, [In] int iSizeDblArray, [In] ref double dArray, [MarshalAs(UnmanagedType.Interface), In] IABrEvaluator piEval, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piTopoCell);

        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void DoneVolume();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb)]
        void DoneFace();

        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void DoneEdge();

        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void CreateTopoCellFromTopoCell([In] eABrCellClass eType, [MarshalAs(UnmanagedType.Interface), In] IABrTopoCell piInTopoCell, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piTopoCell, [MarshalAs(UnmanagedType.Interface), In] IAnsTransform transform = null, [In] double scaleFactor = 1d);

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        uint CreateDisjointBody([MarshalAs(UnmanagedType.Interface), In] IAnsUINTColl piBodies);

        [DispId(0x29b), MethodImpl(MethodImplOptions.InternalCall)]
        void GetRefKeyMap([MarshalAs(UnmanagedType.Interface)] ref IAnsStdMapUIntToStringCOM refKeyMap);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29d)]
        uint get_RefKeySize([In] uint topoid);

        [DispId(670), MethodImpl(MethodImplOptions.InternalCall)]
        void GetRefKey([In] uint topoid, [In] uint ulKeySize, [Out, MarshalAs(UnmanagedType.LPArray)] byte[] pKey);

        [DispId(0x29f), MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefKey([In] uint topoid, [In] uint ulKeySize, [MarshalAs(UnmanagedType.LPArray), In] byte[] pKey);
    }
}
