/*
 * Declares the entry points of a native constraint-solving library and the instance state that
 * ties one DCM2 object to one native dimension system. Each import resolves through the dllname
 * constant, uses the Cdecl convention and marshals strings as ANSI. A Container returned by
 * DCM_dimension_system1 or DCM_dimension_system2 is kept in ds and passed to almost every later
 * call, and DCM_delete_dimension_system ends its use, so creation must come first and deletion
 * last. Nodes are plain nint values: add calls return them, and status, query, evaluate, reset and
 * erase calls take them back. The remaining fields hold the callback tables and journal targets
 * that belong to the same instance.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.InteropServices;
using System.IO;

using Microsoft.Win32;

namespace DraveVia {
  public partial class DCM2 : IDisposable, ILoggableProduct  {

    /// <summary>
    /// Must be a const because attribute arguments have to be compile-time constants, and every
    /// DllImport in this class refers to it, so changing it redirects all imports at once. The
    /// loader resolves the name on the first call to any import, so a missing library surfaces as
    /// DllNotFoundException at that call, not when the class is loaded. It is internal so other
    /// types in the assembly can name the same library.
    /// </summary>
    internal const string dllname = "raltario2d69.dll";

    /// <summary>
    /// Performs constraint autodimensioning using default options.
    /// </summary>
    /// <remarks>
    /// See the autodimension chapter in DCM manual for more information.
    /// </remarks>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_autodimension", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.AutodimStatus DCM_autodimension(Container ds);

    /// <summary>
    /// Perform constraint autodimensioning, with options.
    /// </summary>
    /// <remarks>
    /// See the autodimension chapter in DCM manual for more information.
    /// </remarks>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_autodimension2", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.AutodimStatus DCM_autodimension2(Container ds, ref DCM2.AutodimOptions opts);

    /// <summary>
    /// Adds mask for autodimensioning process.
    /// </summary>
    /// <remarks>
    /// See the autodimension chapter in DCM manual for more information.
    /// </remarks>
    /// <params>
    /// <param name="ds">Dimension system to operate on.</param>
    /// <param name="g1t">Type of the first entity to add masks for.</param>
    /// <param name="g2t">Type of the second entity to add masks for.</param>
    /// <param name="dt">Dimension type to add mask for.</param>
    /// <param name="mo">Mask option to set.</param>
    /// <param name="n_gnodes">The length of the arrays g_array and g_array2.  If 0, all objects of the required type, as specified by g1t
    /// and g2t, are included in the mask.</param>
    /// <param name="g_array">The first entity in the combination.</param>
    /// <param name="g_array2">The second entity in the combination.  Must have the same length as g_array.
    /// If g1t and g2t are the same, then all arr1[i]-arr2[j] combinations, where i != j, are included in the mask
    /// (arr1[i]-arr2[i] pairs are not included); therefore 'symmetrical' combinations are not duplicated.</param>
    /// <param name="dir">Only required for directed 2 entity dimensions.</param>
    /// <param name="gdir">Only required for rigid body motion (1 entity mask).</param>
    /// </params>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_autodimension_mask", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_add_autodimension_mask(Container ds, DCM2.AutodimGType g1t, DCM2.AutodimGType g2t, DCM2.AutodimDType dt, DCM2.AutodimMaskOption mo, int n_gnodes, nint[] g_array, nint[] g_array2, double[] dir, nint gdir);

    /// <summary>
    /// Each array is paired with the int that follows it, and the native side reads that many
    /// elements from the array's address, so a count must never exceed its array's length. A null
    /// array marshals as a null pointer and is normally paired with a count of zero. tol_lin and
    /// tol_ang are separate linear and angular tolerances.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_autoconstrain", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.AutoconResult DCM_autoconstrain(Container ds, double tol_lin, double tol_ang, DCM2.AutoconMask mask, nint[] g_from, int n_from, nint[] g_region, int n_region, nint[] g_preferred, int n_preferred, nint[] g_sym_axes, int n_sym_axes, nint[] g_ed_from, int n_ed_from, nint[] g_ed_to, int n_ed_to);

    /// <summary>
    /// The same operation driven by one options struct. Because it is passed by ref, the native
    /// side receives its address and whatever it writes into the struct is visible to the caller
    /// after the call returns.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_autoconstrain2", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.AutoconResult DCM_autoconstrain2(Container ds, ref DCM2.AutoconOptions opts);

    /// <summary>
    /// Sets the behaviour version of a dimension system.
    /// </summary>
    /// <remarks>
    /// See the behaviour versioning chapter in the manual for more information.
    /// </remarks>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_set_behaviour_version", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.BehaviourVersionResult DCM_set_behaviour_version(Container ds, DCM2.VersionInfo version_info);

    /// <summary>
    /// Returns the behaviour version in use for a dimension system.
    /// </summary>
    /// <remarks>
    /// See the behaviour versioning chapter in the manual for more information.
    /// </remarks>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_behaviour_version", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.BehaviourVersionResult DCM_get_behaviour_version(Container ds, ref DCM2.VersionInfo version_info);

    /// <summary>
    /// Returns the behaviour versions available in this release of DCM.
    /// </summary>
    /// <remarks>
    /// To retrieve the number of versions currently available, pass n = 0 and array = NULL and the routine returns the number of available versions.
    /// Note: To retrieve all versions, the passed array must be of sufficient length.
    /// Pass n = 0, array = NULL and n_returned = &amp;n_to_return to get the number of available versions available.
    /// This number can then be used to allocate an appropriate array of DCM_version_info_t structs and pass as 'array' in a subsequent call.
    /// If array is insufficient to hold all versions, no error will be triggered. Instead, n versions are returned.
    /// </remarks>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_all_behaviour_versions", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_all_behaviour_versions(Container ds, int length, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] DCM2.VersionInfo[] version_info);

    /// <summary>
    /// The new node comes back as the return value and the outcome as the out status, so the handle
    /// is only meaningful when the status reports success. The ConicData struct is passed by ref,
    /// so its address is what the native side reads.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_conic_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_conic_g(Container ds, nint uid, ref DCM2.ConicData conic_data, out DCM2.ConicStatus status);

    /// <summary>
    /// cgn is a node returned by DCM_add_conic_g on the same ds; the struct passed here replaces
    /// that conic's data.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_update_conic", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.ConicStatus DCM_update_conic(Container ds, nint cgn, ref DCM2.ConicData conic_data);

    /// <summary>
    /// Same shape as DCM_update_conic, but the ref struct is used in the other direction: the
    /// native side fills it with the conic's current data.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_enquire_conic", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.ConicStatus DCM_enquire_conic(Container ds, nint cgn, ref DCM2.ConicData conic_data);

    /// <summary>
    /// No length travels with mat; the array is passed as a pointer to its first element, so it
    /// must be at least as long as the transform the native side reads.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_transform_conic", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.ConicStatus DCM_transform_conic(Container ds, nint cgn, double[] mat);

    /// <summary>
    /// c_array is a caller-allocated output buffer whose needed size grows with n_der, the number
    /// of derivatives requested at parameter t; a buffer that is too short is overrun, since no
    /// length is passed.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_conic_evaluator", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.ConicStatus DCM_conic_evaluator(Container ds, nint cgn, double t, int n_der, double[] c_array);

    /// <summary>
    /// One of the two ways to obtain the Container that ds holds; ap is passed through unchanged as
    /// a pointer-sized value.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_dimension_system1", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern Container DCM_dimension_system1(nint ap);

    /// <summary>
    /// Creates the dimension system from a linear resolution and a size instead of a pointer,
    /// returning the same kind of Container as DCM_dimension_system1.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_dimension_system2", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern Container DCM_dimension_system2(double res_linear, double size);

    /// <summary>
    /// Removes all traces of a dimension system.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_delete_dimension_system", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_delete_dimension_system(Container ds);

    /// <summary>
    /// Sets an option.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_set_option", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_set_option(Container ds, DCM2.Option opt);

    /// <summary>
    /// Sets an option using 'arbitrary' parameters, some of which may be new.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_set_option2", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.SetOptionReturn DCM_set_option2(Container ds, int key, int val);

    /// <summary>
    /// Gets the current value of an option using 'arbitrary' parameters, some of which may be new.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_option_state", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.SetOptionReturn DCM_option_state(Container ds, int key, out int val);

    /// <summary>
    /// Shares its key and out-parameter shape with DCM_option_state but reports the default value
    /// for key; val is only worth reading when the returned SetOptionReturn says the key was
    /// handled.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_option_default", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.SetOptionReturn DCM_option_default(Container ds, int key, out int val);

    /// <summary>
    /// License checking function.
    /// </summary>
    /// <remarks>
    /// The argument is no longer used.
    /// </remarks>
    [DllImport(DCM2.dllname, EntryPoint = "DCM2_license", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM2_license(nint app_fun);

    /// <summary>
    /// Unlike most imports these pointer-change functions are internal, so other types in the
    /// assembly can call them directly. This one rebinds the g node DCMPtr to the application value
    /// AppPtr.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_change_g_pointer", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ChangeGPtr(Container ds, nint DCMPtr, nint AppPtr);

    /// <summary>
    /// Counterpart of ChangeGPtr for d nodes; the arguments are the node and the new application
    /// value, in that order.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_change_d_pointer", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ChangeDPtr(Container ds, nint DCMPtr, nint AppPtr);

    /// <summary>
    /// Counterpart of ChangeGPtr for r nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_change_r_pointer", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ChangeRPtr(Container ds, nint DCMPtr, nint AppPtr);

    /// <summary>
    /// Counterpart of ChangeGPtr for v nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_change_v_pointer", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ChangeVPtr(Container ds, nint DCMPtr, nint AppPtr);

    /// <summary>
    /// Counterpart of ChangeGPtr for e nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_change_e_pointer", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ChangeEPtr(Container ds, nint DCMPtr, nint AppPtr);

    /// <summary>
    /// Counterpart of ChangeGPtr for p nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_change_p_pointer", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void ChangePPtr(Container ds, nint DCMPtr, nint AppPtr);

    /// <summary>
    /// Takes only the handle; the opts variant below adds a file name, a segment count and a flush
    /// flag.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_debug_xmit", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_debug_xmit(Container ds);

    /// <summary>
    /// The managed name drops the 2 that the entry point carries. f_name is marshaled as an ANSI
    /// char pointer because of CharSet.Ansi, so characters outside the current ANSI code page may
    /// not survive.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_debug_xmit_opts2", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_debug_xmit_opts(Container ds, string f_name, int p_segs, DCM2.Logical do_flush);

    /// <summary>
    /// Journals to a file named by an ANSI string; compare the two DCM_journal_by_ptr imports,
    /// which take an already open file instead.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_journal_by_name", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_journal_by_name(Container ds, string file_name, JournalOptions options, int p_segs);

    /// <summary>
    /// Passing the File by ref hands the native side its address, so the managed instance must stay
    /// valid for as long as journaling writes to it; cachedJournalFile keeps one on the instance.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_journal_by_ptr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_journal_by_ptr(Container ds, ref DCM2.File fp, JournalOptions options, int p_segs);

    /// <summary>
    /// Binds the same entry point as DCM_journal_by_ptr but takes the file as a raw nint, which
    /// lets a caller pass nint.Zero or an unmanaged pointer where the ref File overload would need
    /// an instance.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_journal_by_ptr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_journal_by_ptr_null_file(Container ds, nint fp, JournalOptions options, int p_segs);

    /// <summary>
    /// n_geom gives the element count for gn and, as they are sent, for mat, val and dragt; the
    /// native side reads that many entries from each array's address. The overall outcome is split
    /// between the returned EvaluationType and the out DraggingResult.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_dynamic_evaluateg", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_dynamic_evaluateg(Container ds, int n_geom, nint[] gn, nint[] mat, double[] val, DCM2.DraggingTransformation[] dragt, out DCM2.DraggingResult res, DraggingOption opt, DCM2.SolvingMode mode);

    /// <summary>
    /// Adds the leading n_active and active_nodes pair to DCM_dynamic_evaluateg, limiting the drag
    /// to the listed partitions; the two counts are independent and each must match its own array.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_dynamic_evaluate_partitionsg", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_dynamic_evaluate_partitionsg(Container ds, int n_active, nint[] active_nodes, int n_geom, nint[] gn, nint[] mat, double[] val, DCM2.DraggingTransformation[] dragt, out DCM2.DraggingResult res, DraggingOption opt, DCM2.SolvingMode mode);

    /// <summary>
    /// Fills a VersionInfo through an out parameter, so the caller's struct is overwritten whatever
    /// it held before.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_version", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_get_version(Container ds, out DCM2.VersionInfo vi);

    /// <summary>
    /// Status queries split by node family: the g, v and p variants return GNodeStatus while the d,
    /// r and e variants return DNodeStatus, so results from the two groups are different enum
    /// types.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_status_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.GNodeStatus DCM_status_g(Container ds, nint gn);

    /// <summary>
    /// Returns DNodeStatus, the same type as the r and e variants.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_status_d", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.DNodeStatus DCM_status_d(Container ds, nint dn);

    /// <summary>
    /// The r variant also returns DNodeStatus, not a type of its own.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_status_r", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.DNodeStatus DCM_status_r(Container ds, nint rn);

    /// <summary>
    /// The v variant returns GNodeStatus, matching the g and p queries.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_status_v", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.GNodeStatus DCM_status_v(Container ds, nint vn);

    /// <summary>
    /// Returns DNodeStatus like the d and r queries.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_status_e", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.DNodeStatus DCM_status_e(Container ds, nint en);

    /// <summary>
    /// Returns GNodeStatus like the g and v queries.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_status_p", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.GNodeStatus DCM_status_p(Container ds, nint pn);

    /// <summary>
    /// Asks about one g node; compare DCM_underdefined_dof, which returns counts and extra data for
    /// the same kind of node.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_underdefined_status", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.UnderdefinedGStatus DCM_underdefined_status(Container ds, nint gn);

    /// <summary>
    /// Rotational and translational counts, two Logical flags and two info types come back through
    /// out parameters, while extra_info and extra_info2 are caller-allocated buffers the native
    /// side writes into; no length is passed for either buffer, so each must be large enough for
    /// the data its info type describes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_underdefined_dof", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.DOFResultStatus DCM_underdefined_dof(Container ds, nint gn, out int n_rot, out int n_trans, out DCM2.Logical internal1, out DCM2.Logical internal2, out DCM2.DOFInfoType info_type, double[] extra_info, out DCM2.DOFInfoType info2_type, double[] extra_info2);

    /// <summary>
    /// mat receives the transform and the three out doubles the scale values; the return status
    /// says whether they are meaningful.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_enquire_transform", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.TransformStatus DCM_enquire_transform(Container ds, nint gn, double[] mat, out double r_scale, out double min_r_scale, out double scale);

    /// <summary>
    /// Identical signature to DCM_enquire_transform, so swapping the two compiles silently; this
    /// one measures from the initial position.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_enquire_transform_from_initial", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.TransformStatus DCM_enquire_transform_from_initial(Container ds, nint gn, double[] mat, out double r_scale, out double min_r_scale, out double scale);

    /// <summary>
    /// Returns the value as a bare double with no status channel, so a failure cannot be told apart
    /// from a real result here.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_value", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern double DCM_value(Container ds, nint vn);

    /// <summary>
    /// loc is filled with a location for g node gn with respect to d node dn; as with other output
    /// arrays, its length is not passed.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_help_point", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_help_point(Container ds, nint gn, nint dn, double[] loc);

    /// <summary>
    /// Scalar form of the help point query, returning a parameter value instead of writing
    /// coordinates.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_help_parameter", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern double DCM_help_parameter(Container ds, nint gn, nint dn);

    /// <summary>
    /// Fills t for d node dn and reports success through the Logical; t must be sized for every
    /// value the native side writes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_help_parameters", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_help_parameters(Container ds, nint dn, double[] t);

    /// <summary>
    /// Takes two g nodes, this and other, plus the d node, so the result depends on which side is
    /// passed first.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_equal_distance_help_point", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_equal_distance_help_point(Container ds, nint gnthis, nint gnother, nint dn, double[] loc);

    /// <summary>
    /// Returns success as a Logical and the parameter through out t, unlike DCM_help_parameter,
    /// which returns its value directly.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_equal_distance_help_parameter", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_equal_distance_help_parameter(Container ds, nint gnthis, nint gnother, nint dn, out double t);

    /// <summary>
    /// The three counts come back through out parameters and the ConstraintBalanceResult says
    /// whether they were computed.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_constraint_balance", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.ConstraintBalanceResult DCM_constraint_balance(Container ds, out int d_of_f, out int constraints, out int rigid_body);

    /// <summary>
    /// Reports the evaluation type of the whole system; the suffixed variants below ask the same
    /// for a single node.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_last_evaluation_type", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_last_evaluation_type(Container ds);

    /// <summary>
    /// Per-node form for g nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_last_evaluation_type_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_last_evaluation_type_g(Container ds, nint gn);

    /// <summary>
    /// Per-node form for d nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_last_evaluation_type_d", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_last_evaluation_type_d(Container ds, nint dn);

    /// <summary>
    /// Per-node form for r nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_last_evaluation_type_r", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_last_evaluation_type_r(Container ds, nint rn);

    /// <summary>
    /// Per-node form for v nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_last_evaluation_type_v", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_last_evaluation_type_v(Container ds, nint vn);

    /// <summary>
    /// Per-node form for e nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_last_evaluation_type_e", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_last_evaluation_type_e(Container ds, nint en);

    /// <summary>
    /// Per-node form for p nodes, although the parameter is named gn.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_last_evaluation_type_p", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_last_evaluation_type_p(Container ds, nint gn);

    /// <summary>
    /// Both mode1 and mode2 bind the same entry point. Here gn is passed by value as a
    /// pointer-sized number, so the native side takes it as the address of the array: nint.Zero
    /// passes a null array, and a node handle given here would be read as an address rather than as
    /// a node.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_next_re_evaluate_type_mode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_next_re_evaluate_type_mode1(Container ds, int ng, nint gn, DCM2.SolvingMode mode);

    /// <summary>
    /// Array form of the call above; the array is passed as a pointer to its first element, and ng
    /// must not exceed its length.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_next_re_evaluate_type_mode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_next_re_evaluate_type_mode2(Container ds, int ng, nint[] gn, DCM2.SolvingMode mode);

    /// <summary>
    /// Takes only the handle and reports for the dimension system as a whole.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_is_evaluated", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluatedOutcome DCM_is_evaluated(Container ds);

    /// <summary>
    /// The value is written through out value and only holds a result when the returned
    /// MeasuredStatus reports one.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_measured_value", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.MeasuredStatus DCM_measured_value(Container ds, nint dn, out double value);

    /// <summary>
    /// Returns the distance directly and the side through out os.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_query_offset_distance", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern double DCM_query_offset_distance(Container ds, nint gn, out DCM2.OffsetSide os);

    /// <summary>
    /// mat is filled with the copy transform of gn, with no length passed, and the status tells
    /// whether it was written.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_query_copy_transform", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.TransformStatus DCM_query_copy_transform(Container ds, nint gn, double[] mat);

    /// <summary>
    /// Single-value form; DCM_pattern_2d_value returns two values for the same kind of node.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_pattern_value", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern double DCM_pattern_value(Container ds, nint gn);

    /// <summary>
    /// Returns its two values through out parameters v1 and v2.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_pattern_2d_value", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_pattern_2d_value(Container ds, nint gn, out double v1, out double v2);

    /// <summary>
    /// The angle arrives through out value; the Logical result reports whether it was set.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_enquire_winding_angle", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_enquire_winding_angle(Container ds, nint dn, out double value);

    /// <summary>
    /// Checks the whole model against the given res_linear and size, with check_between_rigid as an
    /// extra Logical switch; the per-node checks below take the same tolerance pair.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_model_satisfied", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.SatisfiedStatus DCM_model_satisfied(Container ds, DCM2.Logical check_between_rigid, double res_linear, double size);

    /// <summary>
    /// Checks one d node with the same tolerance pair as DCM_model_satisfied.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_d_satisfied", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.SatisfiedStatus DCM_d_satisfied(Container ds, nint dn, double res_linear, double size);

    /// <summary>
    /// Checks one r node.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_r_satisfied", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.SatisfiedStatus DCM_r_satisfied(Container ds, nint rn, double res_linear, double size);

    /// <summary>
    /// Checks one e node.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_e_satisfied", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.SatisfiedStatus DCM_e_satisfied(Container ds, nint en, double res_linear, double size);

    /// <summary>
    /// The degree comes back through out dos, and DosStatus says whether it is valid.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_degree_of_singularity", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.DosStatus DCM_degree_of_singularity(Container ds, out int dos);

    /// <summary>
    /// Unlike most imports the count comes first: nd receives the number of nodes and array_size
    /// tells the native side how many entries dna and app can hold, so both arrays need at least
    /// array_size elements.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_list_singular_d_nodes", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.DosStatus DCM_list_singular_d_nodes(out int nd, int array_size, Container ds, nint[] dna, nint[] app);

    /// <summary>
    /// Same layout as DCM_list_singular_d_nodes, for r nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_list_singular_r_nodes", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.DosStatus DCM_list_singular_r_nodes(out int nr, int array_size, Container ds, nint[] rna, nint[] app);

    /// <summary>
    /// Same layout as DCM_list_singular_d_nodes, for e nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_list_singular_e_nodes", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.DosStatus DCM_list_singular_e_nodes(out int ne, int array_size, Container ds, nint[] ena, nint[] app);

    /// <summary>
    /// The table is passed by ref, so its address is what the native side receives; a managed
    /// delegate handed to native code as a function pointer must stay reachable for as long as it
    /// may be called, which the instance fields below allow.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_register_frustum_functions", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_register_frustum_functions(Container ds, ref DCM2.InternalFrustumDelegates af);

    /// <summary>
    /// Second callback table, registered separately from the one above and held in its own field.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_register_maths_frustum_functions", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_register_maths_frustum_functions(Container ds, ref DCM2.InternalMathsFrustumDelegates af);

    /// <summary>
    /// Adds a g node for application pointer ptr and returns the new node handle.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_g(Container ds, nint ptr);

    /// <summary>
    /// Takes the parent node as well, so the parent must already have been added to this ds.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_offset_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_offset_g(Container ds, nint off_g, nint parent_gn);

    /// <summary>
    /// Like DCM_add_offset_g, the parent node must exist before the copy is added.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_copy_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_copy_g(Container ds, nint copy_g, nint parent_gn);

    /// <summary>
    /// Needs an existing g node gn; uid is the application value kept for the new node.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_r", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_r(Container ds, nint uid, nint gn);

    /// <summary>
    /// Joins two existing g nodes; the d3 and d4 variants take three and four.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_d", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_d(Container ds, nint uid, nint gn1, nint gn2);

    /// <summary>
    /// Joins a g node and a v node instead of two g nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_dv", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_dv(Container ds, nint uid, nint gn, nint vn);

    /// <summary>
    /// The extra midg argument is a third g node between the two ends.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_d3", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_d3(Container ds, nint uid, nint gn1, nint gn2, nint midg);

    /// <summary>
    /// Four-node form; the order of gn1 through gn4 is passed unchanged to the native side.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_d4", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_d4(Container ds, nint uid, nint gn1, nint gn2, nint gn3, nint gn4);

    /// <summary>
    /// Joins two p nodes instead of g nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_dp", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_dp(Container ds, nint uid, nint pn1, nint pn2);

    /// <summary>
    /// Takes only a g node and returns nothing, so no failure is reported here.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_fix", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_fix(Container ds, nint gn);

    /// <summary>
    /// p node counterpart of DCM_fix.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_fix_p", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_fix_p(Container ds, nint pn);

    /// <summary>
    /// Takes a p node, going by its parameter name, and returns nothing.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_freeze", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_freeze(Container ds, nint pn);

    /// <summary>
    /// ag is the application value and gnpat the node it depends on; the 2d variant takes two such
    /// nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_pattern", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_pattern(Container ds, nint ag, nint gnpat);

    /// <summary>
    /// The two pattern nodes are kept in order gnpat1 then gnpat2, matching the two values
    /// DCM_pattern_2d_value returns.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_pattern_2d", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_pattern_2d(Container ds, nint ag, nint gnpat1, nint gnpat2);

    /// <summary>
    /// Takes only an application value, with no existing node to attach to.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_relative_transform", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_relative_transform(Container ds, nint ag);

    /// <summary>
    /// Moves gn into the set setgn and reports the result as a Logical.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_move_to_set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_move_to_set(Container ds, nint gn, nint setgn);

    /// <summary>
    /// Needs both a g node and a d node; the _at_end variant chooses by ConstraintEnd instead of by
    /// g node.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_parameter_node", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_parameter_node(Container ds, nint ap, nint gn, nint dn);

    /// <summary>
    /// Chooses the constraint end by enum rather than naming the geometry node.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_parameter_node_at_end", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_parameter_node_at_end(Container ds, nint ap, nint dn, DCM2.ConstraintEnd end);

    /// <summary>
    /// None of the erase calls returns a status, so a handle erased here must not be passed to
    /// later calls.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_erase_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_erase_g(Container ds, nint gn);

    /// <summary>
    /// d node counterpart of DCM_erase_g.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_erase_d", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_erase_d(Container ds, nint dn);

    /// <summary>
    /// r node counterpart.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_erase_r", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_erase_r(Container ds, nint rn);

    /// <summary>
    /// v node counterpart.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_erase_v", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_erase_v(Container ds, nint vn);

    /// <summary>
    /// e node counterpart.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_erase_e", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_erase_e(Container ds, nint en);

    /// <summary>
    /// p node counterpart.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_erase_p", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_erase_p(Container ds, nint pn);

    /// <summary>
    /// Returns a ParaExt value for one g node.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_update_extensions", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.ParaExt DCM_update_extensions(Container ds, nint gn);

    /// <summary>
    /// label is marshaled as an ANSI char pointer because of CharSet.Ansi; the same holds for each
    /// set_label import below.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_set_g_label", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_set_g_label(Container ds, nint gn, string label);

    /// <summary>
    /// d node label, ANSI-marshaled.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_set_d_label", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_set_d_label(Container ds, nint dn, string label);

    /// <summary>
    /// r node label, ANSI-marshaled.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_set_r_label", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_set_r_label(Container ds, nint rn, string label);

    /// <summary>
    /// v node label, ANSI-marshaled.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_set_v_label", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_set_v_label(Container ds, nint vn, string label);

    /// <summary>
    /// e node label, ANSI-marshaled.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_set_e_label", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_set_e_label(Container ds, nint en, string label);

    /// <summary>
    /// p node label, ANSI-marshaled.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_set_p_label", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_set_p_label(Container ds, nint pn, string label);

    /// <summary>
    /// The count comes before ds here. ng bounds how many entries may be written into gna and app,
    /// so both arrays need at least ng elements; the int result is the native count.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_list_g_nodes", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_list_g_nodes(int ng, Container ds, nint[] gna, nint[] app);

    /// <summary>
    /// The d listing fills a third array, vna, alongside dna and app, and nd bounds all three.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_list_d_nodes", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_list_d_nodes(int nd, Container ds, nint[] dna, nint[] vna, nint[] app);

    /// <summary>
    /// Like the d listing, the r listing also fills vna.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_list_r_nodes", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_list_r_nodes(int nr, Container ds, nint[] rna, nint[] vna, nint[] app);

    /// <summary>
    /// e listing with node and application arrays bounded by ne.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_list_e_nodes", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_list_e_nodes(int ne, Container ds, nint[] ena, nint[] app);

    /// <summary>
    /// v listing with node and application arrays bounded by nv.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_list_v_nodes", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_list_v_nodes(int nv, Container ds, nint[] vna, nint[] app);

    /// <summary>
    /// p listing with node and application arrays bounded by np.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_list_p_nodes", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_list_p_nodes(int np, Container ds, nint[] pna, nint[] app);

    /// <summary>
    /// The get_x_of_y queries share one shape: the node, a capacity, and two output arrays the
    /// native side fills; the int result is the count. ng bounds both gna and aga.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_g_of_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_g_of_g(Container ds, nint gn, int ng, nint[] gna, nint[] aga);

    /// <summary>
    /// d nodes attached to a g node, with nd bounding dna and ada.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_d_of_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_d_of_g(Container ds, nint gn, int nd, nint[] dna, nint[] ada);

    /// <summary>
    /// r nodes attached to a g node, with nr bounding both arrays.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_r_of_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_r_of_g(Container ds, nint gn, int nr, nint[] rna, nint[] ara);

    /// <summary>
    /// e nodes attached to a g node, with ne bounding both arrays.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_e_of_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_e_of_g(Container ds, nint gn, int ne, nint[] ena, nint[] aea);

    /// <summary>
    /// p nodes attached to a g node, with np bounding both arrays.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_p_of_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_p_of_g(Container ds, nint gn, int np, nint[] pna, nint[] apa);

    /// <summary>
    /// No capacity argument here, so set and sg must be large enough for whatever the native side
    /// writes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_s_of_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_s_of_g(Container ds, nint gn, nint[] set, nint[] sg);

    /// <summary>
    /// g nodes of a d node, with ng as the capacity of both arrays.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_g_of_d", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_g_of_d(Container ds, nint dn, int ng, nint[] gna, nint[] aga);

    /// <summary>
    /// No capacity argument; vn and av must be sized for every entry the native side may write.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_v_of_d", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_v_of_d(Container ds, nint dn, nint[] vn, nint[] av);

    /// <summary>
    /// p nodes of a d node, with np as the capacity.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_p_of_d", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_p_of_d(Container ds, nint dn, int np, nint[] pna, nint[] apa);

    /// <summary>
    /// Also has no capacity argument, so gn and ag must hold every entry written.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_g_of_r", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_g_of_r(Container ds, nint rn, nint[] gn, nint[] ag);

    /// <summary>
    /// No capacity argument, like DCM_get_g_of_r.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_v_of_r", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_v_of_r(Container ds, nint rn, nint[] vn, nint[] av);

    /// <summary>
    /// g nodes of an e node, with ng as the capacity.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_g_of_e", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_g_of_e(Container ds, nint en, int ng, nint[] gna, nint[] aga);

    /// <summary>
    /// v nodes of an e node, with nv as the capacity.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_v_of_e", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_v_of_e(Container ds, nint en, int nv, nint[] vna, nint[] ava);

    /// <summary>
    /// p nodes of an e node, with np as the capacity.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_p_of_e", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_p_of_e(Container ds, nint en, int np, nint[] pna, nint[] apa);

    /// <summary>
    /// d nodes of a v node, with nd as the capacity.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_d_of_v", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_d_of_v(Container ds, nint vn, int nd, nint[] dna, nint[] ada);

    /// <summary>
    /// No capacity argument; rn and ad must hold every entry written.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_r_of_v", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_r_of_v(Container ds, nint vn, nint[] rn, nint[] ad);

    /// <summary>
    /// e nodes of a v node, with ne as the capacity.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_e_of_v", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_e_of_v(Container ds, nint vn, int ne, nint[] ena, nint[] aea);

    /// <summary>
    /// No capacity argument, like DCM_get_g_of_r.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_g_of_p", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_g_of_p(Container ds, nint pn, nint[] gn, nint[] ag);

    /// <summary>
    /// d nodes of a p node, with nd as the capacity.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_d_of_p", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_d_of_p(Container ds, nint pn, int nd, nint[] dna, nint[] ada);

    /// <summary>
    /// e nodes of a p node, with ne as the capacity.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_get_e_of_p", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern int DCM_get_e_of_p(Container ds, nint pn, int ne, nint[] ena, nint[] aea);

    /// <summary>
    /// Both evaluate_mode imports bind one entry point. This form passes gnarray by value as a
    /// pointer-sized number, which the native side reads as the array's address, so it suits
    /// nint.Zero or an unmanaged buffer, not a single node handle.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_evaluate_mode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_evaluate_mode1(Container ds, int ng, nint gnarray, DCM2.SolvingMode mode);

    /// <summary>
    /// Managed-array form: gnarray is passed as a pointer to its first element and ng must not
    /// exceed its length.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_evaluate_mode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_evaluate_mode2(Container ds, int ng, nint[] gnarray, DCM2.SolvingMode mode);

    /// <summary>
    /// n_active with active_nodes and ng with gn are two independent count and array pairs, each
    /// count bounding its own array.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_evaluate_partitions", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_evaluate_partitions(Container ds, int n_active, nint[] active_nodes, int ng, nint[] gn, DCM2.SolvingMode mode);

    /// <summary>
    /// The nint overload of DCM_re_evaluate_mode: as with DCM_evaluate_mode1, gnarray is read as an
    /// address, so nint.Zero gives a null array.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_re_evaluate_mode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_re_evaluate_mode(Container ds, int ng, nint gnarray, DCM2.Logical status, DCM2.SolvingMode mode);

    /// <summary>
    /// Same name and entry point as the overload above; passing a managed array selects this one,
    /// and ng must not exceed its length.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_re_evaluate_mode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_re_evaluate_mode(Container ds, int ng, nint[] gnarray, DCM2.Logical status, DCM2.SolvingMode mode);

    /// <summary>
    /// Partition form of re-evaluation with the same two independent count and array pairs as
    /// DCM_evaluate_partitions.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_re_evaluate_partitions", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.EvaluationType DCM_re_evaluate_partitions(Container ds, int n_active, nint[] active_nodes, int ng, nint[] gn, DCM2.Logical status, DCM2.SolvingMode mode);

    /// <summary>
    /// The three DCM_move_and_evaluate overloads bind one entry point and differ only in the last
    /// two pointer arguments. Here both go by value as nint, so nint.Zero sends null pointers for
    /// both.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_move_and_evaluate", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.MAndEOutcome DCM_move_and_evaluate(Container ds, int n_geom, nint[] gn, nint[] mat, nint a, nint b, DCM2.SolvingMode mode);

    /// <summary>
    /// Sends rad as a double array while b stays a raw nint, for example nint.Zero.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_move_and_evaluate", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.MAndEOutcome DCM_move_and_evaluate(Container ds, int n_geom, nint[] gn, nint[] mat, double[] rad, nint b, DCM2.SolvingMode mode);

    /// <summary>
    /// Sends both rad and rad_2 as double arrays; like gn and mat, they carry no length of their
    /// own.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_move_and_evaluate", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.MAndEOutcome DCM_move_and_evaluate(Container ds, int n_geom, nint[] gn, nint[] mat, double[] rad, double[] rad_2, DCM2.SolvingMode mode);

    /// <summary>
    /// The UndoMode chooses what is undone for the whole system; nothing is returned.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_undo_evaluation", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_undo_evaluation(Container ds, DCM2.UndoMode um);

    /// <summary>
    /// Partition form of undo, limited by the n_active and active_nodes pair.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_undo_evaluation_partitions", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_undo_evaluation_partitions(Container ds, int n_active, nint[] active_nodes, DCM2.UndoMode um);

    /// <summary>
    /// Marks a g node as changed, with the ChangedLongevity given; only g, d, r and e have changed
    /// calls here.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_changed_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_changed_g(Container ds, nint gn, DCM2.ChangedLongevity longevity);

    /// <summary>
    /// d node counterpart of DCM_changed_g.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_changed_d", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_changed_d(Container ds, nint dn, DCM2.ChangedLongevity longevity);

    /// <summary>
    /// r node counterpart.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_changed_r", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_changed_r(Container ds, nint rn, DCM2.ChangedLongevity longevity);

    /// <summary>
    /// e node counterpart.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_changed_e", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_changed_e(Container ds, nint en, DCM2.ChangedLongevity longevity);

    /// <summary>
    /// Resets the whole system; cancel_chirality is a Logical flag, and the per-node resets below
    /// take no such flag.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_reset", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_reset(Container ds, DCM2.Logical cancel_chirality);

    /// <summary>
    /// Per-node reset for g nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_reset_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_reset_g(Container ds, nint gn);

    /// <summary>
    /// Per-node reset for d nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_reset_d", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_reset_d(Container ds, nint dn);

    /// <summary>
    /// Per-node reset for r nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_reset_r", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_reset_r(Container ds, nint rn);

    /// <summary>
    /// Per-node reset for e nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_reset_e", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_reset_e(Container ds, nint en);

    /// <summary>
    /// Per-node reset for v nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_reset_v", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_reset_v(Container ds, nint vn);

    /// <summary>
    /// Per-node reset for p nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_reset_p", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void DCM_reset_p(Container ds, nint pn);

    /// <summary>
    /// Takes a d node and two g nodes and returns a ChiralityStatus, so the outcome can be checked.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_change_chirality_ex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.ChiralityStatus DCM_change_chirality_ex(Container ds, nint dn, nint gn1, nint gn2);

    /// <summary>
    /// task_manager is passed through as a raw pointer-sized value together with the int n.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_run_single_task", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.TaskOutcome DCM_run_single_task(Container ds, nint task_manager, int n);

    /// <summary>
    /// ad is an application value and gn1 through gn4 the nodes to check; the check_type variant
    /// takes a DType instead of ad.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_check_dimension", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.CheckResult DCM_check_dimension(Container ds, nint ad, nint gn1, nint gn2, nint gn3, nint gn4);

    /// <summary>
    /// Same four-node layout as DCM_check_dimension, with the DType chosen up front.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_check_type", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.CheckResult DCM_check_type(Container ds, DCM2.DType dt, nint gn1, nint gn2, nint gn3, nint gn4);

    /// <summary>
    /// dir is passed as a pointer to its first element, with no length, beside two g nodes.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_check_directed", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.CheckResult DCM_check_directed(Container ds, nint gn1, nint gn2, double[] dir);

    /// <summary>
    /// As with DCM_add_conic_g, the node comes back as the return value and the status through out,
    /// so the handle is only meaningful when the status reports success.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_spline_g", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_spline_g(Container ds, nint ag, ref DCM2.BSData spline_data, out DCM2.BSStatus status);

    /// <summary>
    /// sgn is a node from DCM_add_spline_g; the ref struct supplies the new data.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_update_spline", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.BSStatus DCM_update_spline(Container ds, nint sgn, ref DCM2.BSData spline_data);

    /// <summary>
    /// Same signature as DCM_update_spline, so the two can be swapped without a compile error.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_replace_spline", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.BSStatus DCM_replace_spline(Container ds, nint sgn, ref DCM2.BSData spline_data);

    /// <summary>
    /// The ref struct is filled with the spline's current data.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_enquire_spline", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.BSStatus DCM_enquire_spline(Container ds, nint sgn, ref DCM2.BSData spline_data);

    /// <summary>
    /// mat is passed as a pointer to its first element with no length, as in DCM_transform_conic.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_transform_spline", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.BSStatus DCM_transform_spline(Container ds, nint sgn, double[] mat);

    /// <summary>
    /// min and max are passed by ref, so the native side writes the parameter limits back into the
    /// caller's variables.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_spline_parameter_limits", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.BSStatus DCM_spline_parameter_limits(Container ds, nint sgn, ref double min, ref double max);

    /// <summary>
    /// Like DCM_conic_evaluator, but side selects which side of a discontinuity is evaluated;
    /// c_array needs room for n_der derivatives.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_spline_evaluator", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.BSStatus DCM_spline_evaluator(Container ds, nint sgn, double t, int n_der, DCM2.DiscontinuitySide side, double[] c_array);

    /// <summary>
    /// n_discons reports how many values were written into discons, which is caller-allocated with
    /// no length passed.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_spline_discontinuities", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.BSStatus DCM_spline_discontinuities(Container ds, nint sgn, int nth_der, out int n_discons, double[] discons);

    /// <summary>
    /// Creates a v node from an application value only.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_v", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_v(Container ds, nint av);

    /// <summary>
    /// Creates a v node tied to a d node.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_vd", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_vd(Container ds, nint av, nint dn);

    /// <summary>
    /// Creates a v node tied to an r node.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_vr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_vr(Container ds, nint av, nint rn);

    /// <summary>
    /// The e node creators come in three forms: application value only, a double only, or both.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_e", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_e(Container ds, nint ae);

    /// <summary>
    /// Takes only the double c, with no application value.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_e_value", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_e_value(Container ds, double c);

    /// <summary>
    /// Takes both the application value and the double.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_e_pointer_value", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint DCM_add_e_pointer_value(Container ds, nint ae, double c);

    /// <summary>
    /// Adds v node vn to e node en, with ac passed as a pointer-sized value; the _value variant
    /// passes a double instead.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_v_to_e", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_add_v_to_e(Container ds, nint ac, nint en, nint vn);

    /// <summary>
    /// Same as DCM_add_v_to_e but with the double cf in place of ac.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_v_to_e_value", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_add_v_to_e_value(Container ds, double cf, nint en, nint vn);

    /// <summary>
    /// Adds a g node to an e node, with the same ac argument as DCM_add_v_to_e.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_g_to_e", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_add_g_to_e(Container ds, nint ac, nint en, nint gn);

    /// <summary>
    /// Adds a p node to an e node, with the same ac argument.
    /// </summary>
    [DllImport(DCM2.dllname, EntryPoint = "DCM_add_p_to_e", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern DCM2.Logical DCM_add_p_to_e(Container ds, nint ac, nint en, nint pn);


    /// <summary>
    /// The handle from DCM_dimension_system1 or DCM_dimension_system2 that this instance passes to
    /// the native calls; it must not be used after DCM_delete_dimension_system has been called on
    /// it.
    /// </summary>
    internal Container ds;
    /// <summary>
    /// Kept on the instance next to the table actually passed to DCM_register_frustum_functions.
    /// </summary>
    FrustumDelegates fFrustumDelegates;
    /// <summary>
    /// The value whose type DCM_register_frustum_functions takes by ref; holding it in a field ties
    /// its lifetime to the instance rather than to the registering call.
    /// </summary>
    InternalFrustumDelegates fInternalDelegates;
    /// <summary>
    /// Counterpart of fFrustumDelegates for the maths callbacks.
    /// </summary>
    MathsFrustumDelegates fMathsFrustumDelegates;
    /// <summary>
    /// The value whose type DCM_register_maths_frustum_functions takes by ref, kept for the
    /// instance's lifetime.
    /// </summary>
    InternalMathsFrustumDelegates fInternalMathsDelegates;
    private string LicenseMessage;
    /// <summary>
    /// Starts as null; the ref File overload of DCM_journal_by_ptr needs an instance, while the
    /// nint overload covers the case where there is none.
    /// </summary>
    private File cachedJournalFile = null;
    /// <summary>
    /// Starts as null and is held on the instance next to cachedJournalFile.
    /// </summary>
    private TextWriter cachedJournalTextWriter = null;
  }
}
