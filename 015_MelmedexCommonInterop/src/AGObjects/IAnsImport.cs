using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.AGObjects
{
    /// 
    /// Interface IAnsImport
    /// 
    [ComImport()]
    [Guid("24f94b39-5c35-48f2-9d09-835abe7cba28")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsImport
    {

        #region Properties

        /// 
        /// Registers number of children regardless of suppression state.
        /// 
        [DispId(1)]
        int NumChildren
        {
            // The count is marshalled as a 4-byte signed integer and includes suppressed children,
            // so it can exceed the number of children that are active.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }

	    /// 
	    /// The name of this feature.
	    /// 
	    [DispId(3)]
	    String Name
        {
            // Strings cross the COM boundary as BSTRs; the runtime allocates and frees the native
            // copy, so callers get an ordinary managed string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter has no explicit MarshalAs, so the default string marshalling for the
            // interface applies to the value passed in.
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

	    /// 
	    /// The filename of this feature's source file.
	    /// 
	    [DispId(4)]
	    String SourceName
        {
            // This holds a file name string and is settable, so it can diverge from the file the
            // model was first loaded from.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

	    /// 
	    /// The names of the base entities.
	    /// 
	    [DispId(5)]
	    String BasePlane
        {
            // This property is read-only here; the base is changed through PutBasePlane, which
            // takes an object rather than a name.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

	    /// 
	    /// Is the body a material or a void?
	    /// 
	    [DispId(6)]
	    valteFenType Operation
        {
            // The enum crosses as a 4-byte integer, so a value outside the defined members is
            // passed through without a check.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// Is the body a solid body?
	    /// 
	    [DispId(7)]
	    melvirenYN SolidBodies
        {
            // Solid, surface and line body loading are separate yes/no switches, each an enum
            // marshalled as a 4-byte integer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// Is the body a surface body?
	    /// 
	    [DispId(8)]
	    melvirenYN SurfaceBodies
        {
            // This flag is independent of SolidBodies; both can be set in the same import.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// Is the body a line body?
	    /// 
	    [DispId(9)]
	    melvirenYN LineBodies
        {
            // The line body switch is marshalled like the other two body kind flags.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// What units (m, kg) is the model expressed in?
	    /// 
	    [DispId(10)]
	    Int32 Units
        {
            // The unit is a plain integer rather than an enum, so no type checking limits which
            // codes can be assigned.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// Is the body surface, solid, line body or group of solid and surface?
	    /// 
	    [DispId(11)]
	    ansBodyType ModelType
        {
            // This is read-only and reports the kind of model that was loaded; it is not a
            // request, unlike the three body kind switches.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }

	    /// 
	    /// Remove small edges and simplify the geometry?
	    /// 
	    [DispId(12)]
	    melvirenYN SimplifyGeometry
        {
            // Geometry simplification and topology simplification are separate switches and can be
            // set independently.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// Simplify complex geometry?
	    /// 
	    [DispId(13)]
	    melvirenYN SimplifyTopology
        {
            // The topology switch is marshalled the same way as the geometry one.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// Repair geometry problems?
	    /// 
	    [DispId(14)]
	    melvirenYN Healing
        {
            // Healing is a yes/no switch, while the amount of cleaning is set separately through
            // Cleaning.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// How much cleaning is necessary?
	    /// 
	    [DispId(15)]
	    ansCleanLevel Cleaning
        {
            // The cleaning level is an enum marshalled as a 4-byte integer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// Surface body faces must be sewn to form a solid?
	    /// 
	    [DispId(16)]
	    melvirenYN StitchSurfaces
        {
            // The sewing tolerance in StitchTolerance only matters when this switch asks for
            // surfaces to be sewn.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// Tolerance in mm for sewing external models with 1 being extra tight.
	    /// 
	    [DispId(17)]
	    Int32 StitchTolerance
        {
            // Per its own description the tolerance is an integer in mm, where 1 is the tightest
            // setting, so fractional millimetres cannot be expressed here.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// What tolerance should Mesher use?
	    /// 
	    [DispId(18)]
	    Double UserTolerance
        {
            // Unlike StitchTolerance, this tolerance crosses as an 8-byte double, so fractional
            // values are kept.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.R8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.R8)]
            set;
        }

	    /// 
	    /// Replaces missing faces or edges?
	    /// 
	    [DispId(19)]
	    melvirenYN ReplaceMissingGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// ansBGAdaptive=0, ansBGParametric=1
	    /// 
	    [DispId(20)]
	    Int32 BladeGenType
        {
            // Only 0 and 1 are named in the description, but the property is a plain integer and
            // accepts any value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// Number of blade flow sections to generate (5-200).
	    /// 
	    [DispId(21)]
	    Int32 BladeGenNumSets
        {
            // The 5 to 200 range in the description is not enforced by this declaration; any
            // 4-byte integer can be passed.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// The COM object that represents the Geometry Assembly.
	    /// 
	    [DispId(22)]
	    IntPtr PmAssembly
        {
            // The declared type is IntPtr and the marshalling is a native-sized integer, so callers
            // receive a raw pointer value rather than a wrapped object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.SysInt)]
            get;
        }

	    /// 
	    /// ansFSChanged, ansFSMissing, ..., ansFSGenerated.
	    /// 
	    [DispId(23)]
	    ansFeatureState State
        {
            // The feature state is read-only and is reported as an enum.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }

	    /// 
	    /// Has refresh geometry been used?
	    /// 
	    [DispId(24)]
	    melvirenYN Refresh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// The number of bodies to import from the source file or 0 for all.
	    /// 
	    [DispId(25)]
	    Int32 ImportTargets
        {
            // Zero means import every body, so a positive value limits how many bodies are
            // imported.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
	        [param: MarshalAs(UnmanagedType.I4)]
            set;
        }

	    /// 
	    /// Registers number of bodies in array.
	    /// 
	    [DispId(26)]
	    Int32 NumBodies
        {
            // This counts the bodies held in the body array, which AddBody grows and ClearBodies
            // empties.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }
		#endregion

        #region Methods

        /// 
        /// Returns #t if the body has been generated.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.I4)]
        int IsGenerated();
        /// 
        /// Returns the feature type.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        [return: MarshalAs(UnmanagedType.I4)]
        int FeatureType();
        /// 
        /// Is this feature deletable?
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.I4)]
        int isDeleteable();
        /// 
        /// Is this feature suppressible?
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.I4)]
        int isSuppressible();
        /// 
        /// Is this feature suppressed?
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        [return: MarshalAs(UnmanagedType.I4)]
        int isSuppressed();
        /// 
        /// Returns 0 if no change is required.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        [return: MarshalAs(UnmanagedType.I4)]
        int getChange();
        /// 
        /// Sets the change value.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        void setChange([MarshalAs(UnmanagedType.I4)][In()]int change);
        /// 
        /// Returns the icon to apply to a model tree node.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetIcon();
        /// 
        /// Sets the base plane.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        void PutBasePlane([In()][MarshalAs(UnmanagedType.IDispatch)]object bObj);
        /// 
        /// Returns #t if the body is active.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        [return: MarshalAs(UnmanagedType.I4)]
        int IsActive();
        /// 
        /// ansInvalid, ansPreserved, ansFrozen, ansMissing or ansUnloaded.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        [return: MarshalAs(UnmanagedType.I4)]
        int ModelState();
        /// 
        /// Adds a new body to the array of bodies. Use PutBase to set it.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        void AddBody([In()][MarshalAs(UnmanagedType.Interface)]
        IAnsBody pBody);
        /// 
        /// Clears all bodies in the array of bodies.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        void ClearBodies();
        /// 
        /// Returns #t if not an external model.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        [return: MarshalAs(UnmanagedType.I4)]
        int isEditable();
        /// 
        /// Can this property value be applied to another body via Set Properties?
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.I4)]
        int isApplyCancel([In()][MarshalAs(UnmanagedType.BStr)]
        ref String propname);
        /// 
        /// Can this property be checked by the object code?
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        [return: MarshalAs(UnmanagedType.I4)]
        int isCheckable([In()][MarshalAs(UnmanagedType.BStr)]
        ref String propname);
        /// 
        /// Creates mesh features
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        void SetFeatureOptions();
        /// 
        /// Checks for fatal problems in the geometry
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        [return: MarshalAs(UnmanagedType.I4)]
        int probGeomPresent();
        /// 
        /// Returns a child.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([MarshalAs(UnmanagedType.I4)][In()]
        int index);
        /// 
        /// Changes file source name. Used during fast zipping.
        /// 
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        void RepairFileSource([In()][MarshalAs(UnmanagedType.BStr)]
        string oldFileName, [In()][MarshalAs(UnmanagedType.BStr)]
        string newFileName);
		#endregion

    }
}
