/*
 * Declares, nested in DCM2, a sequentially laid out struct that serves as a table of callback
 * slots for native interop. Its first 116 fields are pointer-sized IntPtr slots, and its last 116
 * fields hold managed delegates. The delegates and slots pair by name, x with x_function_pointer.
 * Because of LayoutKind.Sequential, marshaling writes the fields in declaration order, so a slot's
 * byte offset is its index times the pointer size. The comment inside each IntPtr declaration
 * names the delegate type that pointer is meant to carry. The struct itself fills nothing and
 * checks nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace DraveVia
{
public partial class DCM2 : IDisposable, ILoggableProduct
{
#region DCM C structs to be marshaled
	[StructLayout(LayoutKind.Sequential)]
	internal partial struct InternalFrustumDelegates
	{
		/// <summary>
		/// First slot, at offset 0. Each IntPtr is 8 bytes in a 64-bit process and 4 bytes in a
		/// 32-bit one, so a slot at index k sits at byte k*8 or k*4. Moving, inserting or removing
		/// any line in this block shifts every later offset, and a native reader expecting the old
		/// layout would then reach the wrong callback.
		/// </summary>
		internal IntPtr /* DCM_g_identify_internal_delegate */ g_identify_function_pointer;
		/// <summary>
		/// Index 1: offset 8 on 64-bit, 4 on 32-bit. A slot never assigned keeps the struct
		/// default, IntPtr.Zero.
		/// </summary>
		internal IntPtr /* DCM_point_point_internal_delegate */ point_point_function_pointer;
		/// <summary>
		/// IntPtr carries no type, so the compiler cannot check that this slot holds a pointer for
		/// the delegate type named in its inline comment. That comment and the same-named delegate
		/// field below are the only link.
		/// </summary>
		internal IntPtr /* DCM_line_point_internal_delegate */ line_point_function_pointer;
		internal IntPtr /* DCM_line_direction_internal_delegate */ line_direction_function_pointer;
		internal IntPtr /* DCM_circle_center_internal_delegate */ circle_center_function_pointer;
		internal IntPtr /* DCM_circle_radius_internal_delegate */ circle_radius_function_pointer;
		internal IntPtr /* DCM_ellipse_center_internal_delegate */ ellipse_center_function_pointer;
		internal IntPtr /* DCM_ellipse_direction_internal_delegate */ ellipse_direction_function_pointer;
		internal IntPtr /* DCM_ellipse_major_radius_internal_delegate */ ellipse_major_radius_function_pointer;
		internal IntPtr /* DCM_ellipse_minor_radius_internal_delegate */ ellipse_minor_radius_function_pointer;
		/// <summary>
		/// Index 10, offset 80 on 64-bit. This slot and the next are adjacent, separate slots, each
		/// with its own delegate type.
		/// </summary>
		internal IntPtr /* DCM_circle_allow_zero_radius_internal_delegate */ circle_allow_zero_radius_function_pointer;
		internal IntPtr /* DCM_circle_allow_inversion_internal_delegate */ circle_allow_inversion_function_pointer;
		internal IntPtr /* DCM_g_transform_bias_internal_delegate */ g_transform_bias_function_pointer;
		internal IntPtr /* DCM_v_transform_bias_internal_delegate */ v_transform_bias_function_pointer;
		/// <summary>
		/// The spelling "centre" is part of the slot name, the delegate type name and the delegate
		/// field name. A rename has to change all three together to keep the pairing.
		/// </summary>
		internal IntPtr /* DCM_scaling_centre_internal_delegate */ scaling_centre_function_pointer;
		internal IntPtr /* DCM_scaling_direction_internal_delegate */ scaling_direction_function_pointer;
		/// <summary>
		/// Index 16: offset 128 on 64-bit and 64 on 32-bit. This is a checkpoint for recounting the
		/// table after an edit.
		/// </summary>
		internal IntPtr /* DCM_relative_transform_transform_internal_delegate */ relative_transform_transform_function_pointer;
		internal IntPtr /* DCM_copy_transform_internal_delegate */ copy_transform_function_pointer;
		internal IntPtr /* DCM_pattern_start_value_internal_delegate */ pattern_start_value_function_pointer;
		internal IntPtr /* DCM_pattern_2d_start_value_internal_delegate */ pattern_2d_start_value_function_pointer;
		internal IntPtr /* DCM_dimension_type_internal_delegate */ dimension_type_function_pointer;
		internal IntPtr /* DCM_dimension_value_internal_delegate */ dimension_value_function_pointer;
		/// <summary>
		/// Here and on the next three lines, point and point_update slots alternate with their
		/// equal_distance counterparts. Each has its own type, so none of them can stand in for
		/// another.
		/// </summary>
		internal IntPtr /* DCM_dimension_point_internal_delegate */ dimension_point_function_pointer;
		internal IntPtr /* DCM_dimension_point_update_internal_delegate */ dimension_point_update_function_pointer;
		internal IntPtr /* DCM_equal_distance_dimension_point_internal_delegate */ equal_distance_dimension_point_function_pointer;
		internal IntPtr /* DCM_equal_distance_dimension_point_update_internal_delegate */ equal_distance_dimension_point_update_function_pointer;
		/// <summary>
		/// Index 26: offset 208 on 64-bit, 104 on 32-bit.
		/// </summary>
		internal IntPtr /* DCM_directed_distance_internal_delegate */ directed_distance_function_pointer;
		internal IntPtr /* DCM_dd_alignment_internal_delegate */ dd_alignment_function_pointer;
		internal IntPtr /* DCM_pattern_multiplier_internal_delegate */ pattern_multiplier_function_pointer;
		internal IntPtr /* DCM_pattern_2d_multipliers_internal_delegate */ pattern_2d_multipliers_function_pointer;
		/// <summary>
		/// Index 30, offset 240 on 64-bit. The name is used as it stands, matching its delegate
		/// type.
		/// </summary>
		internal IntPtr /* DCM_resolve_zero_diamond_internal_delegate */ resolve_zero_diamond_function_pointer;
		internal IntPtr /* DCM_equal_derivative_alignment_internal_delegate */ equal_derivative_alignment_function_pointer;
		internal IntPtr /* DCM_tangent_alignment_internal_delegate */ tangent_alignment_function_pointer;
		internal IntPtr /* DCM_dimension_alignment_internal_delegate */ dimension_alignment_function_pointer;
		internal IntPtr /* DCM_dimension_rigid_internal_delegate */ dimension_rigid_function_pointer;
		internal IntPtr /* DCM_dimension_half_space_internal_delegate */ dimension_half_space_function_pointer;
		internal IntPtr /* DCM_equal_distance_half_space_internal_delegate */ equal_distance_half_space_function_pointer;
		internal IntPtr /* DCM_winding_angle_start_value_internal_delegate */ winding_angle_start_value_function_pointer;
		internal IntPtr /* DCM_winding_angle_new_value_internal_delegate */ winding_angle_new_value_function_pointer;
		/// <summary>
		/// Index 39: offset 312 on 64-bit, 156 on 32-bit. This slot and the next two are separate
		/// entries with distinct delegate types, not variants of one signature.
		/// </summary>
		internal IntPtr /* DCM_transform_internal_delegate */ transform_function_pointer;
		internal IntPtr /* DCM_scale_transform_internal_delegate */ scale_transform_function_pointer;
		internal IntPtr /* DCM_bi_scale_transform_internal_delegate */ bi_scale_transform_function_pointer;
		internal IntPtr /* DCM_set_radius_internal_delegate */ set_radius_function_pointer;
		internal IntPtr /* DCM_set_major_radius_internal_delegate */ set_major_radius_function_pointer;
		internal IntPtr /* DCM_set_minor_radius_internal_delegate */ set_minor_radius_function_pointer;
		/// <summary>
		/// Index 45, offset 360 on 64-bit. The status slots are spread through the table rather
		/// than grouped: g_status, d_status, p_status, spline_status, v_status and e_status each
		/// keep their own position.
		/// </summary>
		internal IntPtr /* DCM_g_status_internal_delegate */ g_status_function_pointer;
		internal IntPtr /* DCM_new_underdefined_status_internal_delegate */ new_underdefined_status_function_pointer;
		internal IntPtr /* DCM_d_status_internal_delegate */ d_status_function_pointer;
		internal IntPtr /* DCM_circle_inverted_internal_delegate */ circle_inverted_function_pointer;
		internal IntPtr /* DCM_circle_just_inverted_internal_delegate */ circle_just_inverted_function_pointer;
		internal IntPtr /* DCM_pattern_value_update_internal_delegate */ pattern_value_update_function_pointer;
		internal IntPtr /* DCM_pattern_2d_value_update_internal_delegate */ pattern_2d_value_update_function_pointer;
		internal IntPtr /* DCM_update_copy_transform_internal_delegate */ update_copy_transform_function_pointer;
		/// <summary>
		/// Three consecutive slots, d_, r_ and e_satisfied_status, at indices 53 to 55. Each is
		/// typed by its own delegate.
		/// </summary>
		internal IntPtr /* DCM_d_satisfied_status_internal_delegate */ d_satisfied_status_function_pointer;
		internal IntPtr /* DCM_r_satisfied_status_internal_delegate */ r_satisfied_status_function_pointer;
		internal IntPtr /* DCM_e_satisfied_status_internal_delegate */ e_satisfied_status_function_pointer;
		/// <summary>
		/// Index 56: offset 448 on 64-bit, 224 on 32-bit. This is the first of a run of parametric_
		/// slots that ends at parametric_undo_regenerate, index 67.
		/// </summary>
		internal IntPtr /* DCM_parametric_limits_internal_delegate */ parametric_limits_function_pointer;
		internal IntPtr /* DCM_parametric_period_internal_delegate */ parametric_period_function_pointer;
		internal IntPtr /* DCM_parametric_direction_internal_delegate */ parametric_direction_function_pointer;
		internal IntPtr /* DCM_parametric_evaluator_internal_delegate */ parametric_evaluator_function_pointer;
		internal IntPtr /* DCM_parametric_n_discons_internal_delegate */ parametric_n_discons_function_pointer;
		internal IntPtr /* DCM_parametric_discon_data_internal_delegate */ parametric_discon_data_function_pointer;
		/// <summary>
		/// Sits inside the parametric_ run under a different prefix. Order here follows
		/// declaration, not name.
		/// </summary>
		internal IntPtr /* DCM_p_node_discon_side_internal_delegate */ p_node_discon_side_function_pointer;
		internal IntPtr /* DCM_parametric_extension_data_internal_delegate */ parametric_extension_data_function_pointer;
		internal IntPtr /* DCM_parametric_extension_parameters_internal_delegate */ parametric_extension_parameters_function_pointer;
		internal IntPtr /* DCM_parametric_extension_evaluator_internal_delegate */ parametric_extension_evaluator_function_pointer;
		internal IntPtr /* DCM_parametric_regenerate_internal_delegate */ parametric_regenerate_function_pointer;
		internal IntPtr /* DCM_parametric_undo_regenerate_internal_delegate */ parametric_undo_regenerate_function_pointer;
		/// <summary>
		/// Index 68, offset 544 on 64-bit. dimension_parameter and the next line's
		/// dimension_parameters differ only by a trailing s. Confusing them binds a pointer to the
		/// neighbouring slot, 8 bytes away on 64-bit.
		/// </summary>
		internal IntPtr /* DCM_dimension_parameter_internal_delegate */ dimension_parameter_function_pointer;
		internal IntPtr /* DCM_dimension_parameters_internal_delegate */ dimension_parameters_function_pointer;
		internal IntPtr /* DCM_equal_distance_dimension_parameter_internal_delegate */ equal_distance_dimension_parameter_function_pointer;
		internal IntPtr /* DCM_dimension_parameter_update_internal_delegate */ dimension_parameter_update_function_pointer;
		internal IntPtr /* DCM_dimension_parameters_update_internal_delegate */ dimension_parameters_update_function_pointer;
		internal IntPtr /* DCM_equal_distance_dimension_parameter_update_internal_delegate */ equal_distance_dimension_parameter_update_function_pointer;
		internal IntPtr /* DCM_ellipse_dimension_parameter_internal_delegate */ ellipse_dimension_parameter_function_pointer;
		internal IntPtr /* DCM_p_status_internal_delegate */ p_status_function_pointer;
		/// <summary>
		/// Index 76, offset 608 on 64-bit. spline_update, spline_changed and spline_status take
		/// indices 76 to 78, and the two conic slots follow at 79 and 80.
		/// </summary>
		internal IntPtr /* DCM_spline_update_internal_delegate */ spline_update_function_pointer;
		internal IntPtr /* DCM_spline_changed_internal_delegate */ spline_changed_function_pointer;
		internal IntPtr /* DCM_spline_status_internal_delegate */ spline_status_function_pointer;
		internal IntPtr /* DCM_conic_update_internal_delegate */ conic_update_function_pointer;
		internal IntPtr /* DCM_conic_changed_internal_delegate */ conic_changed_function_pointer;
		internal IntPtr /* DCM_offset_orientation_internal_delegate */ offset_orientation_function_pointer;
		internal IntPtr /* DCM_offset_distance_internal_delegate */ offset_distance_function_pointer;
		internal IntPtr /* DCM_update_offset_data_internal_delegate */ update_offset_data_function_pointer;
		/// <summary>
		/// Index 84: offset 672 on 64-bit, 336 on 32-bit.
		/// </summary>
		internal IntPtr /* DCM_variable_start_value_internal_delegate */ variable_start_value_function_pointer;
		internal IntPtr /* DCM_variable_dist_start_sign_internal_delegate */ variable_dist_start_sign_function_pointer;
		internal IntPtr /* DCM_variable_angle_value_internal_delegate */ variable_angle_value_function_pointer;
		internal IntPtr /* DCM_variable_new_value_internal_delegate */ variable_new_value_function_pointer;
		/// <summary>
		/// Index 88, offset 704 on 64-bit. The equation_ slots run through index 93, and the two
		/// inequality_ slots follow at 94 and 95.
		/// </summary>
		internal IntPtr /* DCM_equation_type_internal_delegate */ equation_type_function_pointer;
		internal IntPtr /* DCM_equation_constant_value_internal_delegate */ equation_constant_value_function_pointer;
		internal IntPtr /* DCM_equation_coefficient_value_internal_delegate */ equation_coefficient_value_function_pointer;
		internal IntPtr /* DCM_equation_residual_internal_delegate */ equation_residual_function_pointer;
		internal IntPtr /* DCM_equation_derivative_value_internal_delegate */ equation_derivative_value_function_pointer;
		internal IntPtr /* DCM_equation_p_node_derivative_value_internal_delegate */ equation_p_node_derivative_value_function_pointer;
		internal IntPtr /* DCM_inequality_minimum_internal_delegate */ inequality_minimum_function_pointer;
		internal IntPtr /* DCM_inequality_maximum_internal_delegate */ inequality_maximum_function_pointer;
		internal IntPtr /* DCM_v_status_internal_delegate */ v_status_function_pointer;
		internal IntPtr /* DCM_e_status_internal_delegate */ e_status_function_pointer;
		/// <summary>
		/// Index 98: offset 784 on 64-bit, 392 on 32-bit.
		/// </summary>
		internal IntPtr /* DCM_autodim_weight_internal_delegate */ autodim_weight_function_pointer;
		internal IntPtr /* DCM_autodim_dir_weight_internal_delegate */ autodim_dir_weight_function_pointer;
		internal IntPtr /* DCM_automatic_dimension_internal_delegate */ automatic_dimension_function_pointer;
		internal IntPtr /* DCM_automatic_dir_dimension_internal_delegate */ automatic_dir_dimension_function_pointer;
		internal IntPtr /* DCM_autocon_weight_internal_delegate */ autocon_weight_function_pointer;
		/// <summary>
		/// autocon_weight3 is a slot distinct from autocon_weight on the line above. The digit
		/// belongs to both the name and the delegate type. The same holds for automatic_constraint3
		/// and deduced_constraint4.
		/// </summary>
		internal IntPtr /* DCM_autocon_weight3_internal_delegate */ autocon_weight3_function_pointer;
		internal IntPtr /* DCM_automatic_class_internal_delegate */ automatic_class_function_pointer;
		internal IntPtr /* DCM_automatic_constraint_internal_delegate */ automatic_constraint_function_pointer;
		internal IntPtr /* DCM_automatic_constraint3_internal_delegate */ automatic_constraint3_function_pointer;
		internal IntPtr /* DCM_deduced_class_internal_delegate */ deduced_class_function_pointer;
		internal IntPtr /* DCM_deduced_constraint_internal_delegate */ deduced_constraint_function_pointer;
		internal IntPtr /* DCM_deduced_constraint4_internal_delegate */ deduced_constraint4_function_pointer;
		/// <summary>
		/// Index 110, offset 880 on 64-bit. abort_dcm and abort are adjacent slots here, at indices
		/// 110 and 111.
		/// </summary>
		internal IntPtr /* DCM_abort_dcm_internal_delegate */ abort_dcm_function_pointer;
		internal IntPtr /* DCM_abort_internal_delegate */ abort_function_pointer;
		internal IntPtr /* DCM_erased_node_internal_delegate */ erased_node_function_pointer;
		internal IntPtr /* DCM_run_multiple_tasks_internal_delegate */ run_multiple_tasks_function_pointer;
		internal IntPtr /* DCM_integration_debug_message_internal_delegate */ integration_debug_message_function_pointer;
		/// <summary>
		/// Last pointer slot, index 115: offset 920 on 64-bit, 460 on 32-bit. The pointer block
		/// ends there, at 928 or 464 bytes.
		/// </summary>
		internal IntPtr /* DCM_debug_message_internal_delegate */ debug_message_function_pointer;

		// placeholder vars for caller to set function pointers
		internal DCM_g_identify_internal_delegate g_identify;
		/// <summary>
		/// These delegate fields share the Sequential layout with the slots above. If the whole
		/// struct is marshaled, for example by Marshal.StructureToPtr, each delegate field is
		/// written by default as a function pointer, adding another pointer-sized slot per field.
		/// g_identify then lands at index 116 (byte 928 on 64-bit) and this field at index 117
		/// (byte 936).
		/// </summary>
		internal DCM_point_point_internal_delegate point_point;
		/// <summary>
		/// A delegate stored here stays reachable as long as the struct value holding it is
		/// reachable. If a pointer slot above is filled from one of these delegates, overwriting or
		/// dropping the delegate lets the garbage collector reclaim it while native code may still
		/// call the old pointer.
		/// </summary>
		internal DCM_line_point_internal_delegate line_point;
		internal DCM_line_direction_internal_delegate line_direction;
		internal DCM_circle_center_internal_delegate circle_center;
		/// <summary>
		/// A delegate field left null is marshaled as a null function pointer. Like an unset IntPtr
		/// slot, it reaches the native side as zero.
		/// </summary>
		internal DCM_circle_radius_internal_delegate circle_radius;
		internal DCM_ellipse_center_internal_delegate ellipse_center;
		internal DCM_ellipse_direction_internal_delegate ellipse_direction;
		internal DCM_ellipse_major_radius_internal_delegate ellipse_major_radius;
		internal DCM_ellipse_minor_radius_internal_delegate ellipse_minor_radius;
		internal DCM_circle_allow_zero_radius_internal_delegate circle_allow_zero_radius;
		internal DCM_circle_allow_inversion_internal_delegate circle_allow_inversion;
		internal DCM_g_transform_bias_internal_delegate g_transform_bias;
		internal DCM_v_transform_bias_internal_delegate v_transform_bias;
		/// <summary>
		/// Holds a DCM_scaling_centre_internal_delegate, the type named in the scaling_centre
		/// slot's inline comment. In every field above, the field's type is exactly the type named
		/// in the comment of its pointer slot.
		/// </summary>
		internal DCM_scaling_centre_internal_delegate scaling_centre;
		internal DCM_scaling_direction_internal_delegate scaling_direction;
		internal DCM_relative_transform_transform_internal_delegate relative_transform_transform;
		internal DCM_copy_transform_internal_delegate copy_transform;
		internal DCM_pattern_start_value_internal_delegate pattern_start_value;
		internal DCM_pattern_2d_start_value_internal_delegate pattern_2d_start_value;
		internal DCM_dimension_type_internal_delegate dimension_type;
		internal DCM_dimension_value_internal_delegate dimension_value;
		internal DCM_dimension_point_internal_delegate dimension_point;
		internal DCM_dimension_point_update_internal_delegate dimension_point_update;
		internal DCM_equal_distance_dimension_point_internal_delegate equal_distance_dimension_point;
		internal DCM_equal_distance_dimension_point_update_internal_delegate equal_distance_dimension_point_update;
		internal DCM_directed_distance_internal_delegate directed_distance;
		internal DCM_dd_alignment_internal_delegate dd_alignment;
		internal DCM_pattern_multiplier_internal_delegate pattern_multiplier;
		internal DCM_pattern_2d_multipliers_internal_delegate pattern_2d_multipliers;
		internal DCM_resolve_zero_diamond_internal_delegate resolve_zero_diamond;
		internal DCM_equal_derivative_alignment_internal_delegate equal_derivative_alignment;
		internal DCM_tangent_alignment_internal_delegate tangent_alignment;
		internal DCM_dimension_alignment_internal_delegate dimension_alignment;
		internal DCM_dimension_rigid_internal_delegate dimension_rigid;
		internal DCM_dimension_half_space_internal_delegate dimension_half_space;
		internal DCM_equal_distance_half_space_internal_delegate equal_distance_half_space;
		internal DCM_winding_angle_start_value_internal_delegate winding_angle_start_value;
		internal DCM_winding_angle_new_value_internal_delegate winding_angle_new_value;
		/// <summary>
		/// transform pairs with transform_function_pointer at index 39 of the pointer block. In the
		/// marshaled form it would sit at index 155, since index here equals 116 plus its position
		/// in this block.
		/// </summary>
		internal DCM_transform_internal_delegate transform;
		internal DCM_scale_transform_internal_delegate scale_transform;
		internal DCM_bi_scale_transform_internal_delegate bi_scale_transform;
		internal DCM_set_radius_internal_delegate set_radius;
		internal DCM_set_major_radius_internal_delegate set_major_radius;
		internal DCM_set_minor_radius_internal_delegate set_minor_radius;
		internal DCM_g_status_internal_delegate g_status;
		internal DCM_new_underdefined_status_internal_delegate new_underdefined_status;
		internal DCM_d_status_internal_delegate d_status;
		internal DCM_circle_inverted_internal_delegate circle_inverted;
		internal DCM_circle_just_inverted_internal_delegate circle_just_inverted;
		internal DCM_pattern_value_update_internal_delegate pattern_value_update;
		internal DCM_pattern_2d_value_update_internal_delegate pattern_2d_value_update;
		internal DCM_update_copy_transform_internal_delegate update_copy_transform;
		internal DCM_d_satisfied_status_internal_delegate d_satisfied_status;
		internal DCM_r_satisfied_status_internal_delegate r_satisfied_status;
		internal DCM_e_satisfied_status_internal_delegate e_satisfied_status;
		internal DCM_parametric_limits_internal_delegate parametric_limits;
		internal DCM_parametric_period_internal_delegate parametric_period;
		internal DCM_parametric_direction_internal_delegate parametric_direction;
		internal DCM_parametric_evaluator_internal_delegate parametric_evaluator;
		internal DCM_parametric_n_discons_internal_delegate parametric_n_discons;
		internal DCM_parametric_discon_data_internal_delegate parametric_discon_data;
		internal DCM_p_node_discon_side_internal_delegate p_node_discon_side;
		internal DCM_parametric_extension_data_internal_delegate parametric_extension_data;
		internal DCM_parametric_extension_parameters_internal_delegate parametric_extension_parameters;
		internal DCM_parametric_extension_evaluator_internal_delegate parametric_extension_evaluator;
		internal DCM_parametric_regenerate_internal_delegate parametric_regenerate;
		internal DCM_parametric_undo_regenerate_internal_delegate parametric_undo_regenerate;
		/// <summary>
		/// As in the pointer block, the singular and plural dimension_parameter fields sit next to
		/// each other. Each has its own delegate type, so assigning one to the other does not
		/// compile.
		/// </summary>
		internal DCM_dimension_parameter_internal_delegate dimension_parameter;
		internal DCM_dimension_parameters_internal_delegate dimension_parameters;
		internal DCM_equal_distance_dimension_parameter_internal_delegate equal_distance_dimension_parameter;
		internal DCM_dimension_parameter_update_internal_delegate dimension_parameter_update;
		internal DCM_dimension_parameters_update_internal_delegate dimension_parameters_update;
		internal DCM_equal_distance_dimension_parameter_update_internal_delegate equal_distance_dimension_parameter_update;
		internal DCM_ellipse_dimension_parameter_internal_delegate ellipse_dimension_parameter;
		internal DCM_p_status_internal_delegate p_status;
		internal DCM_spline_update_internal_delegate spline_update;
		internal DCM_spline_changed_internal_delegate spline_changed;
		internal DCM_spline_status_internal_delegate spline_status;
		internal DCM_conic_update_internal_delegate conic_update;
		internal DCM_conic_changed_internal_delegate conic_changed;
		internal DCM_offset_orientation_internal_delegate offset_orientation;
		internal DCM_offset_distance_internal_delegate offset_distance;
		internal DCM_update_offset_data_internal_delegate update_offset_data;
		internal DCM_variable_start_value_internal_delegate variable_start_value;
		internal DCM_variable_dist_start_sign_internal_delegate variable_dist_start_sign;
		internal DCM_variable_angle_value_internal_delegate variable_angle_value;
		internal DCM_variable_new_value_internal_delegate variable_new_value;
		internal DCM_equation_type_internal_delegate equation_type;
		internal DCM_equation_constant_value_internal_delegate equation_constant_value;
		internal DCM_equation_coefficient_value_internal_delegate equation_coefficient_value;
		internal DCM_equation_residual_internal_delegate equation_residual;
		internal DCM_equation_derivative_value_internal_delegate equation_derivative_value;
		internal DCM_equation_p_node_derivative_value_internal_delegate equation_p_node_derivative_value;
		internal DCM_inequality_minimum_internal_delegate inequality_minimum;
		internal DCM_inequality_maximum_internal_delegate inequality_maximum;
		internal DCM_v_status_internal_delegate v_status;
		internal DCM_e_status_internal_delegate e_status;
		internal DCM_autodim_weight_internal_delegate autodim_weight;
		internal DCM_autodim_dir_weight_internal_delegate autodim_dir_weight;
		internal DCM_automatic_dimension_internal_delegate automatic_dimension;
		internal DCM_automatic_dir_dimension_internal_delegate automatic_dir_dimension;
		internal DCM_autocon_weight_internal_delegate autocon_weight;
		internal DCM_autocon_weight3_internal_delegate autocon_weight3;
		internal DCM_automatic_class_internal_delegate automatic_class;
		internal DCM_automatic_constraint_internal_delegate automatic_constraint;
		internal DCM_automatic_constraint3_internal_delegate automatic_constraint3;
		internal DCM_deduced_class_internal_delegate deduced_class;
		internal DCM_deduced_constraint_internal_delegate deduced_constraint;
		internal DCM_deduced_constraint4_internal_delegate deduced_constraint4;
		/// <summary>
		/// Delegates pair with their pointer slots by name only. From here on, this block orders
		/// abort, erased_node, run_multiple_tasks and integration_debug_message differently from
		/// the pointer block, so position cannot be used to match a delegate to its slot.
		/// </summary>
		internal DCM_abort_dcm_internal_delegate abort_dcm;
		internal DCM_erased_node_internal_delegate erased_node;
		internal DCM_run_multiple_tasks_internal_delegate run_multiple_tasks;
		internal DCM_integration_debug_message_internal_delegate integration_debug_message;
		/// <summary>
		/// Sits at index 230 in the marshaled form, while its pointer slot is at index 111. The two
		/// positions are unrelated.
		/// </summary>
		internal DCM_abort_internal_delegate abort;
		/// <summary>
		/// Last field, index 231. Marshaled whole, the struct spans 232 pointer-sized slots: 1856
		/// bytes on 64-bit and 928 on 32-bit.
		/// </summary>
		internal DCM_debug_message_internal_delegate debug_message;
	}
	#endregion
	}
}
