/*
 * Wraps native DCM calls for splines and expressions in the partial DCM2 class. Each public method
 * logs entry, maps managed objects to native pointers through Translator, calls a DCM_ function on
 * this.ds, logs leave with the result and returns it. The spline queries call the native side
 * twice: the first call reports what exists, and the second fills buffers allocated between the
 * two calls. The Add methods either register a caller's object with Translator before the native
 * call and then link it to the returned pointer with a pointer-change callback, or wrap a natively
 * created entity in a fresh managed object.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;

namespace DraveVia
{
    public partial class DCM2 : IDisposable, ILoggableProduct
    {
        #region IO
        /// <summary>
        /// A first native call runs with only the basic mask set. Any result other than Found is
        /// returned as is. On Found, the mask is reset, arrays are prepared in d_array, a second
        /// call fills them, and they are copied into managed form. If preparation fails, BadData is
        /// returned without the second call.
        /// </summary>
        public BSStatus EnquireSpline(object sgn, ref BSData spline_data)
        {
            Logger.FunctionEnter(this, EnquireSplineMethod, new object[] { sgn, spline_data });

            IntPtr p = Translator.PointerOf(sgn);

            BSStatus ret;

            spline_data.set_basic_mask();

            ret = DCM_enquire_spline(this.ds, p, ref spline_data);
            if (ret == BSStatus.Found)
            {
                spline_data.reset_mask();
                DisposableBSDataArrays d_array = new DisposableBSDataArrays();
                // The using block disposes d_array when it ends, so copy_to_managed must run
                // inside it, before the prepared arrays are released.
                using (d_array)
                {
                    if (spline_data.try_prepare_empty_struct(d_array, this.Translator))
                    {
                        ret = DCM_enquire_spline(this.ds, p, ref spline_data);
                        spline_data.copy_to_managed(d_array);
                    }
                    else
                        ret = BSStatus.BadData;
                }
            };

            Logger.FunctionLeave(this, EnquireSplineMethod, ret, new object[] { sgn, spline_data });

            return ret;
        }
        public BSStatus TransformSpline(object sgn, double[] mat)
        {
            Logger.FunctionEnter(this, TransformSplineMethod, new object[] { sgn, mat });

            BSStatus ret;

            // Only a nine-element array reaches native code. Any other length, including an empty
            // array, returns BadData without calling DCM_transform_spline.
            if (mat.Length == 9)
            {
                ret = DCM_transform_spline(this.ds, Translator.PointerOf(sgn), mat);
            }
            else
                ret = BSStatus.BadData;

            Logger.FunctionLeave(this, TransformSplineMethod, ret, new object[] { sgn, mat });

            return ret;
        }
        public BSStatus SplineParameterLimits(object sgn, out double min, out double max)
        {
            Logger.FunctionEnter(this, SplineParameterLimitsMethod, new object[] { sgn });

            // The native call writes into the locals m and M, which start at 0. They are then
            // copied into the out parameters whatever ret is, so min and max read 0 when the
            // native side leaves them untouched.
            double m = 0, M = 0;
            BSStatus ret = DCM_spline_parameter_limits(this.ds, Translator.PointerOf(sgn), ref m, ref M);
            unsafe
            {
                fixed (double* pointer = &min)
                {
                    if ((IntPtr)pointer != IntPtr.Zero)
                        min = m;
                }
                fixed (double* pointer = &max)
                {
                    if ((IntPtr)pointer != IntPtr.Zero)
                        max = M;
                }
            }

            // The leave log records m and M, which hold the same values just copied into min and
            // max.
            Logger.FunctionLeave(this, SplineParameterLimitsMethod, ret, new object[] { sgn, m, M });

            return ret;
        }
        public BSStatus SplineEvaluator(object sgn, double t, int n_der, DiscontinuitySide side, out double[] c_array)
        {
            Logger.FunctionEnter(this, SplineEvaluatorMethod, new object[] { sgn, t, n_der, side });

            // The buffer holds two doubles for the value and two for each derivative up to n_der.
            // For example, n_der = 2 allocates (1 + 2) * 2 = 6 doubles. The array is allocated
            // before the native call, so it exists even when ret reports failure.
            c_array = new double[(1 + n_der) * 2];
            BSStatus ret = DCM_spline_evaluator(this.ds, Translator.PointerOf(sgn), t, n_der, side, c_array);

            Logger.FunctionLeave(this, SplineEvaluatorMethod, ret, new object[] { sgn, t, n_der, side, c_array });

            return ret;
        }
        public BSStatus SplineDiscontinuities(object sgn, int nth_der, out double[] discons)
        {
            Logger.FunctionEnter(this, SplineDiscontinuitiesMethod, new object[] { sgn, nth_der });

            IntPtr p = Translator.PointerOf(sgn);
            discons = null;
            int n;
            // The first call passes a null buffer and only obtains the count n. The array is sized
            // from n, and the second call fills it.
            BSStatus ret = DCM_spline_discontinuities(this.ds, p, nth_der, out n, null);
            if (ret == BSStatus.Found)
            {
                discons = new double[n];
                ret = DCM_spline_discontinuities(this.ds, p, nth_der, out n, discons);
                // discons ends up non-null only when both calls return Found. A count of zero then
                // yields an empty array rather than null.
                if (ret != BSStatus.Found)
                    discons = null;
            }

            Logger.FunctionLeave(this, SplineDiscontinuitiesMethod, ret, new object[] { sgn, nth_der, discons });

            return ret;
        }

        public bool AddV(object av)
        {
            Logger.FunctionEnter(this, AddVMethod, new object[] { av });

            // AddObject registers av and yields the handle p. AddDCM2Ptr then links p to the
            // pointer that DCM_add_v returns, with ChangeVPtr as the callback when that pointer
            // changes. The bool returned is AddDCM2Ptr's result.
            IntPtr p = Translator.AddObject(av);
            bool ret = Translator.AddDCM2Ptr(DCM_add_v(this.ds, p), p, new UIDTranslator.DCM2ChangePtr(ChangeVPtr), this);

            Logger.FunctionLeave(this, AddVMethod, ret, new object[] { av });

            return ret;
        }      
        public bool AddVD(object av, object dn)
        {
            Logger.FunctionEnter(this, AddVDMethod, new object[] { av, dn });

            // dn must already be known to Translator; it is looked up before av is registered.
            IntPtr p2 = Translator.PointerOf(dn);
            IntPtr p = Translator.AddObject(av);
            bool ret = Translator.AddDCM2Ptr(DCM_add_vd(this.ds, p, p2), p, new UIDTranslator.DCM2ChangePtr(ChangeVPtr), this);

            Logger.FunctionLeave(this, AddVDMethod, ret, new object[] { av, dn });

            return ret;
        }
        public object AddVD(object dn)
        {
            Logger.FunctionEnter(this, AddVDMethod2, new object[] { dn });

            IntPtr p2 = Translator.PointerOf(dn);
            // No managed object is supplied, so IntPtr.Zero is passed as the handle. A zero result
            // means nothing was created, and null is returned.
            IntPtr p = DCM_add_vd(this.ds, IntPtr.Zero, p2);
            if (p == IntPtr.Zero)
            {
                Logger.FunctionLeave(this, AddVDMethod2, null, new object[] { dn });
                return null;
            }

            // A plain object serves only as the managed identity for the new native entity. It is
            // registered as an internal object with no pointer-change callback, and the caller
            // passes it back to refer to that entity.
            object ret = new object();

            Translator.AddDCM2InternalObject(ret, p, null, this);

            Logger.FunctionLeave(this, AddVDMethod2, ret, new object[] { dn });

            return ret;
        }
        public bool AddVR(object av, object rn)
        {
            Logger.FunctionEnter(this, AddVRMethod, new object[] { av, rn });

            IntPtr p2 = Translator.PointerOf(rn);
            IntPtr p = Translator.AddObject(av);
            // This follows the AddVD(av, dn) pattern, with rn looked up as the second native
            // argument.
            bool ret = Translator.AddDCM2Ptr(DCM_add_vr(this.ds, p, p2), p, new UIDTranslator.DCM2ChangePtr(ChangeVPtr), this);

            Logger.FunctionLeave(this, AddVRMethod, ret, new object[] { av, rn });

            return ret;
        }
        public bool AddE(object ae)
        {
            Logger.FunctionEnter(this, AddEMethod, new object[] { ae });

            IntPtr p = Translator.AddObject(ae);
            // Same as AddV, but linked with ChangeEPtr, the callback used by every E-creating
            // overload here.
            bool ret = Translator.AddDCM2Ptr(DCM_add_e(this.ds, p), p, new UIDTranslator.DCM2ChangePtr(ChangeEPtr), this);

            Logger.FunctionLeave(this, AddEMethod, ret, new object[] { ae });

            return ret;
        }
        public object AddE(double c)
        {
            Logger.FunctionEnter(this, AddEMethod2, new object[] { c });

            // The native side creates the entity from the value c alone. The managed wrapper is
            // built as in AddVD(dn).
            IntPtr p = DCM_add_e_value(this.ds, c);
            if (p == IntPtr.Zero)
            {
                Logger.FunctionLeave(this, AddEMethod2, null, new object[] { c });
                return null;
            }

            object ret = new object();

            Translator.AddDCM2InternalObject(ret, p, null, this);

            Logger.FunctionLeave(this, AddEMethod2, ret, new object[] { c });

            return ret;
        }
        public bool AddE(object ae, double c)
        {
            Logger.FunctionEnter(this, AddEMethod3, new object[] { ae, c });

            IntPtr p = Translator.AddObject(ae);
            // This combines a caller-supplied object with the value c, registered and linked as in
            // AddE(ae).
            bool ret = Translator.AddDCM2Ptr(DCM_add_e_pointer_value(this.ds, p, c), p, new UIDTranslator.DCM2ChangePtr(ChangeEPtr), this);

            Logger.FunctionLeave(this, AddEMethod3, ret, new object[] { ae, c });

            return ret;
        }

        public bool AddVToE(object ac, object en, object vn)
        {
            Logger.FunctionEnter(this, AddVToEMethod, new object[] { ac, en, vn });

            IntPtr p1 = Translator.PointerOf(ac);
            // ac is registered only when it is non-null and not yet known to Translator. A null ac
            // passes IntPtr.Zero to native code, and an already known ac reuses its existing
            // pointer.
            bool added = ac != null && p1 == IntPtr.Zero;
            if (added)
                p1 = Translator.AddObject(ac);
            IntPtr p2 = Translator.PointerOf(en);
            IntPtr p3 = Translator.PointerOf(vn);

            // cast turns the native result into the bool that decides between the failure and
            // success paths.
            if (!cast(DCM_add_v_to_e(this.ds, p1, p2, p3)))
            {
                // On native failure the handle p1 is removed from the translator only when it was
                // added here.
                if (added)
                    Translator.Remove(p1);
                Logger.FunctionLeave(this, AddVToEMethod, false, new object[] { ac, en, vn });
                return false;
            }

            Logger.FunctionLeave(this, AddVToEMethod, true, new object[] { ac, en, vn });

            return true;
        }
        public bool AddVToE(object en, object vn)
        {
            Logger.FunctionEnter(this, AddVToEMethod2, new object[] { en, vn });

            IntPtr p1 = Translator.PointerOf(en);
            IntPtr p2 = Translator.PointerOf(vn);

            // This behaves like the three-argument overload with no ac, so no handle is registered
            // or cleaned up.
            bool ret = cast(DCM_add_v_to_e(this.ds, IntPtr.Zero, p1, p2));

            Logger.FunctionLeave(this, AddVToEMethod2, ret, new object[] { en, vn });

            return ret;
        }
        public bool AddVToE(double cf, object en, object vn)
        {
            Logger.FunctionEnter(this, AddVToEMethod3, new object[] { cf, en, vn });

            IntPtr p1 = Translator.PointerOf(en);
            IntPtr p2 = Translator.PointerOf(vn);

            // The numeric cf is sent through DCM_add_v_to_e_value in place of an object handle.
            bool ret = cast(DCM_add_v_to_e_value(this.ds, cf, p1, p2));

            Logger.FunctionLeave(this, AddVToEMethod3, ret, new object[] { cf, en, vn });

            return ret;

        }
        public bool AddGToE(object en, object gn)
        {
            Logger.FunctionEnter(this, AddGToEMethod, new object[] { en, gn });

            IntPtr p1 = Translator.PointerOf(en);
            IntPtr p2 = Translator.PointerOf(gn);

            // IntPtr.Zero fills the first native argument, as in the other overloads without an
            // ac.
            bool ret = cast(DCM_add_g_to_e(this.ds, IntPtr.Zero, p1, p2));

            Logger.FunctionLeave(this, AddGToEMethod, ret, new object[] { en, gn });

            return ret;

        }
        public bool AddPToE(object ac, object en, object pn)
        {
            Logger.FunctionEnter(this, AddPToEMethod, new object[] { ac, en, pn });

            IntPtr p1 = Translator.PointerOf(ac);
            // This uses the same register-if-unknown rule as AddVToE. A null or already known ac
            // is never added here and so is never removed on failure.
            bool added = ac != null && p1 == IntPtr.Zero;
            if (added)
                p1 = Translator.AddObject(ac);
            IntPtr p2 = Translator.PointerOf(en);
            IntPtr p3 = Translator.PointerOf(pn);

            if (!cast(DCM_add_p_to_e(this.ds, p1, p2, p3)))
            {
                // On native failure the handle p1 is removed from the translator only when it was
                // added here.
                if (added)
                    Translator.Remove(p1);
                Logger.FunctionLeave(this, AddPToEMethod, false, new object[] { ac, en, pn });
                return false;
            }

            Logger.FunctionLeave(this, AddPToEMethod, true, new object[] { ac, en, pn });

            return true;
        }
        public bool AddPToE(object en, object pn)
        {
            Logger.FunctionEnter(this, AddPToEMethod2, new object[] { en, pn });

            IntPtr p1 = Translator.PointerOf(en);
            IntPtr p2 = Translator.PointerOf(pn);

            // This is the AddPToE counterpart of AddVToE(en, vn), passing IntPtr.Zero with no ac.
            bool ret = cast(DCM_add_p_to_e(this.ds, IntPtr.Zero, p1, p2));

            Logger.FunctionLeave(this, AddPToEMethod2, ret, new object[] { en, pn });

            return ret;
        }
        #endregion
    }
}
