/*
 * Declares three COM interfaces that the runtime binds to native objects by GUID, so managed code
 * can call them like ordinary interfaces. The first exposes identity, naming, display and tree
 * state of an object; the other two handle parameters and hold a parameter set. No managed code
 * implements them: each member is marked InternalCall, and the runtime forwards every call across
 * the COM boundary. Values pass between them, since the IParameterSetItf returned by
 * GetParameterSet is the type GetParam takes.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.ParameterManager;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Because this interface is IUnknown-based, callers reach members only through the vtable, so
    /// the declared order of members must match the native slot order and the DispId attributes do
    /// not pick slots. Reordering, inserting or removing a member shifts every later slot and calls
    /// the wrong native method.
    /// </summary>
    [ComImport()]
    [Guid("658141b6-715d-4833-99ec-30d461c930b9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAQWAObjectCommonHelper
    {
        /// <summary>
        /// ID and ParentID are unsigned 32-bit values, so a native value of 0x80000000 reads as
        /// 2147483648 rather than as a negative number.
        /// </summary>
        [DispId(51)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)] get; }
        
        [DispId(52)]
        KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] get; }
        
        /// <summary>
        /// The getter and the setter each take their own vtable slot, in the order written, and
        /// both convert between managed strings and BSTR.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(64)]
        bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(64)] get; }
        
        [DispId(65)]
        bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(65)] get; }
        
        [DispId(63)]
        string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(5)]
        string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(6)]
        string Hash { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(53)]
        string Image { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(54)]
        string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// ChildrenCount and PropertiesCount are signed int, unlike the unsigned identifiers above.
        /// </summary>
        [DispId(55)]
        int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(55)] get; }
        
        [DispId(56)]
        int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(56)] get; }
        
        [DispId(2)]
        string Visibility { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// pDisp crosses as an IDispatch pointer, so the object passed must support IDispatch for
        /// the call to marshal; dispid is forwarded unchanged.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ButtonPress(
                    [In()] int dispid, 
                    [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        [DispId(4)]
        KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [DispId(4)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(7)]
        bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; [DispId(7)] [param: In()] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(60)]
        KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] get; }
        
        [DispId(61)]
        bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] get; }
        
        [DispId(62)]
        bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] get; }
        
        [DispId(101)]
        uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] get; }
    }
    
    /// <summary>
    /// A dual interface serves both vtable and IDispatch callers; managed calls bind through the
    /// vtable slots that follow IDispatch's own methods, so member order still matters, while
    /// DispIds 1 to 9 serve late-bound callers.
    /// </summary>
    [ComImport()]
    [Guid("776b5971-7662-4dad-b5d1-dcf168142461")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAParamHandler
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitParamMgr();
        
        /// <summary>
        /// The parameter set passed in can be the one GetParameterSet returns; the returned native
        /// pointer is wrapped in a runtime-callable wrapper, and a null pointer comes back as null.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IParameterItf GetParam(
                    [In()] [MarshalAs(UnmanagedType.Interface)] IParameterSetItf pIParameterSet, 
                    [In()] int iObjectId, 
                    [In()] int iDispId);
        
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IParameterSetItf GetParameterSet();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshParamsGrid();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshParameters();
        
        /// <summary>
        /// In COM interop a bool marshals as VARIANT_BOOL, so true crosses as -1 and false as 0.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddOrRemoveParam([In()] bool bAdd);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddOrRemoveCADParam(
                    [In()] bool bAdd, 
                    [In()] [MarshalAs(UnmanagedType.IDispatch)] object pParamDisp);
        
        /// <summary>
        /// The two strings go across as BSTR and the flag as VARIANT_BOOL; because nothing is
        /// returned, a failing HRESULT from the native side surfaces as a thrown exception.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExtractOrRemoveParameters(
                    [In()] [MarshalAs(UnmanagedType.BStr)] string ModelHash, 
                    [In()] [MarshalAs(UnmanagedType.BStr)] string bsParamID, 
                    [In()] bool bExtract);
        
        /// <summary>
        /// pParamDisp uses the same IDispatch marshaling as the argument of AddOrRemoveCADParam.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveParameters(
                    [MarshalAs(UnmanagedType.IDispatch)] object pParamDisp);
    }
    
    /// <summary>
    /// Version can only be read, while ParameterSetId and ParameterSetXML can be both read and
    /// written as BSTR strings.
    /// </summary>
    [ComImport()]
    [Guid("865d47cf-86f6-453a-b451-39e79494d34d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAParameterSetItfHolder
    {
        [DispId(1)]
        int Version { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
        
        [DispId(2)]
        string ParameterSetId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Save and Resume take the same IAnsMultiplatformStream type, passed in by the caller, who
        /// keeps its own reference to the stream.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save(
                    [In()] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Resume(
                    [In()] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);
        
        [DispId(5)]
        string ParameterSetXML { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
