using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsBoostWrapperCOM;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.DrawTopoParams;
using Melmedex.Common.Interop.GraphicsDataModel;

namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// Part - an instantiation of a design point and its associated geometry and
    /// parameters.
    /// </summary>
    [Guid("0252702A-BBA3-4F29-B195-ED143FD555F7")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmPart
    {
        // Properties, Methods, and Events

        /// <summary>
        /// The part's internal identifier.
        /// </summary>
        [DispId(1)]
        uint Id { [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The part's name.
        /// </summary>
        [DispId(2)]
        string Name
        {
            // Every member of this dual ComImport interface must stay in the same order as the
            // native vtable, because calls made through the interface pointer use slot position,
            // not DispId. Inserting, removing or reordering any declaration, including the
            // separate get and set accessors, shifts every later slot and calls the wrong native
            // method.
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The string is marshaled as a BSTR. A null reference reaches the native side as a
            // null BSTR, not as an empty string.
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Toggles whether the part is displayed in the viewer.
        /// </summary>
        [DispId(3)]
        int IsVisible
        {
            // The flag is an int, not a bool. Treat zero as false and any nonzero value as true,
            // since the native side may return values other than 1.
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Pass 0 or 1. The int is handed to the native side unchanged, with no bool
            // conversion.
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// The volume of the part.
        /// </summary>
        [DispId(4)]
        double Volume { [DispId(4)][MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The unit of length to use when measuring objects in the part.
        /// </summary>
        [DispId(5)]
        eUnitType LengthUnit
        {
            // The value is the native enumeration value passed through. Nothing on the managed
            // side checks the range.
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// The full path of the CAD file from which the part was initially
        /// created.  Used to determine when a part needs to be updated.
        /// </summary>
        ///
        [DispId(6)]
        string CADFile
        {
            // The returned BSTR is copied into a managed string and released by the marshaler. The
            // caller has nothing to free.
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// This property is separate from CADFile and has its own DispId. Setting one does not
        /// change the other in this declaration.
        /// </summary>
        [DispId(7)]
        string CADSource
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// The placement of the part given its current design point and
        /// parameters.  Note that the transform only indicates the motion of the
        /// part as previewed by the UI; it is ignored if UseMotion is false.
        /// </summary>
        [DispId(8)]
        IAnsTransform Transform
        {
            // The returned object is a live COM interface to the native transform, not a managed
            // copy.
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// The parameter set applied to this part when it is built in the
        /// current design point.  Changing parts (ones built from CAD) do not
        /// report their defining parameters, since that determines instantiation.
        /// </summary>
        [DispId(9)]
        IPmParameterColl Parameters
        {
            // The collection comes back as a COM interface. Depending on how the part was created,
            // it may not hold every parameter that defines the part.
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// A handle to the part's interface to facet, primitive, and
        /// virtual cell handling.  Null if the part is still lazy.
        /// </summary>
        [DispId(10)]
        object BRep
        {
            // The object is marshaled as IDispatch. Check it for null before casting or making
            // late-bound calls, because it has no typed interface here.
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Bounding box of the part.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBoundingBox get_Box([In] int bTransform, [In] int bOnlyVisible);
        /// <summary>
        /// Indicates under what conditions the part must be re-loaded in RM:
        /// - changing parts must be re-loaded when the design point changes
        /// - other parts must be re-loaded when made visible
        /// - hidden and lightweight parts never need re-loading
        /// </summary>
        [DispId(14)]
        ePartType Type { [DispId(14)][MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Returns the assembly that contains this part.
        /// Will return NULL if the part is not in an assembly.
        /// This can happen, for example, if a part is just adding attributes to other parts.
        /// It is also possible that topology data may never be grouped in a part
        /// </summary>
        /// <returns>the Assembly</returns>
        [DispId(16)]
        IPmAssembly Assembly { [DispId(16)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Reverse lookup on a topo ID.  Returns ref ID 0 and case eNull if the
        /// given topo ID is not extant in this part.  Valid only if this part has
        /// a BRep attached.
        /// </summary>
        /// <param name="uiTopoId">Topo ID</param>
        /// <param name="puiRefId">Ref ID</param>
        /// <param name="peRefType">Topo type.</param>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetReference([In] uint uiTopoId, out uint puiRefId, out epmRefType peRefType);

        /// <summary>
        /// Returns only the ref ID. Use GetReference when the reference type is also needed.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetReferenceId([In] uint uiTopoId);

        /// <summary>
        /// Gets all reference (Named Selection) IDs that will be valid after a rebuild.
        /// Basically, combineds BodyMassAttributes, VCells and NamedSelections
        /// </summary>
        /// <returns>collection that holds the uints</returns>
        [DispId(256)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsUINTColl GetValidReferenceIds();

        /// <summary>
        /// Forward lookup on a ref ID.  Returns topo ID 0 if the given reference
        /// dangles.  Valid only if this part has a BRep attached.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetTopoId([In] uint uiRefId);

        /// <summary>
        /// A separate entry point from GetTopoId, used where the reference may not resolve. Check
        /// the returned value rather than assuming a live topo.
        /// </summary>
        [DispId(261)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint TryGetTopoId([In] uint uiRefId);

        /// <summary>
        /// Manages dangling reference topors.  Finds the topo (if any) a previous
        /// reference was looking at and returns it if none has ever been assigned.
        /// If one has been assigned, then that topo is returned instead, with
        /// current mapping of the original reference ID to that topor.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        epmRefType VerifyReference([In] uint uiRefId);

        /// <summary>
        /// Attaches a parameter to this part. If the passed in parameter already has a value (system parameter), 
        /// a user parameter can not be attached and the value will not be set. If used on a LW part which could be the
        /// result of copy and pasting attributes somewhere else.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddParameter([In] [MarshalAs(UnmanagedType.Interface)] IPmParameter piParam);

        /// <summary>
        /// Creates the attribute and attaches it to the given topo in one call, and returns the new
        /// attribute. The name is passed as a BSTR.
        /// </summary>
        [DispId(255)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmAttribute CreateAndAddAttribute([In] ePMAttributeType eAttriType, [In] [MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint uiTopoId);

        /// <summary>
        /// The attribute passed in is copied, and the returned interface refers to the copy now
        /// attached to this part, not to the input.
        /// </summary>
        [DispId(257)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmAttribute CopyAndAddAttribute([In] [MarshalAs(UnmanagedType.Interface)] IPmAttribute piInAttrib);

        /// <summary>
        /// Remove and perform the effects of an attribute that applys to this
        /// part's child primitives.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemAttribute([In] ePMAttributeType eAttriType, [In] [MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint uiTopoId);
        /// <summary>
        /// Get attributes by name.  Every attribute of class eAttriType with the
        /// given name will be returned.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmAttributeColl get_AttributesByName([In] ePMAttributeType eAttriType, [In] [MarshalAs(UnmanagedType.BStr)] string bsName);
        /// <summary>
        /// Filters on both attribute type and topo ID. The result is a collection that may be
        /// empty.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmAttributeColl get_AttributesByTopo([In] ePMAttributeType eAttriType, [In] uint uiTopoId);

        /// <summary>
        /// Returns every attribute of the given type on this part, with no filter on name or topo.
        /// </summary>
        [DispId(254)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmAttributeColl get_AttributesByType([In] ePMAttributeType attriType);

        /// <summary>
        /// Is the part not to be pushed into RM at all.  Controlled by RM
        /// preferences, and set before the embedded RM objects are constructed.
        /// </summary>
        [DispId(27)]
        int IsLightWeight { [DispId(27)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Is the part to be updated.
        /// </summary>
        [DispId(60)]
        int IsModified { [DispId(60)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// This can be used to tag this part specifically.  DesignModeler sets a time and date on the
        /// FIRST part only when it's in Modeling mode.
        /// </summary>
        [DispId(28)]
        string TimeStamp
        {
            // The timestamp is free-form text. Nothing here parses or validates it.
            [DispId(28)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Overwrites whatever tag was there before. The native side uses the string as given.
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Looks for other parts that have similar CAD provenance.  Follows the
        /// second evaluation method for determining whether something is part
        /// of the same group.  A kBasic comparison looks to see whether any
        /// body in the other part was created from the same source as a body
        /// in this one.  A kTight comparison also checks to see whether they
        /// all have the same virtual operators.  A kFull comparison checks for
        /// identical primitives as well.  See ManagerShared.pdf for details.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmPartColl FindCopies([In] ePartComparison eCompare);

        /// <summary>
        /// Is a given body visible.  Either still Lazy or body is hidden via code
        /// in the CAD system indicator that the body is not visible
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_BodyVisible([In] uint uiRef);

        /// <summary>
        /// Control whether individual bodies in the part contribute geometry to RM.
        /// Bodies are specified by their RefIDs.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_BodyVisible([In] uint uiRef, [In] int bIsVisible);

        /// <summary>
        /// Movement transform of the part as computed by the last moment.
        /// </summary>
        [DispId(32)]
        IAnsTransform MotionTransform { [DispId(32)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The part's RM mapping key's size in bytes.  Sent to clients so that they can be passed properly.
        /// </summary>
        [DispId(212)]
        uint RefKeySize { [DispId(212)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Retrieves the part's master reference key, which is used as the basis for generating topor-specific keys.
        /// </summary>
        [DispId(213)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRefKey([In] uint uiKeySize, [Out, MarshalAs(UnmanagedType.LPArray)] byte[] pKey);

        /// <summary>
        /// Establish the part's internal RM ref key from the one derived in DesignModler.
        /// </summary>
        [DispId(214)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefKey([In] uint uiKeySize, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pKey);

        /// <summary>
        /// Creates a virtual cell from the given set of faces.  This method
        /// does NOT hook up the cell for updates, but it does create
        /// DSCellOperation attributes and hit the scenegraph.  If the
        /// operation fails, it returns NULL.  If the operation succeeds, the
        /// resulting object is the virtual cell, NOT a tuple that contains
        /// the cell and a list of deleted faces.  To get those, use
        /// CreateVirtualFaceEx.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateVirtualFace([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piUIRefs);

        /// <summary>
        /// Takes the same ref ID collection and returns the same kind of IUnknown result as
        /// CreateVirtualFace. Query the result for the interface you need before using it.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateSkin([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piUIRefs);

        /// <summary>
        /// The result is IUnknown. Cast or query it for the edge interface, and check it for null
        /// before use.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateVirtualEdge([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piUIRefs);

        /// <summary>
        /// Returns an int flag for the given topo ID. A nonzero value means the virtual cell is
        /// suppressed.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_VirtualCellIsSuppressed([In] uint uiTopoId);

        /// <summary>
        /// Supply an array of ref IDs of the virtual cells that need to be deleted.
        /// Returned is an AnsUINTColl sturcture in *ppiDeletedEntityRefIds.  Just as
        /// with CreateVirtualCells, member 0 is the return value from the delete op.
        /// All other entries in the old list are those cells that were destroyed.
        /// </summary>
        /// <param name="piRefIds">string of virtual cells</param>
        /// <param name="pbOpSuccess">status of deletion</param>
        /// <param name="bDoForceDelete">Optional - defaults to 0</param>
        /// <param name="ppiDeletedEntityRefIds">Optional - defaults to null</param>
        /// <param name="ppiCreatedEntityRefIds">Optional - defaults to null</param>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteVirtualCellsByReference([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piRefIds, out int pbOpSuccess,[In, Optional, DefaultParameterValue(0)] int bDoForceDelete, [In, Out, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] ref IAnsUINTColl ppiDeletedEntityRefIds, [In, Out, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] ref IAnsUINTColl ppiCreatedEntityRefIds);

        /// <summary>
        /// A late-bound IDispatch object. Only calls made by name work on it, because no typed
        /// interface is declared.
        /// </summary>
        [DispId(37)]
        object VirtualFaces { [DispId(37)][return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Marshaled the same way as VirtualFaces: an untyped IDispatch object.
        /// </summary>
        [DispId(38)]
        object VirtualEdges { [DispId(38)][return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The point is a COM interface to the native coordinate object.
        /// </summary>
        [DispId(44)]
        IAnsXYZ CenterOfGravity { [DispId(44)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Holds the error code from the most recent native operation. Read it straight after the
        /// call that failed, since a later call can replace it.
        /// </summary>
        [DispId(45)]
        uint LastError {  [DispId(45)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Computes inertia about the supplied point. MomentsOfInertia takes no point argument.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTensor GetMomentsOfInertia([In] [MarshalAs(UnmanagedType.Interface)] IAnsXYZ piPoint);

        /// <summary>
        /// Takes no point argument, unlike GetMomentsOfInertia, which computes about an explicit
        /// point.
        /// </summary>
        [DispId(47)]
        IAnsTensor MomentsOfInertia {[DispId(47)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The exporter is passed as IUnknown, so any COM object can be supplied. The native side
        /// decides whether it accepts it.
        /// </summary>
        [DispId(236)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Export([In, MarshalAs(UnmanagedType.IUnknown)] object piExporter);

        /// <summary>
        /// The three coordinates and the dimension are passed by value. The result is a topo ID.
        /// </summary>
        [DispId(98)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetTopoIdClosestToPoint([In] double dX, [In] double dY, [In] double dZ, [In] int iDimension);

        /// <summary>
        /// Removes every virtual cell in the part in a single call. For a subset, use
        /// DeleteVirtualCellsByReference.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteAllVCells();

        /// <summary>
        /// Returns an untyped IUnknown. Query it for the collection interface before reading any
        /// dependents.
        /// </summary>
        [DispId(55)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object get_VCellDependents([In] uint uiCellId);

        /// <summary>
        /// An int flag: nonzero means the cell has dependents. Checking this first avoids fetching
        /// the dependents object when it is not needed.
        /// </summary>
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_VCellHasDependents([In] uint uiCellId);

        /// <summary>
        /// Acts on one cell ID. For batches, use SuppressVirtualCells.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuppressVirtualCell([In] uint uiCellId);
        /// <summary>
        /// The single-cell counterpart of UnsuppressVirtualCells.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnsuppressVirtualCell([In] uint uiCellId);

        /// <summary>
        /// Takes a COM collection of cell IDs and processes them in one native call instead of one
        /// call per cell.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuppressVirtualCells([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piCellIds);
        /// <summary>
        /// The batch form that mirrors SuppressVirtualCells.
        /// </summary>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnsuppressVirtualCells([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piCellIds);

        /// <summary>
        /// Returns the instance IDs as a UINT collection. Instances returns the part objects
        /// themselves.
        /// </summary>
        [DispId(57)]
        IAnsUINTColl InstanceIDs
        {[DispId(57)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Returns part interfaces. Use InstanceIDs when only the IDs are needed.
        /// </summary>
        [DispId(58)]
        IPmPartColl Instances
        {
            [DispId(58)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Nonzero means the cell has ancestors. Pairs with get_VCellAncestors.
        /// </summary>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_VCellHasAncestors([In] uint uiCellId);

        /// <summary>
        /// An untyped IUnknown result, the same as get_VCellDependents.
        /// </summary>
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object get_VCellAncestors([In] uint uiCellId);

        /// <summary>
        /// The graphics stream is passed as IUnknown. The meaning of iFlags is left to the native
        /// side.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Highlight([In, MarshalAs(UnmanagedType.IUnknown)] object piDSGfxStream, [In] int iFlags);

        /// <summary>
        /// The same as Highlight, but limited to one topo.
        /// </summary>
        [DispId(202)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HighlightTopo([In] uint uiTopoId, [In, MarshalAs(UnmanagedType.IUnknown)] object piDSGfxStream, [In] int iFlags);

        /// <summary>
        /// The flags are an enumeration passed by value to the native draw call.
        /// </summary>
        [DispId(203)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Draw([In, MarshalAs(UnmanagedType.IUnknown)] object piGStream, [In] ePartDrawFlags eFlags);

        /// <summary>
        /// bIgnoreVisibilityFlag defaults to 0. The default is compiled into each C# call site, so
        /// callers that omit the argument keep the old value even if the declaration changes.
        /// </summary>
        [DispId(204)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawTopo([In] uint uiRefId, [In, MarshalAs(UnmanagedType.IUnknown)] object piGStream, [In] ePartDrawFlags eFlags, [In, Optional, DefaultParameterValue(0)] int bIgnoreVisibilityFlag);

        /// <summary>
        /// Returns an assembly interface. Compare with Assembly, which is documented to return null
        /// when the part is not in one.
        /// </summary>
        [DispId(59)]
        IPmAssembly RootAssembly { [DispId(59)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// A separate entry point with the same argument shape as Highlight.
        /// </summary>
        [DispId(205)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Highlight2([In, MarshalAs(UnmanagedType.IUnknown)] object piDSGfxStream, [In] int iFlags);

        /// <summary>
        /// Takes two topo IDs. bTransformed is an int flag that selects transformed or
        /// untransformed coordinates.
        /// </summary>
        [DispId(206)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsXYZColl GetAxis([In] uint uiTopoId1, [In] uint uiTopoId2, [In] int bTransformed);

        /// <summary>
        /// The body ref comes back through an out parameter, not as a return value.
        /// </summary>
        [DispId(208)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBodyRefFromTopoID([In] uint uiTopoId, out uint puiBodyRefID);

        /// <summary>
        /// Read-only. The ID is a BSTR copied into a managed string.
        /// </summary>
        [DispId(209)]
        string ParameterSetId
        {
            // The getter's attributes sit on the same line, but its vtable slot still falls at
            // this point in the declaration order.
            [DispId(209)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The ref parameters marked [In] pass the address of the caller's variable. Keep that
        /// variable alive and of the right type for the whole call. puiVTErr is in/out and carries
        /// the error code back.
        /// </summary>
        [DispId(211)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AutoMergeCells(
            [In, MarshalAs(UnmanagedType.BStr)] string bsStrategy,
            [In] int iMethod,
            [In] ref int piVTPar,
            [In] ref double pdVTPar,
            [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piActives,
            [In] ref double pdCustomSettings,
            [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piProtectedIDs,
            [In, Out] ref uint puiVTErr);

        /// <summary>
        /// Looks up attributes by name only, with no type filter, unlike get_AttributesByName.
        /// </summary>
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmAttributeColl get_ExternalAttributesByName([In, MarshalAs(UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// The two object refs are in/out IDispatch. The native side may replace them with new
        /// collections, so read them again after the call. puiVTErr carries the error code back.
        /// </summary>
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VirtualSplitEdgeAtParams([In] uint uiEdgeRef,
                                    [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl piSplitParamColl,
                                    [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppiVirtualEdgesColl,
                                    [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppiCommonVerticesColl,
                                    [In, Out] ref uint puiVTErr);

        /// <summary>
        /// The three new-entity collections and the error code are pure outs, and each call sets
        /// them afresh. The intermediate UV collection is input only.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VirtualSplitFaceByVertices([In] uint uiFaceRef,
                                             [In] uint uiVert1Ref,
                                             [In] uint uiVert2Ref,
                                             [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl piIntermediateUVParams,
                                             [MarshalAs(UnmanagedType.IDispatch)] out object ppiNewFaces,
                                             [MarshalAs(UnmanagedType.IDispatch)] out object ppiNewEdges,
                                             [MarshalAs(UnmanagedType.IDispatch)] out object ppiNewVertices,
                                             out uint puiError);

        /// <summary>
        /// sEdgeInfo is a struct passed by value, so its layout must match the native definition.
        /// </summary>
        [DispId(215)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawTopo2([In] uint uiRefId, [In, MarshalAs(UnmanagedType.IUnknown)] object piGStream, [In] ePartDrawFlags eFlags, [In] sEdgeInfo edgeInfo);

        /// <summary>
        /// A read-only count.
        /// </summary>
        [DispId(216)]
        uint NumberBodies
        {
            // This getter keeps its own vtable slot. Do not collapse it into a single-line form
            // that changes the declaration order.
            [DispId(216)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Passes the new split parameters. The error code comes back through puiVTErr.
        /// </summary>
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateVirtualSplitEdgeParameters([In] uint uiEdgeRef, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl piSplitParamColl, out uint puiVTErr);

        /// <summary>
        /// Takes no arguments and returns nothing. Any effect happens entirely on the native side.
        /// </summary>
        [DispId(217)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Purge();

        /// <summary>
        /// Takes a body topo ID, not a ref ID. Nonzero means the body is modified.
        /// </summary>
        [DispId(218)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_IsBodyModified([In] uint uiBodyTopoId);

        /// <summary>
        /// bIncludeInvisible is an int flag. A zero value leaves hidden bodies out of the result.
        /// </summary>
        [DispId(219)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsUINTColl GetBodyRefsFromTopoID([In] uint uiTopoId, [In] int bIncludeInvisible);

        /// <summary>
        /// An int flag: nonzero means the part is instanced.
        /// </summary>
        [DispId(220)]
        int IsInstanced
        {
            // The getter is declared as the only accessor, so this property has no setter slot.
            [DispId(220)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// xyz must hold exactly three values, x, y and z. uv must hold two. uv is in/out, so the
        /// native side may overwrite u and v in the caller's array. puiError reports the result.
        /// </summary>
        [DispId(222)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InsertVirtualHardVertexInFaceOrEdge([In] uint hostRef, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] xyz, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] uv, [MarshalAs(UnmanagedType.IDispatch)] out object ppiNewHardVertex, out uint puiError);

        /// <summary>
        /// puiVTErr is passed by reference and carries the error code back.
        /// </summary>
        [DispId(223)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateVirtualHardVertex([In] uint uiVertexRef, [In] double dNewU, [In] double dNewV, ref uint puiVTErr);

        /// <summary>
        /// bCopyAttri defaults to 1, and the default is compiled into each C# call site. The copy
        /// is returned through ppiCopy. Names of the copy's ref keys are built from
        /// bsPrefixForRefKeys.
        /// </summary>
        [DispId(259)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyAndAddPart([In, MarshalAs(UnmanagedType.Interface)] IPmPartMgr piPartMgr, [In, MarshalAs(UnmanagedType.Interface)] IPmAssembly piParentAsm, [MarshalAs(UnmanagedType.Interface)] out IPmPart ppiCopy, [In, MarshalAs(UnmanagedType.BStr)] string bsPrefixForRefKeys, [In] int bCopyAttri = 1);

        /// <summary>
        /// uiBodiesArray is a raw pointer to iNumBodies entries, so the memory must stay pinned or
        /// allocated for the whole call. The default scaling factor of 1.0 and the heavyweight
        /// class are compiled into the caller.
        /// </summary>
        [DispId(225)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyBodiesToPart([In] int iNumBodies, [In] IntPtr uiBodiesArray,
            [In, MarshalAs(UnmanagedType.Interface)] IPmPart piDestPart,
            [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl ppiOldTopoID,
            [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl ppiNewTopoID,
            [In] double dExtraScalingFactor = 1.0,
            [In] eAttachWeightClass eWeightClass = eAttachWeightClass.kAttachWeightClass_Heavyweight);

        /// <summary>
        /// piSize is in/out. The two arrays come back as raw unmanaged pointers, which must be read
        /// with Marshal.Copy using the returned size.
        /// </summary>
        [DispId(228)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRef2TopoMapArrays([In, Out] ref int piSize, out IntPtr puiRefArray, out IntPtr puiTopoArray);

        /// <summary>
        /// uiNumBodies is the number of body ref IDs the native side is told to process. Keep it
        /// equal to the array length.
        /// </summary>
        [DispId(230)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteBodies([In] uint uiNumBodies,
            [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] uint[] uiBodyRefIds);

        /// <summary>
        /// Pass the first element of the array by ref. The native side reads iNumEntities values
        /// starting at that address, so the array must hold at least that many.
        /// </summary>
        [DispId(237)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportEntities([In] int iNumEntities, [In] ref uint puiEntityArray,
            [In, MarshalAs(UnmanagedType.IUnknown)] object piExporter);

        /// <summary>
        /// Uses the same pointer-to-first-element pattern as ExportEntities, with iNumBodies
        /// entries.
        /// </summary>
        [DispId(238)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportBodies([In] int iNumBodies, [In] ref uint puiBodyArray,
            [In, MarshalAs(UnmanagedType.IUnknown)] object piExporter);

        /// <summary>
        /// The collection is in/out, and the native side may replace it.
        /// getActiveGuestEntitiesRefIds2 returns the collection directly instead.
        /// </summary>
        [DispId(229)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getActiveGuestEntitiesRefIds([In] uint uiVertexRef,
            [In, Out, MarshalAs(UnmanagedType.Interface)] ref IAnsUINTColl ppiEntityRefIds);

        /// <summary>
        /// The collection comes back through an in/out ref, the same as
        /// getActiveGuestEntitiesRefIds.
        /// </summary>
        [DispId(233)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getHostRefIDColl([In] uint uiVertexRef,
            [In, Out, MarshalAs(UnmanagedType.Interface)] ref IAnsUINTColl ppiEntityRefIds);

        /// <summary>
        /// Pass the first element of an int array by ref. Exactly iNumSelectedValidations values
        /// are read from that address.
        /// </summary>
        [DispId(234)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidatePart([In] int iNumSelectedValidations, [In] ref int piSelectedValidations);

        /// <summary>
        /// The "pppui" return brings back a pointer to an array of pointers with all the topo-IDs
        /// that are involved in the fault. The caller needs to reinterpret cast it to the correct type, for example:
        /// 'AnsBoostArrayUINT **pppuiEntityRefIDs = reinterpret_cast<AnsBoostArrayUINT **>(ppuiEntityRefIDs);'
        /// The pointed type AnsBoostArrayUINT * will hold any of the IDs involved, mapping the topo-IDs to a ANS type
        /// </summary>
        /// <param name="uiBodyRefID"></param>
        /// <param name="iNumSelectedValidations"></param>
        /// <param name="piSelectedValidations"></param>
        /// <param name="piNumFaults"></param>
        /// <param name="ppiFaults"></param>
        /// <param name="ppuiEntityRefIDs"></param>
        [DispId(235)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void ValidateBody([In] uint uiBodyRefID, [In] int iNumSelectedValidations, [In] ref int piSelectedValidations, out int piNumFaults, [Out] IntPtr ppiFaults, [Out] IntPtr ppuiEntityRefIDs);

        /// <summary>
        /// The extra scaling factor defaults to 1.0 at the call site. The transform comes back
        /// through an out parameter.
        /// </summary>
        [DispId(240)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformationIncludingScalingWRTPart([In, MarshalAs(UnmanagedType.Interface)] IPmPart piDestPart,
            [MarshalAs(UnmanagedType.Interface)] out IAnsTransform ppiTransform, [In] double dExtraScalingFactor = 1.0);

        /// <summary>
        /// Returns an IUnknown result. puiError reports the outcome.
        /// </summary>
        [DispId(241)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object VirtualHardEntityRemoval([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piRefList, out uint puiError);

        /// <summary>
        /// No result object is returned, only the error code in puiError.
        /// </summary>
        [DispId(242)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VirtualFaceDelete([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piRefList, out uint puiError);

        /// <summary>
        /// The inputs of the virtual operator come back as a double collection for the given topo.
        /// </summary>
        [DispId(243)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDoubleColl GetVirtualOperatorInputs([In] uint uiTopoID);

        /// <summary>
        /// Takes no arguments. The regeneration happens entirely in native code.
        /// </summary>
        [DispId(244)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegenerateVT();

        /// <summary>
        /// Takes no arguments. The update happens entirely in native code.
        /// </summary>
        [DispId(245)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdatePartBrep();

        /// <summary>
        /// Returns the collection directly instead of filling an in/out ref.
        /// </summary>
        [DispId(246)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsUINTColl getActiveGuestEntitiesRefIds2([In] uint uiVertexRef);

        /// <summary>
        /// bAddEntryToPrimitiveMap is an int flag. The cell key is passed as a BSTR.
        /// </summary>
        [DispId(247)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateReferenceForPrimitiveCell([In, MarshalAs(UnmanagedType.BStr)] string bsCellKey,
            [In] uint uiCellTopoId, [In] epmRefType eCellRefType, [In] int bAddEntryToPrimitiveMap);

        /// <summary>
        /// The ref ID for the key comes back through an out parameter.
        /// </summary>
        [DispId(248)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetAssocEntryForPrimitive([In, MarshalAs(UnmanagedType.BStr)] string bsCellKey, out uint puiRefId);

        /// <summary>
        /// Uses the same enumeration that CopyBodiesToPart takes as its weight class.
        /// </summary>
        [DispId(249)]
        eAttachWeightClass WeightClass
        {
            [DispId(249)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(249)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A double, passed straight through with no check on the managed side.
        /// </summary>
        [DispId(250)]
        double PartTolerance
        {
            [DispId(250)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(250)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Passes a COM collection of ref IDs to the native side.
        /// </summary>
        [DispId(251)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SyncVirtualOperatorsInPartMgr([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl puiRefIds);

        [DispId(252)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmAttributeColl get_AttributesByTopoAndName([In] ePMAttributeType eAttriType, [In] uint uiTopoId, [In, MarshalAs(UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// Retrieve attribute by persistent ID.
        /// </summary>
        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmAttribute get_Attribute([In] uint uiPersistentId);

        /// <summary>
        /// Combines piOtherPart into this part through the given part manager.
        /// </summary>
        [DispId(253)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MergePart([In, MarshalAs(UnmanagedType.Interface)] IPmPartMgr piPartMgr, [In, MarshalAs(UnmanagedType.Interface)] IPmPart piOtherPart);

        /// <summary>
        /// Reads and writes the state as an enumeration. The getter and setter are separate vtable
        /// slots.
        /// </summary>
        [DispId(68)]
        eEntityState EntityState
        {
            [DispId(68)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(68)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Filters the part's attributes by entity state.
        /// </summary>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmAttributeColl get_Attributes([In] eEntityState eState);

        /// <summary>
        /// Like Parameters, but filtered by entity state.
        /// </summary>
        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmParameterColl get_Parameters2([In] eEntityState eState);

        /// <summary>
        /// Looks up by name, passed as a BSTR.
        /// </summary>
        [DispId(69)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmParameter get_ParameterByName([In, MarshalAs(UnmanagedType.BStr)] string bsParamName);

        /// <summary>
        /// Looks up by numeric ID.
        /// </summary>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmParameter get_ParameterById([In] uint uiId);

        /// <summary>
        /// Read-only string.
        /// </summary>
        [DispId(70)]
        string DisplayName
        {
            [DispId(70)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only. Separate from Name and DisplayName.
        /// </summary>
        [DispId(71)]
        string InternalName
        {
            [DispId(71)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns a live COM map interface, not a managed copy.
        /// </summary>
        [DispId(258)]
        IAnsBoostUnMapUIntToStringCOM AssociativityMap
        {
            [DispId(258)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A COM map of ref IDs to topo IDs. GetRef2TopoMapArrays is the raw-array form.
        /// </summary>
        [DispId(260)]
        IAnsBoostUnMapUIntToUIntCOM RefToTopoMap
        {
            [DispId(260)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns a live container interface.
        /// </summary>
        [DispId(262)]
        IPmNamedSelectionContainerCOM NamedSelectionContainer
        {
            [DispId(262)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns a live container interface.
        /// </summary>
        [DispId(263)]
        IPmExtColorAttributeContainerCOM ExtColorAttributeContainer
        {
            [DispId(263)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Separate from ExtColorAttributeContainer.
        /// </summary>
        [DispId(264)]
        IPmColorAttributeContainerCOM ColorAttributeContainer
        {
            [DispId(264)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns the key as a BSTR, which the marshaler converts to a managed string.
        /// </summary>
        [DispId(265)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ReferenceKeyById([In] uint uiTopoId);

        /// <summary>
        /// The scenegraph node is built for the given topo, using the given draw flags.
        /// </summary>
        [DispId(266)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IScenegraphNode GetTopoScenegraph([In] uint uiTopoId, [In]ePartDrawFlags eFlags);

        /// <summary>
        /// The ID comes back through an out parameter, not as a return value.
        /// </summary>
        [DispId(267)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBRepId(out uint puiBRepId);
    }
}
