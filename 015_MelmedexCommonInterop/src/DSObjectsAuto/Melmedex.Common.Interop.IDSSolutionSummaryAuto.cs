/*
 * Declares the managed form of a dual COM interface with a fixed IID, through which callers read
 * summary results from a native object. These include a text, an output type, a count, values by
 * index for X, Y, Y2 and Y3, column objects and labels, mode participation factors and mass
 * totals, and integer ids per body, contact, connection and other entity. Refresh and
 * CollectDataByType are the only methods that return nothing and take a single input; the
 * declaration sets no order of calls among them. Three properties can also be set, and all other
 * members only read.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;
    
    
    /// <summary>
    /// ComImport with this Guid tells the runtime the interface already exists in COM under that
    /// IID, so it has no managed implementation and instances come only from COM objects cast to
    /// it.
    /// </summary>
    [ComImport]
    [System.Runtime.InteropServices.GuidAttribute("1a039906-c836-40ee-b599-7cb24e076ac7")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IDSSolutionSummaryAuto
    {
        
        /// <summary>
        /// The DispId is repeated on the accessor because the getter is the member that takes the
        /// COM slot.
        /// </summary>
        [DispIdAttribute(11)]
        string Text
        {
            // The native side returns a BSTR, which the marshaler turns into a managed string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispIdAttribute(12)]
        DSSolutionOutputType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(12)]
            get;
        }
        
        [DispIdAttribute(13)]
        int Size
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(13)]
            get;
        }
        
        /// <summary>
        /// C# interfaces cannot declare properties with parameters, so indexed COM properties
        /// appear as get_ methods that take the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        double get_XVal([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        double get_YVal([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(16)]
        double get_Y2Val([In()] int index);
        
        /// <summary>
        /// DispId 26 sits between 16 and 17 because slot order follows declaration position, not
        /// DispId value. Moving this line to sort by DispId would route calls to a different native
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(26)]
        double get_Y3Val([In()] int index);
        
        [DispIdAttribute(17)]
        int UnitsForSolveData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(17)]
            get;
        }
        
        /// <summary>
        /// A uint passed by value is input only, so leaving out the In attribute here changes
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(31)]
        void Refresh(uint ansSetId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(32)]
        void CollectDataByType([In()] DSSolutionOutputType outputType);
        
        /// <summary>
        /// The column comes back as an IDispatch pointer typed as object, so callers need late
        /// binding or a cast to a known interface to use it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_YValCol([In()] int index);
        
        [DispIdAttribute(19)]
        uint NumYValCols
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(19)]
            get;
        }
        
        /// <summary>
        /// Takes two indexes, a mode number and a component, and returns one double per pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        double get_ParticipationFactor([In()] int modeNo, [In()] int component);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(28)]
        double get_PreciseTotalMass([In()] int component);
        
        /// <summary>
        /// No DispId is given, so this member has no explicit IDispatch id, but its vtable slot is
        /// still fixed by its place in the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsPreciseTotaLMassDataAvailable();
        
        [DispIdAttribute(21)]
        int NumAvailableModes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(21)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_SolverUnitString([In()] int iSolverUnitSys, [In()] int unit);
        
        [DispIdAttribute(23)]
        DSSimulationType TopoOptUpstreamEnvironmentType_Legacy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(23)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(24)]
        bool get_DoesDataExistForType([In()] DSSolutionOutputType outputType);
        
        /// <summary>
        /// Get and set share one DispId, as COM property accessor pairs do; the In attribute on the
        /// setter's value marks it as passed to the native side only.
        /// </summary>
        [DispIdAttribute(25)]
        int TopoOptFeederSimulationType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(25)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(27)]
        DSResponseConstraintDefineBy ResponseConstraintDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(27)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read and write with no DispId; like the members below it, it is reached only through its
        /// vtable position.
        /// </summary>
        int ScrollPosition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(29)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LabelCol([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(30)]
        int get_Unit([In()] int index);
        
        /// <summary>
        /// The three Max properties that follow each return one int and take no arguments.
        /// </summary>
        int MaxElementId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        int MaxNodeId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        int MaxElementTypeId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Contact and the lookups below take an unsigned entity id plus a signed row index and
        /// return one integer id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_ContactRegionSourceId([In()] uint contactId, [In()] int rowId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_ContactRegionTargetId([In()] uint contactId, [In()] int rowId);
        
        /// <summary>
        /// Returns a native integer collection as a COM interface pointer rather than copying it
        /// into a managed array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIntColl get_BodyElementTypeIds([In()] uint bodyId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIntColl get_BodyMaterialIds([In()] uint bodyId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_BodyRealConstantId([In()] uint bodyId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_RemotePointPilotNodeId([In()] uint remotePointId, [In()] int rowId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_ConnectionElementId([In()] uint connectionid, [In()] int rowId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_ConnectionRealConstantId([In()] uint connectionid, [In()] int rowId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_CoordinateSystemId([In()] uint csysId, [In()] int rowId);
        
        /// <summary>
        /// Adds a third index, bcIdx, to the entity id and row.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_loadSurfaceEffectElemTypeId([In()] uint loadId, [In()] int rowId, [In()] int bcIdx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_LayeredSectionSectionId([In()] uint layerSecId);
        
        /// <summary>
        /// Like the body lookups, this returns an IAnsIntColl, so one call can yield several node
        /// ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIntColl get_BoltPretensionPretNodeIds([In()] uint bodyId, [In()] int rowId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIntColl get_BoltPretensionRealConstantIds([In()] uint bodyId, [In()] int rowId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_AMSupportRealConstantId([In()] uint supportId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIntColl get_AMSupportMaterialIds([In()] uint supportId);
        
        /// <summary>
        /// Last vtable slot of the interface, so new members can go only below it to keep every
        /// earlier slot in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_SurfaceCoatingMaterialId([In()] uint surfaceCoatingId);
    }
}
