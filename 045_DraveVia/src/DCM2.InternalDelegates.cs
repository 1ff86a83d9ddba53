/*
 * Declares the delegate types the DCM2 class uses to exchange C-calling-convention function
 * pointers with native code. No behavior lives here, only the shape of each call. Opaque handles
 * cross as plain IntPtr values. Fixed-size double arrays cross as C arrays whose length comes from
 * SizeConst, and values meant to flow back come through [Out] arrays or out and ref parameters.
 * Counted handle lists are sized by SizeParamIndex. Any instance of these types handed to native
 * code must stay referenced from managed code for as long as native code may call it; otherwise
 * the garbage collector can reclaim it and leave the native side holding a dangling pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;

namespace DraveVia
{
	public partial class DCM2 : IDisposable, ILoggableProduct
	{
		/// <summary>
		/// Cdecl means the caller removes the arguments from the stack, and it must match the
		/// native prototype exactly, or the stack is corrupted on every call. The three gn and
		/// three ag handles pass through without conversion, so the callee sees exactly the pointer
		/// values native code supplied.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_autocon_weight3_internal_delegate(DCM2.DType type, IntPtr gn1, IntPtr gn2, IntPtr gn3, IntPtr ag1, IntPtr ag2, IntPtr ag3);

		/// <summary>
		/// SizeConst=2 makes the marshaler read exactly two doubles from each of hpt1 and hpt2.
		/// They carry no [Out], so in a call coming from native code anything the managed method
		/// writes into them is not copied back.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_autocon_weight_internal_delegate(DCM2.DType type, IntPtr gn1, IntPtr gn2, IntPtr ag1, IntPtr ag2, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt1, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt2, double hpar1, double hpar2);

		/// <summary>
		/// Compared with the undirected weight signature, this one adds value, a two-double dir
		/// array and one extra handle gl. Marshaling is by position, not by name, so argument order
		/// must match the native prototype slot for slot.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_autodim_dir_weight_internal_delegate(DCM2.DirectedType type, double value, IntPtr ag1, IntPtr ag2, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] dir, IntPtr gl, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt1, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt2, double hpar1, double hpar2);

		/// <summary>
		/// Differs from the constraint weight signature by the leading value parameter and by
		/// taking only ag handles, with no gn handles.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_autodim_weight_internal_delegate(DCM2.DType type, double value, IntPtr ag1, IntPtr ag2, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt1, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt2, double hpar1, double hpar2);

		/// <summary>
		/// SizeParamIndex=1 is zero-based, so n_gn, the second parameter, sets the element count of
		/// both gn_array and ag_array. With n_gn of 3 the marshaler builds two managed arrays of
		/// three handles each from the native pointers; with 0 both arrays are empty.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_automatic_class_internal_delegate(DCM2.DType type, int n_gn, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] IntPtr[] gn_array, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] IntPtr[] ag_array);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_automatic_constraint3_internal_delegate(DCM2.DType type, IntPtr gn1, IntPtr gn2, IntPtr gn3, IntPtr ag1, IntPtr ag2, IntPtr ag3);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_automatic_constraint_internal_delegate(DCM2.DType type, IntPtr gn1, IntPtr gn2, IntPtr ag1, IntPtr ag2, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt1, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt2, double hpar1, double hpar2);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_automatic_dimension_internal_delegate(DCM2.DType type, double value, IntPtr gn1, IntPtr gn2, IntPtr ag1, IntPtr ag2, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt1, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt2, double hpar1, double hpar2);

		/// <summary>
		/// This signature takes thirteen arguments and needs two trailing handles, gnl and agl,
		/// where the directed weight signature has the single gl. A native pointer built for a
		/// different argument count or order would misread every argument after the first mismatch.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_automatic_dir_dimension_internal_delegate(DCM2.DirectedType type, double value, IntPtr gn1, IntPtr gn2, IntPtr ag1, IntPtr ag2, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] dir, IntPtr gnl, IntPtr agl, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt1, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt2, double hpar1, double hpar2);

		/// <summary>
		/// Two separate scale factors, sc1 and sc2, against the single sc of the uniform scale
		/// signature at the end of this class; both take the handle last.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_bi_scale_transform_internal_delegate(double sc1, double sc2, IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.AllowCircleInversion DCM_circle_allow_inversion_internal_delegate(IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.AllowZeroRadius DCM_circle_allow_zero_radius_internal_delegate(IntPtr ag);

		/// <summary>
		/// [Out] with SizeConst=2 turns pt into a result buffer. When native code calls in, the
		/// managed method fills the two-element array, and the marshaler copies both values back
		/// into the native buffer after return. Without [Out], the point written by the managed
		/// side would be lost.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_circle_center_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] pt, IntPtr uid);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_circle_inverted_internal_delegate(IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_circle_just_inverted_internal_delegate(IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_circle_radius_internal_delegate(IntPtr uid);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_conic_changed_internal_delegate(IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_conic_update_internal_delegate(IntPtr ag, DCM2.ConicDataMask m);

		/// <summary>
		/// mat is a nine-double output buffer copied back in full on return, so the managed method
		/// should set every entry, not only the ones it considers changed.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_copy_transform_internal_delegate(IntPtr copy_g, IntPtr parent_g, [MarshalAs(UnmanagedType.LPArray, SizeConst=9), Out] double[] mat);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_d_satisfied_status_internal_delegate(DCM2.SatisfiedStatus status, IntPtr ad);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_d_status_internal_delegate(DCM2.DNodeStatus old_status, DCM2.DNodeStatus new_status, IntPtr ad);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.Alignment DCM_dd_alignment_internal_delegate(IntPtr ad);

		/// <summary>
		/// No CharSet or MarshalAs is given, so message and details use the default delegate string
		/// marshaling from native character strings. A null native pointer arrives as a null
		/// string. A different native encoding would need an explicit MarshalAs on each string.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_debug_message_internal_delegate(DCM2.DebugMessageType type, string message, string details);

		/// <summary>
		/// Unlike the automatic class signature, gn_array here is a raw IntPtr and only ag_array is
		/// turned into a managed array sized by n_gn. Reading the gn handles takes an explicit
		/// copy, for example Marshal.Copy of n_gn elements from that pointer.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_deduced_class_internal_delegate(DCM2.DType type, int n_gn, IntPtr gn_array, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] IntPtr[] ag_array);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_deduced_constraint4_internal_delegate(DCM2.DType type, IntPtr gn1, IntPtr gn2, IntPtr gn3, IntPtr gn4, IntPtr ag1, IntPtr ag2, IntPtr ag3, IntPtr ag4);

		/// <summary>
		/// Carries three gn and three ag handles but only two point arrays and two parameters, so
		/// the point data pairs with fewer nodes than the handle lists.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_deduced_constraint_internal_delegate(DCM2.DType type, IntPtr gn1, IntPtr gn2, IntPtr gn3, IntPtr ag1, IntPtr ag2, IntPtr ag3, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt1, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt2, double hpar1, double hpar2);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.Alignment DCM_dimension_alignment_internal_delegate(IntPtr ag);

		/// <summary>
		/// hs1 and hs2 are by-reference, so native code passes pointers to two HalfSpace values.
		/// The managed method can read the incoming values and overwrite them, and what it leaves
		/// there is written back on return.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_dimension_half_space_internal_delegate(IntPtr ad, IntPtr ag1, IntPtr ag2, ref DCM2.HalfSpace hs1, ref DCM2.HalfSpace hs2);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_dimension_parameter_internal_delegate(IntPtr ad, IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_dimension_parameter_update_internal_delegate(double hpar, IntPtr ad, IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_dimension_parameters_internal_delegate(IntPtr ad, [MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] t);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_dimension_parameters_update_internal_delegate(IntPtr ad, [MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] t);

		/// <summary>
		/// The Logical result and the [Out] point are independent. hpt is copied back to native
		/// memory whatever value is returned.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.Logical DCM_dimension_point_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] hpt, IntPtr ad, IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_dimension_point_update_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt, IntPtr ad, IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.DRigidity DCM_dimension_rigid_internal_delegate(IntPtr ad);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.DType DCM_dimension_type_internal_delegate(IntPtr uid);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_dimension_value_internal_delegate(IntPtr uid);

		/// <summary>
		/// Returns the directed type while also filling a two-double dir array and an out handle
		/// gn. C# requires gn to be assigned on every path of the managed method, and writing
		/// IntPtr.Zero satisfies that.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.DirectedType DCM_directed_distance_internal_delegate(IntPtr ad, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] dir, out IntPtr gn);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_e_satisfied_status_internal_delegate(DCM2.SatisfiedStatus status, IntPtr ae);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_e_status_internal_delegate(DCM2.DNodeStatus old_status, DCM2.DNodeStatus new_status, IntPtr ad);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_ellipse_center_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] pt, IntPtr ag);

		/// <summary>
		/// out double t reaches native code as a pointer, and the value the managed method assigns
		/// before returning is stored through it alongside the returned enum.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.EllipseParameter DCM_ellipse_dimension_parameter_internal_delegate(IntPtr ad, IntPtr ag, out double t);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_ellipse_direction_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] dir, IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_ellipse_major_radius_internal_delegate(IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_ellipse_minor_radius_internal_delegate(IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.EDAlignment DCM_equal_derivative_alignment_internal_delegate(IntPtr ad);

		/// <summary>
		/// agthis comes before agother; both are IntPtr, so swapping them in an implementation
		/// compiles silently yet reverses which handle is which at run time.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.EqualDistanceParameter DCM_equal_distance_dimension_parameter_internal_delegate(IntPtr ad, IntPtr agthis, IntPtr agother, out double hpar);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_equal_distance_dimension_parameter_update_internal_delegate(double hpar, IntPtr ad, IntPtr agthis, IntPtr agother);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.Logical DCM_equal_distance_dimension_point_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] hpt, IntPtr ad, IntPtr agthis, IntPtr agother);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_equal_distance_dimension_point_update_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] hpt, IntPtr ad, IntPtr agthis, IntPtr agother);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_equal_distance_half_space_internal_delegate(IntPtr ad, IntPtr ag1, IntPtr ag2, ref DCM2.HalfSpace hs1, ref DCM2.HalfSpace hs2);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_equation_coefficient_value_internal_delegate(IntPtr ae, IntPtr av, IntPtr ac);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_equation_constant_value_internal_delegate(IntPtr ae);

		/// <summary>
		/// The derivative travels through out df while the status is returned, so native code gets
		/// both from one call. The p_node variant two declarations below has an identical
		/// signature, and an implementation of one fits the other.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.EquationStatus DCM_equation_derivative_value_internal_delegate(IntPtr ae, IntPtr av, IntPtr ac, out double df);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.EquationStatus DCM_equation_p_node_derivative_value_internal_delegate(IntPtr ae, IntPtr av, IntPtr ac, out double df);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.EquationStatus DCM_equation_residual_internal_delegate(IntPtr ae, out double residual_value);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.EType DCM_equation_type_internal_delegate(IntPtr ae);

		/// <summary>
		/// node_ptr and uid are both IntPtr, with the node type given first, so the same signature
		/// serves every node kind.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_erased_node_internal_delegate(DCM2.NodeType type, IntPtr node_ptr, IntPtr uid);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.GType DCM_g_identify_internal_delegate(IntPtr uid);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_g_status_internal_delegate(DCM2.GNodeStatus old_status, DCM2.GNodeStatus new_status, IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.TransformBias DCM_g_transform_bias_internal_delegate(IntPtr ag, out double weight);

		/// <summary>
		/// The output comes first and the handle last here, as in the minimum signature. Since out
		/// double and IntPtr both travel as pointers, a swapped order in a delegate would still
		/// compile and would misroute values at run time.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.Logical DCM_inequality_maximum_internal_delegate(out double max, IntPtr ae);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.Logical DCM_inequality_minimum_internal_delegate(out double min, IntPtr ae);

		/// <summary>
		/// Matches the plain debug message signature with a leading app_ptr handle, so the two are
		/// not interchangeable even though the last three arguments line up.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_integration_debug_message_internal_delegate(IntPtr app_ptr, DCM2.DebugMessageType type, string message, string details);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_line_direction_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] dir, IntPtr uid);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_line_point_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] pt, IntPtr uid);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_new_underdefined_status_internal_delegate(DCM2.UnderdefinedGStatus old_status, DCM2.UnderdefinedGStatus new_status, IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_offset_distance_internal_delegate(IntPtr off_g, IntPtr parent_g);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.OffsetSide DCM_offset_orientation_internal_delegate(IntPtr off_g, IntPtr parent_g);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.PNDisconSide DCM_p_node_discon_side_internal_delegate(IntPtr ap);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_p_status_internal_delegate(DCM2.GNodeStatus old_status, DCM2.GNodeStatus new_status, IntPtr ap);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_parametric_direction_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] dir, IntPtr ag);

		/// <summary>
		/// The four outputs, t and three two-double arrays, precede the inputs ag, dcon_indx and
		/// side. Each output is copied back on return, so all of them should be written.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_parametric_discon_data_internal_delegate(out double t, [MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] pt, [MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] p1, [MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] p2, IntPtr ag, int dcon_indx, DCM2.DiscontinuitySide side);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_parametric_evaluator_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] pt, [MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] p1, [MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] p2, IntPtr ag, double t);

		/// <summary>
		/// Three out enums plus the returned ParaExt give native code four results from one call
		/// for the requested end.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.ParaExt DCM_parametric_extension_data_internal_delegate(out DCM2.ParaExtType type, out DCM2.ParaExtStartType start_type, out DCM2.ParaExtEndType end_type, IntPtr ag, DCM2.ParaExtEnd end);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_parametric_extension_evaluator_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] pt, [MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] p1, [MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] p2, IntPtr ag, double t, DCM2.ParaExtEnd end);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_parametric_extension_parameters_internal_delegate(out double start_parameter, out double end_parameter, IntPtr ag, DCM2.ParaExtEnd end);

		/// <summary>
		/// t_up is declared before t_low; both are out double, so an implementation that fills them
		/// in the other order compiles and returns swapped limits.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.Logical DCM_parametric_limits_internal_delegate(out double t_up, out double t_low, IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate int DCM_parametric_n_discons_internal_delegate(IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate double DCM_parametric_period_internal_delegate(IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_parametric_regenerate_internal_delegate(IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.Logical DCM_parametric_undo_regenerate_internal_delegate(IntPtr ag);

		/// <summary>
		/// Both multipliers come back through out ints, and C# forces the implementation to assign
		/// m1 and m2 on every return path.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_pattern_2d_multipliers_internal_delegate(IntPtr ad, IntPtr ag1, IntPtr ag2, out int m1, out int m2);

		/// <summary>
		/// The two start values travel through out parameters while the returned
		/// PatternStartValueReturn reports the outcome, mirroring the single-value start signature
		/// further down.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.PatternStartValueReturn DCM_pattern_2d_start_value_internal_delegate(out double value1, out double value2, IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_pattern_2d_value_update_internal_delegate(IntPtr ag, double v1, double v2);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate int DCM_pattern_multiplier_internal_delegate(IntPtr ad, IntPtr ag1, IntPtr ag2);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.PatternStartValueReturn DCM_pattern_start_value_internal_delegate(out double value, IntPtr ag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_pattern_value_update_internal_delegate(IntPtr ag, double v);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_point_point_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=2), Out] double[] pt, IntPtr uid);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_r_satisfied_status_internal_delegate(DCM2.SatisfiedStatus status, IntPtr ad);

		/// <summary>
		/// Same nine-double [Out] buffer as the copy transform signature, but with a returned
		/// status and only one handle.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.RelativeTransformTransformReturn DCM_relative_transform_transform_internal_delegate([MarshalAs(UnmanagedType.LPArray, SizeConst=9), Out] double[] mat, IntPtr ag);

		/// <summary>
		/// The deduced diamond type is passed in and a DiamondType is returned, so an
		/// implementation can hand back the deduced value unchanged or choose a different one.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.DiamondType DCM_resolve_zero_diamond_internal_delegate(IntPtr al1, IntPtr al2, IntPtr apt1, IntPtr apt2, DCM2.DiamondType deduced);

		/// <summary>
		/// app_ptr and task_manager are passed through as opaque handles, and n_tasks is a plain
		/// int; the FOutcome result is the only value that comes back.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate DCM2.FOutcome DCM_run_multiple_tasks_internal_delegate(IntPtr app_ptr, int n_tasks, IntPtr task_manager);

		/// <summary>
		/// Uniform scale with one factor, compared with the two-factor bi-scale signature; the
		/// handle again comes last.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate void DCM_scale_transform_internal_delegate(double sc, IntPtr ag);
	}
}
