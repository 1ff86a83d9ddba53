/*
 * Handles calls from unmanaged code for geometry queries, status notifications and parametric
 * curve data, and forwards each one to a matching member of fFrustumDelegates. Every method runs
 * the same sequence: log entry, turn each IntPtr handle into its managed object with
 * Translator.ObjectOf, log the call with those objects, invoke the delegate, copy any results into
 * the caller's buffers or ref/out locations, log the leave with the result, and return. Output
 * arrays are fixed-size unmanaged buffers, two doubles for points and directions and nine for
 * matrices, so results are copied element by element into them. Boolean delegate results are
 * converted to Logical by Cast before returning.
 */
using System;
using System.Runtime.InteropServices;

namespace DraveVia
{
    public partial class DCM2 : IDisposable, ILoggableProduct
    {
        #region Methods

        #region MGeometric
        /// <summary>
        /// Gets a two-element point for the ad/ag pair from the delegate and fills the caller's hpt
        /// buffer only when the delegate reports success; on failure hpt keeps whatever the caller
        /// left in it and only the Logical result shows the failure.
        /// </summary>
        internal Logical dimension_point_internal(
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt,
            IntPtr ad,
            IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.DimensionPointMethod);

            // Filled through the delegate's out parameter; the copy below reads exactly two
            // elements, so on success the delegate must return an array of at least length two or
            // Array.Copy throws.
            double[] _hpt;
            object _ad = Translator.ObjectOf(ad);
            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.DimensionPointMethod, _ad, _ag);

            bool retb = fFrustumDelegates.DimensionPoint(out _hpt, _ad, _ag);
            // Copying only on true keeps a null or partial array from a failed query out of the
            // caller's buffer.
            if (retb)
                Array.Copy(_hpt, hpt, 2);

            var ret = Cast(retb);

            // The leave log receives the raw bool rather than the converted Logical, and logs _hpt
            // even when it was not copied.
            Logger.FrustumFunctionLeave(this, this.DimensionPointMethod, retb, _hpt, _ad, _ag);
            return ret;
        }

        /// <summary>
        /// Same flow as dimension_point_internal, but the point depends on two handles, agthis and
        /// agother, which are translated and passed to the delegate in that order after ad.
        /// </summary>
        internal Logical equal_distance_dimension_point_internal(
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt,
            IntPtr ad,
            IntPtr agthis,
            IntPtr agother)
        {
            Logger.FrustumFunctionEnter(this, this.EqualDistanceDimensionPointMethod);

            double[] _hpt;
            object _ad = Translator.ObjectOf(ad);
            object _ag_this = Translator.ObjectOf(agthis);
            object _ag_other = Translator.ObjectOf(agother);
            Logger.FrustumFunctionCall(this, this.EqualDistanceDimensionPointMethod, _ad, _ag_this, _ag_other);

            bool retb = fFrustumDelegates.EqualDistanceDimensionPoint(out _hpt, _ad, _ag_this, _ag_other);
            if (retb)
                Array.Copy(_hpt, hpt, 2);

            var ret = Cast(retb);

            Logger.FrustumFunctionLeave(this, this.EqualDistanceDimensionPointMethod, retb, _hpt, _ad, _ag_this, _ag_other);
            return ret;
        }

        /// <summary>
        /// Sends a point the other way: the caller's hpt array goes to the delegate as received,
        /// nothing is copied back, and there is no result to return.
        /// </summary>
        internal void dimension_point_update_internal(
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt,
            IntPtr ad,
            IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.DimensionPointUpdateMethod);

            object _ad = Translator.ObjectOf(ad);
            object _ag = Translator.ObjectOf(ag);
            // Unlike the query methods, hpt is logged at call time because it is an input here.
            Logger.FrustumFunctionCall(this, this.DimensionPointUpdateMethod, hpt, _ad, _ag);

            fFrustumDelegates.DimensionPointUpdate(hpt, _ad, _ag);

            // Void methods log null as their result on leave.
            Logger.FrustumFunctionLeave(this, this.DimensionPointUpdateMethod, null, hpt, _ad, _ag);
        }

        /// <summary>
        /// Two-handle form of dimension_point_update_internal; agthis and agother keep their order
        /// when translated and forwarded.
        /// </summary>
        internal void equal_distance_dimension_point_update_internal(
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] hpt,
            IntPtr ad,
            IntPtr agthis,
            IntPtr agother)
        {
            Logger.FrustumFunctionEnter(this, this.EqualDistanceDimensionPointUpdateMethod);

            object _ad = Translator.ObjectOf(ad);
            object _ag_this = Translator.ObjectOf(agthis);
            object _ag_other = Translator.ObjectOf(agother);
            Logger.FrustumFunctionCall(this, this.EqualDistanceDimensionPointUpdateMethod, hpt, _ad, _ag_this, _ag_other);

            fFrustumDelegates.EqualDistanceDimensionPointUpdate(hpt, _ad, _ag_this, _ag_other);

            Logger.FrustumFunctionLeave(this, this.EqualDistanceDimensionPointUpdateMethod, null, hpt, _ad, _ag_this, _ag_other);
        }

        /// <summary>
        /// Returns the kind of directed distance for ad, and which of the two outputs carries data
        /// depends on that kind: a direction in dir, a node handle in gn, or neither.
        /// </summary>
        internal DirectedType directed_distance_internal(
            IntPtr ad,
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] dir,
            out IntPtr gn)
        {
            Logger.FrustumFunctionEnter(this, this.DirectedDistanceMethod);

            // Zeroed first so that every kind, including those that deliver no node, leaves a
            // defined handle in the out parameter.
            gn = IntPtr.Zero;
            object _gn;
            double[] _dir;
            object _ad = Translator.ObjectOf(ad);
            Logger.FrustumFunctionCall(this, this.DirectedDistanceMethod, _ad);

            DirectedType ret = fFrustumDelegates.DirectedDistance(_ad, out _dir, out _gn);
            switch (ret)
            {
                // Only FixedDirection copies the two direction components; for every other kind
                // dir is left as the caller passed it.
                case DirectedType.FixedDirection:
                    Array.Copy(_dir, dir, 2);
                    break;

                // Both node kinds convert the managed node back to a handle with
                // Translator.PointerOf; for example, a RigidBodyToGNode result sets gn to that
                // handle and leaves dir untouched.
                case DirectedType.RigidBodyToGNode:
                case DirectedType.DDimensionToGNode:
                    gn = Translator.PointerOf(_gn);
                    break;
            }

            // The leave log includes _dir and _gn whatever kind was returned, so one of them may
            // be unset or null in the log.
            Logger.FrustumFunctionLeave(this, this.DirectedDistanceMethod, ret, _ad, _dir, _gn);
            return ret;
        }

        /// <summary>
        /// Translates the single handle and returns the delegate's Alignment without change.
        /// </summary>
        internal Alignment dd_alignment_internal(IntPtr ad)
        {
            Logger.FrustumFunctionEnter(this, this.DDAlignmentMethod);

            object _ad = Translator.ObjectOf(ad);
            Logger.FrustumFunctionCall(this, this.DDAlignmentMethod, _ad);

            Alignment ret = fFrustumDelegates.DDAlignment(_ad);

            Logger.FrustumFunctionLeave(this, this.DDAlignmentMethod, ret, _ad);
            return ret;
        }

        /// <summary>
        /// Returns the delegate's integer for the three handles as is; no range check is applied
        /// here.
        /// </summary>
        internal int pattern_multiplier_internal(IntPtr ad, IntPtr ag1, IntPtr ag2)
        {
            Logger.FrustumFunctionEnter(this, this.PatternMultiplierMethod);

            object _ad = Translator.ObjectOf(ad);
            object _ag1 = Translator.ObjectOf(ag1);
            object _ag2 = Translator.ObjectOf(ag2);
            Logger.FrustumFunctionCall(this, this.PatternMultiplierMethod, _ad, _ag1, _ag2);

            int ret = fFrustumDelegates.PatternMultiplier(_ad, _ag1, _ag2);

            Logger.FrustumFunctionLeave(this, this.PatternMultiplierMethod, ret, _ad, _ag1, _ag2);
            return ret;
        }

        /// <summary>
        /// The two multipliers are written by the delegate straight into the caller's out
        /// parameters and are logged only after the call.
        /// </summary>
        internal void pattern_2d_multipliers_internal(
            IntPtr ad,
            IntPtr ag1,
            IntPtr ag2,
            out int m1,
            out int m2)
        {
            Logger.FrustumFunctionEnter(this, this.Pattern2DMultipliersMethod);

            object _ad = Translator.ObjectOf(ad);
            object _ag1 = Translator.ObjectOf(ag1);
            object _ag2 = Translator.ObjectOf(ag2);
            Logger.FrustumFunctionCall(this, this.Pattern2DMultipliersMethod, _ad, _ag1, _ag2);

            fFrustumDelegates.Pattern2DMultipliers(_ad, _ag1, _ag2, out m1, out m2);

            Logger.FrustumFunctionLeave(this, this.Pattern2DMultipliersMethod, null, _ad, _ag1, _ag2, m1, m2);
        }

        /// <summary>
        /// Four handles are translated and passed with the caller's deduced value; whatever
        /// DiamondType the delegate returns is passed back, with no comparison against deduced
        /// here.
        /// </summary>
        internal DiamondType resolve_zero_diamond_internal(
            IntPtr al1,
            IntPtr al2,
            IntPtr apt1,
            IntPtr apt2,
            DiamondType deduced)
        {
            Logger.FrustumFunctionEnter(this, this.ResolveZeroDiamondMethod);

            object _al1 = Translator.ObjectOf(al1);
            object _al2 = Translator.ObjectOf(al2);
            object _apt1 = Translator.ObjectOf(apt1);
            object _apt2 = Translator.ObjectOf(apt2);
            Logger.FrustumFunctionCall(this, this.ResolveZeroDiamondMethod, _al1, _al2, _apt1, _apt2, deduced);

            DiamondType ret = fFrustumDelegates.ResolveZeroDiamond(_al1, _al2, _apt1, _apt2, deduced);

            Logger.FrustumFunctionLeave(this, this.ResolveZeroDiamondMethod, ret, _al1, _al2, _apt1, _apt2, deduced);
            return ret;
        }

        /// <summary>
        /// Single-handle query; the EDAlignment from the delegate is returned unchanged.
        /// </summary>
        internal EDAlignment equal_derivative_alignment_internal(IntPtr ad)
        {
            Logger.FrustumFunctionEnter(this, this.EqualDerivativeAlignmentMethod);

            object _ad = Translator.ObjectOf(ad);
            Logger.FrustumFunctionCall(this, this.EqualDerivativeAlignmentMethod, _ad);

            EDAlignment ret = fFrustumDelegates.EqualDerivativeAlignment(_ad);

            Logger.FrustumFunctionLeave(this, this.EqualDerivativeAlignmentMethod, ret, _ad);
            return ret;
        }

        /// <summary>
        /// Single-handle query; the TanAlignment from the delegate is returned unchanged.
        /// </summary>
        internal TanAlignment tangent_alignment_internal(IntPtr ad)
        {
            Logger.FrustumFunctionEnter(this, this.TangentAlignmentMethod);

            object _ad = Translator.ObjectOf(ad);
            Logger.FrustumFunctionCall(this, this.TangentAlignmentMethod, _ad);

            TanAlignment ret = fFrustumDelegates.TangentAlignment(_ad);

            Logger.FrustumFunctionLeave(this, this.TangentAlignmentMethod, ret, _ad);
            return ret;
        }

        /// <summary>
        /// Takes the ag handle rather than ad, and returns the delegate's Alignment unchanged.
        /// </summary>
        internal Alignment dimension_alignment_internal(IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.DimensionAlignmentMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.DimensionAlignmentMethod, _ag);

            Alignment ret = fFrustumDelegates.DimensionAlignment(_ag);

            Logger.FrustumFunctionLeave(this, this.DimensionAlignmentMethod, ret, _ag);
            return ret;
        }

        /// <summary>
        /// Obtains two half-space values for ad and its two handles and writes them back to the
        /// caller's ref locations.
        /// </summary>
        internal unsafe void dimension_half_space_internal(
            IntPtr ad,
            IntPtr ag1,
            IntPtr ag2,
            ref HalfSpace hs1,
            ref HalfSpace hs2)
        {
            Logger.FrustumFunctionEnter(this, this.DimensionHalfSpaceMethod);

            object _ad = Translator.ObjectOf(ad);
            object _ag1 = Translator.ObjectOf(ag1);
            object _ag2 = Translator.ObjectOf(ag2);
            HalfSpace _hs1, _hs2;
            // Both locals start at NotSpecified, so the delegate sees NotSpecified in each ref,
            // and any value it leaves alone comes back to the caller as NotSpecified, replacing
            // what the caller passed in hs1 and hs2.
            _hs1 = _hs2 = HalfSpace.NotSpecified;
            Logger.FrustumFunctionCall(this, this.DimensionHalfSpaceMethod, _ad, _ag1, _ag2, _hs1, _hs2);

            fFrustumDelegates.DimensionHalfSpace(
                _ad,
                _ag1,
                _ag2,
                ref _hs1,
                ref _hs2);

            // Taking the address of the ref parameter lets the write be skipped when the unmanaged
            // caller supplied no location for hs1; hs2 is guarded the same way below.
            fixed (HalfSpace* phs1 = &hs1)
                if (phs1 != null) hs1 = _hs1;

            fixed (HalfSpace* phs2 = &hs2)
                if (phs2 != null) hs2 = _hs2;

            Logger.FrustumFunctionLeave(this, this.DimensionHalfSpaceMethod, null, _ad, _ag1, _ag2, _hs1, _hs2);
        }

        /// <summary>
        /// Same pattern as dimension_half_space_internal, routed to EqualDistanceHalfSpace: both
        /// values start at NotSpecified and each is written back only when its ref location has a
        /// non-null address.
        /// </summary>
        internal unsafe void equal_distance_half_space_internal(
            IntPtr ad,
            IntPtr ag1,
            IntPtr ag2,
            ref HalfSpace hs1,
            ref HalfSpace hs2)
        {
            Logger.FrustumFunctionEnter(this, this.EqualDistanceHalfSpaceMethod);

            object _ad = Translator.ObjectOf(ad);
            object _ag1 = Translator.ObjectOf(ag1);
            object _ag2 = Translator.ObjectOf(ag2);
            HalfSpace _hs1, _hs2;
            _hs1 = _hs2 = HalfSpace.NotSpecified;
            Logger.FrustumFunctionCall(this, this.EqualDistanceHalfSpaceMethod, _ad, _ag1, _ag2, _hs1, _hs2);

            fFrustumDelegates.EqualDistanceHalfSpace(
                _ad,
                _ag1,
                _ag2,
                ref _hs1,
                ref _hs2);

            fixed (HalfSpace* phs1 = &hs1)
                if (phs1 != null) hs1 = _hs1;

            fixed (HalfSpace* phs2 = &hs2)
                if (phs2 != null) hs2 = _hs2;

            Logger.FrustumFunctionLeave(this, this.EqualDistanceHalfSpaceMethod, null, _ad, _ag1, _ag2, _hs1, _hs2);
        }

        /// <summary>
        /// Single-handle query; the DRigidity from the delegate is returned unchanged.
        /// </summary>
        internal DRigidity dimension_rigid_internal(IntPtr ad)
        {
            Logger.FrustumFunctionEnter(this, this.DimensionRigidMethod);

            object _ad = Translator.ObjectOf(ad);
            Logger.FrustumFunctionCall(this, this.DimensionRigidMethod, _ad);

            DRigidity ret = fFrustumDelegates.DimensionRigid(_ad);

            Logger.FrustumFunctionLeave(this, this.DimensionRigidMethod, ret, _ad);
            return ret;
        }

        /// <summary>
        /// val is written by the delegate directly through the out parameter, with no intermediate
        /// local, and is logged on leave whatever the Logical result.
        /// </summary>
        internal Logical winding_angle_start_value_internal(out double val, IntPtr ad)
        {
            Logger.FrustumFunctionEnter(this, this.WindingAngleStartValueMethod);

            object _ad = Translator.ObjectOf(ad);
            Logger.FrustumFunctionCall(this, this.WindingAngleStartValueMethod, _ad);

            var ret = Cast(fFrustumDelegates.WindingAngleStartValue(out val, _ad));

            Logger.FrustumFunctionLeave(this, this.WindingAngleStartValueMethod, ret, val, _ad);
            return ret;
        }

        /// <summary>
        /// Forwards the caller's value and translated handle to the delegate; nothing is returned.
        /// </summary>
        internal void winding_angle_new_value_internal(double val, IntPtr ad)
        {
            Logger.FrustumFunctionEnter(this, this.WindingAngleNewValueMethod);

            object _ad = Translator.ObjectOf(ad);
            Logger.FrustumFunctionCall(this, this.WindingAngleNewValueMethod, val, _ad);

            fFrustumDelegates.WindingAngleNewValue(val, _ad);

            Logger.FrustumFunctionLeave(this, this.WindingAngleNewValueMethod, null, val, _ad);
        }

        /// <summary>
        /// The nine-element matrix is passed to the delegate as received together with the
        /// translated uid; no copy-back happens.
        /// </summary>
        internal void transform_internal([MarshalAs(UnmanagedType.LPArray, SizeConst = 9)] double[] mat, IntPtr uid)
        {
            Logger.FrustumFunctionEnter(this, this.TransformMethod);

            object _uid = Translator.ObjectOf(uid);
            Logger.FrustumFunctionCall(this, this.TransformMethod, mat, _uid);

            fFrustumDelegates.Transform(mat, _uid);

            Logger.FrustumFunctionLeave(this, this.TransformMethod, null, mat, _uid);
        }

        /// <summary>
        /// Forwards a single scale factor and the translated handle to the delegate.
        /// </summary>
        internal void scale_transform_internal(double sc, IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.ScaleTransformMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.ScaleTransformMethod, sc, _ag);

            fFrustumDelegates.ScaleTransform(sc, _ag);

            Logger.FrustumFunctionLeave(this, this.ScaleTransformMethod, null, sc, _ag);
        }

        /// <summary>
        /// Two-factor form of scale_transform_internal; sc1 and sc2 keep their order when
        /// forwarded.
        /// </summary>
        internal void bi_scale_transform_internal(double sc1, double sc2, IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.BiScaleTransformMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.BiScaleTransformMethod, sc1, sc2, _ag);

            fFrustumDelegates.BiScaleTransform(sc1, sc2, _ag);

            Logger.FrustumFunctionLeave(this, this.BiScaleTransformMethod, null, sc1, sc2, _ag);
        }

        /// <summary>
        /// The copy and parent handles are translated in that order and passed ahead of the
        /// nine-element matrix.
        /// </summary>
        internal void update_copy_transform_internal(
            IntPtr copy_g,
            IntPtr parent_g,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 9)] double[] mat)
        {
            Logger.FrustumFunctionEnter(this, this.UpdateCopyTransformMethod);

            object _copy_g = Translator.ObjectOf(copy_g);
            object _parent_g = Translator.ObjectOf(parent_g);
            Logger.FrustumFunctionCall(this, this.UpdateCopyTransformMethod, _copy_g, _parent_g, mat);

            fFrustumDelegates.UpdateCopyTransform(_copy_g, _parent_g, mat);

            Logger.FrustumFunctionLeave(this, this.UpdateCopyTransformMethod, null, _copy_g, _parent_g, mat);
        }

        /// <summary>
        /// Forwards the radius and translated uid; the major and minor radius methods below follow
        /// the same shape and differ only in the delegate member they call.
        /// </summary>
        internal void set_radius_internal(double rad, IntPtr uid)
        {
            Logger.FrustumFunctionEnter(this, this.SetRadiusMethod);

            object _uid = Translator.ObjectOf(uid);
            Logger.FrustumFunctionCall(this, this.SetRadiusMethod, rad, _uid);

            fFrustumDelegates.SetRadius(rad, _uid);

            Logger.FrustumFunctionLeave(this, this.SetRadiusMethod, null, rad, _uid);
        }

        /// <summary>
        /// Same flow as set_radius_internal, routed to SetMajorRadius.
        /// </summary>
        internal void set_major_radius_internal(double rad, IntPtr uid)
        {
            Logger.FrustumFunctionEnter(this, this.SetMajorRadiusMethod);

            object _uid = Translator.ObjectOf(uid);
            Logger.FrustumFunctionCall(this, this.SetMajorRadiusMethod, rad, _uid);

            fFrustumDelegates.SetMajorRadius(rad, _uid);

            Logger.FrustumFunctionLeave(this, this.SetMajorRadiusMethod, null, rad, _uid);
        }

        /// <summary>
        /// Same flow as set_radius_internal, routed to SetMinorRadius.
        /// </summary>
        internal void set_minor_radius_internal(double rad, IntPtr uid)
        {
            Logger.FrustumFunctionEnter(this, this.SetMinorRadiusMethod);

            object _uid = Translator.ObjectOf(uid);
            Logger.FrustumFunctionCall(this, this.SetMinorRadiusMethod, rad, _uid);

            fFrustumDelegates.SetMinorRadius(rad, _uid);

            Logger.FrustumFunctionLeave(this, this.SetMinorRadiusMethod, null, rad, _uid);
        }
        #endregion

        #region MGeometric_update
        /// <summary>
        /// Forwards both the old and new status; they are not compared here, so a notification
        /// whose two values are equal still reaches the delegate.
        /// </summary>
        internal void g_status_internal(GNodeStatus old_status, GNodeStatus new_status, IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.GStatusMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.GStatusMethod, old_status, new_status, _ag);

            fFrustumDelegates.GStatus(old_status, new_status, _ag);

            Logger.FrustumFunctionLeave(this, this.GStatusMethod, null, old_status, new_status, _ag);
        }

        /// <summary>
        /// Same notification shape as g_status_internal, using the underdefined status type.
        /// </summary>
        internal void new_underdefined_status_internal(
            UnderdefinedGStatus old_status,
            UnderdefinedGStatus new_status,
            IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.NewUnderdefinedStatusMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.NewUnderdefinedStatusMethod, old_status, new_status, _ag);

            fFrustumDelegates.NewUnderdefinedStatus(old_status, new_status, _ag);

            Logger.FrustumFunctionLeave(this, this.NewUnderdefinedStatusMethod, null, old_status, new_status, _ag);
        }

        /// <summary>
        /// Same notification shape as g_status_internal, for an ad handle and DNodeStatus values.
        /// </summary>
        internal void d_status_internal(DNodeStatus old_status, DNodeStatus new_status, IntPtr ad)
        {
            Logger.FrustumFunctionEnter(this, this.DStatusMethod);

            object _ad = Translator.ObjectOf(ad);
            Logger.FrustumFunctionCall(this, this.DStatusMethod, old_status, new_status, _ad);

            fFrustumDelegates.DStatus(old_status, new_status, _ad);

            Logger.FrustumFunctionLeave(this, this.DStatusMethod, null, old_status, new_status, _ad);
        }

        /// <summary>
        /// Notification with only a handle; the delegate is told about ag and nothing is returned.
        /// </summary>
        internal void circle_inverted_internal(IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.CircleInvertedMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.CircleInvertedMethod, _ag);

            fFrustumDelegates.CircleInverted(_ag);

            Logger.FrustumFunctionLeave(this, this.CircleInvertedMethod, null, _ag);
        }

        /// <summary>
        /// Same shape as circle_inverted_internal, routed to CircleJustInverted.
        /// </summary>
        internal void circle_just_inverted_internal(IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.CircleJustInvertedMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.CircleJustInvertedMethod, _ag);

            fFrustumDelegates.CircleJustInverted(_ag);

            Logger.FrustumFunctionLeave(this, this.CircleJustInvertedMethod, null, _ag);
        }

        /// <summary>
        /// Forwards the new value for ag; the handle comes first and the value second, matching the
        /// delegate's order.
        /// </summary>
        internal void pattern_value_update_internal(IntPtr ag, double v)
        {
            Logger.FrustumFunctionEnter(this, this.PatternValueUpdateMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.PatternValueUpdateMethod, _ag, v);

            fFrustumDelegates.PatternValueUpdate(_ag, v);

            Logger.FrustumFunctionLeave(this, this.PatternValueUpdateMethod, null, _ag, v);
        }

        /// <summary>
        /// Two-value form of pattern_value_update_internal; v1 and v2 keep their order.
        /// </summary>
        internal void pattern_2d_value_update_internal(IntPtr ag, double v1, double v2)
        {
            Logger.FrustumFunctionEnter(this, this.Pattern2DValueUpdateMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.Pattern2DValueUpdateMethod, _ag, v1, v2);

            fFrustumDelegates.Pattern2DValueUpdate(_ag, v1, v2);

            Logger.FrustumFunctionLeave(this, this.Pattern2DValueUpdateMethod, null, _ag, v1, v2);
        }

        /// <summary>
        /// Forwards a satisfied status for an ad handle; the r and e variants below differ only in
        /// the delegate member and handle name.
        /// </summary>
        internal void d_satisfied_status_internal(SatisfiedStatus status, IntPtr ad)
        {
            Logger.FrustumFunctionEnter(this, this.DSatisfiedStatusMethod);

            object _ad = Translator.ObjectOf(ad);
            Logger.FrustumFunctionCall(this, this.DSatisfiedStatusMethod, status, _ad);

            fFrustumDelegates.DSatisfiedStatus(status, _ad);

            Logger.FrustumFunctionLeave(this, this.DSatisfiedStatusMethod, null, status, _ad);
        }

        /// <summary>
        /// Same flow as d_satisfied_status_internal, routed to RSatisfiedStatus.
        /// </summary>
        internal void r_satisfied_status_internal(SatisfiedStatus status, IntPtr ad)
        {
            Logger.FrustumFunctionEnter(this, this.RSatisfiedStatusMethod);

            object _ad = Translator.ObjectOf(ad);
            Logger.FrustumFunctionCall(this, this.RSatisfiedStatusMethod, status, _ad);

            fFrustumDelegates.RSatisfiedStatus(status, _ad);

            Logger.FrustumFunctionLeave(this, this.RSatisfiedStatusMethod, null, status, _ad);
        }

        /// <summary>
        /// Same flow as d_satisfied_status_internal, for an ae handle and ESatisfiedStatus.
        /// </summary>
        internal void e_satisfied_status_internal(SatisfiedStatus status, IntPtr ae)
        {
            Logger.FrustumFunctionEnter(this, this.ESatisfiedStatusMethod);

            object _ae = Translator.ObjectOf(ae);
            Logger.FrustumFunctionCall(this, this.ESatisfiedStatusMethod, status, _ae);

            fFrustumDelegates.ESatisfiedStatus(status, _ae);

            Logger.FrustumFunctionLeave(this, this.ESatisfiedStatusMethod, null, status, _ae);
        }
        #endregion

        #region P-Body
        /// <summary>
        /// t_up and t_low are the delegate's out values, written to the caller whether it reports
        /// true or false; the Logical result is the only indication of success.
        /// </summary>
        internal Logical parametric_limits_internal(out double t_up, out double t_low, IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.ParametricLimitsMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.ParametricLimitsMethod, _ag);

            bool retb = fFrustumDelegates.ParametricLimits(out t_up, out t_low, _ag);
            Logical ret = Cast(retb);

            Logger.FrustumFunctionLeave(this, this.ParametricLimitsMethod, retb, t_up, t_low, _ag);
            return ret;
        }

        /// <summary>
        /// Returns the delegate's period for ag unchanged.
        /// </summary>
        internal double parametric_period_internal(IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.ParametricPeriodMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.ParametricPeriodMethod, _ag);

            double ret = fFrustumDelegates.ParametricPeriod(_ag);

            Logger.FrustumFunctionLeave(this, this.ParametricPeriodMethod, ret, _ag);
            return ret;
        }

        /// <summary>
        /// Gets a two-element direction and copies it into dir on every call, so the delegate must
        /// always return at least two elements or Array.Copy throws.
        /// </summary>
        internal void parametric_direction_internal(
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] dir,
            IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.ParametricDirectionMethod);

            double[] _dir;
            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.ParametricDirectionMethod, _ag);

            fFrustumDelegates.ParametricDirection(out _dir, _ag);
            Array.Copy(_dir, dir, 2);

            Logger.FrustumFunctionLeave(this, this.ParametricDirectionMethod, null, _dir, _ag);
        }

        /// <summary>
        /// Evaluates at parameter t and fills up to three two-element outputs, but only those the
        /// caller supplied.
        /// </summary>
        internal void parametric_evaluator_internal(
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] pt,
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] p1,
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] p2,
            IntPtr ag,
            double t)
        {
            Logger.FrustumFunctionEnter(this, this.ParametricEvaluatorMethod);

            // A scratch array is made only for each output the caller asked for; for example, a
            // caller passing pt with null p1 and p2 lets the delegate see one two-element array
            // and two nulls, and afterward only pt is filled.
            double[] _pt = pt != null ? new double[2] : null;
            double[] _p1 = p1 != null ? new double[2] : null;
            double[] _p2 = p2 != null ? new double[2] : null;

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.ParametricEvaluatorMethod, _pt, _p1, _p2, _ag, t);

            // The scratch arrays are passed by reference to the same objects, so the delegate
            // writes into them in place.
            fFrustumDelegates.ParametricEvaluator(_pt, _p1, _p2, _ag, t);

            // The null checks match the allocation above, so a scratch array is only read when one
            // was made.
            if (pt != null) Array.Copy(_pt, pt, 2);
            if (p1 != null) Array.Copy(_p1, p1, 2);
            if (p2 != null) Array.Copy(_p2, p2, 2);

            Logger.FrustumFunctionLeave(this, this.ParametricEvaluatorMethod, null, _pt, _p1, _p2, _ag, t);
        }

        /// <summary>
        /// Returns the delegate's count for ag unchanged.
        /// </summary>
        internal int parametric_n_discons_internal(IntPtr ag)
        {
            Logger.FrustumFunctionEnter(this, this.ParametricNDisconsMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.ParametricNDisconsMethod, _ag);

            int ret = fFrustumDelegates.ParametricNDiscons(_ag);

            Logger.FrustumFunctionLeave(this, this.ParametricNDisconsMethod, ret, _ag);
            return ret;
        }

        /// <summary>
        /// Same requested-outputs-only scheme as parametric_evaluator_internal, for discontinuity
        /// dcon_indx on the given side, plus a parameter value returned through t.
        /// </summary>
        internal unsafe void parametric_discon_data_internal(
            out double t,
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] pt,
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] p1,
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] p2,
            IntPtr ag,
            int dcon_indx,
            DiscontinuitySide side)
        {
            Logger.FrustumFunctionEnter(this, this.ParametricDisconDataMethod);

            double[] _pt = pt != null ? new double[2] : null;
            double[] _p1 = p1 != null ? new double[2] : null;
            double[] _p2 = p2 != null ? new double[2] : null;

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.ParametricDisconDataMethod, _pt, _p1, _p2, _ag, dcon_indx, side);

            double _t;
            // The arrays go by ref, so the delegate may replace them; the copy-back reads whatever
            // the locals refer to afterward, and a requested output needs a non-null array with
            // two elements by then.
            fFrustumDelegates.ParametricDisconData(out _t, ref _pt, ref _p1, ref _p2, _ag, dcon_indx, side);

            if (pt != null) Array.Copy(_pt, pt, 2);
            if (p1 != null) Array.Copy(_p1, p1, 2);
            if (p2 != null) Array.Copy(_p2, p2, 2);

            // t is assigned only when its address is non-null, in the same way as the half-space
            // refs; the logged value is the local _t.
            fixed (double* pt_t = &t)
                if (pt_t != null) t = _t;

            Logger.FrustumFunctionLeave(this, this.ParametricDisconDataMethod, null, _t, _pt, _p1, _p2, _ag, dcon_indx, side);
        }

        /// <summary>
        /// Single-handle query; the PNDisconSide from the delegate is returned unchanged.
        /// </summary>
        internal PNDisconSide p_node_discon_side_internal(IntPtr ap)
        {
            Logger.FrustumFunctionEnter(this, this.PNodeDisconSideMethod);

            object _ap = Translator.ObjectOf(ap);
            Logger.FrustumFunctionCall(this, this.PNodeDisconSideMethod, _ap);

            PNDisconSide ret = fFrustumDelegates.PNodeDisconSide(_ap);

            Logger.FrustumFunctionLeave(this, this.PNodeDisconSideMethod, ret, _ap);
            return ret;
        }

        /// <summary>
        /// The three type outputs are written by the delegate straight into the caller's out
        /// parameters for the requested end, then logged with the ParaExt result.
        /// </summary>
        internal ParaExt parametric_extension_data_internal(
            out ParaExtType type,
            out ParaExtStartType start_type,
            out ParaExtEndType end_type,
            IntPtr ag,
            ParaExtEnd end)
        {
            Logger.FrustumFunctionEnter(this, this.ParametricExtensionDataMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.ParametricExtensionDataMethod, _ag, end);

            ParaExt ret = fFrustumDelegates.ParametricExtensionData(out type, out start_type, out end_type, _ag, end);

            Logger.FrustumFunctionLeave(this, this.ParametricExtensionDataMethod, ret, type, start_type, end_type, _ag, end);
            return ret;
        }

        /// <summary>
        /// Reads both parameters into locals first and then writes each to the caller only when its
        /// address is non-null.
        /// </summary>
        internal unsafe void parametric_extension_parameters_internal(
            out double start_parameter,
            out double end_parameter,
            IntPtr ag,
            ParaExtEnd end)
        {
            Logger.FrustumFunctionEnter(this, this.ParametricExtensionParametersMethod);

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.ParametricExtensionParametersMethod, _ag, end);

            double _start_parameter, _end_parameter;
            fFrustumDelegates.ParametricExtensionParameters(out _start_parameter, out _end_parameter, _ag, end);

            fixed (double* psp = &start_parameter)
                if (psp != null) start_parameter = _start_parameter;
            fixed (double* pep = &end_parameter)
                if (pep != null) end_parameter = _end_parameter;

            Logger.FrustumFunctionLeave(this, this.ParametricExtensionParametersMethod, null, _start_parameter, _end_parameter, _ag, end);
        }

        /// <summary>
        /// Same requested-outputs-only scheme as parametric_evaluator_internal, at parameter t on
        /// the given extension end, with the arrays passed by ref so the delegate may replace them
        /// before the copy-back.
        /// </summary>
        internal void parametric_extension_evaluator_internal(
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] pt,
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] p1,
            [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] p2,
            IntPtr ag,
            double t,
            ParaExtEnd end)
        {
            Logger.FrustumFunctionEnter(this, this.ParametricExtensionEvaluatorMethod);

            double[] _pt = pt != null ? new double[2] : null;
            double[] _p1 = p1 != null ? new double[2] : null;
            double[] _p2 = p2 != null ? new double[2] : null;

            object _ag = Translator.ObjectOf(ag);
            Logger.FrustumFunctionCall(this, this.ParametricExtensionEvaluatorMethod, _pt, _p1, _p2, _ag, t, end);

            fFrustumDelegates.ParametricExtensionEvaluator(ref _pt, ref _p1, ref _p2, _ag, t, end);

            if (pt != null) Array.Copy(_pt, pt, 2);
            if (p1 != null) Array.Copy(_p1, p1, 2);
            if (p2 != null) Array.Copy(_p2, p2, 2);

            Logger.FrustumFunctionLeave(this, this.ParametricExtensionEvaluatorMethod, null, _pt, _p1, _p2, _ag, t, end);
        }
        #endregion
        #endregion
    }
}
