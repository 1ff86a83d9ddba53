/*
 * Wraps a native COM object that holds solution summary data. Every member is extern with
 * InternalCall and has no managed body, so the runtime forwards each call through
 * IDSSolutionSummaryAuto to the native object created from the class GUID. Scalar properties
 * report the summary's text, output type, size and units. Methods that take an index or id read
 * single values, columns, labels and model ids. According to their summaries, Refresh and
 * CollectDataByType update or gather the solve data that the value getters then return.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so callers
    /// reach the object only through IDSSolutionSummaryAuto. FCanCreate marks the coclass as
    /// creatable. ComImport with the Guid makes new create the native object with that CLSID
    /// instead of a managed instance.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("bbcc6588-25bc-4686-966c-19a80c590ea7")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _DSSolutionSummaryAutoClass : IDSSolutionSummaryAuto {
        /// <summary>
        /// Variant string of the objects text
        /// </summary>
        [DispId(11)]
        public virtual extern string Text {
            // InternalCall declares that the accessor has no IL body. Under ComImport the call
            // goes to the native implementation, and the DispId repeated on the accessor matches
            // the property's DispId for late-bound callers.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Output type of the summary
        /// </summary>
        [DispId(12)]
        public virtual extern DSSolutionOutputType Type {
            // The enum crosses the boundary as its underlying integer and is not range-checked, so
            // a value that DSSolutionOutputType does not name still comes through unchanged.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }

        /// <summary>
        /// Number of sets of solve data
        /// </summary>
        [DispId(13)]
        public virtual extern int Size {
            // No managed code checks the index passed to get_XVal or the other value getters
            // against this count. Any bounds handling happens inside the native object.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
        }
        
        /// <summary>
        /// Get x-axis value of the DS solution output at index
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern double get_XVal([In()] int index);
        
        /// <summary>
        /// Get y-axis value of the DS solution output at index
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern double get_YVal([In()] int index);
        
        /// <summary>
        /// Uses the same pattern as get_YVal: an int index goes in and a double comes straight back
        /// from the native object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern double get_Y2Val([In()] int index);

        /// <summary>
        /// DispId 26 is outside the consecutive 14 to 16 used by the other value getters, so
        /// late-bound callers must use 26 for this one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern double get_Y3Val([In()] int index);

        /// <summary>
        /// The units that the solve data is in
        /// </summary>
        [DispId(17)]
        public virtual extern int UnitsForSolveData {
            // Returned as a raw int rather than an enum, so no managed type limits its values.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }
        
        /// <summary>
        /// Update solve values of the current solution summary
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void Refresh(uint ansSetId);

        /// <summary>
        /// Gather solve data for a specific DS output type
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void CollectDataByType([In()] DSSolutionOutputType outputType);

        /// <summary>
        /// Column of Y solve values at index
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_YValCol([In()] int index);
        
        /// <summary>
        /// Gets the number of Y columns
        /// </summary>
        [DispId(19)]
        public virtual extern uint NumYValCols {
            // The count is unsigned, but get_YValCol takes a signed index. A loop from zero to
            // this count must convert uint to int for each call.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
        }

        /// <summary>
        /// Takes two indices, a mode number and a component, and returns one double.
        /// NumAvailableModes reports how many modes the native object holds.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern double get_ParticipationFactor([In()] int modeNo, [In()] int component);

        /// <summary>
        /// Reads one component as a double. IsPreciseTotaLMassDataAvailable is the separate bool
        /// query next to it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern double get_PreciseTotalMass([In()] int component);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsPreciseTotaLMassDataAvailable();

        /// <summary>
        /// Number of solution modes
        /// </summary>
        [DispId(21)]
        public virtual extern int NumAvailableModes {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }
        
        /// <summary>
        /// Gets the solution unit name by the solution unit system index and the unit index.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_SolverUnitString([In()] int iSolverUnitSys, [In()] int unit);

        /// <summary>
        /// The enum value is passed through as read from the native object, with no conversion.
        /// </summary>
        [DispId(23)]
        public virtual extern DSSimulationType TopoOptUpstreamEnvironmentType_Legacy {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
        }
        
        /// <summary>
        /// Takes the same DSSolutionOutputType that CollectDataByType accepts and returns a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern bool get_DoesDataExistForType([In()] DSSolutionOutputType outputType);
        
        /// <summary>
        /// This property has a setter. [In] marshals the written value into the native object only,
        /// and later reads return whatever the native side stores.
        /// </summary>
        [DispId(25)]
        public virtual extern int TopoOptFeederSimulationType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read/write like TopoOptFeederSimulationType. The enum goes to the native side as its
        /// underlying integer, so any integer cast to DSResponseConstraintDefineBy is passed on.
        /// </summary>
        [DispId(27)]
        public virtual extern DSResponseConstraintDefineBy ResponseConstraintDefineBy {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: In()]
            set;
        }

        /// <summary>
        /// A read/write int kept by the native object. Setting it marshals the value inward only.
        /// </summary>
        public virtual extern int ScrollPosition {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Returns one label per index as a BSTR converted to a managed string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_LabelCol([In()] int index);
        
        /// <summary>
        /// Returns an int unit code for the index, in the same raw form as UnitsForSolveData.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern int get_Unit([In()] int index);

        /// <summary>
        /// MaxElementId, MaxNodeId and MaxElementTypeId are read-only ints supplied entirely by the
        /// native object.
        /// </summary>
        public virtual extern int MaxElementId {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern int MaxNodeId {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern int MaxElementTypeId {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The source and target lookups take the same pair: an unsigned contact id and a signed
        /// row.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_ContactRegionSourceId([In()] uint contactId, [In()] int rowId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_ContactRegionTargetId([In()] uint contactId, [In()] int rowId);

        /// <summary>
        /// MarshalAs Interface makes the runtime wrap the returned COM pointer as an IAnsIntColl,
        /// so the caller gets a collection of ids for the body rather than a single int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIntColl get_BodyElementTypeIds([In()] uint bodyId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIntColl get_BodyMaterialIds([In()] uint bodyId);

        /// <summary>
        /// Unlike the body element type and material lookups, this one returns a single int instead
        /// of a collection.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_BodyRealConstantId([In()] uint bodyId);

        /// <summary>
        /// Like the connection and coordinate system lookups that follow, it takes an unsigned
        /// object id plus a signed row.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_RemotePointPilotNodeId([In()] uint remotePointId, [In()] int rowId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_ConnectionElementId([In()] uint connectionid, [In()] int rowId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_ConnectionRealConstantId([In()] uint connectionid, [In()] int rowId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_CoordinateSystemId([In()] uint csysId, [In()] int rowId);
        
        /// <summary>
        /// Takes a third argument, bcIdx, beyond the usual id and row pair, and returns one element
        /// type id.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_loadSurfaceEffectElemTypeId([In()] uint loadId, [In()] int rowId, [In()] int bcIdx);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_LayeredSectionSectionId([In()] uint layerSecId);
        
        /// <summary>
        /// Both bolt pretension lookups return IAnsIntColl wrappers for an id and row pair.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIntColl get_BoltPretensionPretNodeIds([In()] uint bodyId, [In()] int rowId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIntColl get_BoltPretensionRealConstantIds([In()] uint bodyId, [In()] int rowId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_AMSupportRealConstantId([In()] uint supportId);
        
        /// <summary>
        /// Returns an IAnsIntColl of material ids for the support, while
        /// get_AMSupportRealConstantId returns a single int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIntColl get_AMSupportMaterialIds([In()] uint supportId);
        
        /// <summary>
        /// Takes an unsigned coating id and returns one int material id from the native object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_SurfaceCoatingMaterialId([In()] uint surfaceCoatingId);
    }
}
