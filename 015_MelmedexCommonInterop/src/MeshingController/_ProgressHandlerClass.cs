/*
 * A managed wrapper for a COM class that reports meshing progress through IProgressHandler; every
 * member is an extern stub whose body the runtime supplies by forwarding the call to the COM
 * object. Constructing it with new activates the COM class named by the Guid attribute, and each
 * later call crosses into native code, with strings marshaled as BSTRs and the Progress and
 * TranslationService objects passed as interface pointers.
 */
namespace Melmedex.Common.Interop.MeshingController
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// The Guid is the CLSID used when the class is created with new; if no COM class is registered
    /// under it, construction throws a COMException. ClassInterfaceType.None means no class
    /// interface is generated, so callers reach the object through IProgressHandler.
    /// </summary>
    [Guid("ed0520d5-e114-40ba-a3b5-1fa2053d237f")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _ProgressHandlerClass : IProgressHandler
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateProgress([In] int iPercentComplete, [In] int iStage);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResetStage();
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Initialize([In] int iNumTrimmedParts);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DisplayRetry([In] int iRetryOperation, [In] int iAttemptIndex, [In] int iMaxNumAttempts);
        [DispId(5)]
        public virtual extern string StopEvent { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InitializePart([In] uint iPartId, [In] int iMeshType, [In] int iPartType);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InitializePartXRef([In] uint iPartId, [In, MarshalAs(UnmanagedType.BStr)] string szName);
        [DispId(8)]
        public virtual extern IAnsProgress Progress { [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(9)]
        public virtual extern object TranslationService { [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [DispId(10)]
        public virtual extern bool HasStopped { [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetProgressDirectly([In] uint uiProgress, [MarshalAs(UnmanagedType.BStr)] string uiMessage, uint uiSubProgress, [MarshalAs(UnmanagedType.BStr)] string uiSubMessage);
        [DispId(12)]
        public virtual extern bool HasFailedStopEvent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)] get; }
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTranslatedProgressString([In, MarshalAs(UnmanagedType.BStr)] string messageId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsProgress Get_Progress();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Get_TranslationService();
    }
}
