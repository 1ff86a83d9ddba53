/*
 * Wraps native DCM_* calls on the handle ds for spline queries and edits, and for creating v and e
 * entries and linking v, g and p entries to an e. Each public method logs entry, turns managed
 * objects into native pointers through Translator, makes the native call, then logs exit with the
 * outcome. Spline methods return the native BSStatus directly. The Add methods either register a
 * caller's object with Translator before the call, or wrap a pointer created by the native side in
 * a fresh Object afterwards. Two methods use a two-pass pattern: a first call learns sizes and a
 * second fills buffers.
 */
using System;
using System.Collections.Generic;

namespace DraveVia
{
    public partial class DCM2 : IDisposable, ILoggableProduct
    {
        // DCM2 methods

        #region DCM2
        #region DCM_2_shim

        #region DCM_object_operations

        #region DCM_1_spline_operations.c

        public DCM2.BSStatus ReplaceSpline(object sgn, ref DCM2.BSData spline_data)
        {
            // The prepared arrays in d exist only inside the using block, so the native replace
            // must run there. If preparation fails, the native side is never called and BadData is
            // returned.
            Logger.FunctionEnter(this, ReplaceSplineMethod, sgn, spline_data);
            var sgnPtr = Translator.PointerOf(sgn);

            DCM2.BSStatus stat;
            using (var d = new DisposableBSDataArrays())
                if (spline_data.TryPreparePopulatedStruct(d, Translator))
                    stat = DCM_replace_spline(ds, sgnPtr, ref spline_data);
                else
                    stat = DCM2.BSStatus.BadData;

            Logger.FunctionLeave(this, ReplaceSplineMethod, stat, sgn, spline_data);
            return stat;
        }

        public DCM2.BSStatus EnquireSpline(object sgn, ref DCM2.BSData spline_data)
        {
            Logger.FunctionEnter(this, EnquireSplineMethod, sgn, spline_data);
            var sgnPtr = Translator.PointerOf(sgn);

            // The first call runs with the basic mask. Only when it returns 0 are buffers prepared
            // and a second, full call made.
            spline_data.SetBasicMask();
            var stat = DCM_enquire_spline(ds, sgnPtr, ref spline_data);
            if (stat == 0)
            {
                // CopyToManaged must run before d is disposed, so the whole second pass stays
                // inside the using block. If buffer preparation fails, the result becomes BadData
                // even though the first call succeeded.
                spline_data.ResetMask();
                using (var d = new DisposableBSDataArrays())
                    if (spline_data.TryPrepareEmptyStruct(d, Translator))
                    {
                        stat = DCM_enquire_spline(ds, sgnPtr, ref spline_data);
                        spline_data.CopyToManaged(d);
                    }
                    else
                        stat = DCM2.BSStatus.BadData;
            }
            Logger.FunctionLeave(this, EnquireSplineMethod, stat, sgn, spline_data);
            return stat;
        }

        public DCM2.BSStatus TransformSpline(object sgn, double[] mat)
        {
            Logger.FunctionEnter(this, TransformSplineMethod, sgn, mat);

            DCM2.BSStatus stat;
            // Only an array of exactly nine values reaches the native call. Any other length,
            // including an empty array, returns BadData without calling the native side.
            if (mat.Length == 9)
                stat = DCM_transform_spline(ds, Translator.PointerOf(sgn), mat);
            else
                stat = DCM2.BSStatus.BadData;

            Logger.FunctionLeave(this, TransformSplineMethod, stat, sgn, mat);
            return stat;
        }

        public unsafe DCM2.BSStatus SplineParameterLimits(object sgn, out double min, out double max)
        {
            Logger.FunctionEnter(this, SplineParameterLimitsMethod, sgn);
            // The limits are read into locals that start at 0 and are then copied to the out
            // parameters. If the native call leaves them unwritten, min and max come back as 0
            // whatever stat is.
            double _min = 0;
            double _max = 0;
            var stat = DCM_spline_parameter_limits(ds, Translator.PointerOf(sgn), ref _min, ref _max);
            fixed (double* ptr = &min)
                if (ptr != null)
                    min = _min;
            fixed (double* ptr = &max)
                if (ptr != null)
                    max = _max;

            Logger.FunctionLeave(this, SplineParameterLimitsMethod, stat, sgn, _min, _max);
            return stat;
        }

        public DCM2.BSStatus SplineEvaluator(object sgn, double t, int n_der, DCM2.DiscontinuitySide side, out double[] c_array)
        {
            Logger.FunctionEnter(this, SplineEvaluatorMethod, sgn, t, n_der, side);
            // The buffer holds two doubles for each derivative order from 0 to n_der. For example,
            // n_der = 2 allocates (1 + 2) << 1 = 6 doubles.
            c_array = new double[(1 + n_der) << 1];
            var stat = DCM_spline_evaluator(ds, Translator.PointerOf(sgn), t, n_der, side, c_array);

            Logger.FunctionLeave(this, SplineEvaluatorMethod, stat, sgn, t, n_der, side, c_array);
            return stat;
        }

        public DCM2.BSStatus SplineDiscontinuities(object sgn, int nth_der, out double[] discons)
        {
            Logger.FunctionEnter(this, SplineDiscontinuitiesMethod, sgn, nth_der);
            var sgnPtr = Translator.PointerOf(sgn);
            int n;
            discons = null;
            // The first call passes a null buffer and only reports the count n. For example, n = 3
            // allocates three doubles, which the second call fills. discons is null whenever
            // either call fails.
            var stat = DCM_spline_discontinuities(ds, sgnPtr, nth_der, out n, null);
            if (stat == 0)
            {
                discons = new double[n];
                stat = DCM_spline_discontinuities(ds, sgnPtr, nth_der, out n, discons);
                if (stat != 0)
                    discons = null;
            }
            Logger.FunctionLeave(this, SplineDiscontinuitiesMethod, stat, sgn, nth_der, discons);
            return stat;
        }

        #endregion

        #region DCM_1_v.c

        public bool AddV(Object av)
        {
            Logger.FunctionEnter(this, AddVMethod, av);
            // av is registered with Translator first so that its pointer can be handed to the
            // native add. AddDCM2Ptr then receives the native result, that pointer and the
            // ChangeVPtr callback, and its bool is returned.
            var avPtr = Translator.AddObject(av);
            var stat = Translator.AddDCM2Ptr(DCM_add_v(ds, avPtr), avPtr, ChangeVPtr, this);
            Logger.FunctionLeave(this, AddVMethod, stat, av);
            return stat;
        }

        public bool AddVD(Object av, Object dn)
        {
            Logger.FunctionEnter(this, AddVDMethod, av, dn);

            // dn is looked up before av is registered, matching the order used in AddVR.
            var dnPtr = Translator.PointerOf(dn);
            var avPtr = Translator.AddObject(av);
            var stat = Translator.AddDCM2Ptr(DCM_add_vd(ds, avPtr, dnPtr), avPtr, ChangeVPtr, this);
            Logger.FunctionLeave(this, AddVDMethod, stat, av, dn);
            return stat;
        }

        public Object AddVD(Object dn)
        {
            Logger.FunctionEnter(this, AddVDMethod2, dn);

            var dnPtr = Translator.PointerOf(dn);
            // The native side creates the entry itself, so IntPtr.Zero is passed in place of a
            // managed pointer. A zero result returns null before any managed object is made.
            var avPtr = DCM_add_vd(ds, IntPtr.Zero, dnPtr);
            if (avPtr == IntPtr.Zero)
            {
                Logger.FunctionLeave(this, AddVDMethod2, null, dn);
                return null;
            }

            // A new plain Object becomes the managed handle for the native pointer. It is
            // registered with a null callback rather than ChangeVPtr.
            var av = new Object();
            Translator.AddDCM2InternalObject(av, avPtr, null, this);

            Logger.FunctionLeave(this, AddVDMethod2, av, dn);
            return av;
        }

        public bool AddVR(Object av, Object rn)
        {
            Logger.FunctionEnter(this, AddVRMethod, av, rn);
            var rnPtr = Translator.PointerOf(rn);
            // This follows the AddV pattern, with rn resolved to an existing pointer before av is
            // registered.
            var avPtr = Translator.AddObject(av);
            var stat = Translator.AddDCM2Ptr(DCM_add_vr(ds, avPtr, rnPtr), avPtr, ChangeVPtr, this);
            Logger.FunctionLeave(this, AddVRMethod, stat, av, rn);
            return stat;
        }


        #endregion

        #region DCM_2_e.c

        public bool AddE(object ae)
        {
            Logger.FunctionEnter(this, AddEMethod, ae);
            // This mirrors AddV but uses ChangeEPtr as the callback.
            var aePtr = Translator.AddObject(ae);
            var stat = Translator.AddDCM2Ptr(DCM_add_e(ds, aePtr), aePtr, ChangeEPtr, this);
            Logger.FunctionLeave(this, AddEMethod, stat, ae);
            return stat;
        }

        public Object AddE(double c)
        {
            Logger.FunctionEnter(this, AddEMethod2, c);

            // The native side both creates the entry and assigns the value c. A zero pointer means
            // failure and yields null.
            var aePtr = DCM_add_e_value(ds, c);
            if (aePtr == IntPtr.Zero)
            {
                Logger.FunctionLeave(this, AddEMethod2, null, c);
                return null;
            }

            var ae = new Object();
            Translator.AddDCM2InternalObject(ae, aePtr, null, this);
            Logger.FunctionLeave(this, AddEMethod2, ae, c);
            return ae;
        }

        public bool AddE(Object ae, double c)
        {
            Logger.FunctionEnter(this, AddEMethod3, ae, c);
            // The caller supplies ae and the value c together. ae is registered before the native
            // call, as in AddE(object).
            var aePtr = Translator.AddObject(ae);
            var stat = Translator.AddDCM2Ptr(DCM_add_e_pointer_value(ds, aePtr, c), aePtr, ChangeEPtr, this);
            Logger.FunctionLeave(this, AddEMethod3, stat, ae, c);
            return stat;
        }

        public bool AddVToE(Object ac, Object en, Object vn)
        {
            Logger.FunctionEnter(this, AddVToEMethod, ac, en, vn);
            // ac is registered here only when it is non-null and Translator has no pointer for it
            // yet. A null ac passes IntPtr.Zero through unchanged.
            var acPtr = Translator.PointerOf(ac);
            var acAdded = ac != null && acPtr == IntPtr.Zero;
            if (acAdded)
                acPtr = Translator.AddObject(ac);
            var enPtr = Translator.PointerOf(en);
            var vnPtr = Translator.PointerOf(vn);
            // On failure, an ac registered by this call is removed again, so a failed link leaves
            // no new Translator entry. An ac that was already known is left in place.
            if (!Cast(DCM_add_v_to_e(ds, acPtr, enPtr, vnPtr)))
            {
                if (acAdded)
                    Translator.Remove(acPtr);
                Logger.FunctionLeave(this, AddVToEMethod, false, ac, en, vn);
                return false;
            }
            Logger.FunctionLeave(this, AddVToEMethod, true, ac, en, vn);
            return true;
        }

        public bool AddVToE(Object en, Object vn)
        {
            Logger.FunctionEnter(this, AddVToEMethod2, en, vn);
            var enPtr = Translator.PointerOf(en);
            var vnPtr = Translator.PointerOf(vn);
            // With no ac, IntPtr.Zero goes to the native call and nothing is registered or cleaned
            // up.
            var stat = Cast(DCM_add_v_to_e(ds, IntPtr.Zero, enPtr, vnPtr));
            Logger.FunctionLeave(this, AddVToEMethod2, stat, en, vn);
            return stat;
        }

        public bool AddVToE(double cf, Object en, Object vn)
        {
            Logger.FunctionEnter(this, AddVToEMethod3, cf, en, vn);

            var enPtr = Translator.PointerOf(en);
            var vnPtr = Translator.PointerOf(vn);
            // The coefficient cf is sent as a value through a separate native entry point, so no
            // managed object is registered.
            var stat = Cast(DCM_add_v_to_e_value(ds, cf, enPtr, vnPtr));
            Logger.FunctionLeave(this, AddVToEMethod3, stat, cf, en, vn);
            return stat;
        }

        public bool AddGToE(Object en, Object gn)
        {
            Logger.FunctionEnter(this, AddGToEMethod, en, gn);
            var enPtr = Translator.PointerOf(en);
            var gnPtr = Translator.PointerOf(gn);
            // As with the two-argument AddVToE, the first native argument is IntPtr.Zero.
            var stat = Cast(DCM_add_g_to_e(ds, IntPtr.Zero, enPtr, gnPtr));
            Logger.FunctionLeave(this, AddGToEMethod, stat, en, gn);
            return stat;
        }

        public bool AddPToE(Object ac, Object en, Object pn)
        {
            Logger.FunctionEnter(this, AddPToEMethod, ac, en, pn);
            // This uses the same register-then-remove-on-failure handling of ac as AddVToE.
            var acPtr = Translator.PointerOf(ac);
            var acAdded = ac != null && acPtr == IntPtr.Zero;
            if (acAdded)
                acPtr = Translator.AddObject(ac);
            var enPtr = Translator.PointerOf(en);
            var pnPtr = Translator.PointerOf(pn);
            if (!Cast(DCM_add_p_to_e(ds, acPtr, enPtr, pnPtr)))
            {
                if (acAdded)
                    Translator.Remove(acPtr);
                Logger.FunctionLeave(this, AddPToEMethod, false, ac, en, pn);
                return false;
            }
            Logger.FunctionLeave(this, AddPToEMethod, true, ac, en, pn);
            return true;
        }

        public bool AddPToE(Object en, Object pn)
        {
            Logger.FunctionEnter(this, AddPToEMethod2, en, pn);
            var enPtr = Translator.PointerOf(en);
            var pnPtr = Translator.PointerOf(pn);
            // The first native argument is IntPtr.Zero, mirroring AddVToE(en, vn).
            var stat = Cast(DCM_add_p_to_e(ds, IntPtr.Zero, enPtr, pnPtr));
            Logger.FunctionLeave(this, AddPToEMethod2, stat, en, pn);
            return stat;
        }



        #endregion

        #endregion
        #endregion
        #endregion
    }
}
