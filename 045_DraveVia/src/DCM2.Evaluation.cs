/*
 * Wraps native DCM_ query, evaluation, reset, check and spline calls for the DCM2 class, passing
 * the field ds as the first argument of every native call. Managed objects go to native code as
 * pointers through Translator.PointerOf, and native pointers come back through Translator.ObjectOf
 * or Converters.ObjectArrayFromIntPtrs. The list queries make two native calls: the first, with a
 * zero size and null buffers, yields a count, and the second fills a buffer of that size. Most
 * methods log through Logger.FunctionEnter and Logger.FunctionLeave. The shorter overloads log
 * nothing and forward with default arguments to a fuller overload, which logs.
 */
namespace DraveVia
{
    public partial class DCM2 : System.IDisposable, ILoggableProduct
    {
        /// <summary>
        /// Returns 1 and sets vn when the native query reports a result for dn, otherwise returns 0
        /// with vn set to null.
        /// </summary>
        public int GetVOfD(object dn, out object vn)
        {
            Logger.FunctionEnter(this, GetVOfDMethod2, dn);
            // The first call passes null buffers, so native code only reports whether a result
            // exists and writes nothing.
            if (DCM_get_v_of_d(ds, Translator.PointerOf(dn), null, null) == 0)
            {
                vn = null;
                Logger.FunctionLeave(this, GetVOfDMethod2, 0, dn, vn);
                return 0;
            }
            // The second call needs two one-element output buffers. Only the first is read; the
            // second is filled but not used.
            nint[] ourNativeArray = new nint[1];
            nint[] ourNativeArray2 = new nint[1];
            DCM_get_v_of_d(ds, Translator.PointerOf(dn), ourNativeArray, ourNativeArray2);
            vn = Translator.ObjectOf(ourNativeArray[0]);
            Logger.FunctionLeave(this, GetVOfDMethod2, 1, dn, vn);
            // Returns 1 whatever the second native call returned, because the first call has
            // already reported a result.
            return 1;
        }

        /// <summary>
        /// Passes a zero size and null buffers, so only the native count comes back and nothing is
        /// translated to managed objects.
        /// </summary>
        public int GetPOfD(object dn)
        {
            Logger.FunctionEnter(this, GetPOfDMethod, dn);
            int returnValue = DCM_get_p_of_d(ds, Translator.PointerOf(dn), 0, null, null);
            Logger.FunctionLeave(this, GetPOfDMethod, returnValue, dn);
            return returnValue;
        }

        /// <summary>
        /// Two-call pattern: get the count, then allocate a buffer of exactly that many pointers
        /// and fetch them. For example, a count of 3 gives a three-element buffer and a
        /// three-element obj.
        /// </summary>
        public int GetPOfD(object dn, out object[] obj)
        {
            Logger.FunctionEnter(this, GetPOfDMethod2, dn);
            int get_p_of_d_res = DCM_get_p_of_d(ds, Translator.PointerOf(dn), 0, null, null);
            // On a zero count, obj is an empty array rather than null and the second native call
            // is skipped.
            if (get_p_of_d_res == 0)
            {
                obj = new object[0];
                Logger.FunctionLeave(this, GetPOfDMethod2, 0, dn, obj);
                return 0;
            }
            nint[] ourNativeArray = new nint[get_p_of_d_res];
            DCM_get_p_of_d(ds, Translator.PointerOf(dn), get_p_of_d_res, ourNativeArray, null);
            // Each native pointer in the filled buffer is mapped back to its managed object
            // through Translator.
            obj = Converters.ObjectArrayFromIntPtrs(ref ourNativeArray, Translator);
            Logger.FunctionLeave(this, GetPOfDMethod2, get_p_of_d_res, dn, obj);
            return get_p_of_d_res;
        }

        /// <summary>
        /// Makes a single native call with a one-element buffer and no count check, so gn is
        /// whatever Translator.ObjectOf returns for the pointer written to that slot. The method
        /// returns nothing and logs null as its result.
        /// </summary>
        public void GetGOfR(object rn, out object gn)
        {
            Logger.FunctionEnter(this, GetGOfRMethod, rn);
            nint[] ourNativeArray = new nint[1];
            DCM_get_g_of_r(ds, Translator.PointerOf(rn), ourNativeArray, null);
            gn = Translator.ObjectOf(ourNativeArray[0]);
            Logger.FunctionLeave(this, GetGOfRMethod, null, rn, gn);
        }

        /// <summary>
        /// Count-only form: both buffers are null, so the native return value is passed straight
        /// back.
        /// </summary>
        public int GetVOfR(object rn)
        {
            Logger.FunctionEnter(this, GetVOfRMethod, rn);
            int returnValue = DCM_get_v_of_r(ds, Translator.PointerOf(rn), null, null);
            Logger.FunctionLeave(this, GetVOfRMethod, returnValue, rn);
            return returnValue;
        }

        /// <summary>
        /// Same shape as GetVOfD, using DCM_get_v_of_r. The argument is named dn here but is passed
        /// as the R argument. On 0, vn is null; otherwise vn comes from the first buffer and the
        /// method returns 1.
        /// </summary>
        public int GetVOfR(object dn, out object vn)
        {
            Logger.FunctionEnter(this, GetVOfRMethod2, dn);
            if (DCM_get_v_of_r(ds, Translator.PointerOf(dn), null, null) == 0)
            {
                vn = null;
                Logger.FunctionLeave(this, GetVOfRMethod2, 0, dn, vn);
                return 0;
            }
            nint[] ourNativeArray = new nint[1];
            nint[] ourNativeArray2 = new nint[1];
            DCM_get_v_of_r(ds, Translator.PointerOf(dn), ourNativeArray, ourNativeArray2);
            vn = Translator.ObjectOf(ourNativeArray[0]);
            Logger.FunctionLeave(this, GetVOfRMethod2, 1, dn, vn);
            return 1;
        }

        /// <summary>
        /// Count-only query, with a zero size and null buffers.
        /// </summary>
        public int GetGOfE(object en)
        {
            Logger.FunctionEnter(this, GetGOfEMethod, en);
            int returnValue = DCM_get_g_of_e(ds, Translator.PointerOf(en), 0, null, null);
            Logger.FunctionLeave(this, GetGOfEMethod, returnValue, en);
            return returnValue;
        }

        /// <summary>
        /// Unlike GetPOfD, this makes the second call even when the count is 0. That call gets a
        /// zero-length buffer, and obj is then built from that empty buffer.
        /// </summary>
        public int GetGOfE(object en, out object[] obj)
        {
            Logger.FunctionEnter(this, GetGOfEMethod2, en);
            int get_count_res = DCM_get_g_of_e(ds, Translator.PointerOf(en), 0, null, null);
            nint[] ourNativeArray = new nint[get_count_res];
            DCM_get_g_of_e(ds, Translator.PointerOf(en), get_count_res, ourNativeArray, null);
            obj = Converters.ObjectArrayFromIntPtrs(ref ourNativeArray, Translator);
            Logger.FunctionLeave(this, GetGOfEMethod2, get_count_res, en, obj);
            return get_count_res;
        }

        /// <summary>
        /// Count-only query for DCM_get_v_of_e.
        /// </summary>
        public int GetVOfE(object en)
        {
            Logger.FunctionEnter(this, GetVOfEMethod, en);
            int returnValue = DCM_get_v_of_e(ds, Translator.PointerOf(en), 0, null, null);
            Logger.FunctionLeave(this, GetVOfEMethod, returnValue, en);
            return returnValue;
        }

        /// <summary>
        /// The buffer size is exactly the count from the first call. Nothing in this method handles
        /// native code returning more items on the second call than on the first.
        /// </summary>
        public int GetVOfE(object en, out object[] obj)
        {
            Logger.FunctionEnter(this, GetVOfEMethod2, en);
            int get_count_res = DCM_get_v_of_e(ds, Translator.PointerOf(en), 0, null, null);
            nint[] ourNativeArray = new nint[get_count_res];
            DCM_get_v_of_e(ds, Translator.PointerOf(en), get_count_res, ourNativeArray, null);
            obj = Converters.ObjectArrayFromIntPtrs(ref ourNativeArray, Translator);
            Logger.FunctionLeave(this, GetVOfEMethod2, get_count_res, en, obj);
            return get_count_res;
        }

        /// <summary>
        /// Count-only query for DCM_get_p_of_e.
        /// </summary>
        public int GetPOfE(object en)
        {
            Logger.FunctionEnter(this, GetPOfEMethod, en);
            int returnValue = DCM_get_p_of_e(ds, Translator.PointerOf(en), 0, null, null);
            Logger.FunctionLeave(this, GetPOfEMethod, returnValue, en);
            return returnValue;
        }

        /// <summary>
        /// Same two-call pattern as GetVOfE, with no separate zero-count branch.
        /// </summary>
        public int GetPOfE(object en, out object[] obj)
        {
            Logger.FunctionEnter(this, GetPOfEMethod2, en);
            int get_count_res = DCM_get_p_of_e(ds, Translator.PointerOf(en), 0, null, null);
            nint[] ourNativeArray = new nint[get_count_res];
            DCM_get_p_of_e(ds, Translator.PointerOf(en), get_count_res, ourNativeArray, null);
            obj = Converters.ObjectArrayFromIntPtrs(ref ourNativeArray, Translator);
            Logger.FunctionLeave(this, GetPOfEMethod2, get_count_res, en, obj);
            return get_count_res;
        }

        /// <summary>
        /// Count-only query for DCM_get_d_of_v.
        /// </summary>
        public int GetDOfV(object vn)
        {
            Logger.FunctionEnter(this, GetDOfVMethod, vn);
            int returnValue = DCM_get_d_of_v(ds, Translator.PointerOf(vn), 0, null, null);
            Logger.FunctionLeave(this, GetDOfVMethod, returnValue, vn);
            return returnValue;
        }

        /// <summary>
        /// Two-call pattern without a zero-count branch. A count of 0 still reaches the second
        /// native call with an empty buffer.
        /// </summary>
        public int GetDOfV(object vn, out object[] obj)
        {
            Logger.FunctionEnter(this, GetDOfVMethod2, vn);
            int get_count_res = DCM_get_d_of_v(ds, Translator.PointerOf(vn), 0, null, null);
            nint[] ourNativeArray = new nint[get_count_res];
            DCM_get_d_of_v(ds, Translator.PointerOf(vn), get_count_res, ourNativeArray, null);
            obj = Converters.ObjectArrayFromIntPtrs(ref ourNativeArray, Translator);
            Logger.FunctionLeave(this, GetDOfVMethod2, get_count_res, vn, obj);
            return get_count_res;
        }

        /// <summary>
        /// DCM_get_r_of_v takes no size argument, unlike the list queries. The return value here
        /// acts as a found or not-found flag for the single-result form below.
        /// </summary>
        public int GetROfV(object vn)
        {
            Logger.FunctionEnter(this, GetROfVMethod, vn);
            int returnValue = DCM_get_r_of_v(ds, Translator.PointerOf(vn), null, null);
            Logger.FunctionLeave(this, GetROfVMethod, returnValue, vn);
            return returnValue;
        }

        /// <summary>
        /// Single-result form: 0 leaves rn null, and otherwise rn is read from the first of the two
        /// one-element buffers.
        /// </summary>
        public int GetROfV(object vn, out object rn)
        {
            Logger.FunctionEnter(this, GetROfVMethod2, vn);
            if (DCM_get_r_of_v(ds, Translator.PointerOf(vn), null, null) == 0)
            {
                rn = null;
                Logger.FunctionLeave(this, GetROfVMethod2, 0, vn, rn);
                return 0;
            }
            nint[] ourNativeArray = new nint[1];
            nint[] ourNativeArray2 = new nint[1];
            DCM_get_r_of_v(ds, Translator.PointerOf(vn), ourNativeArray, ourNativeArray2);
            rn = Translator.ObjectOf(ourNativeArray[0]);
            Logger.FunctionLeave(this, GetROfVMethod2, 1, vn, rn);
            return 1;
        }

        /// <summary>
        /// Count-only query for DCM_get_e_of_v.
        /// </summary>
        public int GetEOfV(object vn)
        {
            Logger.FunctionEnter(this, GetEOfVMethod, vn);
            int returnValue = DCM_get_e_of_v(ds, Translator.PointerOf(vn), 0, null, null);
            Logger.FunctionLeave(this, GetEOfVMethod, returnValue, vn);
            return returnValue;
        }

        /// <summary>
        /// Two-call pattern with an early exit: a zero count yields an empty obj and skips the
        /// second native call.
        /// </summary>
        public int GetEOfV(object vn, out object[] obj)
        {
            Logger.FunctionEnter(this, GetEOfVMethod2, vn);
            int get_count_res = DCM_get_e_of_v(ds, Translator.PointerOf(vn), 0, null, null);
            if (get_count_res == 0)
            {
                obj = new object[0];
                Logger.FunctionLeave(this, GetEOfVMethod2, 0, vn, obj);
                return 0;
            }
            nint[] ourNativeArray = new nint[get_count_res];
            DCM_get_e_of_v(ds, Translator.PointerOf(vn), get_count_res, ourNativeArray, null);
            obj = Converters.ObjectArrayFromIntPtrs(ref ourNativeArray, Translator);
            Logger.FunctionLeave(this, GetEOfVMethod2, get_count_res, vn, obj);
            return get_count_res;
        }

        /// <summary>
        /// Count-only form of the single-result query DCM_get_g_of_p.
        /// </summary>
        public int GetGOfP(object pn)
        {
            Logger.FunctionEnter(this, GetGOfPMethod, pn);
            int returnValue = DCM_get_g_of_p(ds, Translator.PointerOf(pn), null, null);
            Logger.FunctionLeave(this, GetGOfPMethod, returnValue, pn);
            return returnValue;
        }

        /// <summary>
        /// Returns 0 with gn null when the first call reports nothing. Otherwise it fetches into
        /// two one-element buffers, reads only the first, and returns 1.
        /// </summary>
        public int GetGOfP(object pn, out object gn)
        {
            Logger.FunctionEnter(this, GetGOfPMethod2, pn);
            if (DCM_get_g_of_p(ds, Translator.PointerOf(pn), null, null) == 0)
            {
                gn = null;
                Logger.FunctionLeave(this, GetGOfPMethod2, 0, pn, gn);
                return 0;
            }
            nint[] ourNativeArray = new nint[1];
            nint[] ourNativeArray2 = new nint[1];
            DCM_get_g_of_p(ds, Translator.PointerOf(pn), ourNativeArray, ourNativeArray2);
            gn = Translator.ObjectOf(ourNativeArray[0]);
            Logger.FunctionLeave(this, GetGOfPMethod2, 1, pn, gn);
            return 1;
        }

        /// <summary>
        /// Count-only query for DCM_get_d_of_p.
        /// </summary>
        public int GetDOfP(object pn)
        {
            Logger.FunctionEnter(this, GetDOfPMethod, pn);
            int returnValue = DCM_get_d_of_p(ds, Translator.PointerOf(pn), 0, null, null);
            Logger.FunctionLeave(this, GetDOfPMethod, returnValue, pn);
            return returnValue;
        }

        /// <summary>
        /// Two-call pattern with a zero-count early exit returning an empty array.
        /// </summary>
        public int GetDOfP(object pn, out object[] obj)
        {
            Logger.FunctionEnter(this, GetDOfPMethod2, pn);
            int get_d_of_p_res = DCM_get_d_of_p(ds, Translator.PointerOf(pn), 0, null, null);
            if (get_d_of_p_res == 0)
            {
                obj = new object[0];
                Logger.FunctionLeave(this, GetDOfPMethod2, 0, pn, obj);
                return 0;
            }
            nint[] ourNativeArray = new nint[get_d_of_p_res];
            DCM_get_d_of_p(ds, Translator.PointerOf(pn), get_d_of_p_res, ourNativeArray, null);
            obj = Converters.ObjectArrayFromIntPtrs(ref ourNativeArray, Translator);
            Logger.FunctionLeave(this, GetDOfPMethod2, get_d_of_p_res, pn, obj);
            return get_d_of_p_res;
        }

        /// <summary>
        /// Count-only query for DCM_get_e_of_p.
        /// </summary>
        public int GetEOfP(object pn)
        {
            Logger.FunctionEnter(this, GetEOfPMethod, pn);
            int returnValue = DCM_get_e_of_p(ds, Translator.PointerOf(pn), 0, null, null);
            Logger.FunctionLeave(this, GetEOfPMethod, returnValue, pn);
            return returnValue;
        }

        /// <summary>
        /// Two-call pattern with a zero-count early exit, matching GetDOfP.
        /// </summary>
        public int GetEOfP(object pn, out object[] obj)
        {
            Logger.FunctionEnter(this, GetEOfPMethod2, pn);
            int get_e_of_p_res = DCM_get_e_of_p(ds, Translator.PointerOf(pn), 0, null, null);
            if (get_e_of_p_res == 0)
            {
                obj = new object[0];
                Logger.FunctionLeave(this, GetEOfPMethod2, 0, pn, obj);
                return 0;
            }
            nint[] ourNativeArray = new nint[get_e_of_p_res];
            DCM_get_e_of_p(ds, Translator.PointerOf(pn), get_e_of_p_res, ourNativeArray, null);
            obj = Converters.ObjectArrayFromIntPtrs(ref ourNativeArray, Translator);
            Logger.FunctionLeave(this, GetEOfPMethod2, get_e_of_p_res, pn, obj);
            return get_e_of_p_res;
        }

        /// <summary>
        /// Evaluates with no explicit node list, passing a count of 0 and a zero pointer to
        /// DCM_evaluate_mode1.
        /// </summary>
        public EvaluationType Evaluate(SolvingMode mode)
        {
            Logger.FunctionEnter(this, EvaluateMethod, mode);
            EvaluationType returnValue = DCM_evaluate_mode1(ds, 0, System.IntPtr.Zero, mode);
            Logger.FunctionLeave(this, EvaluateMethod, returnValue, mode);
            return returnValue;
        }

        /// <summary>
        /// Defaults the mode to SolvingMode.StandardSolve.
        /// </summary>
        public EvaluationType Evaluate()
        {
            return Evaluate(SolvingMode.StandardSolve);
        }

        /// <summary>
        /// The count passed to native code is the length of the converted pointer array, so it
        /// always matches the buffer handed over.
        /// </summary>
        public EvaluationType Evaluate(ref object[] gnarray, SolvingMode mode)
        {
            Logger.FunctionEnter(this, EvaluateMethod2, gnarray, mode);
            nint[] ourNativeArray = Converters.IntPtrArrayFromObjects(ref gnarray, Translator);
            EvaluationType returnValue = DCM_evaluate_mode2(ds, ourNativeArray.Length, ourNativeArray, mode);
            Logger.FunctionLeave(this, EvaluateMethod2, returnValue, gnarray, mode);
            return returnValue;
        }

        public EvaluationType Evaluate(ref object[] gnarray)
        {
            return Evaluate(ref gnarray, SolvingMode.StandardSolve);
        }

        /// <summary>
        /// Converts two separate lists and passes each with its own length. For example, 2 active
        /// nodes and 5 entries in gnarray give the native call the arguments 2, buffer, 5, buffer.
        /// </summary>
        public EvaluationType Evaluate(ref object[] active_nodes, ref object[] gnarray, SolvingMode mode)
        {
            Logger.FunctionEnter(this, EvaluateMethod3, active_nodes, gnarray, mode);
            nint[] ourNativeArray = Converters.IntPtrArrayFromObjects(ref active_nodes, Translator);
            nint[] ourNativeArray2 = Converters.IntPtrArrayFromObjects(ref gnarray, Translator);
            EvaluationType returnValue = DCM_evaluate_partitions(ds, ourNativeArray.Length, ourNativeArray, ourNativeArray2.Length, ourNativeArray2, mode);
            Logger.FunctionLeave(this, EvaluateMethod3, returnValue, active_nodes, gnarray, mode);
            return returnValue;
        }

        public EvaluationType Evaluate(ref object[] active_nodes, ref object[] gnarray)
        {
            return Evaluate(ref active_nodes, ref gnarray, SolvingMode.StandardSolve);
        }

        /// <summary>
        /// Re-evaluates with no node list: a count of 0 and a zero pointer. The status flag reaches
        /// native code through Cast.
        /// </summary>
        public EvaluationType ReEvaluate(bool status, SolvingMode mode)
        {
            Logger.FunctionEnter(this, ReEvaluateMethod, status, mode);
            EvaluationType returnValue = DCM_re_evaluate_mode(ds, 0, System.IntPtr.Zero, Cast(status), mode);
            Logger.FunctionLeave(this, ReEvaluateMethod, returnValue, status, mode);
            return returnValue;
        }

        public EvaluationType ReEvaluate(bool status)
        {
            return ReEvaluate(status, SolvingMode.StandardSolve);
        }

        /// <summary>
        /// Defaults status to false and, through the next overload, the mode to StandardSolve.
        /// </summary>
        public EvaluationType ReEvaluate()
        {
            return ReEvaluate(false);
        }

        /// <summary>
        /// Uses the same native entry point as the list-free ReEvaluate, here with the converted
        /// gnarray and its length.
        /// </summary>
        public EvaluationType ReEvaluate(ref object[] gnarray, bool status, SolvingMode mode)
        {
            Logger.FunctionEnter(this, ReEvaluateMethod2, gnarray, status, mode);
            nint[] ourNativeArray = Converters.IntPtrArrayFromObjects(ref gnarray, Translator);
            EvaluationType returnValue = DCM_re_evaluate_mode(ds, ourNativeArray.Length, ourNativeArray, Cast(status), mode);
            Logger.FunctionLeave(this, ReEvaluateMethod2, returnValue, gnarray, status, mode);
            return returnValue;
        }

        public EvaluationType ReEvaluate(ref object[] gnarray, bool status)
        {
            return ReEvaluate(ref gnarray, status, SolvingMode.StandardSolve);
        }

        /// <summary>
        /// Defaults status to false and mode to StandardSolve.
        /// </summary>
        public EvaluationType ReEvaluate(ref object[] gnarray)
        {
            return ReEvaluate(ref gnarray, false);
        }

        /// <summary>
        /// Partitioned re-evaluation: each list is converted and passed with its own length,
        /// followed by the converted status and the mode.
        /// </summary>
        public EvaluationType ReEvaluate(ref object[] active_nodes, ref object[] gnarray, bool status, SolvingMode mode)
        {
            Logger.FunctionEnter(this, ReEvaluateMethod3, active_nodes, gnarray, status, mode);
            nint[] ourNativeArray = Converters.IntPtrArrayFromObjects(ref active_nodes, Translator);
            nint[] ourNativeArray2 = Converters.IntPtrArrayFromObjects(ref gnarray, Translator);
            EvaluationType returnValue = DCM_re_evaluate_partitions(ds, ourNativeArray.Length, ourNativeArray, ourNativeArray2.Length, ourNativeArray2, Cast(status), mode);
            Logger.FunctionLeave(this, ReEvaluateMethod3, returnValue, active_nodes, gnarray, status, mode);
            return returnValue;
        }

        public EvaluationType ReEvaluate(ref object[] active_nodes, ref object[] gnarray, bool status)
        {
            return ReEvaluate(ref active_nodes, ref gnarray, status, SolvingMode.StandardSolve);
        }

        /// <summary>
        /// Defaults status to false and mode to StandardSolve.
        /// </summary>
        public EvaluationType ReEvaluate(ref object[] active_nodes, ref object[] gnarray)
        {
            return ReEvaluate(ref active_nodes, ref gnarray, false);
        }

        /// <summary>
        /// Returns false only when fFrustumDelegates.GIdentify classifies gns as GType.Parametric,
        /// and true for every other type.
        /// </summary>
        private bool MoveAndEvaluateVerify(object gns)
        {
            bool value = true;
            if (fFrustumDelegates.GIdentify(gns) == GType.Parametric) value = false;
            return value;
        }

        /// <summary>
        /// Moves the given objects by the matrices in mat and evaluates. Both optional double
        /// arrays are passed as zero pointers.
        /// </summary>
        public MAndEOutcome MoveAndEvaluate(object[] gns, double[][] mat, SolvingMode mode)
        {
            Logger.FunctionEnter(this, MoveAndEvaluateMethod, gns, mat, mode);
            nint[] ourNativeArray = Converters.IntPtrArrayFromObjects(ref gns, Translator);
            MAndEOutcome returnValue;
            // The jagged matrix array is copied into an unmanaged wrapper that is disposed at the
            // end of the using block. The native call must therefore stay inside the block so it
            // only sees memory that is still allocated.
            using (var disposableMatArray = new DisposableUnmanagedJaggedArray<double>(mat))
            {
                // The count passed is gns.Length, which matches the pointer array converted from
                // gns.
                returnValue = DCM_move_and_evaluate(ds, gns.Length, ourNativeArray, disposableMatArray, System.IntPtr.Zero, System.IntPtr.Zero, mode);

            }
            Logger.FunctionLeave(this, MoveAndEvaluateMethod, returnValue, gns, mat, mode);
            return returnValue;
        }

        /// <summary>
        /// Move-and-evaluate overloads default to SolvingMode.WeightedStandardSolve, not the
        /// StandardSolve that Evaluate and ReEvaluate use.
        /// </summary>
        public MAndEOutcome MoveAndEvaluate(object[] gns, double[][] mat)
        {
            return MoveAndEvaluate(gns, mat, SolvingMode.WeightedStandardSolve);
        }

        /// <summary>
        /// Like the first form, but passes rad to native code in place of the first zero pointer.
        /// The second optional array stays zero.
        /// </summary>
        public MAndEOutcome MoveAndEvaluate(object[] gns, double[][] mat, double[] rad, SolvingMode mode)
        {
            Logger.FunctionEnter(this, MoveAndEvaluateMethod2, gns, mat, rad, mode);
            System.IntPtr[] ourNativeArray = Converters.IntPtrArrayFromObjects(ref gns, Translator);
            MAndEOutcome returnValue;
            using (var disposableMatArray = new DisposableUnmanagedJaggedArray<double>(mat))
            {
                returnValue = DCM_move_and_evaluate(ds, gns.Length, ourNativeArray, disposableMatArray, rad, System.IntPtr.Zero, mode);
            }
            Logger.FunctionLeave(this, MoveAndEvaluateMethod2, returnValue, gns, mat, rad, mode);
            return returnValue;
        }

        /// <summary>
        /// Defaults the mode to WeightedStandardSolve.
        /// </summary>
        public MAndEOutcome MoveAndEvaluate(object[] gns, double[][] mat, double[] rad)
        {
            return MoveAndEvaluate(gns, mat, rad, SolvingMode.WeightedStandardSolve);
        }

        /// <summary>
        /// Fullest form: passes both rad and rad2, with the matrix wrapper again kept alive only
        /// for the duration of the native call.
        /// </summary>
        public MAndEOutcome MoveAndEvaluate(object[] gns, double[][] mat, double[] rad, double[] rad2, SolvingMode mode)
        {
            Logger.FunctionEnter(this, MoveAndEvaluateMethod3, gns, mat, rad, rad2, mode);
            nint[] ourNativeArray = Converters.IntPtrArrayFromObjects(ref gns, Translator);
            MAndEOutcome returnValue;
            using (var disposableMatArray = new DisposableUnmanagedJaggedArray<double>(mat))
            {
                returnValue = DCM_move_and_evaluate(ds, gns.Length, ourNativeArray, disposableMatArray, rad, rad2, mode);
            }
            Logger.FunctionLeave(this, MoveAndEvaluateMethod3, returnValue, gns, mat, rad, rad2, mode);
            return returnValue;
        }

        /// <summary>
        /// Defaults the mode to WeightedStandardSolve.
        /// </summary>
        public MAndEOutcome MoveAndEvaluate(object[] gns, double[][] mat, double[] rad, double[] rad2)
        {
            return MoveAndEvaluate(gns, mat, rad, rad2, SolvingMode.WeightedStandardSolve);
        }

        /// <summary>
        /// Forwards the undo mode to native code; there is no return value, so null is logged as
        /// the result.
        /// </summary>
        public void UndoEvaluation(UndoMode um)
        {
            Logger.FunctionEnter(this, UndoEvaluationMethod, um);
            DCM_undo_evaluation(ds, um);
            Logger.FunctionLeave(this, UndoEvaluationMethod, null, um);
        }

        /// <summary>
        /// Undoes only the partitions of the converted active_nodes, passing their count first.
        /// </summary>
        public void UndoEvaluationPartitions(object[] active_nodes, UndoMode um)
        {
            Logger.FunctionEnter(this, UndoEvaluationPartitionsMethod, active_nodes, um);
            nint[] ourNativeArray = Converters.IntPtrArrayFromObjects(ref active_nodes, Translator);
            DCM_undo_evaluation_partitions(ds, ourNativeArray.Length, ourNativeArray, um);
            Logger.FunctionLeave(this, UndoEvaluationPartitionsMethod, null, active_nodes, um);
        }

        /// <summary>
        /// The Changed methods each pass one translated pointer and a ChangedLongevity to a
        /// matching native call and return nothing.
        /// </summary>
        public void ChangedG(object gn, ChangedLongevity longevity)
        {
            Logger.FunctionEnter(this, ChangedGMethod, gn, longevity);
            DCM_changed_g(ds, Translator.PointerOf(gn), longevity);
            Logger.FunctionLeave(this, ChangedGMethod, null, gn, longevity);
        }

        public void ChangedD(object dn, ChangedLongevity longevity)
        {
            Logger.FunctionEnter(this, ChangedDMethod, dn, longevity);
            DCM_changed_d(ds, Translator.PointerOf(dn), longevity);
            Logger.FunctionLeave(this, ChangedDMethod, null, dn, longevity);
        }

        public void ChangedR(object rn, ChangedLongevity longevity)
        {
            Logger.FunctionEnter(this, ChangedRMethod, rn, longevity);
            DCM_changed_r(ds, Translator.PointerOf(rn), longevity);
            Logger.FunctionLeave(this, ChangedRMethod, null, rn, longevity);
        }

        public void ChangedE(object en, ChangedLongevity longevity)
        {
            Logger.FunctionEnter(this, ChangedEMethod, en, longevity);
            DCM_changed_e(ds, Translator.PointerOf(en), longevity);
            Logger.FunctionLeave(this, ChangedEMethod, null, en, longevity);
        }

        /// <summary>
        /// The bool reaches native code through Cast.
        /// </summary>
        public void Reset(bool cancel_chirality)
        {
            Logger.FunctionEnter(this, ResetMethod, cancel_chirality);
            DCM_reset(ds, Cast(cancel_chirality));
            Logger.FunctionLeave(this, ResetMethod, null, cancel_chirality);
        }

        /// <summary>
        /// Defaults cancel_chirality to false.
        /// </summary>
        public void Reset()
        {
            Reset(false);
        }

        /// <summary>
        /// The per-item Reset methods each forward one translated pointer to a matching DCM_reset_
        /// call.
        /// </summary>
        public void ResetG(object gn)
        {
            Logger.FunctionEnter(this, ResetGMethod, gn);
            DCM_reset_g(ds, Translator.PointerOf(gn));
            Logger.FunctionLeave(this, ResetGMethod, null, gn);
        }

        public void ResetD(object dn)
        {
            Logger.FunctionEnter(this, ResetDMethod, dn);
            DCM_reset_d(ds, Translator.PointerOf(dn));
            Logger.FunctionLeave(this, ResetDMethod, null, dn);
        }

        public void ResetR(object rn)
        {
            Logger.FunctionEnter(this, ResetRMethod, rn);
            DCM_reset_r(ds, Translator.PointerOf(rn));
            Logger.FunctionLeave(this, ResetRMethod, null, rn);
        }

        public void ResetE(object en)
        {
            Logger.FunctionEnter(this, ResetEMethod, en);
            DCM_reset_e(ds, Translator.PointerOf(en));
            Logger.FunctionLeave(this, ResetEMethod, null, en);
        }

        public void ResetV(object vn)
        {
            Logger.FunctionEnter(this, ResetVMethod, vn);
            DCM_reset_v(ds, Translator.PointerOf(vn));
            Logger.FunctionLeave(this, ResetVMethod, null, vn);
        }

        public void ResetP(object pn)
        {
            Logger.FunctionEnter(this, ResetPMethod, pn);
            DCM_reset_p(ds, Translator.PointerOf(pn));
            Logger.FunctionLeave(this, ResetPMethod, null, pn);
        }

        /// <summary>
        /// Passes zero pointers for both optional arguments of DCM_change_chirality_ex.
        /// </summary>
        public ChiralityStatus ChangeChirality(object dn)
        {
            Logger.FunctionEnter(this, ChangeChiralityMethod, dn);
            ChiralityStatus returnValue = DCM_change_chirality_ex(ds, Translator.PointerOf(dn), System.IntPtr.Zero, System.IntPtr.Zero);
            Logger.FunctionLeave(this, ChangeChiralityMethod, returnValue, dn);
            return returnValue;
        }

        /// <summary>
        /// Passes gn as the first optional pointer, with the second set to zero.
        /// </summary>
        public ChiralityStatus ChangeChirality(object dn, object gn)
        {
            Logger.FunctionEnter(this, ChangeChiralityMethod2, dn, gn);
            ChiralityStatus returnValue = DCM_change_chirality_ex(ds, Translator.PointerOf(dn), Translator.PointerOf(gn), System.IntPtr.Zero);
            Logger.FunctionLeave(this, ChangeChiralityMethod2, returnValue, dn, gn);
            return returnValue;
        }

        /// <summary>
        /// Passes both gn1 and gn2. All three ChangeChirality overloads share one native entry
        /// point and differ only in how many zero pointers they send.
        /// </summary>
        public ChiralityStatus ChangeChirality(object dn, object gn1, object gn2)
        {
            Logger.FunctionEnter(this, ChangeChiralityMethod3, dn, gn1, gn2);
            ChiralityStatus returnValue = DCM_change_chirality_ex(ds, Translator.PointerOf(dn), Translator.PointerOf(gn1), Translator.PointerOf(gn2));
            Logger.FunctionLeave(this, ChangeChiralityMethod3, returnValue, dn, gn1, gn2);
            return returnValue;
        }

        /// <summary>
        /// Passes taskManager.DCMPointer rather than the managed TaskManager.
        /// </summary>
        public TaskOutcome RunSingleTask(TaskManager taskManager, int n)
        {
            Logger.FunctionEnter(this, RunSingleTaskMethod, taskManager, n);
            TaskOutcome returnValue = DCM_run_single_task(ds, taskManager.DCMPointer, n);
            Logger.FunctionLeave(this, RunSingleTaskMethod, returnValue, taskManager, n);
            return returnValue;
        }

        /// <summary>
        /// Exposes the Translator mapping from a managed object to its native pointer.
        /// </summary>
        public System.IntPtr NativePointerOf(object app_obj)
        {
            return Translator.PointerOf(app_obj);
        }

        /// <summary>
        /// Reverse mapping from a native pointer to its managed object, through
        /// Translator.ObjectOf.
        /// </summary>
        public object ManagedObjectOf(System.IntPtr app_ptr)
        {
            return Translator.ObjectOf(app_ptr);
        }

        /// <summary>
        /// Returns ds, the value passed as the first argument of every native call in this class.
        /// </summary>
        public System.IntPtr NativePointer()
        {
            return ds;
        }

        /// <summary>
        /// Explicit interface implementation, so it can be reached only through an ILoggableProduct
        /// reference. It forwards to NativePointerOf.
        /// </summary>
        System.IntPtr ILoggableProduct.GetUnmanagedPointer(object app_obj)
        {
            return NativePointerOf(app_obj);
        }

        /// <summary>
        /// Unused trailing arguments from the shorter overloads arrive as null and are translated
        /// like any other argument.
        /// </summary>
        public CheckResult CheckDimension(object ad, object gn1, object gn2,
          object gn3, object gn4)
        {
            Logger.FunctionEnter(this, CheckDimensionMethod, ad, gn1, gn2,
              gn3, gn4);
            // ad is registered with Translator only for this call, so that native code can receive
            // a pointer for it.
            nint ad_cptr = Translator.AddObject(ad);
            CheckResult retval = DCM_check_dimension(ds, ad_cptr, Translator.PointerOf(gn1),
                          Translator.PointerOf(gn2),
                          Translator.PointerOf(gn3),
                          Translator.PointerOf(gn4));
            // Removes the temporary registration, so the translator keeps no entry for ad once the
            // check is done.
            Translator.Remove(ad_cptr);
            Logger.FunctionLeave(this, CheckDimensionMethod, retval, ad, gn1,
              gn2, gn3, gn4);
            return retval;
        }

        /// <summary>
        /// The shorter CheckDimension overloads chain downward, each adding one trailing null,
        /// until the five-argument form is reached.
        /// </summary>
        public CheckResult CheckDimension(object ad, object gn1, object gn2, object gn3)
        {
            return CheckDimension(ad, gn1, gn2, gn3, null);
        }

        public CheckResult CheckDimension(object ad, object gn1, object gn2)
        {
            return CheckDimension(ad, gn1, gn2, null);
        }

        public CheckResult CheckDimension(object ad, object gn1)
        {
            return CheckDimension(ad, gn1, null);
        }

        /// <summary>
        /// Unlike CheckDimension, the DType goes to native code directly, and nothing is added to
        /// or removed from Translator.
        /// </summary>
        public CheckResult CheckType(DType dt, object gn1, object gn2,
          object gn3, object gn4)
        {
            Logger.FunctionEnter(this, CheckTypeMethod, dt, gn1, gn2, gn3, gn4);
            CheckResult returnValue = DCM_check_type(ds, dt, Translator.PointerOf(gn1),
                            Translator.PointerOf(gn2),
                            Translator.PointerOf(gn3),
                            Translator.PointerOf(gn4));
            Logger.FunctionLeave(this, CheckTypeMethod, returnValue, dt, gn1,
              gn2, gn3, gn4);
            return returnValue;
        }

        /// <summary>
        /// Pads the missing fourth argument with null.
        /// </summary>
        public CheckResult CheckType(DType dt, object gn1, object gn2, object gn3)
        {
            return CheckType(dt, gn1, gn2, gn3, null);
        }

        public CheckResult CheckType(DType dt, object gn1, object gn2)
        {
            return CheckType(dt, gn1, gn2, null);
        }

        public CheckResult CheckType(DType dt, object gn1)
        {
            return CheckType(dt, gn1, null);
        }

        /// <summary>
        /// Requires dir to be non-null with exactly two elements. Anything else throws before the
        /// native call, after the entry has already been logged.
        /// </summary>
        public CheckResult CheckDirected(object gn1, object gn2, double[] dir)
        {
            Logger.FunctionEnter(this, CheckDirectedMethod, gn1, gn2, dir);
            if ((dir == null) || (dir.Length != 2))
            {
                throw new System.Exception("Invalid argument passed to CheckDirected: dir must be of length 2");
            }
            CheckResult returnValue = DCM_check_directed(ds, Translator.PointerOf(gn1), Translator.PointerOf(gn2), dir);
            Logger.FunctionLeave(this, CheckDirectedMethod, returnValue, gn1, gn2, dir);
            return returnValue;
        }

        /// <summary>
        /// Maps a BSItype to a count: 2 for the trimmed-to-force variants and the G0 and C0
        /// interpolate types, and 1 for G1 and C1. For example, C1_interpolate gives 1.
        /// </summary>
        static private int SplineDOFRemoved(BSItype type)
        {
            switch (type)
            {
                case BSItype.bsi_independent_trimmed_to_force_G1_interpolate:
                case BSItype.bsi_independent_trimmed_to_force_G2_interpolate:
                case BSItype.bsi_independent_trimmed_to_force_G3_interpolate:
                case BSItype.G0_interpolate:
                case BSItype.C0_interpolate:
                    return 2;
                case BSItype.G1_interpolate:
                case BSItype.C1_interpolate:
                    return 1;
            }
            // Any other type reaches this line and throws NotImplementedException with the type
            // name in the message.
            throw new System.NotImplementedException("SplineDOFRemoved - " + type);
        }


        /// <summary>
        /// Registers ag with Translator, prepares spline_data for native code, and creates the
        /// spline. The result is true only when the native pointer is successfully linked back to
        /// ag.
        /// </summary>
        public bool AddSplineG(object ag, ref BSData spline_data, out BSStatus status)
        {
            Logger.FunctionEnter(this, AddSplineGMethod, ag, spline_data);
            // ag is registered before preparation so its pointer can be passed to native code and
            // then linked to the new native object.
            nint ag_cptr = Translator.AddObject(ag);
            nint @value;
            bool returnValue;
            // The prepared arrays belong to this using block and are disposed after it, so the
            // native call must happen inside the block while that memory is still valid.
            using (var disposablePopArrays = new DisposableBSDataArrays())
            {
                if (spline_data.TryPreparePopulatedStruct(disposablePopArrays, Translator))
                {
                    // On this path, status is set by the native call through its out parameter.
                    @value = DCM_add_spline_g(ds, ag_cptr, ref spline_data, out status);
                    // Links the returned native pointer to ag_cptr, using ChangeGPtr and this. The
                    // method's bool result is the outcome of this link, not of the native call.
                    returnValue = Translator.AddDCM2Ptr(@value, ag_cptr, ChangeGPtr, this);
                }
                else
                {
                    // Don't leave ag_cptr lying in the translator after we didn't make the spline.
                    Translator.Remove(ag_cptr);
                    // Preparation failed, so status reports BadData and the native function is
                    // never called.
                    status = BSStatus.BadData;
                    returnValue = false;
                }
            }
            Logger.FunctionLeave(this, AddSplineGMethod, returnValue, ag, spline_data, status);
            return returnValue;
        }

        /// <summary>
        /// Works on a spline already known to Translator, so it looks up the pointer for sgn rather
        /// than registering a new object. Translator entries are never removed here.
        /// </summary>
        public BSStatus UpdateSpline(object sgn, ref BSData spline_data)
        {
            Logger.FunctionEnter(this, UpdateSplineMethod, sgn, spline_data);
            nint mg_cptr = Translator.PointerOf(sgn);
            BSStatus retVal;
            using (var disposablePopArrays = new DisposableBSDataArrays())
            {
                // The native update must happen inside the using block for the same reason as in
                // AddSplineG: the prepared arrays are released when the block ends.
                if (spline_data.TryPreparePopulatedStruct(disposablePopArrays, Translator))
                {
                    retVal = DCM_update_spline(ds, mg_cptr, ref spline_data);
                }
                else
                {
                    // A failed preparation is reported as BadData without calling native code.
                    retVal = BSStatus.BadData;
                }
            }
            Logger.FunctionLeave(this, UpdateSplineMethod, retVal, sgn, spline_data);
            return retVal;
        }
    }
}
