/*
 * Declares the maths and task-running parts of DCM2, along with the enums, bit masks and callback
 * delegates of its public API, and the marshalling that moves spline data to and from unmanaged
 * buffers. Optional maths callbacks are held as delegates in a public struct and turned into raw
 * function pointers, with zero wherever a delegate is absent. For spline data, BSData does one of
 * two things for each array whose bit is set in data_mask: it copies the array into an unmanaged
 * buffer, or it allocates an empty buffer sized from its counts. It stores each buffer's address
 * in a private field and can later copy the flagged buffers back into its public arrays.
 * DisposableBSDataArrays owns those buffers and frees them together. BSData also writes and reads
 * itself as journal XML, and TaskManager forwards single-task runs to the DCM2 that created it.
 */
using System;
using System.Runtime.InteropServices;

namespace DraveVia
{
    public partial class DCM2 : IDisposable, ILoggableProduct
    {
        #region private & convenience structures for communicating with C code
        internal partial struct InternalFrustumDelegates
        {
            /// <summary>
            /// Only the nullness of managedInterfaceDelegate decides the outcome: when it is null
            /// both outputs are null and zero. Otherwise the pointer is made from function, not
            /// from managedInterfaceDelegate, after casting function to InternalDelegate. The
            /// pointer stays callable only while the caller keeps the function delegate reachable.
            /// </summary>
            private static void SetDelegates<InternalDelegate>(Delegate managedInterfaceDelegate, Delegate function, out InternalDelegate internalFrustumDelegate, out IntPtr unmanagedInterfacePointer)
                where InternalDelegate : class
            {
                if (managedInterfaceDelegate == null)
                {
                    internalFrustumDelegate = null as InternalDelegate;
                    unmanagedInterfacePointer = IntPtr.Zero;
                }
                else
                {
                    internalFrustumDelegate = function as InternalDelegate;
                    unmanagedInterfacePointer = Marshal.GetFunctionPointerForDelegate(internalFrustumDelegate as Delegate);
                }
            }
        }
        #endregion

        #region public maths API

        /// <summary>
        /// A struct containing delegates for the optional maths functions
        /// </summary>
        public struct MathsFrustumDelegates
        {
            /// <summary>
            /// Each field may be left null; InternalMathsFrustumDelegates then passes a zero
            /// pointer for that function.
            /// </summary>
            public dgelsDelegate dgels;
            public dgesddDelegate dgesdd;
            public dgesvDelegate dgesv;
            public MathsGetVersionDelegate MathsGetVersion;

            /// <summary>
            /// Copies the four delegate references, so the new struct calls the same delegate
            /// instances as arg.
            /// </summary>
            public MathsFrustumDelegates(MathsFrustumDelegates arg)
            {
                dgels = arg.dgels;
                dgesdd = arg.dgesdd;
                dgesv = arg.dgesv;
                MathsGetVersion = arg.MathsGetVersion;
            }
        }

        /// <summary>
        /// Native-facing twin of MathsFrustumDelegates, holding one raw function pointer per maths
        /// delegate in the same order as the public fields.
        /// </summary>
        internal struct InternalMathsFrustumDelegates
        {
            internal IntPtr dgels_fctn_ptr;
            internal IntPtr dgesdd_fctn_ptr;
            internal IntPtr dgesv_fctn_ptr;
            internal IntPtr MathsGetVersion_fctn_ptr;

            /// <summary>
            /// Null delegates become IntPtr.Zero. The pointers come from the delegate instances
            /// inside publicDelegates, so those delegates must stay referenced for as long as
            /// native code may call through the pointers; a collected delegate leaves its pointer
            /// invalid.
            /// </summary>
            internal InternalMathsFrustumDelegates(ref MathsFrustumDelegates publicDelegates)
            {
                dgels_fctn_ptr = publicDelegates.dgels == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(publicDelegates.dgels);
                dgesdd_fctn_ptr = publicDelegates.dgesdd == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(publicDelegates.dgesdd);
                dgesv_fctn_ptr = publicDelegates.dgesv == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(publicDelegates.dgesv);
                MathsGetVersion_fctn_ptr = publicDelegates.MathsGetVersion == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(publicDelegates.MathsGetVersion);
            }
        }
        #endregion

        /// <summary>
        /// Holds a native handle and a task count for one batch of tasks. It keeps no task state of
        /// its own and sends every run back to the DCM2 that created it.
        /// </summary>
        public class TaskManager : IMultipleTasks
        {
            private DCM2 parent;
            /// <summary>
            /// Handle given at construction and exposed inside the assembly through DCMPointer;
            /// this class never reads through it.
            /// </summary>
            private IntPtr dcmPointer;
            /// <summary>
            /// Task count fixed at construction and reported by NumberOfTasks.
            /// </summary>
            private int n;

            internal IntPtr DCMPointer
            {
                get { return dcmPointer; }
            }

            public int NumberOfTasks
            {
                get { return n; }
            }

            /// <summary>
            /// The parameter n is the task to run and hides the field n of the same name.
            /// parent.RunSingleTask receives this manager, and through it DCMPointer, together with
            /// that task number. No range check against NumberOfTasks is made here.
            /// </summary>
            public TaskOutcome RunSingleTask(int n)
            {
                return parent.RunSingleTask(this, n);
            }

            /// <summary>
            /// Private parameterless constructor, so instances come only from the internal
            /// constructor that supplies parent, pointer and count.
            /// </summary>
            private TaskManager()
            {
            }

            /// <summary>
            /// Only code in this assembly can create a manager; the three values are stored
            /// unchanged.
            /// </summary>
            internal TaskManager(DCM2 parent, IntPtr dcmPointer, int n)
            {
                this.parent = parent;
                this.dcmPointer = dcmPointer;
                this.n = n;
            }
        }

        /// <summary>
        /// Native stream-flush callback that takes the stream as an opaque pointer, returns an int
        /// and is called with the C calling convention.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int DCM2_fflush_function_internal_delegate(IntPtr stream);

        /// <summary>
        /// Internal form of the abort check, given the application pointer and returning
        /// DCM2.Logical. AbortDCMDelegate below is the public form, which receives the DCM2 and
        /// returns bool.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate DCM2.Logical DCM_abort_dcm_internal_delegate(IntPtr app_ptr);
        public delegate bool AbortDCMDelegate(DCM2 dcm);


        /// <summary>
        /// Abort check with no arguments, called with the C calling convention; AbortDelegate below
        /// is its public form returning bool.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate DCM2.Logical DCM_abort_internal_delegate();
        public delegate bool AbortDelegate();

        /// <summary>
        /// Native write callback shaped like fwrite: data pointer, element size, element count and
        /// stream. Sizes and the returned count are UIntPtr so that they match size_t in both
        /// 32-bit and 64-bit processes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate UIntPtr DCM2_fwrite_function_internal_delegate(IntPtr ptr, UIntPtr size, UIntPtr count, IntPtr stream);

        public enum ChangedLongevity
        {
            UntilReEvaluate,      // 0
            UntilEvaluate,       // 1
        }



        public enum Alignment
        {
            NotSpecified, // 0
            Current, // 1
            Align, // 2
            AntiAlign, // 3
            Clockwise, // 4
            AntiClockwise, // 5
            /// <summary>
            /// Given the value 6 explicitly, one past AntiClockwise, so it shares no number with an
            /// earlier member.
            /// </summary>
            dcmArrowsOutTextInside = 6
        }


        public delegate void BiScaleTransformDelegate(double sc1, double sc2, object ag);





        public enum ConicType
        {
            Bezier, // 0
            FixedShapeBezier, // 1
            FixedRhoBezier, // 2
        }

        public enum ConicShape
        {
            Ellipse, // 0
            Parabola, // 1
            Hyperbola, // 2 
        }

        public enum ConicRigidity
        {
            Rigid, // 0
            Scalable, // 1
            Flexible, // 2
        }

        public enum ConicStatus
        {
            OK, // 0
            NotAConic, // 1
            WrongConicType, // 2
            BadData, // 3
            IncompatibleData, // 4
            MissingData, // 5
            NotSolved, // 6
        }

        /// <summary>
        /// Each member is a single bit written as a binary literal, covering bits 0 to 10, so
        /// members combine with |; for example Type | Shape is 0b11, which is 3.
        /// </summary>
        [Flags]
        public enum ConicDataMask
        {
            Type = 0b00000000001,
            Shape = 0b00000000010,
            Rigidity = 0b00000000100,
            BezierRho = 0b00000001000,

            CPN = 0b00000010000,
            CPGNodes = 0b00000100000,
            CPVectors = 0b00001000000,

            AxisDirection = 0b00010000000,
            Eccentricity = 0b00100000000,

            NearVertex = 0b01000000000,
            NearFocus = 0b10000000000,
        }

        
        public delegate void ConicChangedDelegate(object ag);

        /// <summary>
        /// The mask tells the callback which conic data items it is about, one bit per item as in
        /// ConicDataMask.
        /// </summary>
        public delegate void ConicUpdateDelegate(object ag, DCM2.ConicDataMask m);



        /// <summary>
        /// Carries spline data between managed callers and native code. data_mask selects which
        /// items are meaningful, the public arrays are the managed side, and each private IntPtr
        /// holds the address of the unmanaged buffer made for the matching array. Because this is a
        /// struct, the preparing and copying methods change the instance they are called on. The
        /// prepared instance itself is therefore the one to hand on.
        /// </summary>
        public struct BSData : IJournible
        {
            /// <summary>
            /// Bits from BSDataMask; an array is marshalled in either direction only when its bit
            /// is set here.
            /// </summary>
            public BSDataMask data_mask;
            public BSDataMask bad_data_mask;
            public BSRigidity rigidity;
            public BSPeriodicity periodicity;
            public BSRationality rationality;
            public BSDependence dependence;
            public BSSolvingMode solving_mode;
            public BSParameterisation parameterisation;
            public int degree;

            /// <summary>
            /// Set only by the preparation methods, and only when the matching mask bit is set;
            /// otherwise it keeps its earlier value, which is zero by default. The other private
            /// IntPtr fields below follow the same rule for their arrays.
            /// </summary>
            IntPtr knot_vector_internal;

            public int cp_n;

            IntPtr cp_g_nodes_internal;
            IntPtr cp_vectors_internal;
            IntPtr cp_weights_internal;
            IntPtr cp_freedoms_internal;

            public int interp_n;

            IntPtr interp_g_nodes_internal;
            IntPtr interp_v_nodes_internal;
            IntPtr interp_vectors_internal;
            IntPtr interp_parameters_internal;
            IntPtr interp_types_internal;
            IntPtr interp_weights_internal;
            IntPtr interp_durations_internal;
            IntPtr interp_statuses_internal;

            /// <summary>
            /// A count with no matching array; it travels as a plain value and never goes through a
            /// buffer.
            /// </summary>
            public int interp_con_bal;

            IntPtr interp_d_statuses_internal;
            IntPtr scale_direction_internal;

            public double[] knot_vector;
            public object[] cp_g_nodes;
            public double[] cp_vectors;
            public double[] cp_weights;
            public BSCPFreedom[] cp_freedoms;
            public object[] interp_g_nodes;
            public object[] interp_v_nodes;
            public double[] interp_vectors;
            public double[] interp_parameters;
            public BSItype[] interp_types;
            public double[] interp_weights;
            public BSIduration[] interp_durations;
            public BSIstatus[] interp_statuses;
            public DNodeStatus[] interp_d_statuses;
            public double[] scale_direction;

            /// <summary>
            /// Copy of data_mask saved while SetBasicMask has replaced it. Being private, it is
            /// left out of the journal, which writes public fields only.
            /// </summary>
            BSDataMask data_mask_internal;




            /// <summary>
            /// Copies each flagged managed array into a new unmanaged buffer and records its
            /// address. Only the three object-node arrays are given the translator; arrays of
            /// numbers and enums pass none. Each buffer is stored into disposableArrays, which owns
            /// it from then on.
            /// </summary>
            void PreparePopulatedStruct(DisposableBSDataArrays disposableArrays, UIDTranslator translator)
            {
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref knot_vector_internal, ref disposableArrays.KnotVector, BSDataMask.KnotVector, knot_vector);

                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref cp_g_nodes_internal, ref disposableArrays.CPGNodes, BSDataMask.CPGNodes, cp_g_nodes, translator);
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref cp_vectors_internal, ref disposableArrays.CPVectors, BSDataMask.CPVectors, cp_vectors);
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref cp_weights_internal, ref disposableArrays.CPWeights, BSDataMask.CPWeights, cp_weights);
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref cp_freedoms_internal, ref disposableArrays.CPFreedoms, BSDataMask.CPFreedoms, cp_freedoms);

                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_g_nodes_internal, ref disposableArrays.InterpGNodes, BSDataMask.InterpGNodes, interp_g_nodes, translator);
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_v_nodes_internal, ref disposableArrays.InterpVNodes, BSDataMask.InterpVNodes, interp_v_nodes, translator);
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_vectors_internal, ref disposableArrays.InterpVectors, BSDataMask.InterpVectors, interp_vectors);
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_parameters_internal, ref disposableArrays.InterpParameters, BSDataMask.InterpParameters, interp_parameters);
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_types_internal, ref disposableArrays.InterpTypes, BSDataMask.InterpTypes, interp_types);
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_weights_internal, ref disposableArrays.InterpWeights, BSDataMask.InterpWeights, interp_weights);
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_durations_internal, ref disposableArrays.InterpDurations, BSDataMask.InterpDurations, interp_durations);
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_statuses_internal, ref disposableArrays.InterpStatuses, BSDataMask.InterpStatuses, interp_statuses);
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_d_statuses_internal, ref disposableArrays.InterpDStatuses, BSDataMask.InterpDStatuses, interp_d_statuses);

                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref scale_direction_internal, ref disposableArrays.ScaleDirection, BSDataMask.ScaleDirection, scale_direction);
            }

            /// <summary>
            /// HasFlag is true only when every bit of flag is set in data_mask; each BSDataMask
            /// member used here is one bit, so this tests that single bit. The buffer is stored
            /// into the owner through ref before its address is taken, so the owner holds it even
            /// if a later step in the caller throws.
            /// </summary>
            void CreateDisposableUnmanagedArrayAndMarshalIfFlagSet<T>(ref IntPtr marshaledIntPtr, ref DisposableUnmanagedArray<T> disposableArray, BSDataMask flag, T[] managedArray, ITranslator translator = null)
            {
                if (data_mask.HasFlag(flag))
                {
                    disposableArray = new DisposableUnmanagedArray<T>(managedArray, translator);
                    marshaledIntPtr = (IntPtr)disposableArray;
                }
            }

            /// <summary>
            /// Returns false instead of throwing when any copy fails. Buffers made before the
            /// failure are already stored in disposableArrays, so disposing that object still
            /// releases them.
            /// </summary>
            internal bool TryPreparePopulatedStruct(DisposableBSDataArrays disposableArrays, UIDTranslator translator)
            {
                try
                {
                    this.PreparePopulatedStruct(
                        disposableArrays: disposableArrays,
                        translator: translator);
                    return true;
                }
                catch
                {
                    return false;
                }
            }



            /// <summary>
            /// Allocates buffers for native code to fill, one per flagged array. Each is sized to
            /// the larger of the length the counts require and the current managed array length,
            /// which counts as zero when the array is null. With cp_n = 4 and degree = 3 the knot
            /// vector needs cp_n + degree + 1 = 8 entries, and an existing 10-entry knot_vector
            /// raises that to 10.
            /// </summary>
            void PrepareEmptyStruct(DisposableBSDataArrays disposableArrays, UIDTranslator translator)
            {
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref knot_vector_internal, ref disposableArrays.KnotVector, BSDataMask.KnotVector, Math.Max(cp_n + degree + 1, knot_vector == null ? 0 : knot_vector.Length));

                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref cp_g_nodes_internal, ref disposableArrays.CPGNodes, BSDataMask.CPGNodes, Math.Max(cp_n, cp_g_nodes==null?0:cp_g_nodes.Length), translator);
                // Two doubles per control point, so cp_n = 4 gives 8.
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref cp_vectors_internal, ref disposableArrays.CPVectors, BSDataMask.CPVectors, Math.Max(cp_n * 2, cp_vectors == null ? 0 : cp_vectors.Length));
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref cp_weights_internal, ref disposableArrays.CPWeights, BSDataMask.CPWeights, Math.Max(cp_n, cp_weights == null ? 0 : cp_weights.Length));
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref cp_freedoms_internal, ref disposableArrays.CPFreedoms, BSDataMask.CPFreedoms, Math.Max(cp_n, cp_freedoms == null ? 0 : cp_freedoms.Length));

                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_g_nodes_internal, ref disposableArrays.InterpGNodes, BSDataMask.InterpGNodes, Math.Max(interp_n, interp_g_nodes == null ? 0 : interp_g_nodes.Length), translator);
                // Two entries per interpolation point for both the v-nodes and the vectors, so
                // interp_n = 5 gives 10.
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_v_nodes_internal, ref disposableArrays.InterpVNodes, BSDataMask.InterpVNodes, Math.Max(interp_n * 2, interp_v_nodes == null ? 0 : interp_v_nodes.Length), translator);
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_vectors_internal, ref disposableArrays.InterpVectors, BSDataMask.InterpVectors, Math.Max(interp_n * 2, interp_vectors == null ? 0 : interp_vectors.Length));
                // Any periodicity other than NonPer gets one parameter more than its interpolation
                // count: interp_n = 5 gives 5 entries for NonPer and 6 for Per.
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_parameters_internal, ref disposableArrays.InterpParameters, BSDataMask.InterpParameters, Math.Max((periodicity == BSPeriodicity.NonPer ? interp_n : interp_n + 1), interp_parameters == null ? 0 : interp_parameters.Length));
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_types_internal, ref disposableArrays.InterpTypes, BSDataMask.InterpTypes, Math.Max(interp_n, interp_types == null ? 0 : interp_types.Length));
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_weights_internal, ref disposableArrays.InterpWeights, BSDataMask.InterpWeights, Math.Max(interp_n, interp_weights == null ? 0 : interp_weights.Length));
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_durations_internal, ref disposableArrays.InterpDurations, BSDataMask.InterpDurations, Math.Max(interp_n, interp_durations == null ? 0 : interp_durations.Length));
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_statuses_internal, ref disposableArrays.InterpStatuses, BSDataMask.InterpStatuses, Math.Max(interp_n, interp_statuses == null ? 0 : interp_statuses.Length));
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref interp_d_statuses_internal, ref disposableArrays.InterpDStatuses, BSDataMask.InterpDStatuses, Math.Max(interp_n, interp_d_statuses == null ? 0 : interp_d_statuses.Length));

                // Never fewer than two doubles, even when scale_direction is null.
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet(ref scale_direction_internal, ref disposableArrays.ScaleDirection, BSDataMask.ScaleDirection, Math.Max(2, scale_direction == null ? 0 : scale_direction.Length));
            }

            /// <summary>
            /// Overload that takes a length in place of a source array, giving an empty buffer of
            /// that many elements under the same mask test and ownership rule.
            /// </summary>
            void CreateDisposableUnmanagedArrayAndMarshalIfFlagSet<T>(ref IntPtr marshaledIntPtr, ref DisposableUnmanagedArray<T> disposableArray, BSDataMask flag, int length, ITranslator translator = null)
            {
                if (data_mask.HasFlag(flag))
                {
                    disposableArray = new DisposableUnmanagedArray<T>(length, translator);
                    marshaledIntPtr = (IntPtr)disposableArray;
                }
            }

            /// <summary>
            /// Same try-and-report wrapper as TryPreparePopulatedStruct, here for the empty
            /// buffers.
            /// </summary>
            internal bool TryPrepareEmptyStruct(DisposableBSDataArrays disposableArrays, UIDTranslator translator)
            {
                try
                {
                    this.PrepareEmptyStruct(
                        disposableArrays: disposableArrays,
                        translator: translator);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Reads results back after native code has filled the buffers. Each flagged public
            /// array is replaced by the array obtained from its buffer through the explicit T[]
            /// conversion, and unflagged arrays keep their current values. disposableArrays must be
            /// the object that preparation filled, since the native side wrote into those buffers.
            /// </summary>
            internal void CopyToManaged(DisposableBSDataArrays disposableArrays)
            {
                CopyToExternalIfFlagSet(ref knot_vector, disposableArrays.KnotVector, BSDataMask.KnotVector);

                CopyToExternalIfFlagSet(ref cp_g_nodes, disposableArrays.CPGNodes, BSDataMask.CPGNodes);
                CopyToExternalIfFlagSet(ref cp_vectors, disposableArrays.CPVectors, BSDataMask.CPVectors);
                CopyToExternalIfFlagSet(ref cp_weights, disposableArrays.CPWeights, BSDataMask.CPWeights);
                CopyToExternalIfFlagSet(ref cp_freedoms, disposableArrays.CPFreedoms, BSDataMask.CPFreedoms);

                CopyToExternalIfFlagSet(ref interp_g_nodes, disposableArrays.InterpGNodes, BSDataMask.InterpGNodes);
                CopyToExternalIfFlagSet(ref interp_v_nodes, disposableArrays.InterpVNodes, BSDataMask.InterpVNodes);
                CopyToExternalIfFlagSet(ref interp_vectors, disposableArrays.InterpVectors, BSDataMask.InterpVectors);
                CopyToExternalIfFlagSet(ref interp_parameters, disposableArrays.InterpParameters, DCM2.BSDataMask.InterpParameters);
                CopyToExternalIfFlagSet(ref interp_types, disposableArrays.InterpTypes, DCM2.BSDataMask.InterpTypes);
                CopyToExternalIfFlagSet(ref interp_weights, disposableArrays.InterpWeights, DCM2.BSDataMask.InterpWeights);
                CopyToExternalIfFlagSet(ref interp_durations, disposableArrays.InterpDurations, DCM2.BSDataMask.InterpDurations);
                CopyToExternalIfFlagSet(ref interp_statuses, disposableArrays.InterpStatuses, DCM2.BSDataMask.InterpStatuses);
                CopyToExternalIfFlagSet(ref interp_d_statuses, disposableArrays.InterpDStatuses, DCM2.BSDataMask.InterpDStatuses);

                CopyToExternalIfFlagSet(ref scale_direction, disposableArrays.ScaleDirection, BSDataMask.ScaleDirection);
            }

            /// <summary>
            /// externalField arrives by ref, so the assignment changes the field of this struct
            /// instance.
            /// </summary>
            void CopyToExternalIfFlagSet<T>(ref T[] externalField, DisposableUnmanagedArray<T> internalField, BSDataMask flag)
            {
                if (data_mask.HasFlag(flag))
                    externalField = (T[])internalField;
            }

            /// <summary>
            /// Saves the caller's mask in data_mask_internal and narrows data_mask to Periodicity,
            /// Degree, CPN and InterpN, which is 2 + 64 + 256 + 8192 = 8514. Under that mask every
            /// array test fails, so preparation and copying touch no buffers. Call ResetMask
            /// afterwards; a second SetBasicMask before it would save the narrowed mask over the
            /// caller's.
            /// </summary>
            internal void SetBasicMask()
            {
                data_mask_internal = data_mask;
                data_mask = BSDataMask.Periodicity | BSDataMask.Degree | BSDataMask.CPN | BSDataMask.InterpN;
            }

            /// <summary>
            /// Restores the mask saved by SetBasicMask. Before any SetBasicMask call the saved
            /// field is zero, and restoring it would clear every bit.
            /// </summary>
            internal void ResetMask()
            {
                data_mask = data_mask_internal;
            }

            /// <summary>
            /// JournalFields.Read works on an object, so the struct is boxed, filled through the
            /// box and unboxed back into this. Without the final assignment the values would stay
            /// in the box and this instance would be unchanged.
            /// </summary>
            void IJournible.ReadXml(JournalXmlReader reader, object returned)
            {
                object boxed = this;
                JournalFields.Read(reader, boxed, returned);
                this = (BSData)boxed;
            }
            void IJournible.WriteXml(System.Xml.XmlWriter writer, Journaler journaler)
            {
                // GetFields with no arguments returns only public fields, so the private pointer
                // fields and the saved mask never reach the journal. Reflection does not guarantee
                // field order, so the sort fixes the element order by FieldInfoComparer.
                var fields = typeof(BSData).GetFields();

                Array.Sort(fields, new FieldInfoComparer());

                foreach (var field in fields)
                {
                    writer.WriteStartElement(field.Name);

                    // Each element is named after its field and carries the declared field type in
                    // a type attribute.
                    writer.WriteAttributeString("type", field.FieldType.ToString());

                    // Arrays, nodes and enums included, are written inside the field's element by
                    // JournalArrayObject.
                    if (field.FieldType.IsArray)
                    {
                        ((IJournible)new JournalArrayObject((Array)field.GetValue(this))).WriteXml(writer, journaler);
                    }
                    else if(field.FieldType == typeof(double))
                    {
                        // The e17 format writes 17 digits after the point in exponential form,
                        // enough to read the same double back; 0.1 is written as
                        // 1.00000000000000006e-001.
                        writer.WriteValue(((double)field.GetValue(this)).ToString("e17"));
                    }
                    else
                    {
                        // Enums and ints fall here and are written with ToString. Enums therefore
                        // appear by member name, and a combined data_mask appears as a
                        // comma-separated list of names.
                        writer.WriteValue(field.GetValue(this).ToString());
                    }

                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Owns one unmanaged buffer per BSData array, listed in the same order as BSData's fields,
        /// and releases them all together.
        /// </summary>
        internal class DisposableBSDataArrays : IDisposable
        {
            public DisposableUnmanagedArray<double> KnotVector;

            public DisposableUnmanagedArray<object> CPGNodes;
            public DisposableUnmanagedArray<double> CPVectors;
            public DisposableUnmanagedArray<double> CPWeights;
            public DisposableUnmanagedArray<BSCPFreedom> CPFreedoms;

            public DisposableUnmanagedArray<object> InterpGNodes;
            public DisposableUnmanagedArray<object> InterpVNodes;
            public DisposableUnmanagedArray<double> InterpVectors;
            public DisposableUnmanagedArray<double> InterpParameters;
            public DisposableUnmanagedArray<BSItype> InterpTypes;
            public DisposableUnmanagedArray<double> InterpWeights;
            public DisposableUnmanagedArray<BSIduration> InterpDurations;
            public DisposableUnmanagedArray<BSIstatus> InterpStatuses;
            public DisposableUnmanagedArray<DNodeStatus> InterpDStatuses;

            public DisposableUnmanagedArray<double> ScaleDirection;
            

            /// <summary>
            /// Starts every field as an empty buffer, so Dispose can call Dispose on each field
            /// without null checks whether or not preparation replaced it.
            /// </summary>
            public DisposableBSDataArrays()
            {
                KnotVector = new DisposableUnmanagedArray<double>();

                CPGNodes = new DisposableUnmanagedArray<object>();
                CPVectors = new DisposableUnmanagedArray<double>();
                CPWeights = new DisposableUnmanagedArray<double>();
                CPFreedoms = new DisposableUnmanagedArray<BSCPFreedom>();

                InterpGNodes = new DisposableUnmanagedArray<object>();
                InterpVNodes = new DisposableUnmanagedArray<object>();
                InterpVectors = new DisposableUnmanagedArray<double>();
                InterpParameters = new DisposableUnmanagedArray<double>();
                InterpTypes = new DisposableUnmanagedArray<BSItype>();
                InterpWeights = new DisposableUnmanagedArray<double>();
                InterpDurations = new DisposableUnmanagedArray<BSIduration>();
                InterpStatuses = new DisposableUnmanagedArray<BSIstatus>();
                InterpDStatuses = new DisposableUnmanagedArray<DNodeStatus>();

                ScaleDirection = new DisposableUnmanagedArray<double>();
            }

            bool disposed = false;

            /// <summary>
            /// The buffers are disposed only on the explicit path. From the finalizer, where
            /// disposing is false, the buffer objects may already have been finalized, so only the
            /// flag is set. The disposed flag makes repeat calls return at once.
            /// </summary>
            void Dispose(bool disposing)
            {
                if (disposed)
                    return;

                if(disposing)
                {
                    KnotVector.Dispose();

                    CPGNodes.Dispose();
                    CPVectors.Dispose();
                    CPWeights.Dispose();
                    CPFreedoms.Dispose();

                    InterpGNodes.Dispose();
                    InterpVNodes.Dispose();
                    InterpVectors.Dispose();
                    InterpParameters.Dispose();
                    InterpTypes.Dispose();
                    InterpWeights.Dispose();
                    InterpDurations.Dispose();
                    InterpStatuses.Dispose();
                    InterpDStatuses.Dispose();

                    ScaleDirection.Dispose();
                }

                disposed = true;
            }

            public void Dispose()
            {
                Dispose(true);
                // Stops the finalizer from running after an explicit Dispose has already done the
                // work.
                GC.SuppressFinalize(this);
            }

            ~DisposableBSDataArrays()
            {
                Dispose(false);
            }
        }

        public enum BehaviourVersionResult
        {
            Set,
            NotSupported,
            InvalidInput,
        }

        public delegate double CircleRadiusDelegate(Object obj);

        public enum ChiralityStatus
        {
            Unknown, // 0
            NoChange, // 1
            Change, // 2
        }

        public enum ConstraintBalanceResult
        {
            Succeeded, // 0
            FailedPGM, // 1
            Aborted, // 2
        }

        /// <summary>
        /// The callee creates the matrix and hands it back through mat, for the given copy and
        /// parent objects.
        /// </summary>
        public delegate void CopyTransformDelegate(Object copy_g, Object parent_g, out double[] mat);

        public enum AllowCircleInversion
        {
            On, // 0
            Off, // 1
            OffStrict, // 2
            Default, // 3
            /// <summary>
            /// An extra name for On, value 0, not a further option.
            /// </summary>
            dcmAllowCircleInversion = On
        }

        public enum AllowZeroRadius
        {
            On, // 0
            Off, // 1
            Default, // 2
            /// <summary>
            /// An extra name for On, value 0.
            /// </summary>
            dcmAllowZeroRadius = On
        }

        public enum AutoconCheckMovement
        {
            Off, // 0
            Level1, // 1
            /// <summary>
            /// An extra name for Off, value 0.
            /// </summary>
            AutoconCheckMovementNone = Off
        }

        /// <summary>
        /// One bit per geometry kind; All is the union of the six bits, 63.
        /// </summary>
        [Flags]
        public enum AutoconDirectedGeometryMask
        {
            None = 0,
            Line = 1 << 0,
            Ellipse = 1 << 1,
            Conic = 1 << 2,
            Spline = 1 << 3,
            Parametric = 1 << 4,
            LinearPattern = 1 << 5,
            All = Line | Ellipse | Conic | Spline | Parametric | LinearPattern,
        }

        /// <summary>
        /// All is (1 &lt;&lt; 10) - 1 = 1023, which sets exactly bits 0 to 9 of the ten members
        /// above. AutoconMaskDefault is another name for All.
        /// </summary>
        [Flags]
        public enum AutoconMask
        {
            Identical = 1 << 0,
            Symmetric = 1 << 1,
            Coincident = 1 << 2,
            Concentric = 1 << 3,
            Parallel = 1 << 4,
            Perpendicular = 1 << 5,
            Tangent = 1 << 6,
            EqualRadius = 1 << 7,
            Normal = 1 << 8,
            EqualDistance = 1 << 9,
            All = (1 << 10) - 1,
            AutoconMaskDefault = All
        }

        public enum AutoconResult
        {
            Succeeded, // 0
            FailedPGM, // 1
            Aborted, // 2
        }

        public enum AutoconVersion
        {
            V1, // 0
            V2, // 1
            /// <summary>
            /// Another name for V2, value 1.
            /// </summary>
            AutoconVersion2 = V2
        }

        public delegate double AutoconWeight3Delegate(DType type, object gn1, object gn2, object gn3);

        /// <summary>
        /// Receives two objects, each with its own point array and parameter; the returned double
        /// is the weight.
        /// </summary>
        public delegate double AutoconWeightDelegate(DType type, object gn1, object gn2, double[] hpt1, double[] hpt2, double hpar1, double hpar2);

        public enum AutodimBlockSingular
        {
            Off, // 0
            Level1 // 1
        }

        public enum AutodimDType
        {
            Distance, // 0
            Angle, // 1
            Radius, // 2
            MajorRadius, // 3
            MinorRadius, // 4
            Radii, // 5
            DirectedParallel, // 6
            DirectedPerpendicular, // 7
            All // 8
        }

        public delegate double AutodimDirWeightDelegate(DirectedType type, double value, object ag1, object ag2, double[] dir, object gl, double[] hpt1, double[] hpt2, double hpar1, double hpar2);

        public enum AutodimGType
        {
            Point, // 0
            Line, // 1
            Circle, // 2
            Ellipse, // 3
            Parametric, // 4
            Spline, // 5
            Conic, // 6
            All // 7
        }

        public enum AutodimMaskOption
        {
            All, // 0
            SymmetricPairs, // 1
            FromG, // 2
            InterG, // 3
            FromSymmetryAxes, // 4
            BetweenPairs // 5
        }

        public enum AutodimStatus
        {
            NotEvaluated, // 0
            Aborted, // 1
            Completed // 2
        }

        public enum AutodimVersion
        {
            V1 // 0
        }

        public delegate double AutodimWeightDelegate(DType type, double value, object ag1, object ag2, double[] hpt1, double[] hpt2, double hpar1, double hpar2);

        public delegate void AutomaticClassDelegate(DType type, object[] gn_array);

        public delegate void AutomaticConstraint3Delegate(DType type, object gn1, object gn2, object gn3);

        public delegate void AutomaticConstraintDelegate(DType type, object gn1, object gn2, double[] hpt1, double[] hpt2, double hpar1, double hpar2);

        public delegate void AutomaticDimensionDelegate(DType type, double value, object gn1, object gn2, double[] hpt1, double[] hpt2, double hpar1, double hpar2);

        public delegate void AutomaticDirDimensionDelegate(DirectedType type, double value, object gn1, object gn2, double[] dir, object agl, double[] hpt1, double[] hpt2, double hpar1, double hpar2);

        public enum BSCPFreedom
        {
            Free, // 0
            Fixed // 1
        }

        /// <summary>
        /// One bit per BSData item, bits 0 to 24, in the order of BSData's fields; the HasFlag
        /// tests in BSData check these single bits.
        /// </summary>
        [Flags]
        public enum BSDataMask
        {
            Rigidity = 1 << 0,
            Periodicity = 1 << 1,
            Rationality = 1 << 2,
            Dependence = 1 << 3,
            SolvingMode = 1 << 4,
            Parameterisation = 1 << 5,
            Degree = 1 << 6,
            KnotVector = 1 << 7,
            CPN = 1 << 8,
            CPGNodes = 1 << 9,
            CPVectors = 1 << 10,
            CPWeights = 1 << 11,
            CPFreedoms = 1 << 12,
            InterpN = 1 << 13,
            InterpGNodes = 1 << 14,
            InterpVNodes = 1 << 15,
            InterpVectors = 1 << 16,
            InterpParameters = 1 << 17,
            InterpTypes = 1 << 18,
            InterpWeights = 1 << 19,
            InterpDurations = 1 << 20,
            InterpStatuses = 1 << 21,
            InterpConBal = 1 << 22,
            InterpDStatuses = 1 << 23,
            ScaleDirection = 1 << 24,
            // The same bits under the sketch's spellings.
            BSDataMaskRigidity = Rigidity,
            BSDataMaskPeriodicity = Periodicity,
            BSDataMaskRationality = Rationality,
            BSDataMaskDependence = Dependence,
            BSDataMaskSolvingmode = SolvingMode,
            BSDataMaskParameterisation = Parameterisation,
            BSDataMaskDegree = Degree,
            BSDataMaskKnotVector = KnotVector,
            BSDataMaskCpN = CPN,
            BSDataMaskCpGNodes = CPGNodes,
            BSDataMaskCpVectors = CPVectors,
            BSDataMaskCpWeights = CPWeights,
            BSDataMaskCpFreedom = CPFreedoms,
            BSDataMaskInterpN = InterpN,
            BSDataMaskInterpGNodes = InterpGNodes,
            BSDataMaskInterpVNodes = InterpVNodes,
            BSDataMaskInterpVectors = InterpVectors,
            BSDataMaskInterpPars = InterpParameters,
            BSDataMaskInterpTypes = InterpTypes,
            BSDataMaskInterpWeights = InterpWeights,
            BSDataMaskInterpDuration = InterpDurations,
            BSDataMaskInterpStatuses = InterpStatuses,
            BSDataMaskInterpConBal = InterpConBal,
            BSDataMaskInterpDStatuses = InterpDStatuses,
            BSDataMaskScaleDirection = ScaleDirection,
        }

        public enum BSDependence
        {
            CP, // 0
            Interp, // 1
            /// <summary>
            /// Another name for CP, value 0.
            /// </summary>
            BsDependenceControl = CP
        }

        public enum BSIduration
        {
            RefreshOnly, // 0
            Always, // 1
            CreationOnly, // 2
            /// <summary>
            /// A further value, 3, not an alias of an earlier member.
            /// </summary>
            BsIdurationRelaxed = 3
        }

        public enum BSIstatus
        {
            Solved, // 0
            Removed, // 1
            OverDefined, // 2
            NotSolved // 3
        }

        public enum BSItype
        {
            COI, // 0
            GCOI, // 1
            Deriv1, // 2
            Deriv2, // 3
            Curvature, // 4
            Deriv1Dir, // 5
            Deriv1Len, // 6
            // The interpolation types of the spline code under their other names: C0 and G0 pass
            // through the point (COI, GCOI), C1 takes the first derivative (Deriv1), G1 its
            // direction (Deriv1Dir); the independent trimmed kinds come after the last type.
            C0_interpolate = COI,
            G0_interpolate = GCOI,
            C1_interpolate = Deriv1,
            G1_interpolate = Deriv1Dir,
            bsi_independent_trimmed_to_force_G1_interpolate = 7,
            bsi_independent_trimmed_to_force_G2_interpolate = 8,
            bsi_independent_trimmed_to_force_G3_interpolate = 9,
            /// <summary>
            /// BsItypeBeginVector and BsItypeEndVector both equal Deriv1, which is 2, so once
            /// converted to this enum the two cannot be told apart.
            /// </summary>
            BsItypePoint = COI,
            BsItypeBeginVector = Deriv1,
            BsItypeEndVector = Deriv1
        }

        public enum BSParameterisation
        {
            Fixed, // 0
            Variable, // 1
            ChordLength, // 2
            Centripetal, // 3
            ChordLength69, // 4
            /// <summary>
            /// Explicit 5, one past ChordLength69; a separate value, not an alias.
            /// </summary>
            BsParameterisationInterpolationPoint = 5
        }

        /// <summary>
        /// In PrepareEmptyStruct only NonPer gives interp_n parameters; every other value, Per
        /// included, adds one.
        /// </summary>
        public enum BSPeriodicity
        {
            NonPer, // 0
            Per, // 1
            BsPeriodicityOpen = NonPer,
            BsPeriodicityPeriodic = Per
        }

        public enum BSRationality
        {
            NonRat, // 0
            Rat, // 1
            BsRationalityNone = NonRat
        }

        public enum BSRigidity
        {
            Rigid, // 0
            Scalable, // 1
            UniScalable, // 2
            Flexible, // 3
            BiScalable, // 4
            /// <summary>
            /// A value of its own, 5, following BiScalable.
            /// </summary>
            BsRigidityTangent = 5
        }

        public enum BSSolvingMode
        {
            Standard, // 0
            Local // 1
        }

        public enum BSStatus
        {
            OK, // 0
            NotASpline, // 1
            BadData, // 2
            OverDefined, // 3
            NotSolved, // 4
            /// <summary>
            /// The second set of names maps one to one onto the five values; for example,
            /// BsStatusInvalid is BadData, 2.
            /// </summary>
            BsStatusValid = OK,
            BsStatusBadInput = NotASpline,
            BsStatusInvalid = BadData,
            BsStatusOverdefined = OverDefined,
            BsStatusOther = NotSolved
        }

        public enum CheckResult
        {
            Possible, // 0
            Unknown, // 1
            NotPossible, // 2
            NotEvaluated, // 3
            /// <summary>
            /// Another name for Unknown, value 1.
            /// </summary>
            CheckResultUnavailable = Unknown
        }

        public delegate AllowCircleInversion CircleAllowInversionDelegate(object ag);

        public delegate AllowZeroRadius CircleAllowZeroRadiusDelegate(object ag);

        /// <summary>
        /// The callee fills the out array with the centre for obj.
        /// </summary>
        public delegate void CircleCenterDelegate(out double[] pt, object obj);

        public delegate void CircleInvertedDelegate(object ag);

        public delegate void CircleJustInvertedDelegate(object ag);

        public enum ConstraintEnd
        {
            One, // 0
            Two // 1
        }
    }
}
