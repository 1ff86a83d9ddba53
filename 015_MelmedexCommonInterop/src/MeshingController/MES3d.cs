/*
 * Declares managed views of two COM types so .NET code can call an external meshing component: a
 * dual progress-reporting interface and a creatable coclass whose methods compute meshing sizes
 * and tolerances. Every member is runtime-implemented, so each call is forwarded by the COM
 * interop layer and its arguments are marshalled according to their attributes. Results come back
 * through return values or out parameters. Neither type holds managed state; each instance wraps a
 * COM object whose lifetime the runtime callable wrapper manages.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MeshingController
{
    /// <summary>
    /// Dual means callers may bind through the vtable or by DispId through IDispatch. For vtable
    /// callers the slot order follows the declaration order here, so members must not be reordered,
    /// inserted or removed unless the native definition changes to match.
    /// </summary>
    [ComImport, Guid("bbc86641-3f97-4637-baed-fd82db778d52"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProgressHandler
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
        void UpdateProgress([In] int iPercentComplete, [In] int iStage);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
        void ResetStage();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
        void Initialize([In] int iNumTrimmedParts);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
        void DisplayRetry([In] int iRetryOperation, [In] int iAttemptIndex, [In] int iMaxNumAttempts);

        /// <summary>
        /// The returned BSTR is copied into a managed string and the native copy is freed by the
        /// marshaller.
        /// </summary>
        [DispId(5)]
        string StopEvent
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
        void InitializePart([In] uint iPartId, [In] int iMeshType, [In] int iPartType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
        void InitializePartXRef([In] uint iPartId, [In, MarshalAs(UnmanagedType.BStr)] string szName);

        /// <summary>
        /// Only a setter is declared under DispId 8; reading the value goes through Get_Progress
        /// below, which occupies its own vtable slot.
        /// </summary>
        [DispId(8)]
        AnsCoreObjects.IAnsProgress Progress
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(8)]
            [param: In] [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The value is marshalled as a bare IUnknown, so any COM object can be assigned;
        /// Get_TranslationService reads it back.
        /// </summary>
        [DispId(9)]
        object TranslationService
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(9)]
            [param: In] [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [DispId(10)]
        bool HasStopped
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(10)]
            get;
        }

        /// <summary>
        /// Both strings lack an In attribute, but by-value strings are marshalled in-only by
        /// default, so any change the callee makes is not seen by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(11)]
        void SetProgressDirectly([In] uint uiProgress, [MarshalAs(UnmanagedType.BStr)] string uiMessage, uint uiSubProgress, [MarshalAs(UnmanagedType.BStr)] string uiSubMessage);

        [DispId(12)]
        bool HasFailedStopEvent
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(12)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTranslatedProgressString([In] [MarshalAs(UnmanagedType.BStr)] string messageId);

        /// <summary>
        /// This method and the next have no DispId attribute; vtable callers reach them by their
        /// position as the last two slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsProgress Get_Progress();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Get_TranslationService();
    }


    /// <summary>
    /// The Guid serves as the CLSID. ComImport with FCanCreate lets `new` create the native object
    /// through COM activation, and ClassInterface None exposes only the implemented interface.
    /// </summary>
    [ComImport, Guid("f40e151f-bb64-4e00-9f2b-5947dadb6864"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _MeshDefaultAttributesClass : IMeshDefaultAttributes
    {
        /// <summary>
        /// Each method is virtual extern with a runtime implementation, so the call is routed
        /// through the implemented interface to the COM object, and every computed value is
        /// returned only through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CalculateSpanAngleOption([In] double sin, [In] int iSpanAngleOption, [In] int brad, out double dSpanAngle, out int iNSRNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CalculateHValueForAssem([In] double sIn, [In] double diagOfPart, [In] double diagOfAssem, [In] double adjustedLengthForAssem, [In] int iNumHD, [In] int eBodyType, out double hValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CalculateMinSizeSF([In] double dMaxSize, [In] int bHasSheets, out double dMinSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CalculateMaxSizeSF([In] double dMaxFaceSize, [In] int bHasSheets, out double dMaxSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CalculateGlobalElementPercentAndLengthConstant([In] double diagonal, out double percent, out double modifieddiagonal);
        /// <summary>
        /// Two results come back from one call, both as out parameters written by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetMaxFaceSize([In] int iPhysicsPreference, [In] double sIn, [In] double unmodifiedDiagonal, [In] double modifiedDiagonal, [In] int bHasSheets, out double dMaxFaceSize, out double dAverageSheetArea);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetDefeaturingToleranceSF([In] double dMinSize, [In] int bHasSheets, out double dTolVal);
    }
}
