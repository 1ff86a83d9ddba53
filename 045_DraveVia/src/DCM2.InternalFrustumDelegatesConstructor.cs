/*
 * Builds the InternalFrustumDelegates table of callbacks for one DCM2 instance from a
 * client-supplied FrustumDelegates value and that DCM2 object. For each callback, the constructor
 * gives SetDelegates the client's delegate and the matching member of dcm2. It gets back, through
 * two out arguments, a delegate to keep in a field and a function pointer to keep beside it. The
 * one exception is erased_node, which reads nothing from the client: it is bound straight to the
 * dcm2 member and turned into a pointer with Marshal.GetFunctionPointerForDelegate. Each delegate
 * stays in a field next to its pointer because a pointer made from a delegate is only usable while
 * that delegate object is still alive.
 */
using System;
using System.Runtime.InteropServices;


namespace DraveVia
{
    public partial class DCM2 : IDisposable, ILoggableProduct
    {
        /// <summary>
        /// This structure is used to pass the managed delegate objects to the unmanaged code in a more efficient way.
        /// </summary>
        internal partial struct InternalFrustumDelegates
        {
            /// <summary>
            /// Use the public frustum delegates structure passed by the client. Since this object is created only once
            /// to create a local copies of the stored delegates.
            /// </summary>
            /// <param name="dcm2">An instance to the calling DCM2 object</param>
            internal InternalFrustumDelegates(ref FrustumDelegates publicDelegates, DCM2 dcm2)
            {
                // Every SetDelegates call has the same shape. The type argument names the internal
                // delegate type, the first argument is read from publicDelegates, and the second
                // is the dcm2 member of the matching name. The two out arguments are the stored
                // delegate field and its pointer field. For this line, T is
                // DCM_g_identify_internal_delegate, the client value is publicDelegates.GIdentify,
                // and the results land in g_identify and g_identify_function_pointer.
                // publicDelegates arrives by ref but is only read in this constructor, never
                // assigned.
                SetDelegates<DCM_g_identify_internal_delegate>(publicDelegates.GIdentify, dcm2.g_identify_internal, out g_identify, out g_identify_function_pointer);
                // Passing a field as an out argument counts as assigning it, so each line also
                // makes sure its two fields are set before the constructor returns. Adding a
                // callback therefore takes a new line here plus a delegate field and a pointer
                // field with the same stem, the pointer one ending in _function_pointer. Removing
                // a line while keeping its fields can leave them unassigned.
                SetDelegates<DCM_point_point_internal_delegate>(publicDelegates.PointPoint, dcm2.point_point_internal, out point_point, out point_point_function_pointer);
                SetDelegates<DCM_line_point_internal_delegate>(publicDelegates.LinePoint, dcm2.line_point_internal, out line_point, out line_point_function_pointer);
                SetDelegates<DCM_line_direction_internal_delegate>(publicDelegates.LineDirection, dcm2.line_direction_internal, out line_direction, out line_direction_function_pointer);
                // The circle entries follow the same pattern as the point and line entries above.
                // Each line writes only its own two fields, so no call reads anything an earlier
                // call produced, and reordering these lines would not change any result seen here.
                SetDelegates<DCM_circle_center_internal_delegate>(publicDelegates.CircleCenter, dcm2.circle_center_internal, out circle_center, out circle_center_function_pointer);
                SetDelegates<DCM_circle_radius_internal_delegate>(publicDelegates.CircleRadius, dcm2.circle_radius_internal, out circle_radius, out circle_radius_function_pointer);
                // The four ellipse entries each read a different property of publicDelegates.
                // Nothing in this constructor compares those properties, so if a client supplies
                // the same delegate for several of them, each entry still gets its own stored
                // field and pointer field.
                SetDelegates<DCM_ellipse_center_internal_delegate>(publicDelegates.EllipseCenter, dcm2.ellipse_center_internal, out ellipse_center, out ellipse_center_function_pointer);
                SetDelegates<DCM_ellipse_direction_internal_delegate>(publicDelegates.EllipseDirection, dcm2.ellipse_direction_internal, out ellipse_direction, out ellipse_direction_function_pointer);
                SetDelegates<DCM_ellipse_major_radius_internal_delegate>(publicDelegates.EllipseMajorRadius, dcm2.ellipse_major_radius_internal, out ellipse_major_radius, out ellipse_major_radius_function_pointer);
                SetDelegates<DCM_ellipse_minor_radius_internal_delegate>(publicDelegates.EllipseMinorRadius, dcm2.ellipse_minor_radius_internal, out ellipse_minor_radius, out ellipse_minor_radius_function_pointer);
                // circle_allow_zero_radius and circle_allow_inversion are separate entries from
                // the circle_radius one above. Each has its own internal delegate type, so the
                // dcm2 member passed as the second argument must match that type's signature or
                // the line does not compile.
                SetDelegates<DCM_circle_allow_zero_radius_internal_delegate>(publicDelegates.CircleAllowZeroRadius, dcm2.circle_allow_zero_radius_internal, out circle_allow_zero_radius, out circle_allow_zero_radius_function_pointer);
                SetDelegates<DCM_circle_allow_inversion_internal_delegate>(publicDelegates.CircleAllowInversion, dcm2.circle_allow_inversion_internal, out circle_allow_inversion, out circle_allow_inversion_function_pointer);
                // g_transform_bias and v_transform_bias take different client properties,
                // GTransformBias and VTransformBias. They also take different dcm2 members, so a
                // change to one of these lines must be mirrored by hand if the other is meant to
                // stay alike.
                SetDelegates<DCM_g_transform_bias_internal_delegate>(publicDelegates.GTransformBias, dcm2.g_transform_bias_internal, out g_transform_bias, out g_transform_bias_function_pointer);
                SetDelegates<DCM_v_transform_bias_internal_delegate>(publicDelegates.VTransformBias, dcm2.v_transform_bias_internal, out v_transform_bias, out v_transform_bias_function_pointer);
                SetDelegates<DCM_scaling_centre_internal_delegate>(publicDelegates.ScalingCentre, dcm2.scaling_centre_internal, out scaling_centre, out scaling_centre_function_pointer);
                SetDelegates<DCM_scaling_direction_internal_delegate>(publicDelegates.ScalingDirection, dcm2.scaling_direction_internal, out scaling_direction, out scaling_direction_function_pointer);
                // relative_transform_transform and copy_transform continue the pattern. The
                // generic argument, the client property, the dcm2 member and both out fields must
                // all name the same callback, because a mismatch between the delegate field and
                // the pointer field would hand native code a pointer that does not belong to the
                // stored delegate.
                SetDelegates<DCM_relative_transform_transform_internal_delegate>(publicDelegates.RelativeTransformTransform, dcm2.relative_transform_transform_internal, out relative_transform_transform, out relative_transform_transform_function_pointer);
                SetDelegates<DCM_copy_transform_internal_delegate>(publicDelegates.CopyTransform, dcm2.copy_transform_internal, out copy_transform, out copy_transform_function_pointer);
                // The pattern start-value entries come in a one-dimensional and a 2d form. Later
                // lines add matching multiplier and value-update entries, and each form keeps its
                // own fields and its own delegate type.
                SetDelegates<DCM_pattern_start_value_internal_delegate>(publicDelegates.PatternStartValue, dcm2.pattern_start_value_internal, out pattern_start_value, out pattern_start_value_function_pointer);
                SetDelegates<DCM_pattern_2d_start_value_internal_delegate>(publicDelegates.Pattern2DStartValue, dcm2.pattern_2d_start_value_internal, out pattern_2d_start_value, out pattern_2d_start_value_function_pointer);
                // The dimension entries begin here. dimension_type, dimension_value,
                // dimension_point and dimension_point_update each get their own pair of fields.
                // The update variants are separate callbacks with separate dcm2 members, not
                // aliases of the non-update ones.
                SetDelegates<DCM_dimension_type_internal_delegate>(publicDelegates.DimensionType, dcm2.dimension_type_internal, out dimension_type, out dimension_type_function_pointer);
                SetDelegates<DCM_dimension_value_internal_delegate>(publicDelegates.DimensionValue, dcm2.dimension_value_internal, out dimension_value, out dimension_value_function_pointer);
                SetDelegates<DCM_dimension_point_internal_delegate>(publicDelegates.DimensionPoint, dcm2.dimension_point_internal, out dimension_point, out dimension_point_function_pointer);
                SetDelegates<DCM_dimension_point_update_internal_delegate>(publicDelegates.DimensionPointUpdate, dcm2.dimension_point_update_internal, out dimension_point_update, out dimension_point_update_function_pointer);
                // equal_distance_dimension_point and its update variant are kept apart from
                // dimension_point. A client delegate supplied only for the plain dimension_point
                // property does not reach these entries, because they read
                // EqualDistanceDimensionPoint and EqualDistanceDimensionPointUpdate instead.
                SetDelegates<DCM_equal_distance_dimension_point_internal_delegate>(publicDelegates.EqualDistanceDimensionPoint, dcm2.equal_distance_dimension_point_internal, out equal_distance_dimension_point, out equal_distance_dimension_point_function_pointer);
                SetDelegates<DCM_equal_distance_dimension_point_update_internal_delegate>(publicDelegates.EqualDistanceDimensionPointUpdate, dcm2.equal_distance_dimension_point_update_internal, out equal_distance_dimension_point_update, out equal_distance_dimension_point_update_function_pointer);
                // directed_distance and dd_alignment read DirectedDistance and DDAlignment. As
                // elsewhere, the short prefix in dd_alignment is used exactly as written in the
                // field, the client property and the dcm2 member name.
                SetDelegates<DCM_directed_distance_internal_delegate>(publicDelegates.DirectedDistance, dcm2.directed_distance_internal, out directed_distance, out directed_distance_function_pointer);
                SetDelegates<DCM_dd_alignment_internal_delegate>(publicDelegates.DDAlignment, dcm2.dd_alignment_internal, out dd_alignment, out dd_alignment_function_pointer);
                SetDelegates<DCM_pattern_multiplier_internal_delegate>(publicDelegates.PatternMultiplier, dcm2.pattern_multiplier_internal, out pattern_multiplier, out pattern_multiplier_function_pointer);
                SetDelegates<DCM_pattern_2d_multipliers_internal_delegate>(publicDelegates.Pattern2DMultipliers, dcm2.pattern_2d_multipliers_internal, out pattern_2d_multipliers, out pattern_2d_multipliers_function_pointer);
                // resolve_zero_diamond, the alignment entries and the half-space entries that
                // follow each produce one delegate field and one pointer field. None of them takes
                // input from another entry's output, so they could be grouped differently without
                // any effect visible in this constructor.
                SetDelegates<DCM_resolve_zero_diamond_internal_delegate>(publicDelegates.ResolveZeroDiamond, dcm2.resolve_zero_diamond_internal, out resolve_zero_diamond, out resolve_zero_diamond_function_pointer);
                SetDelegates<DCM_equal_derivative_alignment_internal_delegate>(publicDelegates.EqualDerivativeAlignment, dcm2.equal_derivative_alignment_internal, out equal_derivative_alignment, out equal_derivative_alignment_function_pointer);
                SetDelegates<DCM_tangent_alignment_internal_delegate>(publicDelegates.TangentAlignment, dcm2.tangent_alignment_internal, out tangent_alignment, out tangent_alignment_function_pointer);
                SetDelegates<DCM_dimension_alignment_internal_delegate>(publicDelegates.DimensionAlignment, dcm2.dimension_alignment_internal, out dimension_alignment, out dimension_alignment_function_pointer);
                SetDelegates<DCM_dimension_rigid_internal_delegate>(publicDelegates.DimensionRigid, dcm2.dimension_rigid_internal, out dimension_rigid, out dimension_rigid_function_pointer);
                SetDelegates<DCM_dimension_half_space_internal_delegate>(publicDelegates.DimensionHalfSpace, dcm2.dimension_half_space_internal, out dimension_half_space, out dimension_half_space_function_pointer);
                SetDelegates<DCM_equal_distance_half_space_internal_delegate>(publicDelegates.EqualDistanceHalfSpace, dcm2.equal_distance_half_space_internal, out equal_distance_half_space, out equal_distance_half_space_function_pointer);
                // winding_angle_start_value and winding_angle_new_value are two callbacks with two
                // delegate types. Merging them into one line would lose one of the pointer fields.
                SetDelegates<DCM_winding_angle_start_value_internal_delegate>(publicDelegates.WindingAngleStartValue, dcm2.winding_angle_start_value_internal, out winding_angle_start_value, out winding_angle_start_value_function_pointer);
                SetDelegates<DCM_winding_angle_new_value_internal_delegate>(publicDelegates.WindingAngleNewValue, dcm2.winding_angle_new_value_internal, out winding_angle_new_value, out winding_angle_new_value_function_pointer);
                // transform, scale_transform and bi_scale_transform are three distinct entries.
                // Each reads its own client property: Transform, ScaleTransform and
                // BiScaleTransform.
                SetDelegates<DCM_transform_internal_delegate>(publicDelegates.Transform, dcm2.transform_internal, out transform, out transform_function_pointer);
                SetDelegates<DCM_scale_transform_internal_delegate>(publicDelegates.ScaleTransform, dcm2.scale_transform_internal, out scale_transform, out scale_transform_function_pointer);
                SetDelegates<DCM_bi_scale_transform_internal_delegate>(publicDelegates.BiScaleTransform, dcm2.bi_scale_transform_internal, out bi_scale_transform, out bi_scale_transform_function_pointer);
                // The setter entries for radius, major radius and minor radius mirror the
                // circle_radius and ellipse radius getter entries earlier in the list, but they
                // are separate callbacks with their own types and fields.
                SetDelegates<DCM_set_radius_internal_delegate>(publicDelegates.SetRadius, dcm2.set_radius_internal, out set_radius, out set_radius_function_pointer);
                SetDelegates<DCM_set_major_radius_internal_delegate>(publicDelegates.SetMajorRadius, dcm2.set_major_radius_internal, out set_major_radius, out set_major_radius_function_pointer);
                SetDelegates<DCM_set_minor_radius_internal_delegate>(publicDelegates.SetMinorRadius, dcm2.set_minor_radius_internal, out set_minor_radius, out set_minor_radius_function_pointer);
                // The status entries g_status, new_underdefined_status and d_status, and later
                // p_status, v_status and e_status, each read a property whose name repeats the
                // field's odd prefix, such as GStatus, DStatus and PStatus. Those prefixes are
                // kept as written.
                SetDelegates<DCM_g_status_internal_delegate>(publicDelegates.GStatus, dcm2.g_status_internal, out g_status, out g_status_function_pointer);
                SetDelegates<DCM_new_underdefined_status_internal_delegate>(publicDelegates.NewUnderdefinedStatus, dcm2.new_underdefined_status_internal, out new_underdefined_status, out new_underdefined_status_function_pointer);
                SetDelegates<DCM_d_status_internal_delegate>(publicDelegates.DStatus, dcm2.d_status_internal, out d_status, out d_status_function_pointer);
                // circle_inverted and circle_just_inverted are separate entries, each with its own
                // delegate type and dcm2 member.
                SetDelegates<DCM_circle_inverted_internal_delegate>(publicDelegates.CircleInverted, dcm2.circle_inverted_internal, out circle_inverted, out circle_inverted_function_pointer);
                SetDelegates<DCM_circle_just_inverted_internal_delegate>(publicDelegates.CircleJustInverted, dcm2.circle_just_inverted_internal, out circle_just_inverted, out circle_just_inverted_function_pointer);
                // The pattern value-update entries and update_copy_transform read the client
                // properties PatternValueUpdate, Pattern2DValueUpdate and UpdateCopyTransform.
                // Each pair of out fields follows the same naming as the start-value and
                // copy_transform entries above.
                SetDelegates<DCM_pattern_value_update_internal_delegate>(publicDelegates.PatternValueUpdate, dcm2.pattern_value_update_internal, out pattern_value_update, out pattern_value_update_function_pointer);
                SetDelegates<DCM_pattern_2d_value_update_internal_delegate>(publicDelegates.Pattern2DValueUpdate, dcm2.pattern_2d_value_update_internal, out pattern_2d_value_update, out pattern_2d_value_update_function_pointer);
                SetDelegates<DCM_update_copy_transform_internal_delegate>(publicDelegates.UpdateCopyTransform, dcm2.update_copy_transform_internal, out update_copy_transform, out update_copy_transform_function_pointer);
                // The three satisfied-status entries carry the prefixes d, e and r in their
                // fields, types and client properties alike. The same prefix must appear in all of
                // them for the line to line up with the right dcm2 member.
                SetDelegates<DCM_d_satisfied_status_internal_delegate>(publicDelegates.DSatisfiedStatus, dcm2.d_satisfied_status_internal, out d_satisfied_status, out d_satisfied_status_function_pointer);
                SetDelegates<DCM_e_satisfied_status_internal_delegate>(publicDelegates.ESatisfiedStatus, dcm2.e_satisfied_status_internal, out e_satisfied_status, out e_satisfied_status_function_pointer);
                SetDelegates<DCM_r_satisfied_status_internal_delegate>(publicDelegates.RSatisfiedStatus, dcm2.r_satisfied_status_internal, out r_satisfied_status, out r_satisfied_status_function_pointer);
                // The parametric_* block is the longest run of related entries. It covers limits,
                // period, direction, the evaluator, discontinuity counts and data, extension data,
                // parameters and evaluator, and regenerate and undo regenerate. Every one goes
                // through SetDelegates in the same way.
                SetDelegates<DCM_parametric_limits_internal_delegate>(publicDelegates.ParametricLimits, dcm2.parametric_limits_internal, out parametric_limits, out parametric_limits_function_pointer);
                SetDelegates<DCM_parametric_period_internal_delegate>(publicDelegates.ParametricPeriod, dcm2.parametric_period_internal, out parametric_period, out parametric_period_function_pointer);
                SetDelegates<DCM_parametric_direction_internal_delegate>(publicDelegates.ParametricDirection, dcm2.parametric_direction_internal, out parametric_direction, out parametric_direction_function_pointer);
                SetDelegates<DCM_parametric_evaluator_internal_delegate>(publicDelegates.ParametricEvaluator, dcm2.parametric_evaluator_internal, out parametric_evaluator, out parametric_evaluator_function_pointer);
                SetDelegates<DCM_parametric_n_discons_internal_delegate>(publicDelegates.ParametricNDiscons, dcm2.parametric_n_discons_internal, out parametric_n_discons, out parametric_n_discons_function_pointer);
                SetDelegates<DCM_parametric_discon_data_internal_delegate>(publicDelegates.ParametricDisconData, dcm2.parametric_discon_data_internal, out parametric_discon_data, out parametric_discon_data_function_pointer);
                // p_node_discon_side sits inside the parametric block but uses the p_node prefix
                // in its field, type and the PNodeDisconSide client property.
                SetDelegates<DCM_p_node_discon_side_internal_delegate>(publicDelegates.PNodeDisconSide, dcm2.p_node_discon_side_internal, out p_node_discon_side, out p_node_discon_side_function_pointer);
                SetDelegates<DCM_parametric_extension_data_internal_delegate>(publicDelegates.ParametricExtensionData, dcm2.parametric_extension_data_internal, out parametric_extension_data, out parametric_extension_data_function_pointer);
                SetDelegates<DCM_parametric_extension_parameters_internal_delegate>(publicDelegates.ParametricExtensionParameters, dcm2.parametric_extension_parameters_internal, out parametric_extension_parameters, out parametric_extension_parameters_function_pointer);
                SetDelegates<DCM_parametric_extension_evaluator_internal_delegate>(publicDelegates.ParametricExtensionEvaluator, dcm2.parametric_extension_evaluator_internal, out parametric_extension_evaluator, out parametric_extension_evaluator_function_pointer);
                // parametric_regenerate and parametric_undo_regenerate each get their own stored
                // delegate and pointer field, so the pointer native code receives for one is never
                // the pointer of the other.
                SetDelegates<DCM_parametric_regenerate_internal_delegate>(publicDelegates.ParametricRegenerate, dcm2.parametric_regenerate_internal, out parametric_regenerate, out parametric_regenerate_function_pointer);
                SetDelegates<DCM_parametric_undo_regenerate_internal_delegate>(publicDelegates.ParametricUndoRegenerate, dcm2.parametric_undo_regenerate_internal, out parametric_undo_regenerate, out parametric_undo_regenerate_function_pointer);
                // The dimension_parameter entries have singular and plural forms, each with an
                // update variant, plus an equal-distance form. The singular and plural lines read
                // different client properties, DimensionParameter and DimensionParameters, so
                // supplying one does not fill the other.
                SetDelegates<DCM_dimension_parameter_internal_delegate>(publicDelegates.DimensionParameter, dcm2.dimension_parameter_internal, out dimension_parameter, out dimension_parameter_function_pointer);
                SetDelegates<DCM_dimension_parameters_internal_delegate>(publicDelegates.DimensionParameters, dcm2.dimension_parameters_internal, out dimension_parameters, out dimension_parameters_function_pointer);
                SetDelegates<DCM_equal_distance_dimension_parameter_internal_delegate>(publicDelegates.EqualDistanceDimensionParameter, dcm2.equal_distance_dimension_parameter_internal, out equal_distance_dimension_parameter, out equal_distance_dimension_parameter_function_pointer);
                SetDelegates<DCM_dimension_parameter_update_internal_delegate>(publicDelegates.DimensionParameterUpdate, dcm2.dimension_parameter_update_internal, out dimension_parameter_update, out dimension_parameter_update_function_pointer);
                SetDelegates<DCM_dimension_parameters_update_internal_delegate>(publicDelegates.DimensionParametersUpdate, dcm2.dimension_parameters_update_internal, out dimension_parameters_update, out dimension_parameters_update_function_pointer);
                SetDelegates<DCM_equal_distance_dimension_parameter_update_internal_delegate>(publicDelegates.EqualDistanceDimensionParameterUpdate, dcm2.equal_distance_dimension_parameter_update_internal, out equal_distance_dimension_parameter_update, out equal_distance_dimension_parameter_update_function_pointer);
                // ellipse_dimension_parameter and p_status finish the parameter-related entries
                // before the spline and conic ones.
                SetDelegates<DCM_ellipse_dimension_parameter_internal_delegate>(publicDelegates.EllipseDimensionParameter, dcm2.ellipse_dimension_parameter_internal, out ellipse_dimension_parameter, out ellipse_dimension_parameter_function_pointer);
                SetDelegates<DCM_p_status_internal_delegate>(publicDelegates.PStatus, dcm2.p_status_internal, out p_status, out p_status_function_pointer);
                // The spline entries (update, changed, status) and the conic entries (update,
                // changed) are independent lines. Adding a conic status entry would need a new
                // line here plus its two fields.
                SetDelegates<DCM_spline_update_internal_delegate>(publicDelegates.SplineUpdate, dcm2.spline_update_internal, out spline_update, out spline_update_function_pointer);
                SetDelegates<DCM_spline_changed_internal_delegate>(publicDelegates.SplineChanged, dcm2.spline_changed_internal, out spline_changed, out spline_changed_function_pointer);
                SetDelegates<DCM_spline_status_internal_delegate>(publicDelegates.SplineStatus, dcm2.spline_status_internal, out spline_status, out spline_status_function_pointer);
                SetDelegates<DCM_conic_update_internal_delegate>(publicDelegates.ConicUpdate, dcm2.conic_update_internal, out conic_update, out conic_update_function_pointer);
                SetDelegates<DCM_conic_changed_internal_delegate>(publicDelegates.ConicChanged, dcm2.conic_changed_internal, out conic_changed, out conic_changed_function_pointer);
                // The offset entries read OffsetOrientation, OffsetDistance and UpdateOffsetData.
                // Note that the update entry's name starts with update rather than offset.
                SetDelegates<DCM_offset_orientation_internal_delegate>(publicDelegates.OffsetOrientation, dcm2.offset_orientation_internal, out offset_orientation, out offset_orientation_function_pointer);
                SetDelegates<DCM_offset_distance_internal_delegate>(publicDelegates.OffsetDistance, dcm2.offset_distance_internal, out offset_distance, out offset_distance_function_pointer);
                SetDelegates<DCM_update_offset_data_internal_delegate>(publicDelegates.UpdateOffsetData, dcm2.update_offset_data_internal, out update_offset_data, out update_offset_data_function_pointer);
                // The variable entries cover start value, distance start sign, angle value and new
                // value, each with its own delegate type.
                SetDelegates<DCM_variable_start_value_internal_delegate>(publicDelegates.VariableStartValue, dcm2.variable_start_value_internal, out variable_start_value, out variable_start_value_function_pointer);
                SetDelegates<DCM_variable_dist_start_sign_internal_delegate>(publicDelegates.VariableDistStartSign, dcm2.variable_dist_start_sign_internal, out variable_dist_start_sign, out variable_dist_start_sign_function_pointer);
                SetDelegates<DCM_variable_angle_value_internal_delegate>(publicDelegates.VariableAngleValue, dcm2.variable_angle_value_internal, out variable_angle_value, out variable_angle_value_function_pointer);
                SetDelegates<DCM_variable_new_value_internal_delegate>(publicDelegates.VariableNewValue, dcm2.variable_new_value_internal, out variable_new_value, out variable_new_value_function_pointer);
                // The equation entries cover type, constant value, coefficient value, residual,
                // derivative value and p_node derivative value. The two inequality entries that
                // follow read InequalityMinimum and InequalityMaximum.
                SetDelegates<DCM_equation_type_internal_delegate>(publicDelegates.EquationType, dcm2.equation_type_internal, out equation_type, out equation_type_function_pointer);
                SetDelegates<DCM_equation_constant_value_internal_delegate>(publicDelegates.EquationConstantValue, dcm2.equation_constant_value_internal, out equation_constant_value, out equation_constant_value_function_pointer);
                SetDelegates<DCM_equation_coefficient_value_internal_delegate>(publicDelegates.EquationCoefficientValue, dcm2.equation_coefficient_value_internal, out equation_coefficient_value, out equation_coefficient_value_function_pointer);
                SetDelegates<DCM_equation_residual_internal_delegate>(publicDelegates.EquationResidual, dcm2.equation_residual_internal, out equation_residual, out equation_residual_function_pointer);
                SetDelegates<DCM_equation_derivative_value_internal_delegate>(publicDelegates.EquationDerivativeValue, dcm2.equation_derivative_value_internal, out equation_derivative_value, out equation_derivative_value_function_pointer);
                SetDelegates<DCM_equation_p_node_derivative_value_internal_delegate>(publicDelegates.EquationPNodeDerivativeValue, dcm2.equation_p_node_derivative_value_internal, out equation_p_node_derivative_value, out equation_p_node_derivative_value_function_pointer);
                SetDelegates<DCM_inequality_minimum_internal_delegate>(publicDelegates.InequalityMinimum, dcm2.inequality_minimum_internal, out inequality_minimum, out inequality_minimum_function_pointer);
                SetDelegates<DCM_inequality_maximum_internal_delegate>(publicDelegates.InequalityMaximum, dcm2.inequality_maximum_internal, out inequality_maximum, out inequality_maximum_function_pointer);
                // v_status and e_status are further status callbacks, separate from the g, d and p
                // status entries above.
                SetDelegates<DCM_v_status_internal_delegate>(publicDelegates.VStatus, dcm2.v_status_internal, out v_status, out v_status_function_pointer);
                SetDelegates<DCM_e_status_internal_delegate>(publicDelegates.EStatus, dcm2.e_status_internal, out e_status, out e_status_function_pointer);
                // The automatic-dimension entries come in plain and directional forms: weight, dir
                // weight, dimension and dir dimension. Each form keeps its own fields.
                SetDelegates<DCM_autodim_weight_internal_delegate>(publicDelegates.AutodimWeight, dcm2.autodim_weight_internal, out autodim_weight, out autodim_weight_function_pointer);
                SetDelegates<DCM_autodim_dir_weight_internal_delegate>(publicDelegates.AutodimDirWeight, dcm2.autodim_dir_weight_internal, out autodim_dir_weight, out autodim_dir_weight_function_pointer);
                SetDelegates<DCM_automatic_dimension_internal_delegate>(publicDelegates.AutomaticDimension, dcm2.automatic_dimension_internal, out automatic_dimension, out automatic_dimension_function_pointer);
                SetDelegates<DCM_automatic_dir_dimension_internal_delegate>(publicDelegates.AutomaticDirDimension, dcm2.automatic_dir_dimension_internal, out automatic_dir_dimension, out automatic_dir_dimension_function_pointer);
                // The autocon and automatic_constraint entries each have a second form with a
                // trailing digit, autocon_weight3 and automatic_constraint3. That digit appears
                // identically in the type, client property, dcm2 member and both fields.
                SetDelegates<DCM_autocon_weight_internal_delegate>(publicDelegates.AutoconWeight, dcm2.autocon_weight_internal, out autocon_weight, out autocon_weight_function_pointer);
                SetDelegates<DCM_autocon_weight3_internal_delegate>(publicDelegates.AutoconWeight3, dcm2.autocon_weight3_internal, out autocon_weight3, out autocon_weight3_function_pointer);
                SetDelegates<DCM_automatic_class_internal_delegate>(publicDelegates.AutomaticClass, dcm2.automatic_class_internal, out automatic_class, out automatic_class_function_pointer);
                SetDelegates<DCM_automatic_constraint_internal_delegate>(publicDelegates.AutomaticConstraint, dcm2.automatic_constraint_internal, out automatic_constraint, out automatic_constraint_function_pointer);
                SetDelegates<DCM_automatic_constraint3_internal_delegate>(publicDelegates.AutomaticConstraint3, dcm2.automatic_constraint3_internal, out automatic_constraint3, out automatic_constraint3_function_pointer);
                // The deduced entries cover class, constraint and constraint4. The digit suffix is
                // carried through every name on the line in the same way as the automatic entries
                // above.
                SetDelegates<DCM_deduced_class_internal_delegate>(publicDelegates.DeducedClass, dcm2.deduced_class_internal, out deduced_class, out deduced_class_function_pointer);
                SetDelegates<DCM_deduced_constraint_internal_delegate>(publicDelegates.DeducedConstraint, dcm2.deduced_constraint_internal, out deduced_constraint, out deduced_constraint_function_pointer);
                SetDelegates<DCM_deduced_constraint4_internal_delegate>(publicDelegates.DeducedConstraint4, dcm2.deduced_constraint4_internal, out deduced_constraint4, out deduced_constraint4_function_pointer);
                // abort_dcm and the abort entry near the end are separate. They read AbortDCM and
                // Abort, use different dcm2 members, and write different field pairs.
                SetDelegates<DCM_abort_dcm_internal_delegate>(publicDelegates.AbortDCM, dcm2.abort_dcm_internal, out abort_dcm, out abort_dcm_function_pointer);
                // erased_node is the only callback with no client-side counterpart: the dcm2
                // member is assigned to the field directly, and publicDelegates is not read for
                // it. This assignment must come before the next line, which reads the field to get
                // the pointer.
                erased_node = dcm2.erased_node_internal;
                // Marshal.GetFunctionPointerForDelegate returns a pointer that unmanaged code can
                // call. The runtime does not treat that pointer as a reference to the delegate, so
                // the delegate held in erased_node is what keeps it usable. This struct has to
                // stay reachable for as long as native code may call through
                // erased_node_function_pointer.
                erased_node_function_pointer = Marshal.GetFunctionPointerForDelegate(erased_node);
                // The SetDelegates calls resume after erased_node. Because erased_node only
                // touches its own two fields, its place between abort_dcm and run_multiple_tasks
                // does not affect any other entry.
                SetDelegates<DCM_run_multiple_tasks_internal_delegate>(publicDelegates.RunMultipleTasks, dcm2.run_multiple_tasks_internal, out run_multiple_tasks, out run_multiple_tasks_function_pointer);
                // integration_debug_message and the later debug_message are distinct entries. Each
                // reads its own client property and writes its own delegate and pointer fields.
                SetDelegates<DCM_integration_debug_message_internal_delegate>(publicDelegates.IntegrationDebugMessage, dcm2.integration_debug_message_internal, out integration_debug_message, out integration_debug_message_function_pointer);
                SetDelegates<DCM_abort_internal_delegate>(publicDelegates.Abort, dcm2.abort_internal, out abort, out abort_function_pointer);
                // debug_message is the last entry. When it returns, every delegate field and
                // pointer field named in this constructor has been written: through SetDelegates
                // out arguments for 115 callbacks, and by direct assignment for erased_node.
                SetDelegates<DCM_debug_message_internal_delegate>(publicDelegates.DebugMessage, dcm2.debug_message_internal, out debug_message, out debug_message_function_pointer);
            }
        }
    }
}
