/*
 * Declares the native entry points through which the DCM2 class drives a 2D constraint solver in
 * an unmanaged library. Most imports take the Container held in the ds field, first or after
 * leading count arguments, so a container must exist before any node call and is the state every
 * such call shares. Nodes cross the boundary as IntPtr handles returned by the add imports and
 * passed back to the status, query, change, reset and erase imports, with application values
 * travelling beside them as opaque IntPtrs. Several managed signatures bind one native symbol so a
 * caller can pass IntPtr.Zero in place of an array. All imports use cdecl and ANSI string
 * marshaling, so each signature must match its native prototype argument for argument.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Security;
using System.Management;

// turn off any documentation warnings.
#pragma warning disable 1591

namespace DraveVia
{
    /// <summary>
    /// C# P/Invoke wrapper around the DCM C/C++ SDK (DraveVia 2D v7.2).
    /// See the SDK doc for descriptions of all the values and methods!
    /// </summary>
    public partial class DCM2:IDisposable, ILoggableProduct
    {
        #region RALTARIO_DLLImport
        /// <summary>
        /// This is the name of the DLL in the 2D SDK which 
        /// is imported into C# through P/Invoke
        /// </summary>
        internal const String dllname = "raltario2d73.dll";
        #endregion

        #region Frustums
        /// <summary>
        /// Fields that hold delegate sets keep those delegates reachable for as long as this DCM2
        /// object lives; a delegate that native code still calls through a marshaled function
        /// pointer must not be collected by the garbage collector.
        /// </summary>
        private FrustumDelegates fFrustumDelegates;
        /// <summary>
        /// Internal form of the callback set; this type, not the public one, is what
        /// DCM_register_frustum_functions receives by ref, so its contents are the ones the native
        /// side sees at registration.
        /// </summary>
        private InternalFrustumDelegates fInternalDelegates;
        /// <summary>
        /// Mathematics counterpart of the public callback set above, held on the instance in the
        /// same way.
        /// </summary>
        private MathsFrustumDelegates fMathsFrustumDelegates;
        /// <summary>
        /// Passed by ref to DCM_register_maths_frustum_functions, which hands the native side a
        /// pointer to this field's value for the length of that call.
        /// </summary>
        private InternalMathsFrustumDelegates fInternalMathsDelegates;
        #endregion

        #region Internal
        private string LicenseMessage;
        /// <summary>
        /// Native container handle shared by nearly every import below; it is internal so code
        /// elsewhere in the assembly can pass it to the internal pointer-change imports without
        /// going through this class's methods.
        /// </summary>
        internal Container ds;
        /// <summary>
        /// DCM_journal_by_ptr takes this type by ref, so the native side receives a pointer to the
        /// value and can read or update it in place during the call.
        /// </summary>
        private File cachedJournalFile;
        private TextWriter cachedJournalTextWriter;

        /// <summary>
        /// g_array and g_array2 are IntPtr arrays and dir a double array; both element types are
        /// blittable, so the marshaler pins each array and passes a pointer to its first element
        /// without copying. It never checks n_gnodes against their lengths, so the caller must keep
        /// them consistent. gdir is a single handle, not an array.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_add_autodimension_mask(Container ds, AutodimGType g1t,
            AutodimGType g2t, AutodimDType dt, AutodimMaskOption mo, int n_gnodes,
            IntPtr[] g_array, 
            IntPtr[] g_array2, 
            double[] dir, IntPtr gdir);

        /// <summary>
        /// Form without options; the next import takes the same container plus an AutodimOptions
        /// struct.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static AutodimStatus DCM_autodimension(Container ds);
        
        /// <summary>
        /// opts goes by ref, giving native code a pointer to the caller's struct, so it can read
        /// the settings and any fields it writes are visible to the caller afterwards.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static AutodimStatus DCM_autodimension2(Container ds, ref AutodimOptions opts);
        
            /// <summary>
            /// Each IntPtr array is followed by its own count, and only a pointer to the array
            /// crosses the boundary, so each count must not exceed its array's length; tol_lin and
            /// tol_ang are plain doubles passed by value.
            /// </summary>
            [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static AutoconResult DCM_autoconstrain(Container ds, double tol_lin, double tol_ang,
            AutoconMask mask, 
            IntPtr[] g_from, int n_from,
            IntPtr[] g_region, int n_region,
            IntPtr[] g_preferred, int n_preferred,
            IntPtr[] g_sym_axes, int n_sym_axes,
            IntPtr[] g_ed_from, int n_ed_from,
            IntPtr[] g_ed_to, int n_ed_to);

        /// <summary>
        /// Options-struct form of the call above; the struct is passed by ref in place of the long
        /// argument list.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static AutoconResult DCM_autoconstrain2(Container ds, ref AutoconOptions opts);

        /// <summary>
        /// VersionInfo is passed by value here, while the matching query below passes it by ref so
        /// the native side can fill the caller's copy.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static BehaviourVersionResult DCM_set_behaviour_version(Container ds, VersionInfo version_info);

        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static BehaviourVersionResult DCM_get_behaviour_version(Container ds, ref VersionInfo version_info);

        /// <summary>
        /// SizeParamIndex = 1 names length, the second parameter, as the element count, so length
        /// should equal the array's length; [In, Out] makes entries written by native code visible
        /// in the managed array after the call, even when VersionInfo needs copying rather than
        /// pinning.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static int DCM_get_all_behaviour_versions(Container ds, int length, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] VersionInfo[] version_info);

        /// <summary>
        /// The new node comes back as the IntPtr result while status comes back separately through
        /// out, so callers must check the status as well as the returned handle; conic_data goes by
        /// ref, so the native side reads it through a pointer.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_conic_g(Container ds, IntPtr uid, ref ConicData conic_data, out ConicStatus status);
        /// <summary>
        /// cgn is a handle returned by DCM_add_conic_g; conic_data is read through a pointer and
        /// the outcome comes back as a ConicStatus.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static ConicStatus DCM_update_conic(Container ds, IntPtr cgn, ref ConicData conic_data);
        /// <summary>
        /// ref rather than out lets the caller pre-fill fields of conic_data that the native side
        /// reads before it writes the answer back into the same struct.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static ConicStatus DCM_enquire_conic(Container ds, IntPtr cgn, ref ConicData conic_data);
        /// <summary>
        /// mat is a pinned double array passed as a pointer to its first element; its length is not
        /// checked on the managed side.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static ConicStatus DCM_transform_conic(Container ds, IntPtr cgn, double[] mat);
        /// <summary>
        /// c_array receives the evaluated results for parameter t and n_der derivatives; how many
        /// doubles are written is decided on the native side, so the caller must size c_array for
        /// the largest n_der it passes.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static ConicStatus DCM_conic_evaluator(Container ds, IntPtr cgn, double t, int n_der, double[] c_array);
        /// <summary>
        /// Creates a container from an application pointer ap; the next import creates one from a
        /// linear resolution and a size. Neither takes an existing container, so one of them has to
        /// be called before any import that needs ds.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Container DCM_dimension_system1(IntPtr ap);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Container DCM_dimension_system2(double res_linear, double size);
        /// <summary>
        /// Takes the same Container type the two creation imports return and gives nothing back, so
        /// no status is available to confirm the outcome.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_delete_dimension_system(Container ds);
        /// <summary>
        /// Takes a single Option enum value; DCM_set_option2 below takes an integer key and value
        /// instead and reports a SetOptionReturn.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_set_option(Container ds, Option opt);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static SetOptionReturn DCM_set_option2(Container ds, int key, int val);
        /// <summary>
        /// The current value of an integer option comes back through out; the returned
        /// SetOptionReturn tells whether val is meaningful.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static SetOptionReturn DCM_option_state(Container ds, int key, out int val);
        /// <summary>
        /// Same shape as DCM_option_state but yields the option's default value rather than its
        /// current one.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static SetOptionReturn DCM_option_default(Container ds, int key, out int val);
        /// <summary>
        /// Needs no container, so it can run before one exists; app_fun is a raw IntPtr, so any
        /// managed callback must already be converted to a function pointer and kept reachable by
        /// the caller.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Logical DCM2_license(IntPtr app_fun);
        /// <summary>
        /// EntryPoint binds this shorter managed name to the native symbol; the six pointer-change
        /// imports are internal, unlike most here, and each takes the solver's pointer for a node
        /// and the application pointer to associate with it.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_change_g_pointer")]
        extern internal static void ChangeGPtr(Container ds, IntPtr DCMPtr, IntPtr AppPtr);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_change_d_pointer")]
        extern internal static void ChangeDPtr(Container ds, IntPtr DCMPtr, IntPtr AppPtr);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_change_r_pointer")]
        extern internal static void ChangeRPtr(Container ds, IntPtr DCMPtr, IntPtr AppPtr);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_change_v_pointer")]
        extern internal static void ChangeVPtr(Container ds, IntPtr DCMPtr, IntPtr AppPtr);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_change_e_pointer")]
        extern internal static void ChangeEPtr(Container ds, IntPtr DCMPtr, IntPtr AppPtr);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_change_p_pointer")]
        extern internal static void ChangePPtr(Container ds, IntPtr DCMPtr, IntPtr AppPtr);
        /// <summary>
        /// Form without options; the next import adds a file name, a segment count and a flush
        /// flag.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Logical DCM_debug_xmit(Container ds);
        /// <summary>
        /// The managed name drops the suffix of the native symbol it binds; f_name is marshaled as
        /// an ANSI null-terminated copy made for the duration of the call.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_debug_xmit_opts2")]
        extern private static Logical DCM_debug_xmit_opts(Container ds, string f_name, int p_segs, Logical do_flush);
        /// <summary>
        /// file_name is converted to the system ANSI code page for the call, so characters that the
        /// code page cannot represent do not reach the native side unchanged.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_journal_by_name")]
        extern private static Logical DCM_journal_by_name(Container ds, string file_name, JournalOptions options, int p_segs);
        /// <summary>
        /// fp goes by ref, so the native side receives a pointer to the caller's File value rather
        /// than a copy.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_journal_by_ptr")]
        extern private static Logical DCM_journal_by_ptr(Container ds, ref File fp, JournalOptions options, int p_segs);
        // Allow journalling to null FILE pointer
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_journal_by_ptr")]
        extern private static Logical DCM_journal_by_ptr_null_file(Container ds, IntPtr fp, JournalOptions options, int p_segs);
        /// <summary>
        /// gn, val and mat are blittable arrays pinned and passed as pointers, and each mat entry
        /// is itself a pointer to a matrix buffer that must stay valid for the whole call. n_geom
        /// is the only count given. dragt uses default array marshaling, which is In only, so
        /// native changes reach it only if DraggingTransformation is blittable; res comes back
        /// through out.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static EvaluationType DCM_dynamic_evaluateg(Container ds, int n_geom,
            IntPtr[] gn,
            IntPtr[] mat,
            double[] val,
            DraggingTransformation[] dragt,
            out DraggingResult res, DraggingOption opt, SolvingMode mode);
        /// <summary>
        /// Same arguments as DCM_dynamic_evaluateg with a leading count and array of active nodes,
        /// so the native side can limit the work to those nodes' partitions.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static EvaluationType DCM_dynamic_evaluate_partitionsg(Container ds, 
            int n_active, IntPtr[] active_nodes,
            int n_geom, IntPtr[] gn,
            IntPtr[] mat,
            double[] val,
            DraggingTransformation[] dragt,
            out DraggingResult res, DraggingOption opt, SolvingMode mode);
        /// <summary>
        /// vi is out, so the native side writes the whole struct and any prior contents of the
        /// caller's variable are ignored.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_get_version(Container ds, out VersionInfo vi);
        /// <summary>
        /// The status imports split by return type: g, v and p nodes report GNodeStatus, while d, r
        /// and e nodes report DNodeStatus, so a result from one group must not be read as the other
        /// enum.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static GNodeStatus DCM_status_g(Container ds, IntPtr gn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static DNodeStatus DCM_status_d(Container ds, IntPtr dn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static DNodeStatus DCM_status_r(Container ds, IntPtr rn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static GNodeStatus DCM_status_v(Container ds, IntPtr vn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static DNodeStatus DCM_status_e(Container ds, IntPtr en);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static GNodeStatus DCM_status_p(Container ds, IntPtr pn);
        /// <summary>
        /// Takes a geometry node handle and reports an UnderdefinedGStatus; the next import gives
        /// the degrees of freedom in detail.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static UnderdefinedGStatus DCM_underdefined_status(Container ds, IntPtr gn);
        /// <summary>
        /// n_rot, n_trans, both logicals and both info types come back through out; extra_info and
        /// extra_info2 are pinned double arrays written in place, and the managed side never checks
        /// how many doubles the native side writes, so the caller must allocate them large enough.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static DOFResultStatus DCM_underdefined_dof(Container ds, IntPtr gn,
            out int n_rot, out int n_trans, out Logical internal1, out Logical internal2, 
            out DOFInfoType info_type, double[] extra_info,
            out DOFInfoType info2_type, double[] extra_info2);
        /// <summary>
        /// Bound to the native symbol with the 2 suffix; mat is filled in place through a pinned
        /// pointer, and the radius scale, its minimum and two further scales come back through out.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_enquire_transform2")]
        extern private static TransformStatus DCM_enquire_transform(Container ds, IntPtr gn,
            double[] mat, out double r_scale, out double min_r_scale, out double scale1, out double scale2);
        /// <summary>
        /// Same signature as DCM_enquire_transform, bound to the from-initial native symbol, so it
        /// reports the transform measured from the initial position rather than the current one.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_enquire_transform_from_initial2")]
        extern private static TransformStatus DCM_enquire_transform_from_initial(Container ds, IntPtr gn,
            double[] mat, out double r_scale, out double min_r_scale, out double scale1, out double scale2);
        /// <summary>
        /// Returns the value as a plain double with no status, so there is no way to tell a failure
        /// from a real value through this import alone.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static double DCM_value(Container ds, IntPtr vn);
        /// <summary>
        /// loc is a pinned double array that receives the help point for the pair of geometry and
        /// dimension handles.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_help_point(Container ds, IntPtr gn, IntPtr dn,
            double[] loc);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static double DCM_help_parameter(Container ds, IntPtr gn, IntPtr dn);
        /// <summary>
        /// t is a pinned double array filled in place; the Logical result reports whether the
        /// values were produced.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Logical DCM_help_parameters(Container ds, IntPtr dn, 
            double[] t);
        /// <summary>
        /// Like DCM_help_point but with two geometry handles, for an equal-distance dimension; loc
        /// is filled in place.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_equal_distance_help_point(Container ds, IntPtr gnthis, IntPtr gnother, 
            IntPtr dn, double[] loc);
        /// <summary>
        /// The single parameter comes back through out, with a Logical result for success, unlike
        /// DCM_help_parameter, which returns the double directly.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Logical DCM_equal_distance_help_parameter(Container ds, 
            IntPtr gnthis, IntPtr gnother, IntPtr dn, out double t);
        /// <summary>
        /// Three counts come back through out parameters; the ConstraintBalanceResult says whether
        /// they can be used.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static ConstraintBalanceResult DCM_constraint_balance(Container ds, out int d_of_f, out int constraints, out int rigid_body);
        /// <summary>
        /// Whole-container form; the six per-node forms below each take one handle of the matching
        /// node kind.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static EvaluationType DCM_last_evaluation_type(Container ds);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static EvaluationType DCM_last_evaluation_type_g(Container ds, IntPtr gn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static EvaluationType DCM_last_evaluation_type_d(Container ds, IntPtr dn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static EvaluationType DCM_last_evaluation_type_r(Container ds, IntPtr rn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static EvaluationType DCM_last_evaluation_type_v(Container ds, IntPtr vn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static EvaluationType DCM_last_evaluation_type_e(Container ds, IntPtr en);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static EvaluationType DCM_last_evaluation_type_p(Container ds, IntPtr gn);
        /// <summary>
        /// Both managed names bind the same native symbol: this one takes a single IntPtr for gn,
        /// so a caller can pass IntPtr.Zero or one handle, while the next passes an IntPtr array
        /// pinned as a pointer to its first element.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint="DCM_next_re_evaluate_type_mode")]
        extern private static EvaluationType DCM_next_re_evaluate_type_mode1(Container ds, int ng, IntPtr gn, SolvingMode mode);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint="DCM_next_re_evaluate_type_mode")]
        extern private static EvaluationType DCM_next_re_evaluate_type_mode2(Container ds, int ng, IntPtr[] gn, SolvingMode mode);
        /// <summary>
        /// Asks about the whole container with no node argument and returns an EvaluatedOutcome.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static EvaluatedOutcome DCM_is_evaluated(Container ds);
        /// <summary>
        /// The measured value comes back through out, and the MeasuredStatus result says whether it
        /// is valid.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static MeasuredStatus DCM_measured_value(Container ds, IntPtr dn, out double value);
        /// <summary>
        /// Returns the offset distance directly and the side through out, so both parts come from a
        /// single native call.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static double DCM_query_offset_distance(Container ds, IntPtr gn, out OffsetSide os);
        /// <summary>
        /// mat is a pinned double array filled in place; the TransformStatus result tells whether
        /// its contents are usable.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static TransformStatus DCM_query_copy_transform(Container ds, IntPtr gn,
            double[] mat);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static double DCM_pattern_value(Container ds, IntPtr gn);
        /// <summary>
        /// Two-way pattern counterpart of DCM_pattern_value, returning both values through out
        /// parameters instead of a single result.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_pattern_2d_value(Container ds, IntPtr gn, out double v1, out double v2);
        /// <summary>
        /// The angle comes back through out, with a Logical result for success.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Logical DCM_enquire_winding_angle(Container ds, IntPtr dn, out double value);
        /// <summary>
        /// check_between_rigid is a Logical flag, and res_linear and size are passed by value
        /// alongside it to the native check.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static SatisfiedStatus DCM_model_satisfied(Container ds, 
            Logical check_between_rigid, double res_linear, double size);
        /// <summary>
        /// The per-node checks take the same resolution and size as the whole-model check, plus the
        /// handle of one d, r or e node.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static SatisfiedStatus DCM_d_satisfied(Container ds, IntPtr dn, double res_linear, double size);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static SatisfiedStatus DCM_r_satisfied(Container ds, IntPtr rn, double res_linear, double size);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static SatisfiedStatus DCM_e_satisfied(Container ds, IntPtr en, double res_linear, double size);
        /// <summary>
        /// The degree of singularity comes back through out; the DosStatus result says whether it
        /// is valid.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static DosStatus DCM_degree_of_singularity(Container ds, out int dos);
        /// <summary>
        /// Argument order differs from most imports: the out count and array size come before the
        /// container. Because cdecl binds arguments by position, reordering them here would pass
        /// wrong values without any error. array_size must not exceed the lengths of dna and app.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static DosStatus DCM_list_singular_d_nodes(out int nd, int array_size, Container ds,
            IntPtr[] dna, 
            IntPtr[] app);
        /// <summary>
        /// Same argument order as the d-node form, with r-node handle and application arrays.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static DosStatus DCM_list_singular_r_nodes(out int nr, int array_size, Container ds, 
            IntPtr[] rna,
            IntPtr[] app);
        /// <summary>
        /// Same argument order as the d-node form, with e-node handle and application arrays.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static DosStatus DCM_list_singular_e_nodes(out int ne, int array_size, Container ds, 
            IntPtr[] ena,
            IntPtr[] app);
        /// <summary>
        /// af goes by ref, so the native side reads the callback struct through a pointer during
        /// this call; the instance field holding it outlives the call.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Logical DCM_register_frustum_functions(Container ds, ref InternalFrustumDelegates af);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Logical DCM_register_maths_frustum_functions(Container ds, ref InternalMathsFrustumDelegates af);
        /// <summary>
        /// ptr is passed through as an opaque IntPtr, and the returned IntPtr is the handle that
        /// later imports take as gn.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_g(Container ds, IntPtr ptr);
        /// <summary>
        /// Adds an offset geometry tied to the existing parent_gn, so the parent must already have
        /// been added.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_offset_g(Container ds, IntPtr off_g, IntPtr parent_gn);
        /// <summary>
        /// Adds a copy geometry tied to the existing parent_gn, in the same way as the offset form
        /// above.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_copy_g(Container ds, IntPtr copy_g, IntPtr parent_gn);
        /// <summary>
        /// r nodes attach to a single geometry handle, unlike the d-node creators below.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_r(Container ds, IntPtr uid, IntPtr gn);
        /// <summary>
        /// The d-node creators differ only in what they link: two geometry handles here, a geometry
        /// and a variable in DCM_add_dv, three in DCM_add_d3, four in DCM_add_d4 and two p nodes in
        /// DCM_add_dp; each returns the new handle.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_d(Container ds, IntPtr uid, IntPtr gn1, IntPtr gn2);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_dv(Container ds, IntPtr uid, IntPtr gn, IntPtr vn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_d3(Container ds, IntPtr uid, IntPtr gn1, IntPtr gn2, IntPtr midg);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_d4(Container ds, IntPtr uid, IntPtr gn1, IntPtr gn2, IntPtr gn3, IntPtr gn4);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_dp(Container ds, IntPtr uid, IntPtr pn1, IntPtr pn2);
        /// <summary>
        /// Takes a geometry handle; DCM_fix_p below takes a p-node handle, and neither reports a
        /// status.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_fix(Container ds, IntPtr gn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_fix_p(Container ds, IntPtr pn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_freeze(Container ds, IntPtr pn);
        /// <summary>
        /// The one-way pattern form links a single pattern node; DCM_add_pattern_2d takes two.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_pattern(Container ds, IntPtr ag, IntPtr gnpat);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_pattern_2d(Container ds, IntPtr ag, IntPtr gnpat1, IntPtr gnpat2);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_relative_transform(Container ds, IntPtr ag);
        /// <summary>
        /// The Logical result reports whether gn could be moved into the set node setgn.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Logical DCM_move_to_set(Container ds, IntPtr gn, IntPtr setgn);
        /// <summary>
        /// Takes a geometry and a dimension handle with an application pointer; the next import
        /// picks the end of the constraint through ConstraintEnd instead of naming a geometry.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_parameter_node(Container ds, IntPtr ap, IntPtr gn, IntPtr dn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_parameter_node_at_end(Container ds, IntPtr ap, IntPtr dn, ConstraintEnd end);
        
        /// <summary>
        /// Each erase import returns void, so there is no status to confirm that the node was
        /// removed.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DCM_erase_g(Container ds, IntPtr gn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DCM_erase_d(Container ds, IntPtr dn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DCM_erase_r(Container ds, IntPtr rn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DCM_erase_v(Container ds, IntPtr vn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DCM_erase_e(Container ds, IntPtr en);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DCM_erase_p(Container ds, IntPtr pn);
        /// <summary>
        /// Takes a single geometry handle and reports the outcome as a ParaExt value.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern ParaExt DCM_update_extensions(Container ds, IntPtr gn);
        /// <summary>
        /// label is marshaled as an ANSI null-terminated copy that exists only for the duration of
        /// the call, so the native side must copy the text if it keeps it; the same holds for the
        /// other five label imports.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DCM_set_g_label(Container ds, IntPtr gn, String label);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DCM_set_d_label(Container ds, IntPtr dn, String label);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DCM_set_r_label(Container ds, IntPtr rn, String label);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DCM_set_v_label(Container ds, IntPtr vn, String label);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DCM_set_e_label(Container ds, IntPtr en, String label);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void DCM_set_p_label(Container ds, IntPtr pn, String label);
        /// <summary>
        /// ng comes before the container. gna and app are IntPtr arrays, blittable, so they are
        /// pinned and filled in place; only pointers cross the boundary, so ng must not exceed
        /// either array's length.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_list_g_nodes(int ng, Container ds,
            IntPtr[] gna, 
            IntPtr[] app);
        /// <summary>
        /// Three output arrays here, with vna receiving variable handles beside the dimension
        /// handles, all sized by the single nd.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_list_d_nodes(int nd, Container ds,
            IntPtr[] dna,
            IntPtr[] vna, 
            IntPtr[] app);
        /// <summary>
        /// Same three-array shape as the d-node listing, for r nodes.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_list_r_nodes(int nr, Container ds, 
            IntPtr[] rna,
            IntPtr[] vna,
            IntPtr[] app);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_list_e_nodes(int ne, Container ds,
            IntPtr[] ena, 
            IntPtr[] app);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_list_v_nodes(int nv, Container ds,
            IntPtr[] vna,
            IntPtr[] app);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_list_p_nodes(int np, Container ds,
            IntPtr[] pna,
            IntPtr[] app);
        /// <summary>
        /// The get-of queries take the container, the source handle, a count and two arrays filled
        /// in place; the count must not exceed either array's length.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_g_of_g(Container ds, IntPtr gn, int ng,
            IntPtr[] gna,
            IntPtr[] aga);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_d_of_g(Container ds, IntPtr gn, int nd,
            IntPtr[] dna, 
            IntPtr[] ada);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_r_of_g(Container ds, IntPtr gn, int nr, 
            IntPtr[] rna,
            IntPtr[] ara);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_e_of_g(Container ds, IntPtr gn, int ne,
            IntPtr[] ena,
            IntPtr[] aea);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_p_of_g(Container ds, IntPtr gn, int np, 
            IntPtr[] pna,
            IntPtr[] apa);
        /// <summary>
        /// Unlike its neighbours this query takes no count, so nothing tells the native side how
        /// much room set and sg hold; the caller must size them beforehand.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_s_of_g(Container ds, IntPtr gn,
            IntPtr[] set,
            IntPtr[] sg);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_g_of_d(Container ds, IntPtr dn, int ng, 
            IntPtr[] gna,
            IntPtr[] aga);
        /// <summary>
        /// No count here either; vn and av are passed as pointers and their size must be settled by
        /// the caller.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_v_of_d(Container ds, IntPtr dn, 
            IntPtr[] vn, 
            IntPtr[] av);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_p_of_d(Container ds, IntPtr dn, int np, 
            IntPtr[] pna,
            IntPtr[] apa);
        /// <summary>
        /// No count; gn and ag are pinned pointers whose size the caller must settle.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_g_of_r(Container ds, IntPtr rn,
            IntPtr[] gn,
            IntPtr[] ag);
        /// <summary>
        /// No count; vn and av are pinned pointers whose size the caller must settle.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_v_of_r(Container ds, IntPtr rn,
            IntPtr[] vn,
            IntPtr[] av);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_g_of_e(Container ds, IntPtr en, int ng, 
            IntPtr[] gna,
            IntPtr[] aga);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_v_of_e(Container ds, IntPtr en, int nv,
            IntPtr[] vna,
            IntPtr[] ava);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_p_of_e(Container ds, IntPtr en, int np, 
            IntPtr[] pna, 
            IntPtr[] apa);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_d_of_v(Container ds, IntPtr vn, int nd,
            IntPtr[] dna,
            IntPtr[] ada);
        /// <summary>
        /// No count; rn and ad are pinned pointers whose size the caller must settle.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_r_of_v(Container ds, IntPtr vn,
            IntPtr[] rn,
            IntPtr[] ad);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_e_of_v(Container ds, IntPtr vn, int ne, 
            IntPtr[] ena,
            IntPtr[] aea);
        /// <summary>
        /// No count; gn and ag are pinned pointers whose size the caller must settle.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_g_of_p(Container ds, IntPtr pn,
            IntPtr[] gn,
            IntPtr[] ag);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_d_of_p(Container ds, IntPtr pn, int nd,
            IntPtr[] dna,
            IntPtr[] ada);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int DCM_get_e_of_p(Container ds, IntPtr pn, int ne,
            IntPtr[] ena,
            IntPtr[] aea);
        /// <summary>
        /// Taking gnarray as a single IntPtr lets a caller pass IntPtr.Zero with ng of zero; the
        /// next import binds the same native symbol with an IntPtr array.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_evaluate_mode")]
        extern private static EvaluationType DCM_evaluate_mode1(Container ds, int ng, IntPtr gnarray, SolvingMode mode);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint="DCM_evaluate_mode")]
        extern private static EvaluationType DCM_evaluate_mode2(Container ds, int ng,
            IntPtr[] gnarray, SolvingMode mode);
        /// <summary>
        /// The active-node array and its count come first, then the geometry array and its count;
        /// each count must not exceed its array's length.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static EvaluationType DCM_evaluate_partitions(Container ds, int n_active,
            IntPtr[] active_nodes,
            int ng,
            IntPtr[] gn, SolvingMode mode);
        /// <summary>
        /// Both managed overloads share this name and bind the same native symbol: this one takes a
        /// single IntPtr, the next an IntPtr array.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint="DCM_re_evaluate_mode")]
        extern private static EvaluationType DCM_re_evaluate_mode(Container ds, int ng, IntPtr gnarray, Logical status, SolvingMode mode);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint="DCM_re_evaluate_mode")]
        extern private static EvaluationType DCM_re_evaluate_mode(Container ds, int ng, 
            IntPtr[] gnarray, Logical status, SolvingMode mode);
        /// <summary>
        /// Partition form of the re-evaluation with the same status flag and solving mode; both
        /// counts must match their arrays.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static EvaluationType DCM_re_evaluate_partitions(Container ds, int n_active, 
            IntPtr[] active_nodes, int ng,
            IntPtr[] gn, Logical status, SolvingMode mode);
        /// <summary>
        /// The two trailing IntPtr parameters let a caller pass IntPtr.Zero for both optional
        /// arrays; the two overloads below replace one or both with pinned double arrays.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static MAndEOutcome DCM_move_and_evaluate(Container ds, int n_geom,
            IntPtr[] gn,
            IntPtr[] mat,
            IntPtr a, IntPtr b, SolvingMode mode);
        /// <summary>
        /// Same native symbol with rad as a pinned double array and the second optional array still
        /// passed as IntPtr, usually IntPtr.Zero.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DCM_move_and_evaluate")]
        extern private static MAndEOutcome DCM_move_and_evaluate(Container ds, int n_geom,
            IntPtr[] gn,
            IntPtr[] mat,
            double[] rad,
            IntPtr b, SolvingMode mode);
        /// <summary>
        /// Same native symbol with both rad and rad_2 as pinned double arrays.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint="DCM_move_and_evaluate")]
        extern private static MAndEOutcome DCM_move_and_evaluate(Container ds, int n_geom,
            IntPtr[] gn,
            IntPtr[] mat,
            double[] rad,
            double[] rad_2, SolvingMode mode);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_undo_evaluation(Container ds, UndoMode um);
        /// <summary>
        /// Partition form of the undo, taking the active nodes and their count along with the
        /// UndoMode.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_undo_evaluation_partitions(Container ds, int n_active,
            IntPtr[] active_nodes, UndoMode um);
        /// <summary>
        /// The changed imports take one handle and a ChangedLongevity; they return nothing.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_changed_g(Container ds, IntPtr gn, ChangedLongevity longevity);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_changed_d(Container ds, IntPtr dn, ChangedLongevity longevity);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_changed_r(Container ds, IntPtr rn, ChangedLongevity longevity);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_changed_e(Container ds, IntPtr en, ChangedLongevity longevity);
        /// <summary>
        /// Whole-container reset; cancel_chirality is a Logical flag, while the per-node resets
        /// below take only a handle.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_reset(Container ds, Logical cancel_chirality);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_reset_g(Container ds, IntPtr gn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_reset_d(Container ds, IntPtr dn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_reset_r(Container ds, IntPtr rn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_reset_e(Container ds, IntPtr en);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_reset_v(Container ds, IntPtr vn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static void DCM_reset_p(Container ds, IntPtr pn);
        /// <summary>
        /// Takes one dimension handle and two geometry handles and returns a ChiralityStatus.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static ChiralityStatus DCM_change_chirality_ex(Container ds, IntPtr dn, IntPtr gn1, IntPtr gn2);
        /// <summary>
        /// task_manager is an opaque IntPtr and n an integer passed by value; the TaskOutcome
        /// result is returned directly.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static TaskOutcome DCM_run_single_task(Container ds, IntPtr task_manager, int n);
        /// <summary>
        /// The check imports take up to four geometry handles; check_dimension passes an
        /// application dimension pointer, while check_type passes a DType.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static CheckResult DCM_check_dimension(Container ds, IntPtr ad, IntPtr gn1, IntPtr gn2, IntPtr gn3, IntPtr gn4);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static CheckResult DCM_check_type(Container ds, DType dt, IntPtr gn1, IntPtr gn2, IntPtr gn3, IntPtr gn4);
        /// <summary>
        /// dir is a pinned double array passed as a pointer to its first element.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static CheckResult DCM_check_directed(Container ds, IntPtr gn1, IntPtr gn2,
            double[] dir);
        /// <summary>
        /// Same pattern as the conic creator: the handle is the result, the status comes back
        /// through out, and spline_data goes by ref.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_spline_g(Container ds, IntPtr ag, ref BSData spline_data, out BSStatus status);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static BSStatus DCM_update_spline(Container ds, IntPtr sgn, ref BSData spline_data);
        /// <summary>
        /// Same arguments as DCM_update_spline but bound to the replace symbol; both read
        /// spline_data through a pointer.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static BSStatus DCM_replace_spline(Container ds, IntPtr sgn, ref BSData spline_data);
        /// <summary>
        /// spline_data goes by ref so the caller can pre-fill fields the native side reads before
        /// it writes the answer.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static BSStatus DCM_enquire_spline(Container ds, IntPtr sgn, ref BSData spline_data);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static BSStatus DCM_transform_spline(Container ds, IntPtr sgn, 
            double[] mat);
        /// <summary>
        /// min and max are ref, not out, so the native side can read whatever the caller put in
        /// them before writing the limits back.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static BSStatus DCM_spline_parameter_limits(Container ds, IntPtr sgn, ref double min, ref double max);
        /// <summary>
        /// c_array receives results for t and n_der derivatives, with side selecting which side of
        /// a discontinuity to evaluate; its size is not checked on the managed side.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static BSStatus DCM_spline_evaluator(Container ds, IntPtr sgn, double t, int n_der, DiscontinuitySide side,
            double[] c_array);
        /// <summary>
        /// The count comes back through out while the values are written into the pinned discons
        /// array, which must already be large enough.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static BSStatus DCM_spline_discontinuities(Container ds, IntPtr sgn, int nth_der, out int n_discons,
            double[] discons);
        /// <summary>
        /// Plain variable node from an application pointer; the next two forms also attach the new
        /// variable to a d node or an r node.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_v(Container ds, IntPtr av);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_vd(Container ds, IntPtr av, IntPtr dn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_vr(Container ds, IntPtr av, IntPtr rn);
        /// <summary>
        /// The equation creators take either an application pointer, a constant c, or both.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_e(Container ds, IntPtr ae);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_e_value(Container ds, double c);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static IntPtr DCM_add_e_pointer_value(Container ds, IntPtr ae, double c);
        /// <summary>
        /// The two ways to add a variable to an equation differ in the coefficient: ac is an opaque
        /// pointer here, cf a double in DCM_add_v_to_e_value; each returns a Logical.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Logical DCM_add_v_to_e(Container ds, IntPtr ac, IntPtr en, IntPtr vn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Logical DCM_add_v_to_e_value(Container ds, double cf, IntPtr en, IntPtr vn);
        /// <summary>
        /// Geometry and p nodes join an equation through the same pointer-coefficient shape as
        /// DCM_add_v_to_e.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Logical DCM_add_g_to_e(Container ds, IntPtr ac, IntPtr en, IntPtr gn);
        [DllImport(dllname, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        extern private static Logical DCM_add_p_to_e(Container ds, IntPtr ac, IntPtr en, IntPtr pn);

        #endregion
    }
}
// end suppression of doc warnings.
#pragma warning restore 1591
