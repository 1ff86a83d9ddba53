/*
 * Exposes a COM add-in object to managed code. Constructing _ansBMAddInClass makes the runtime
 * create the COM object registered under the class GUID, and the COM object carries out every
 * extern member, since none has a managed body. Objects returned by the getters and Create methods
 * come back as IDispatch wrappers, so callers reach them late-bound or by casting to an interface
 * the object supports. Strings cross as BSTRs and bools as COM booleans, converted by the interop
 * marshaller on each call. The class holds no managed state; all state lives in the COM object
 * behind it.
 */
namespace Melmedex.Common.Interop.ansBMAddIn {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this GUID makes new _ansBMAddInClass() create the COM class whose CLSID is
    /// that GUID. If that class is not registered, construction throws a COMException instead of
    /// returning an object. With ClassInterfaceType.None no class interface is generated, so
    /// callers reach the object through IMelvirenBMAddIn, which this class implements.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("93A96006-9F72-4B5C-B89B-CDFC5D17BB6B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _ansBMAddInClass : global::Melmedex.Common.Interop.melvirenBMAddIn.IMelvirenBMAddIn {
        
        /// <summary>
        /// Each DispId is the number the COM object answers to when a member is called through
        /// IDispatch. A late-bound call sends only that number, so it must stay equal to the
        /// object's own numbering, or the call reaches a different member or fails.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern System.Object BMScript { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// There is no field behind this getter, so each read is a fresh COM call. Nothing is
        /// cached on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern System.Object BMPaneMgr { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// The managed string is copied into a BSTR for the call, and a null string arrives as a
        /// null BSTR. Only the file name goes in, and nothing comes back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void FireImport([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// The created object is returned as an IDispatch wrapper. A null interface pointer from
        /// the COM side becomes null here, so callers check before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object CreateImportBGD([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object CreateComponentByBGD([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// The getters from here through WBAddinManager follow the BMScript pattern: each is
        /// read-only and returns an IDispatch wrapper obtained on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern System.Object BMModeler { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern System.Object ThkGraph { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern System.Object AngGraph { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        public virtual extern System.Object AuxGraph { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        public virtual extern System.Object SectionShapeGraph { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern System.Object SectionDataTab { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern System.Object StackingGraph { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern System.Object AGApplet { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        public virtual extern System.Object WBAddinManager { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// The pane number goes in as a 32-bit int and the COM boolean result comes back as a
        /// managed bool. No pane numbers are defined in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        public virtual extern bool IsPaneVisiable([System.Runtime.InteropServices.InAttribute()] int nPaneID);
        
        /// <summary>
        /// No setter is declared, so this mode can only be read through this class, not changed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        public virtual extern bool ReadMode { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        public virtual extern bool BetaMode { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object CreateComponentByNDF([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// Despite its name, this method only passes a file name in and returns nothing.
        /// getNDFFileName at 210 has the same shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        public virtual extern void getBGDFileName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// The bool is sent as a COM boolean, so true arrives as -1 and false as 0. SetBGDIconSatus
        /// at 209 takes its bool the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        public virtual extern void EnableBGDIcon([System.Runtime.InteropServices.InAttribute()] bool Enable);
        
        /// <summary>
        /// The COM object allocates the returned BSTR. The marshaller copies it into a managed
        /// string and frees the native one, so the caller holds only the managed copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        public virtual extern string PagePath { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        public virtual extern int BladeCompSelLVLayerID { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        public virtual extern int GraphMenuID { get; }
        
        /// <summary>
        /// This is the one settable property in the class. The setter sends the string in as a
        /// BSTR, and each get returns a new managed string, because the value is held only by the
        /// COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        public virtual extern string WBTempDirectory { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: System.Runtime.InteropServices.InAttribute()] [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(207)]
        public virtual extern bool ComparisonOnOff { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        public virtual extern int VisEnabledClick { get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        public virtual extern void SetBGDIconSatus([System.Runtime.InteropServices.InAttribute()] bool Enabled);
        
        [System.Runtime.InteropServices.DispIdAttribute(210)]
        public virtual extern void getNDFFileName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// The command name is passed by reference but marked In only, so the marshaller treats it
        /// as input. pVarPara travels as a VARIANT in the same way, and nVarParaCount is passed
        /// beside it as a separate int that nothing here checks against pVarPara. pVarRst is
        /// marshaled both ways, so whatever the command writes into that VARIANT replaces the
        /// caller's object after the call. For example, a 32-bit integer VARIANT written back
        /// arrives as a boxed int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(300)]
        public virtual extern void CallCommand([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pCommandName, [System.Runtime.InteropServices.InAttribute()] int nVarParaCount, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVarPara, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVarRst);
        
        /// <summary>
        /// Only an event number is passed, with no result returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        public virtual extern void HandleTreeRightClick([System.Runtime.InteropServices.InAttribute()] int nEventID);
        
        /// <summary>
        /// The ID and the result both cross as BSTRs. A null BSTR returned by the COM side becomes
        /// a null string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(400)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetBMString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string StringID);
        
        /// <summary>
        /// Unlike FireImport, the file name flows out here. The COM object allocates the BSTR, and
        /// the marshaller converts it and frees the native copy after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(501)]
        public virtual extern void DataImport([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string fileName);
        
        /// <summary>
        /// The stream arrives as a plain IUnknown wrapper. Callers cast it to the COM interface
        /// they expect, and the cast throws InvalidCastException if the object does not support
        /// that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(502)]
        public virtual extern void DataSaveStream([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pSaveStream);
        
        [System.Runtime.InteropServices.DispIdAttribute(503)]
        public virtual extern void DataLoadStream([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pLoadStream);
        
        /// <summary>
        /// This uses the same out-IUnknown shape as the two stream methods, so the plane object
        /// also needs a cast before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(504)]
        public virtual extern void TrackedEdgePlane([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pPlane);
        
        /// <summary>
        /// Like DataImport, the file name comes back through an out BSTR that the marshaller
        /// converts and frees.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(505)]
        public virtual extern void NDFLoad([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string fileName);
        
        /// <summary>
        /// The live-link value is a setter and getter pair of methods rather than a property. It is
        /// a plain int, and no meaning for particular numbers is defined here. GetNDFLiveLink
        /// returns it through an out parameter, and SetNDFImport and GetNDFImport follow the same
        /// pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(506)]
        public virtual extern void SetNDFLiveLink([System.Runtime.InteropServices.InAttribute()] int v);
        
        [System.Runtime.InteropServices.DispIdAttribute(507)]
        public virtual extern void GetNDFLiveLink(out int v);
        
        [System.Runtime.InteropServices.DispIdAttribute(508)]
        public virtual extern void SetNDFImport([System.Runtime.InteropServices.InAttribute()] int v);
        
        [System.Runtime.InteropServices.DispIdAttribute(509)]
        public virtual extern void GetNDFImport(out int v);
        
        /// <summary>
        /// The title setters from 600 to 606 each send one title string as a BSTR. No member uses
        /// 602, and the gap must stay, because late-bound calls rely on these exact numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(600)]
        public virtual extern void SetAngTitle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TitleName);
        
        [System.Runtime.InteropServices.DispIdAttribute(601)]
        public virtual extern void SetThkTitle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TitleName);
        
        [System.Runtime.InteropServices.DispIdAttribute(603)]
        public virtual extern void SetAuxTitle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TitleName);
        
        [System.Runtime.InteropServices.DispIdAttribute(604)]
        public virtual extern void SetSectionDefGraphTitle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TitleName);
        
        [System.Runtime.InteropServices.DispIdAttribute(605)]
        public virtual extern void SetSectionDefTextTitle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TitleName);
        
        [System.Runtime.InteropServices.DispIdAttribute(606)]
        public virtual extern void SetStackingTitle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TitleName);
        
        [System.Runtime.InteropServices.DispIdAttribute(610)]
        public virtual extern void ResetLayout();
        
        /// <summary>
        /// This takes one bool marshaled as a COM boolean, like SetSnapshotButton at 613.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(611)]
        public virtual extern void EnableCreateSnapshotButton([System.Runtime.InteropServices.InAttribute()] bool vb);
        
        [System.Runtime.InteropServices.DispIdAttribute(612)]
        public virtual extern void SnapshotCurrentDesign();
        
        [System.Runtime.InteropServices.DispIdAttribute(613)]
        public virtual extern void SetSnapshotButton([System.Runtime.InteropServices.InAttribute()] bool vbData);
        
        [System.Runtime.InteropServices.DispIdAttribute(614)]
        public virtual extern void CADImportCreationClick();
        
        /// <summary>
        /// Each read queries the COM object again, so a result is never kept between reads.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1003)]
        public virtual extern bool LicenseAvailable { get; }
    }
}
