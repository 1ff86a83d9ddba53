/*
 * Adapts native solver callbacks to managed handlers. Each internal method takes raw IntPtr
 * handles and plain values from native code, turns the handles into managed objects through
 * Translator.ObjectOf, and forwards the call to the matching delegate in fFrustumDelegates. Most
 * methods follow the same order: a FrustumFunctionEnter log record, handle translation, a
 * FrustumFunctionCall record with the translated arguments, the delegate call, then a
 * FrustumFunctionLeave record with the result (null for void methods) and any out values. Methods
 * that return Logical convert the delegate's bool through Cast. Translator is shared by every
 * method, and erased_node_internal removes a handle from it after its handler has run.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

#endregion

// ReSharper disable once CheckNamespace
namespace DraveVia
{
    /// <summary>
    /// The wrapper class for Associative Geometry solver.
    /// It is a subclass of <see cref="IDisposable"/>,
    /// which means you have to dispose solver instances yourself by the 
    /// conventional statement garantees transpassive deinitialization
    /// in case of exceptions as well. See the official MSDN example:
    /// <example>
    /// <code>
    /// using (DCMTestTubeArmature d = new DCMTestTubeArmature(chinfo, factory_data, ltb, unit_multiplier)) {
    ///    geom_solver = d.dcm2;
    /// }
    /// </code>
    /// </example>
    /// </summary>
    public partial class DCM2 : IDisposable, ILoggableProduct
    {
        /// <summary>
        /// Forwards one translated handle to ParametricRegenerate. Nothing comes back, so the leave
        /// record passes null where other methods pass their result.
        /// </summary>
        internal void parametric_regenerate_internal(
            IntPtr ag)
        {
            // Enter is logged before anything else, with no try/finally around the body. If
            // translation or the delegate throws, the exception propagates and the log shows an
            // enter record with no matching leave. The same holds for every method here.
            Logger.FrustumFunctionEnter(this, ParametricRegenerateMethod);

            // Translator maps the native handle to its managed object. The delegate sees only that
            // object and never the IntPtr, and the same object goes into both the call and leave
            // log records.
            object a = Translator.ObjectOf(ag);

            Logger.FrustumFunctionCall(this, ParametricRegenerateMethod, a);

            fFrustumDelegates.ParametricRegenerate(a);

            Logger.FrustumFunctionLeave(this, ParametricRegenerateMethod, null, a);
        }

        /// <summary>
        /// Forwards the translated handle to ParametricUndoRegenerate and returns its bool verdict
        /// converted to Logical for native code.
        /// </summary>
        internal Logical parametric_undo_regenerate_internal(
            IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, ParametricUndoRegenerateMethod);

            object a = Translator.ObjectOf(ag);

            Logger.FrustumFunctionCall(this, ParametricUndoRegenerateMethod, a);

            bool res = fFrustumDelegates.ParametricUndoRegenerate(a);
            Logical b = Cast(res);

            // The raw bool res is logged here, not the converted Logical b. This log entry
            // therefore shows the delegate's own true or false.
            Logger.FrustumFunctionLeave(this, ParametricUndoRegenerateMethod, res, a);

            return b;
        }

        /// <summary>
        /// The two handles are translated separately and kept in their passed order, uid_d then
        /// uid_g, through logging and the call. The double from DimensionParameter is returned
        /// unchanged.
        /// </summary>
        internal double dimension_parameter_internal(
            IntPtr uid_d,
            IntPtr uid_g)
        {
            Logger.FrustumFunctionEnter(this, DimensionParameterMethod);

            object xuid_d = Translator.ObjectOf(uid_d);
            object xuid_g = Translator.ObjectOf(uid_g);

            Logger.FrustumFunctionCall(this, DimensionParameterMethod,
                xuid_d, xuid_g);

            double res = fFrustumDelegates.DimensionParameter(xuid_d, xuid_g);

            Logger.FrustumFunctionLeave(this, DimensionParameterMethod, res,
                xuid_d, xuid_g);

            return res;
        }

        /// <summary>
        /// Fills the caller's buffer t with two doubles. [Out] together with SizeConst = 2 marks t
        /// as a two-element array that is marshaled back to native memory after the method returns.
        /// </summary>
        internal void dimension_parameters_internal(
            IntPtr ad,
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] t)
        {
            Logger.FrustumFunctionEnter(this, DimensionParametersMethod);

            object xad = Translator.ObjectOf(ad);

            Logger.FrustumFunctionCall(this, DimensionParametersMethod, xad);

            // The delegate fills a fresh array through its out parameter. t itself is never handed
            // to managed handlers.
            double[] t_;

            fFrustumDelegates.DimensionParameters(xad, out t_);

            // Only the first two elements are copied. For example, a delegate result of {0.25,
            // 0.75, 1.0} leaves t as {0.25, 0.75}. If t_ is null, Array.Copy throws
            // ArgumentNullException, and if it has fewer than two elements, Array.Copy throws
            // ArgumentException.
            Array.Copy(t_, t, 2);

            // The log records t_, the delegate's own array, which can hold more elements than the
            // two copied into t.
            Logger.FrustumFunctionLeave(this, DimensionParametersMethod, null, xad, t_);
        }

        /// <summary>
        /// Translates three handles and returns the delegate's EqualDistanceParameter. The delegate
        /// also sets hpar through out, and that value goes straight back to native code.
        /// </summary>
        internal EqualDistanceParameter equal_distance_dimension_parameter_internal(
            IntPtr ad,
            IntPtr agthis,
            IntPtr agother,
            out double hpar)
        {
            Logger.FrustumFunctionEnter(this, EqualDistanceDimensionParameterMethod);

            object xad = Translator.ObjectOf(ad);
            object xagthis = Translator.ObjectOf(agthis);
            object xagother = Translator.ObjectOf(agother);

            Logger.FrustumFunctionCall(this, EqualDistanceDimensionParameterMethod, xad, xagthis, xagother);

            EqualDistanceParameter res =
                fFrustumDelegates.EqualDistanceDimensionParameter(xad, xagthis, xagother, out hpar);

            // hpar is logged only in the leave record because an out parameter has no defined
            // value before the delegate assigns it.
            Logger.FrustumFunctionLeave(this, EqualDistanceDimensionParameterMethod, res, xad, xagthis, xagother, hpar);

            return res;
        }

        /// <summary>
        /// Passes the double hpar first and the two translated handles after it, the same order
        /// used in the log and in the DimensionParameterUpdate call.
        /// </summary>
        internal void dimension_parameter_update_internal(
            double hpar,
            IntPtr uid_d,
            IntPtr uid_g)
        {
            Logger.FrustumFunctionEnter(this, DimensionParameterUpdateMethod);

            object xuid_d = Translator.ObjectOf(uid_d);
            object xuid_g = Translator.ObjectOf(uid_g);

            Logger.FrustumFunctionCall(this, DimensionParameterUpdateMethod, hpar, xuid_d, xuid_g);

            // The handle order uid_d then uid_g matches dimension_parameter_internal, so a handler
            // can pair both calls on the same two objects.
            fFrustumDelegates.DimensionParameterUpdate(hpar, xuid_d, xuid_g);

            Logger.FrustumFunctionLeave(this, DimensionParameterUpdateMethod, null, hpar, xuid_d, xuid_g);
        }

        /// <summary>
        /// t arrives as a two-element array (SizeConst = 2) marshaled from native memory. It is
        /// passed to DimensionParametersUpdate and logged exactly as received, without copying.
        /// </summary>
        internal void dimension_parameters_update_internal(
            IntPtr ad,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] t)
        {
            Logger.FrustumFunctionEnter(this, DimensionParametersUpdateMethod);

            object xad = Translator.ObjectOf(ad);

            Logger.FrustumFunctionCall(this, DimensionParametersUpdateMethod, xad, t);

            fFrustumDelegates.DimensionParametersUpdate(xad, t);

            Logger.FrustumFunctionLeave(this, DimensionParametersUpdateMethod, null, xad, t);
        }

        /// <summary>
        /// Takes the same three handles as equal_distance_dimension_parameter_internal, with hpar
        /// as an input placed first. Nothing is returned.
        /// </summary>
        internal void equal_distance_dimension_parameter_update_internal(
            double hpar,
            IntPtr ad,
            IntPtr agthis,
            IntPtr agother)
        {
            Logger.FrustumFunctionEnter(this, EqualDistanceDimensionParameterUpdateMethod);

            object xad = Translator.ObjectOf(ad);
            object xagthis = Translator.ObjectOf(agthis);
            object xagother = Translator.ObjectOf(agother);

            Logger.FrustumFunctionCall(this, EqualDistanceDimensionParameterUpdateMethod, hpar, xad, xagthis, xagother);

            fFrustumDelegates.EqualDistanceDimensionParameterUpdate(hpar, xad, xagthis, xagother);

            Logger.FrustumFunctionLeave(this, EqualDistanceDimensionParameterUpdateMethod,
                null, hpar, xad, xagthis, xagother);
        }

        /// <summary>
        /// Translates the two handles. The delegate returns an EllipseParameter and sets t through
        /// out, and both reach native code unchanged.
        /// </summary>
        internal EllipseParameter ellipse_dimension_parameter_internal(
            IntPtr ad,
            IntPtr ag,
            out double t)
        {
            Logger.FrustumFunctionEnter(this, EllipseDimensionParameterMethod);

            object xad = Translator.ObjectOf(ad);
            object xag = Translator.ObjectOf(ag);

            Logger.FrustumFunctionCall(this, EllipseDimensionParameterMethod, xad, xag);

            EllipseParameter res = fFrustumDelegates.EllipseDimensionParameter(xad, xag, out t);

            // t is logged after the call, once the delegate has assigned it.
            Logger.FrustumFunctionLeave(this, EllipseDimensionParameterMethod, res, xad, xag, t);

            return res;
        }

        /// <summary>
        /// old_status and new_status are GNodeStatus values passed through untouched, and only the
        /// handle ap is translated. The pair is forwarded in old-then-new order.
        /// </summary>
        internal void p_status_internal(
            GNodeStatus old_status,
            GNodeStatus new_status,
            IntPtr ap)
        {
            Logger.FrustumFunctionEnter(this, PStatusMethod);

            object xap = Translator.ObjectOf(ap);

            Logger.FrustumFunctionCall(this, PStatusMethod, old_status, new_status, xap);

            fFrustumDelegates.PStatus(old_status, new_status, xap);

            Logger.FrustumFunctionLeave(this, PStatusMethod, null, old_status, new_status, xap);
        }

        /// <summary>
        /// m is a BSDataMask value forwarded and logged as given. No bits are inspected here.
        /// </summary>
        internal void spline_update_internal(
            IntPtr ag,
            BSDataMask m)
        {
            Logger.FrustumFunctionEnter(this, SplineUpdateMethod);

            object xag = Translator.ObjectOf(ag);

            Logger.FrustumFunctionCall(this, SplineUpdateMethod, xag, m);

            fFrustumDelegates.SplineUpdate(xag, m);

            Logger.FrustumFunctionLeave(this, SplineUpdateMethod, null, xag, m);

        }

        /// <summary>
        /// A single-handle notification with no result. It has the same shape as
        /// spline_status_internal and conic_changed_internal, differing only in the delegate
        /// called.
        /// </summary>
        internal void spline_changed_internal(
            IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, SplineChangedMethod);

            object xag = Translator.ObjectOf(ag);

            Logger.FrustumFunctionCall(this, SplineChangedMethod, xag);

            fFrustumDelegates.SplineChanged(xag);

            Logger.FrustumFunctionLeave(this, SplineChangedMethod, null, xag);
        }

        /// <summary>
        /// Forwards one translated handle to SplineStatus. The leave record carries null.
        /// </summary>
        internal void spline_status_internal(
            IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, SplineStatusMethod);

            object xag = Translator.ObjectOf(ag);

            Logger.FrustumFunctionCall(this, SplineStatusMethod, xag);

            fFrustumDelegates.SplineStatus(xag);

            Logger.FrustumFunctionLeave(this, SplineStatusMethod, null, xag);
        }

        /// <summary>
        /// Same shape as spline_update_internal, with a ConicDataMask forwarded unchanged alongside
        /// the translated uid.
        /// </summary>
        internal void conic_update_internal(
            IntPtr uid,
            ConicDataMask m)
        {
            Logger.FrustumFunctionEnter(this, ConicUpdateMethod);

            object xuid = Translator.ObjectOf(uid);

            Logger.FrustumFunctionCall(this, ConicUpdateMethod, xuid, m);

            fFrustumDelegates.ConicUpdate(xuid, m);

            Logger.FrustumFunctionLeave(this, ConicUpdateMethod, null, xuid, m);
        }

        /// <summary>
        /// Forwards one translated handle to ConicChanged and returns nothing.
        /// </summary>
        internal void conic_changed_internal(
            IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, ConicChangedMethod);

            object xag = Translator.ObjectOf(ag);

            Logger.FrustumFunctionCall(this, ConicChangedMethod, xag);

            fFrustumDelegates.ConicChanged(xag);

            Logger.FrustumFunctionLeave(this, ConicChangedMethod, null, xag);
        }

        /// <summary>
        /// Returns the OffsetSide value given by OffsetOrientation. The argument order off_g then
        /// parent_g is kept through translation, logging and the call.
        /// </summary>
        internal OffsetSide offset_orientation_internal(
            IntPtr off_g,
            IntPtr parent_g)
        {
            Logger.FrustumFunctionEnter(this, OffsetOrientationMethod);

            object xoff_g = Translator.ObjectOf(off_g);
            object xparent_g = Translator.ObjectOf(parent_g);

            Logger.FrustumFunctionCall(this, OffsetOrientationMethod, xoff_g, xparent_g);

            OffsetSide res = fFrustumDelegates.OffsetOrientation(xoff_g, xparent_g);

            Logger.FrustumFunctionLeave(this, OffsetOrientationMethod, res, xoff_g, xparent_g);

            return res;
        }

        /// <summary>
        /// Same two-handle shape as offset_orientation_internal, but returns the delegate's double
        /// unchanged.
        /// </summary>
        internal double offset_distance_internal(
            IntPtr off_g,
            IntPtr parent_g)
        {
            Logger.FrustumFunctionEnter(this, OffsetDistanceMethod);

            object xoff_g = Translator.ObjectOf(off_g);
            object xparent_g = Translator.ObjectOf(parent_g);

            Logger.FrustumFunctionCall(this, OffsetDistanceMethod, xoff_g, xparent_g);

            double res = fFrustumDelegates.OffsetDistance(xoff_g, xparent_g);

            Logger.FrustumFunctionLeave(this, OffsetDistanceMethod, res, xoff_g, xparent_g);

            return res;
        }

        /// <summary>
        /// Translates the two handles. o_side, offset and mask pass through untouched, in the same
        /// order as the parameters, to both the log and UpdateOffsetData.
        /// </summary>
        internal void update_offset_data_internal(
            IntPtr off_g,
            IntPtr parent_g,
            OffsetSide o_side,
            double offset,
            OffsetDataMask mask)
        {
            Logger.FrustumFunctionEnter(this, UpdateOffsetDataMethod);

            object xoff_g = Translator.ObjectOf(off_g);
            object xparent_g = Translator.ObjectOf(parent_g);

            Logger.FrustumFunctionCall(this, UpdateOffsetDataMethod, xoff_g, xparent_g, o_side, offset, mask);

            fFrustumDelegates.UpdateOffsetData(xoff_g, xparent_g, o_side, offset, mask);

            Logger.FrustumFunctionLeave(this, UpdateOffsetDataMethod, null, xoff_g, xparent_g, o_side, offset, mask);
        }

        /// <summary>
        /// Translates one handle and returns the double from VariableStartValue as is.
        /// </summary>
        internal double variable_start_value_internal(
            IntPtr av)
        {
            Logger.FrustumFunctionEnter(this, VariableStartValueMethod);

            object xav = Translator.ObjectOf(av);

            Logger.FrustumFunctionCall(this, VariableStartValueMethod, xav);

            double res = fFrustumDelegates.VariableStartValue(xav);

            Logger.FrustumFunctionLeave(this, VariableStartValueMethod, res, xav);

            return res;
        }

        /// <summary>
        /// Translates one handle and returns the VarDistSign value from VariableDistStartSign.
        /// </summary>
        internal VarDistSign variable_dist_start_sign_internal(
            IntPtr av)
        {
            Logger.FrustumFunctionEnter(this, VariableDistStartSignMethod);

            object xav = Translator.ObjectOf(av);

            Logger.FrustumFunctionCall(this, VariableDistStartSignMethod, xav);

            VarDistSign res = fFrustumDelegates.VariableDistStartSign(xav);

            Logger.FrustumFunctionLeave(this, VariableDistStartSignMethod, res, xav);

            return res;
        }

        /// <summary>
        /// The delegate returns a VariableAngleReturn and sets val through out. val appears only in
        /// the leave record, after it has been assigned.
        /// </summary>
        internal VariableAngleReturn variable_angle_value_internal(
            IntPtr av,
            out double val)
        {
            Logger.FrustumFunctionEnter(this, VariableAngleValueMethod);

            object xav = Translator.ObjectOf(av);

            Logger.FrustumFunctionCall(this, VariableAngleValueMethod, xav);

            VariableAngleReturn res = fFrustumDelegates.VariableAngleValue(xav, out val);

            Logger.FrustumFunctionLeave(this, VariableAngleValueMethod, res, xav, val);

            return res;
        }

        /// <summary>
        /// val comes before the handle, matching the order of VariableNewValue's parameters.
        /// </summary>
        internal void variable_new_value_internal(
            double val,
            IntPtr av)
        {
            Logger.FrustumFunctionEnter(this, VariableNewValueMethod);

            object xav = Translator.ObjectOf(av);

            Logger.FrustumFunctionCall(this, VariableNewValueMethod, val, xav);

            fFrustumDelegates.VariableNewValue(val, xav);

            Logger.FrustumFunctionLeave(this, VariableNewValueMethod, null, val, xav);
        }

        /// <summary>
        /// Translates one handle and returns the EType value from EquationType unchanged.
        /// </summary>
        internal EType equation_type_internal(
            IntPtr ae)
        {
            Logger.FrustumFunctionEnter(this, EquationTypeMethod);

            object xae = Translator.ObjectOf(ae);

            Logger.FrustumFunctionCall(this, EquationTypeMethod, xae);

            EType res = fFrustumDelegates.EquationType(xae);

            Logger.FrustumFunctionLeave(this, EquationTypeMethod, res, xae);

            return res;
        }

        /// <summary>
        /// Translates one handle and returns the double from EquationConstantValue unchanged.
        /// </summary>
        internal double equation_constant_value_internal(
            IntPtr ae)
        {
            Logger.FrustumFunctionEnter(this, EquationConstantValueMethod);

            object xae = Translator.ObjectOf(ae);

            Logger.FrustumFunctionCall(this, EquationConstantValueMethod, xae);

            double res = fFrustumDelegates.EquationConstantValue(xae);

            Logger.FrustumFunctionLeave(this, EquationConstantValueMethod, res, xae);

            return res;
        }

        /// <summary>
        /// Translates three handles in the order ae, av, ac and returns the delegate's double as
        /// is.
        /// </summary>
        internal double equation_coefficient_value_internal(
            IntPtr ae,
            IntPtr av,
            IntPtr ac)
        {
            Logger.FrustumFunctionEnter(this, EquationCoefficientValueMethod);

            object xae = Translator.ObjectOf(ae);
            object xav = Translator.ObjectOf(av);
            object xac = Translator.ObjectOf(ac);

            Logger.FrustumFunctionCall(this, EquationCoefficientValueMethod, xae, xav, xac);

            double res = fFrustumDelegates.EquationCoefficientValue(xae, xav, xac);

            Logger.FrustumFunctionLeave(this, EquationCoefficientValueMethod, res, xae, xav, xac);

            return res;
        }

        /// <summary>
        /// Returns the delegate's EquationStatus. The delegate assigns residual_value through out,
        /// and it is logged in the leave record.
        /// </summary>
        internal EquationStatus equation_residual_internal(
            IntPtr ae,
            out double residual_value)
        {
            Logger.FrustumFunctionEnter(this, EquationResidualMethod);

            object xae = Translator.ObjectOf(ae);

            Logger.FrustumFunctionCall(this, EquationResidualMethod, xae);

            EquationStatus res = fFrustumDelegates.EquationResidual(xae, out residual_value);

            Logger.FrustumFunctionLeave(this, EquationResidualMethod, res, xae, residual_value);

            return res;
        }

        /// <summary>
        /// Same shape as equation_coefficient_value_internal, plus an out df that the delegate
        /// fills and that is logged only after the call.
        /// </summary>
        internal EquationStatus equation_derivative_value_internal(
            IntPtr ae,
            IntPtr av,
            IntPtr ac,
            out double df)
        {
            Logger.FrustumFunctionEnter(this, EquationDerivativeValueMethod);

            object xae = Translator.ObjectOf(ae);
            object xav = Translator.ObjectOf(av);
            object xac = Translator.ObjectOf(ac);

            Logger.FrustumFunctionCall(this, EquationDerivativeValueMethod, xae, xav, xac);

            EquationStatus res = fFrustumDelegates.EquationDerivativeValue(xae, xav, xac, out df);

            Logger.FrustumFunctionLeave(this, EquationDerivativeValueMethod, res, xae, xav, xac, df);

            return res;
        }

        /// <summary>
        /// Identical in shape to equation_derivative_value_internal. Only the delegate called,
        /// EquationPNodeDerivativeValue, differs.
        /// </summary>
        internal EquationStatus equation_p_node_derivative_value_internal(
            IntPtr ae,
            IntPtr av,
            IntPtr ac,
            out double df)
        {
            Logger.FrustumFunctionEnter(this, EquationPNodeDerivativeValueMethod);

            object xae = Translator.ObjectOf(ae);
            object xav = Translator.ObjectOf(av);
            object xac = Translator.ObjectOf(ac);

            Logger.FrustumFunctionCall(this, EquationPNodeDerivativeValueMethod, xae, xav, xac);

            EquationStatus res = fFrustumDelegates.EquationPNodeDerivativeValue(xae, xav, xac, out df);

            Logger.FrustumFunctionLeave(this, EquationPNodeDerivativeValueMethod, res, xae, xav, xac, df);

            return res;
        }

        /// <summary>
        /// The out min comes before the handle, mirroring the delegate's parameter order.
        /// </summary>
        internal Logical inequality_minimum_internal(
            out double min,
            IntPtr ae)
        {
            Logger.FrustumFunctionEnter(this, InequalityMinimumMethod);

            object xae = Translator.ObjectOf(ae);

            Logger.FrustumFunctionCall(this, InequalityMinimumMethod, xae);

            // The delegate's bool goes through Cast before logging. Unlike
            // parametric_undo_regenerate_internal, the leave record shows the Logical value.
            Logical res = Cast(fFrustumDelegates.InequalityMinimum(out min, xae));

            Logger.FrustumFunctionLeave(this, InequalityMinimumMethod, res, min, xae);

            return res;
        }

        /// <summary>
        /// Mirror of inequality_minimum_internal, with an out max and InequalityMaximum as the
        /// delegate.
        /// </summary>
        internal Logical inequality_maximum_internal(
            out double max,
            IntPtr ae)
        {
            Logger.FrustumFunctionEnter(this, InequalityMaximumMethod);

            object xae = Translator.ObjectOf(ae);

            Logger.FrustumFunctionCall(this, InequalityMaximumMethod, xae);

            Logical res = Cast(fFrustumDelegates.InequalityMaximum(out max, xae));

            Logger.FrustumFunctionLeave(this, InequalityMaximumMethod, res, max, xae);

            return res;
        }

        /// <summary>
        /// Same shape as p_status_internal, with GNodeStatus values and one translated handle ag.
        /// </summary>
        internal void v_status_internal(
            GNodeStatus old_status,
            GNodeStatus new_status,
            IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, VStatusMethod);

            object xag = Translator.ObjectOf(ag);

            Logger.FrustumFunctionCall(this, VStatusMethod, old_status, new_status, xag);

            fFrustumDelegates.VStatus(old_status, new_status, xag);

            Logger.FrustumFunctionLeave(this, VStatusMethod, null, old_status, new_status, xag);
        }

        /// <summary>
        /// Uses DNodeStatus rather than GNodeStatus for the old and new values. The handle ad is
        /// translated the same way as in the other methods.
        /// </summary>
        internal void e_status_internal(
            DNodeStatus old_status,
            DNodeStatus new_status,
            IntPtr ad)
        {
            Logger.FrustumFunctionEnter(this, EStatusMethod);

            object xad = Translator.ObjectOf(ad);

            Logger.FrustumFunctionCall(this, EStatusMethod, old_status, new_status, xad);

            fFrustumDelegates.EStatus(old_status, new_status, xad);

            Logger.FrustumFunctionLeave(this, EStatusMethod, null, old_status, new_status, xad);
        }

        /// <summary>
        /// hpt1 and hpt2 arrive as two-element arrays (SizeConst = 2) and go to AutodimWeight and
        /// the log untranslated, as do type, value, hpar1 and hpar2. ag1 and ag2 are turned into
        /// objects, and the delegate's double is returned.
        /// </summary>
        internal double autodim_weight_internal(
            DType type,
            double value,
            IntPtr ag1,
            IntPtr ag2,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt1,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt2,
            double hpar1, double hpar2)
        {
            Logger.FrustumFunctionEnter(this, AutodimWeightMethod);

            object xag1 = Translator.ObjectOf(ag1);
            object xag2 = Translator.ObjectOf(ag2);

            Logger.FrustumFunctionCall(this, AutodimWeightMethod,
                type, value, xag1, xag2, hpt1, hpt2, hpar1, hpar2);

            double res = fFrustumDelegates.AutodimWeight(type, value, xag1, xag2, hpt1, hpt2, hpar1, hpar2);

            Logger.FrustumFunctionLeave(this, AutodimWeightMethod,
                res, type, value, xag1, xag2, hpt1, hpt2, hpar1, hpar2);

            return res;
        }

        /// <summary>
        /// dir, hpt1 and hpt2 are each marshaled as two-element arrays. The three handles ag1, ag2
        /// and gl are translated, and the rest pass through in parameter order.
        /// </summary>
        internal double autodim_dir_weight_internal(
            DirectedType type,
            double value,
            IntPtr ag1,
            IntPtr ag2,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] dir,
            IntPtr gl,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt1,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt2,
            double hpar1, double hpar2)
        {
            Logger.FrustumFunctionEnter(this, AutodimDirWeightMethod);

            object xag1 = Translator.ObjectOf(ag1);
            object xag2 = Translator.ObjectOf(ag2);
            // gl is translated like ag1 and ag2. In the call and the log it sits right after dir,
            // matching the parameter order.
            object xgl = Translator.ObjectOf(gl);

            Logger.FrustumFunctionCall(this, AutodimDirWeightMethod,
                type, value, xag1, xag2, dir, xgl, hpt1, hpt2, hpar1, hpar2);

            double res = fFrustumDelegates.AutodimDirWeight(type, value, xag1, xag2, dir, xgl, hpt1, hpt2, hpar1, hpar2);

            Logger.FrustumFunctionLeave(this, AutodimDirWeightMethod,
                res, type, value, xag1, xag2, dir, xgl, hpt1, hpt2, hpar1, hpar2);

            return res;
        }

        /// <summary>
        /// The objects given to AutomaticDimension are those translated from gn1 and gn2. type,
        /// value, the two-element hpt arrays and hpar values pass through unchanged.
        /// </summary>
        internal void automatic_dimension_internal(
            DType type,
            double value,
            IntPtr gn1,
            IntPtr gn2,
            IntPtr ag1,
            IntPtr ag2,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt1,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt2,
            double hpar1,
            double hpar2)
        {
            Logger.FrustumFunctionEnter(this, AutomaticDimensionMethod);

            object xgn1 = Translator.ObjectOf(gn1);
            object xgn2 = Translator.ObjectOf(gn2);

            Logger.FrustumFunctionCall(this, AutomaticDimensionMethod,
                type, value, xgn1, xgn2, hpt1, hpt2, hpar1, hpar2);

            fFrustumDelegates.AutomaticDimension(type, value, xgn1, xgn2, hpt1, hpt2, hpar1, hpar2);

            Logger.FrustumFunctionLeave(this, AutomaticDimensionMethod,
                null, type, value, xgn1, xgn2, hpt1, hpt2, hpar1, hpar2);
        }

        /// <summary>
        /// Translates gn1, gn2 and gnl and passes them to AutomaticDirDimension. dir and the hpt
        /// arrays are two-element arrays forwarded as received.
        /// </summary>
        internal void automatic_dir_dimension_internal(
            DirectedType type,
            double value,
            IntPtr gn1,
            IntPtr gn2,
            IntPtr ag1,
            IntPtr ag2,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] dir,
            IntPtr gnl,
            IntPtr agl,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt1,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt2,
            double hpar1,
            double hpar2)
        {
            Logger.FrustumFunctionEnter(this, AutomaticDirDimensionMethod);

            object xgn1 = Translator.ObjectOf(gn1);
            object xgn2 = Translator.ObjectOf(gn2);
            object xgnl = Translator.ObjectOf(gnl);

            Logger.FrustumFunctionCall(this, AutomaticDirDimensionMethod,
                type, value, xgn1, xgn2, dir, xgnl, hpt1, hpt2, hpar1, hpar2);

            fFrustumDelegates.AutomaticDirDimension(
                type, value, xgn1, xgn2, dir, xgnl, hpt1, hpt2, hpar1, hpar2);

            Logger.FrustumFunctionLeave(this, AutomaticDirDimensionMethod,
                null, type, value, xgn1, xgn2, dir, xgnl, hpt1, hpt2, hpar1, hpar2);
        }

        /// <summary>
        /// Translates gn1 and gn2 and returns the double from AutoconWeight. The hpt arrays and
        /// hpar values are forwarded unchanged.
        /// </summary>
        internal double autocon_weight_internal(
            DType type,
            IntPtr gn1,
            IntPtr gn2,
            IntPtr ag1,
            IntPtr ag2,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt1,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt2,
            double hpar1,
            double hpar2)
        {
            Logger.FrustumFunctionEnter(this, AutoconWeightMethod);

            object xgn1 = Translator.ObjectOf(gn1);
            object xgn2 = Translator.ObjectOf(gn2);

            Logger.FrustumFunctionCall(this, AutoconWeightMethod,
                type, xgn1, xgn2, hpt1, hpt2, hpar1, hpar2);

            double res = fFrustumDelegates.AutoconWeight(type, xgn1, xgn2, hpt1, hpt2, hpar1, hpar2);

            Logger.FrustumFunctionLeave(this, AutoconWeightMethod,
                res, type, xgn1, xgn2, hpt1, hpt2, hpar1, hpar2);

            return res;
        }

        /// <summary>
        /// Three-node form of autocon_weight_internal. It translates gn1, gn2 and gn3 and returns
        /// AutoconWeight3's double.
        /// </summary>
        internal double autocon_weight3_internal(
            DType type,
            IntPtr gn1,
            IntPtr gn2,
            IntPtr gn3,
            IntPtr ag1,
            IntPtr ag2,
            IntPtr ag3)
        {
            Logger.FrustumFunctionEnter(this, AutoconWeight3Method);

            object xgn1 = Translator.ObjectOf(gn1);
            object xgn2 = Translator.ObjectOf(gn2);
            object xgn3 = Translator.ObjectOf(gn3);

            Logger.FrustumFunctionCall(this, AutoconWeight3Method, type, xgn1, xgn2, xgn3);

            double res = fFrustumDelegates.AutoconWeight3(type, xgn1, xgn2, xgn3);

            Logger.FrustumFunctionLeave(this, AutoconWeight3Method, res, type, xgn1, xgn2, xgn3);

            return res;
        }

        /// <summary>
        /// SizeParamIndex = 1 points at n_gn, since type is parameter 0. For example, with n_gn = 3
        /// the marshaler builds three-element gn_array and ag_array from the native pointers.
        /// </summary>
        internal void automatic_class_internal(
            DType type,
            int n_gn,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] IntPtr[] gn_array,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] IntPtr[] ag_array
            )
        {
            Logger.FrustumFunctionEnter(this, AutomaticClassMethod);

            // ObjectArrayFromIntPtrs converts every handle in gn_array into its managed object
            // using Translator, and it takes the array by ref. The resulting object array is what
            // the log and AutomaticClass receive.
            object[] xgn_array = Converters.ObjectArrayFromIntPtrs(ref gn_array, Translator);

            Logger.FrustumFunctionCall(this, AutomaticClassMethod, type, xgn_array);

            fFrustumDelegates.AutomaticClass(type, xgn_array);

            Logger.FrustumFunctionLeave(this, AutomaticClassMethod, null, type, xgn_array);
        }

        /// <summary>
        /// Translates gn1 and gn2 and forwards them with type, the two-element hpt arrays and the
        /// hpar values to AutomaticConstraint. Nothing is returned.
        /// </summary>
        internal void automatic_constraint_internal(
            DType type,
            IntPtr gn1,
            IntPtr gn2,
            IntPtr ag1,
            IntPtr ag2,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt1,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt2,
            double hpar1,
            double hpar2)
        {
            Logger.FrustumFunctionEnter(this, AutomaticConstraintMethod);

            object xgn1 = Translator.ObjectOf(gn1);
            object xgn2 = Translator.ObjectOf(gn2);

            Logger.FrustumFunctionCall(this, AutomaticConstraintMethod,
                type, xgn1, xgn2, hpt1, hpt2, hpar1, hpar2);

            fFrustumDelegates.AutomaticConstraint(type, xgn1, xgn2, hpt1, hpt2, hpar1, hpar2);

            Logger.FrustumFunctionLeave(this, AutomaticConstraintMethod,
                null, type, xgn1, xgn2, hpt1, hpt2, hpar1, hpar2);
        }

        /// <summary>
        /// Three-node form of automatic_constraint_internal. It translates gn1, gn2 and gn3 and
        /// passes only type and those objects.
        /// </summary>
        internal void automatic_constraint3_internal(
            DType type,
            IntPtr gn1,
            IntPtr gn2,
            IntPtr gn3,
            IntPtr ag1,
            IntPtr ag2,
            IntPtr ag3)
        {
            Logger.FrustumFunctionEnter(this, AutomaticConstraint3Method);

            object xgn1 = Translator.ObjectOf(gn1);
            object xgn2 = Translator.ObjectOf(gn2);
            object xgn3 = Translator.ObjectOf(gn3);

            Logger.FrustumFunctionCall(this, AutomaticConstraint3Method, type, xgn1, xgn2, xgn3);

            fFrustumDelegates.AutomaticConstraint3(type, xgn1, xgn2, xgn3);

            Logger.FrustumFunctionLeave(this, AutomaticConstraint3Method, null, type, xgn1, xgn2, xgn3);
        }

        /// <summary>
        /// Here n_gn sizes only ag_array through SizeParamIndex = 1. gn_array arrives as a single
        /// IntPtr and is not marshaled into an array.
        /// </summary>
        internal void deduced_class_internal(
            DType type,
            int n_gn,
            IntPtr gn_array,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] IntPtr[] ag_array)
        {
            Logger.FrustumFunctionEnter(this, DeducedClassMethod);

            // The ag handles are the ones converted and handed to DeducedClass, unlike
            // automatic_class_internal, which converts the gn handles.
            object[] xag_array = Converters.ObjectArrayFromIntPtrs(ref ag_array, Translator);

            Logger.FrustumFunctionCall(this, DeducedClassMethod, type, xag_array);

            fFrustumDelegates.DeducedClass(type, xag_array);

            Logger.FrustumFunctionLeave(this, DeducedClassMethod, null, type, xag_array);
        }

        /// <summary>
        /// Translates gn1, gn2 and gn3. The objects go to DeducedConstraint with type, the
        /// two-element hpt arrays and hpar values in parameter order.
        /// </summary>
        internal void deduced_constraint_internal(
            DType type,
            IntPtr gn1,
            IntPtr gn2,
            IntPtr gn3,
            IntPtr ag1,
            IntPtr ag2,
            IntPtr ag3,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt1,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt2,
            double hpar1,
            double hpar2)
        {
            Logger.FrustumFunctionEnter(this, DeducedConstraintMethod);

            object xgn1 = Translator.ObjectOf(gn1);
            object xgn2 = Translator.ObjectOf(gn2);
            object xgn3 = Translator.ObjectOf(gn3);

            Logger.FrustumFunctionCall(this, DeducedConstraintMethod,
                type, xgn1, xgn2, xgn3, hpt1, hpt2, hpar1, hpar2);

            fFrustumDelegates.DeducedConstraint(type, xgn1, xgn2, xgn3, hpt1, hpt2, hpar1, hpar2);

            Logger.FrustumFunctionLeave(this, DeducedConstraintMethod,
                null, type, xgn1, xgn2, xgn3, hpt1, hpt2, hpar1, hpar2);
        }

        /// <summary>
        /// Four-node form. gn4's object is held in xgng and passed fourth, after the objects for
        /// gn1 to gn3.
        /// </summary>
        internal void deduced_constraint4_internal(
            DType type,
            IntPtr gn1,
            IntPtr gn2,
            IntPtr gn3,
            IntPtr gn4,
            IntPtr ag1,
            IntPtr ag2,
            IntPtr ag3,
            IntPtr ag4)
        {
            Logger.FrustumFunctionEnter(this, DeducedConstraint4Method);

            object xgn1 = Translator.ObjectOf(gn1);
            object xgn2 = Translator.ObjectOf(gn2);
            object xgn3 = Translator.ObjectOf(gn3);
            object xgng = Translator.ObjectOf(gn4);

            Logger.FrustumFunctionCall(this, DeducedConstraint4Method, type, xgn1, xgn2, xgn3, xgng);

            fFrustumDelegates.DeducedConstraint4(type, xgn1, xgn2, xgn3, xgng);

            Logger.FrustumFunctionLeave(this, DeducedConstraint4Method, null, type, xgn1, xgn2, xgn3, xgng);
        }

        /// <summary>
        /// The delegate is handed this DCM2 instance itself rather than a translated handle, and
        /// the same instance is logged. Its bool answer is returned as Logical.
        /// </summary>
        internal Logical abort_dcm_internal(
            IntPtr app_ptr)
        {
            Logger.FrustumFunctionEnter(this, AbortDCMMethod);

            Logger.FrustumFunctionCall(this, AbortDCMMethod, this);

            bool res = fFrustumDelegates.AbortDCM(this);
            Logical b = Cast(res);

            // As in parametric_undo_regenerate_internal, the raw bool res is logged rather than
            // the converted b.
            Logger.FrustumFunctionLeave(this, AbortDCMMethod, res, this);

            return b;
        }

        /// <summary>
        /// Suppresses code-analysis warning CA1062 for the first two parameters, which are not
        /// validated here.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0"), SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        internal void erased_node_internal(
            NodeType type,
            IntPtr node_ptr,
            IntPtr uid)
        {
            Logger.FrustumFunctionEnter(this, ErasedNodeMethod);

            // The handler is read once into temp. The null test and the call therefore use the
            // same reference even if ErasedNode is reassigned between them.
            ErasedNodeDelegate temp = fFrustumDelegates.ErasedNode;

            // Translation runs only when a handler is set. With no handler, xnode_ptr stays null
            // in both log records.
            object xnode_ptr = temp == null ? null : Translator.ObjectOf(node_ptr);

            Logger.FrustumFunctionCall(this, ErasedNodeMethod, type, xnode_ptr);

            // With no handler, the call is skipped but the erasure still continues to the Remove
            // step below.
            if (temp != null)
            {
                temp(type, xnode_ptr);
            }

            // Remove runs after the handler, so the handler still receives the mapped object.
            // Because it runs with or without a handler, the entry for node_ptr is dropped on
            // every erase that gets this far. If the handler throws, this line is not reached and
            // the entry stays.
            Translator.Remove(node_ptr);

            Logger.FrustumFunctionLeave(this, ErasedNodeMethod, null, type, xnode_ptr);
        }

    }
}
