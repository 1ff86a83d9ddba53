/*
 * Declares three COM interfaces through which managed code calls native objects: one for expansion
 * settings, one for an external enhanced model, and one read-only accessor for ERP waterfall table
 * data. None of them holds state or logic of its own. Every member is marked InternalCall under
 * ComImport, so the runtime forwards each call to the underlying COM object through its vtable.
 * The first two are dual interfaces, so the same objects can also be reached through IDispatch by
 * their DispId values. Declaration order fixes each member's vtable slot, so members must not be
 * reordered, inserted or removed.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match the native interface's IID exactly, because casting a runtime callable
    /// wrapper to this type queries for that IID and fails if the object does not implement it.
    /// </summary>
    [Guid("26cedb67-5be0-4401-b197-47e40058bf08"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IDSExpansionSettingsAuto
    {
        /// <summary>
        /// BStr marshalling converts between managed strings and COM BSTRs; the setter passes the
        /// string in only.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        /// <summary>
        /// Parent and Children come back as plain IDispatch objects, so callers must cast them to a
        /// known interface or use late binding before reaching their members.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Dispatch id 6 is skipped here and in the other dual interface; the ids only have to
        /// match the native type and need not be contiguous.
        /// </summary>
        [DispId(7)]
        DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        /// <summary>
        /// C# has no named indexed properties, so the indexed Tag property is split into get_Tag
        /// and set_Tag methods that share dispatch id 0x2716, and IsTagInUse appears the same way
        /// as get_IsTagInUse.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        /// <summary>
        /// set_Tag sits directly after get_Tag so the pair keeps the getter-then-setter slot order
        /// of a single property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// TagCount is unsigned, matching the uint index taken by get_Tag and set_Tag, so loops
        /// over tags can use uint counters without signed conversions.
        /// </summary>
        [DispId(0x2712)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }
        [DispId(12)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(13)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// AddFigure, AddComment and AddImage each return the new child as an IDispatch object;
        /// their dispatch ids 10, 11 and 15 are interleaved with the collection ids 12 to 14, so
        /// ids do not follow declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [DispId(14)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// The progress object is passed in as an interface pointer, which lets the native side
        /// call back into it during the pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void PerformExpansionPass([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress pProgress);
        [DispId(0x11)]
        string SolverFilesDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x12)]
        string ScratchSolverFilesDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Bool members of a COM interface marshal as VARIANT_BOOL by default, so true crosses the
        /// boundary as -1, not 1.
        /// </summary>
        [DispId(0x13)]
        bool CleanupOptionalFiles { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: In] set; }
        [DispId(0x1b)]
        DSCondensedPartExpansionType CondensedPartExpansionType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] [param: In] set; }
        /// <summary>
        /// Expansion state is addressed per condensed part by an unsigned id: GetExpansionState and
        /// SetExpansionState read and write it, while GetCompletedExpansionState is a separate
        /// entry point with its own dispatch id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICondensedPartExpansionState GetExpansionState([In] uint uiCondensedPartId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        void SetExpansionState([In] uint uiCondensedPartId, [In, MarshalAs(UnmanagedType.Interface)] ICondensedPartExpansionState pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1e)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICondensedPartExpansionState GetCompletedExpansionState([In] uint uiCondensedPartId);
        [DispId(0x1f)]
        bool HasSolvedExpansions { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        void InitializeExpansionStates();
        /// <summary>
        /// Dispatch id 20 is decimal, so it falls between 0x13 and 0x15 and does not clash with
        /// 0x20 declared above.
        /// </summary>
        [DispId(20)]
        bool CalculateStress { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In] set; }
        [DispId(0x15)]
        bool CalculateStrain { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [param: In] set; }
        [DispId(0x16)]
        DSObjectTypes.DSAnalysisSettingsOutputCtrlsNodalForcesType NodalForces { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In] set; }
        [DispId(0x18)]
        bool GeneralMisc { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: In] set; }
        /// <summary>
        /// Suppressed uses dispatch id 0x28 here but 11 in IDSExternalEnhancedModelAuto, so
        /// late-bound callers cannot reuse one id for both types.
        /// </summary>
        [DispId(0x28)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x28)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x28)] [param: In] set; }
    }

    /// <summary>
    /// Repeats the common object members (name, id, class, parent, children, state, tags, comments,
    /// figures, images) of IDSExpansionSettingsAuto under its own IID and in its own member order,
    /// so a pointer to one cannot stand in for the other.
    /// </summary>
    [Guid("dc4854ff-2d8b-4499-991b-7003a15797a0"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IDSExternalEnhancedModelAuto
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        /// <summary>
        /// Children is declared before Parent here, the reverse of IDSExpansionSettingsAuto. This
        /// order sets the vtable slots and must be kept even though the dispatch ids run 5 then 4.
        /// </summary>
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [DispId(10)]
        DSObjectTypes.DSExternalEnhancedModelType ExternalEnhancedModelType { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
        [DispId(11)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }
        [DispId(12)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(13)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(14)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// In this interface AddComment takes dispatch id 15, the id AddImage has in
        /// IDSExpansionSettingsAuto, so ids must be read per interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        [DispId(0x12)]
        bool NonlinearEffects { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In] set; }
        [DispId(0x13)]
        bool ThermalStrainEffects { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] [param: In] set; }
        /// <summary>
        /// LayerToDisplay is a settable int, while MaxNumberLayers below is read-only; this
        /// declaration enforces no range link between them.
        /// </summary>
        [DispId(0x18)]
        int LayerToDisplay { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: In] set; }
        /// <summary>
        /// Import receives file names as a BSTR collection and a second collection of VARIANTs,
        /// both passed in as interface pointers for the native side to read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        void Import([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pFileNamesColl, [In, MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl pFileToAddMappingColl);
        /// <summary>
        /// Remove takes a BSTR collection of files to skip, an int source type to skip, and a bool
        /// that crosses as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pFilesToSkip, [In] int sourceTypeToSkip, [In] bool vbDeleteIfEmpty);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        void Clean();
        [DispId(0x17)]
        int MaxNumberLayers { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; }
        [DispId(0x19)]
        bool IsAssembledCompositeModel { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }
        /// <summary>
        /// Old and new cell ids are passed as two separate BSTR collections rather than as pairs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        void UpdateDataCellIds([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pOldCellIdsColl, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pNewCellIdsColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        void CreateDelaminationObjects();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        void RegroupToDefault();
        [DispId(30)]
        object AnalysisPlies { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Both directory paths pass in as BSTRs; the method returns nothing, so results are seen
        /// only through other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        void UpdateProjectDirectory([In, MarshalAs(UnmanagedType.BStr)] string bsOldDir, [In, MarshalAs(UnmanagedType.BStr)] string bsNewDir);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        void Update();
        [DispId(0x21)]
        bool HasImportedPliesCollectionChildren { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] get; }
    }

    /// <summary>
    /// Unlike the other two interfaces, this one assigns no DispId values, so only its vtable order
    /// defines the calls; all five members only read.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("58820af9-4a24-422d-b792-aa832f5a4b4f"), ComImport]
    public interface IDSErpWaterfallTableData
    {
        /// <summary>
        /// NumberOfRpms is a read-only property, while the remaining accessors are int-indexed
        /// methods that return one value per call.
        /// </summary>
        int NumberOfRpms { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_NumberOfFrequenciesForRpm([In] int iVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_Rpm([In] int iVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_Frequency([In] int iVal);
        /// <summary>
        /// get_Rpm, get_Frequency and get_Erp each take one int index and return a double; the
        /// declaration places no bounds on that index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_Erp([In] int iVal);
    }
}
