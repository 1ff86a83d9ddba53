/*
 * Wraps one COM coclass that exposes many interfaces at once. They cover add-in connection,
 * plug-in start-up and document control, six enumerators over parts, assemblies, parameters,
 * attributes, selections and named selections, and the part reference-key mapping calls of
 * IPmPartIUO. Every member is extern with InternalCall, so the runtime forwards each call to the
 * native object. The enumerator interfaces share identical Skip and Reset signatures, so only the
 * IPmEnumParts versions are public and the others are explicit implementations reached by casting
 * to their interface. Next and Clone stay public as overloads told apart by their out parameter
 * type.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSPartMgr {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(((System.Int16)(2)))]
    [Guid("48016b50-50a0-487f-8ab9-efd91335a786")]
    public class _DUMMYDSPlugInMgrClass : Melmedex.Common.Interop.WBPlugInPM.ILorsaRioController, IPmEnumParts, IPmEnumAssemblies, IPmEnumParameters, IPmEnumAttributes, IPmEnumSelections, IPmEnumNamedSelections, IPmPartIUO, Melmedex.Common.Interop.WBPlugInPM.IPmAddIn, IPMDUMMY {
        
        // Methods and Properties
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Startup([In] int bShowGUI);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Quit();
        
        /// <summary>
        /// Only a getter is declared, so the id is read-only through this wrapper.
        /// </summary>
        [DispId(3)]
        public virtual extern uint PlugInID { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartAndLoad([In()] [MarshalAs(UnmanagedType.BStr)] string bsDocName, [In] int bShowGUI);
        
        /// <summary>
        /// Only a setter is declared, as on the plug-in manager class, so the value cannot be read
        /// back.
        /// </summary>
        [DispId(5)]
        public virtual extern Melmedex.Common.Interop.WBPlugInPM.eTargetApp TargetApp {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OpenDocument([In()] [MarshalAs(UnmanagedType.BStr)] string bsDocName);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CloseDocument([In()] [MarshalAs(UnmanagedType.BStr)] string bsDocName);

        /// <summary>
        /// This is the IPmEnumParts Next, following the usual COM enumerator shape. uiNum is the
        /// count requested, puiFetch reports the count delivered, and ppiPart receives the
        /// interface. The IPmPart out type is what separates this overload from the other five Next
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmPart ppiPart, out uint puiFetch);
        
        /// <summary>
        /// These public Skip and Reset belong to IPmEnumParts, so calling Skip or Reset on a
        /// reference typed as this class always reaches the parts enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Skip([In] uint uiNum);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumParts ppiEnumParts);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmAssembly ppiAsm, out uint puiFetched);
        
        /// <summary>
        /// This is an explicit implementation, reachable only through an IPmEnumAssemblies
        /// reference, because its signature would clash with the public IPmEnumParts.Skip.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPmEnumAssemblies.Skip([In] uint uiNum);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPmEnumAssemblies.Reset();
        
        /// <summary>
        /// Clone is overloaded by out parameter type, so the declared type of the variable passed
        /// decides which enumerator is cloned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumAssemblies ppiEnumAssemblies);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmParameter ppiParams, out uint puiFetched);
        
        /// <summary>
        /// Like the other non-part Skip and Reset members, this one is explicit, so the interface a
        /// caller casts to decides which enumerator moves.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPmEnumParameters.Skip([In] uint uiNum);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPmEnumParameters.Reset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumParameters ppiEnumParams);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmAttribute ppiParams, out uint puiFetched);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPmEnumAttributes.Skip([In] uint uiNum);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPmEnumAttributes.Reset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumAttributes ppiEnumParams);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmSelection ppiVals, out uint puiFetched);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPmEnumSelections.Skip([In] uint uiNum);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPmEnumSelections.Reset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumSelections ppiEnumSels);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmNamedSelection ppiVals, out uint puiFetched);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPmEnumNamedSelections.Skip([In] uint uiNum);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPmEnumNamedSelections.Reset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumNamedSelections ppiEnumSels);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddRefTopoPair([In] uint uiTopoId, [In] uint uiRefId, [In] epmRefType eRefType);

        /// <summary>
        /// SizeParamIndex=1 points at puiRefKeySize, so on return the marshaller sizes pRef from
        /// the value the native side leaves there. That variable is both read and written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetRefKeyFromTopoId([In] uint uiTopoId, [In, Out] ref uint puiRefKeySize, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] out byte[] pRef);

        /// <summary>
        /// This member is hidden from IntelliSense and takes a raw IntPtr, so no managed array is
        /// built for the key. The caller deals with the pointer and with the size in puiRefKeySize
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetRefKeyFromRefId([In] uint uiRefId, out uint puiRefKeySize, [Out] IntPtr ppbRef);

        /// <summary>
        /// The topology id here is a 64-bit ulong, while the other topology methods take uint ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSeqNumFromTopoId([In] ulong ulTopoId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSeqNumFromRefId([In] ulong ulRefId);

        /// <summary>
        /// The key length travels as uiKeySize next to the byte array, and SizeParamIndex=1 names
        /// that parameter as the array's size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToCadMap([In] uint uiTopoId, [In] uint uiKeySize, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] byte[] pKey);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PromotePart();

        /// <summary>
        /// Both accessors are forwarded to the native object, and the value is read and written as
        /// an int.
        /// </summary>
        public virtual extern int IsPersistent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
        
        /// <summary>
        /// puiBodyRefId is in/out: its value is sent in and may be overwritten by the native call,
        /// alongside the returned reference type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern epmRefType VerifyReferenceOnBody([In] uint uiRefId, [In, Out] ref uint puiBodyRefId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetReferenceStringFromReferenceId([In] uint uiRefId);

        /// <summary>
        /// Where GetReferenceStringFromReferenceId returns the reference as one string, this
        /// returns it as a collection of VARIANT values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl GetReferenceKeyFromReferenceId([In] uint uiRefId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransferCADMapToAssocMap();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdatePartRefKeys([MarshalAs(UnmanagedType.Interface)] IPmPart piPartNew, [MarshalAs(UnmanagedType.BStr)] string bsPrefixForRefKeys);

        /// <summary>
        /// Unlike AddToCadMap, no SizeParamIndex is given, so the whole managed pKey array is
        /// marshalled and uiKeySize travels only as a separate value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint AddTopologicalEntity([In] uint uiTopoId, [In] uint uiKeySize, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pKey);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReplaceBRepIdForInstancedPart([In] uint uiNewBRepId, [In] int bReleaseOldBRep);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearCADMap();

        /// <summary>
        /// piApplication is marshalled as a raw IUnknown, so any COM object can be passed in as
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnConnect([In, MarshalAs(UnmanagedType.IUnknown)] object piApplication);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDisconnect();

        /// <summary>
        /// Dummy1 to Dummy5 each take a single value of pmReference or one of the enums and return
        /// nothing, so a caller gets no result from them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Dummy1(pmReference theRef);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Dummy2(eEntitySelectType theType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Dummy3(ePartPropDispIds theType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Dummy4(eEntityDim theType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Dummy5(eAnalysisType theType);
    }
}
#pragma warning restore 1591
