/*
 * Wraps a native constraint-solver library (dcm.dll) for managed callers, with calls going in both
 * directions. Each public enquiry method logs its entry, maps application node objects to native
 * pointers through Translator, and calls the matching dcm_dll import with the instance handle ds.
 * It then logs the result and any out values, and returns what the native side produced. In the
 * other direction, the Frustum setter registers a table of callbacks with the native side. Each
 * *_internal callback maps the native pointer back to an application object, logs, invokes the
 * user-supplied FrustumDelegates entry, and copies any array result into the native buffer. Both
 * directions share ds, Translator and Logger, and the callbacks read fFrustumDelegates, which the
 * Frustum setter replaces.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DraveVia
{
///<summary>A .NET interface to the C API of DCM Parametric Constraint Manager.</summary>
public partial class DCM2 : IDisposable, ILoggableProduct
	{
#region Types defined by native constants
		///<rev>The following enums are identical to those in DCMAPI.h and come from "typedef enum
		/// {...} NAME;".</rev>
		public enum TranslatorType { TranslateObject, UseIdentity };
#endregion Types defined by native constants

#region No Need for API Interface
		/// <summary>
		/// Adds three hooks to ILogger that bracket each inbound solver callback. Enter is called
		/// before the native handle is translated, and Call once the application node is known.
		/// Leave is called after the user delegate has produced its result and out values. Every
		/// *_internal callback below calls them in that order.
		/// </summary>
		public interface IFrustumLogging : ILogger {
			void FrustumFunctionEnter(object caller, IFunctionId id);
			/// <summary>
			/// argsobj holds the translated arguments as they are before the user delegate runs, so
			/// it never includes out values.
			/// </summary>
			void FrustumFunctionCall(object caller, IFunctionId id, object[] argsobj);
			/// <summary>
			/// args_after_obj repeats the arguments together with the values the delegate wrote to
			/// its out parameters, so a log can show what went back to the native side.
			/// </summary>
			void FrustumFunctionLeave(object caller, IFunctionId id, object result_obj, object[] args_after_obj);
			};

		/// <summary>
		/// Supplies one identifier for each wrapped or callback function; the logger receives it so
		/// every log entry names its operation.
		/// </summary>
		public interface IProductFunctionIds : IProductIds {
			IFunctionId CircleAllowInversion{ get; }
			IFunctionId CircleAllowZeroRadius{ get; }
			IFunctionId CircleCenter{ get; }
			IFunctionId CircleRadius{ get; }
			IFunctionId ConstraintBalance{ get; }
			IFunctionId CopyTransform{ get; }
			IFunctionId DegreeOfSingularity{ get; }
			IFunctionId DimensionType{ get; }
			IFunctionId DimensionValue{ get; }
			IFunctionId DSatisfied{ get; }
			IFunctionId EllipseCenter { get; }
			IFunctionId EllipseDirection { get; }
			IFunctionId EllipseMajorRadius { get; }
			IFunctionId EllipseMinorRadius { get; }
			IFunctionId EnquireCopyTransform{ get; }
			IFunctionId EnquireCopyTransformNamed{ get; }
			IFunctionId EnquireOffsetTransform{ get; }
			IFunctionId EnquireOffsetTransformNamed{ get; }
			IFunctionId EnquireRelativeTransform{ get; }
			IFunctionId EnquireRelativeTransformNamed{ get; }
			IFunctionId EnquireTransformFromInitialScalable{ get; }
			IFunctionId EnquireTransformFromInitialScalableNamed{ get; }
			IFunctionId EnquireTransformFromInitialScalableNamed2{ get; }
			IFunctionId EnquireWindingAngle{ get; }
			IFunctionId EqualDistanceHelpParameter{ get; }
			IFunctionId EqualDistanceHelpPoint{ get; }
			IFunctionId ESatisfied{ get; }
			IFunctionId EvaluatedOk{ get; }
			IFunctionId Frustum { get; }
			IFunctionId GIdentify{ get; }
			IFunctionId GTransformBias{ get; }
			IFunctionId HelpParameter{ get; }
			IFunctionId HelpParameters{ get; }
			IFunctionId HelpPoint{ get; }
			IFunctionId IsEvaluated{ get; }
			IFunctionId LastEvaluationType{ get; }
			IFunctionId LastEvaluationTypeD{ get; }
			IFunctionId LastEvaluationTypeE{ get; }
			IFunctionId LastEvaluationTypeG{ get; }
			IFunctionId LastEvaluationTypeP{ get; }
			IFunctionId LastEvaluationTypeR{ get; }
			IFunctionId LastEvaluationTypeV{ get; }
			IFunctionId LinePoint{ get; }
			IFunctionId LineDirection{ get; }
			IFunctionId ListSingularDNodes{ get; }
			IFunctionId ListSingularENodes{ get; }
			IFunctionId ListSingularRNodes{ get; }
			IFunctionId MeasuredValue{ get; }
			/// <summary>
			/// ModelSatisfied and Morph are typed as ProductFunctionIds.ReestablishAllNodesIds
			/// rather than IFunctionId, so code that reads them gets that type.
			/// </summary>
			ProductFunctionIds.ReestablishAllNodesIds ModelSatisfied{ get; }
			ProductFunctionIds.ReestablishAllNodesIds Morph{ get; }
			IFunctionId New{ get; }
			IFunctionId NextReEvaluateType{ get; }
			IFunctionId NextReEvaluateTypeMode{ get; }
			IFunctionId NextReEvaluateTypeModeConst{ get; }
			IFunctionId Pattern2DStartValue{ get; }
			IFunctionId Pattern2DValue{ get; }
			IFunctionId PatternStartValue{ get; }
			IFunctionId PatternValue{ get; }
			IFunctionId PointPoint{ get; }
			IFunctionId QueryCopyTransform{ get; }
			IFunctionId QueryOffsetDistance{ get; }
			IFunctionId QueryRelativeTransform{ get; }
			IFunctionId ReestablishAllNodes{ get; }
			IFunctionId ReestablishGNodes{ get; }
			IFunctionId ReestablishOtherNodes{ get; }
			IFunctionId RelativeTransformTransform { get; }
			IFunctionId RSatisfied{ get; }
			IFunctionId ScalingCentre { get; }
			IFunctionId ScalingDirection { get; }
			IFunctionId ScalingFromInitial{ get; }
			IFunctionId SetVerbose{ get; }
			IFunctionId SingleEvaluateToG{ get; }
			IFunctionId SkipTranslate{ get; }
			IFunctionId Translate{ get; }
			IFunctionId Value{ get; }
			IFunctionId VTransformBias{ get; }
			}
#endregion No Need for API Interface

#region Enquiry functions
		/// <summary>
		/// Returns the native status. The nine-element matrix and the two scale factors come back
		/// through out parameters. The matrix buffer is allocated here because the import declares
		/// it as a fixed 9-double array that the native side fills.
		/// </summary>
		public TransformStatus EnquireTransformFromInitialScalable(object gn, out double[] mat, out double scale1, out double scale2)
			{
			Logger.FunctionEnter(this, EnquireTransformFromInitialScalableMethod, new object[] { gn });
			mat = new double[9];
			double t1, t2;
			// The two values written into t1 and t2 are received only to satisfy the native
			// signature; they are neither returned nor logged.
			TransformStatus status = dcm_dll.DCM_enquire_transform_from_initial(ds, Translator.PointerOf(gn), mat, out t1, out t2, out scale1, out scale2);
			Logger.FunctionLeave(this, EnquireTransformFromInitialScalableMethod, status, new object[] { gn, mat, scale1, scale2 });
			return status;
			}

		public double Value(object vn)
			{
			Logger.FunctionEnter(this, ValueMethod, new object[] { vn });
			// Translator.PointerOf turns the caller's node object into the native pointer the
			// solver knows it by; every wrapper below uses the same mapping.
			double value = dcm_dll.DCM_value(ds, Translator.PointerOf(vn));
			Logger.FunctionLeave(this, ValueMethod, value, new object[] { vn });
			return value;
			}

		/// <summary>
		/// The caller supplies no buffer: a fresh 2-element array is allocated for the import to
		/// fill, and it is handed back through loc. It is logged after the call so the log shows
		/// the filled values.
		/// </summary>
		public void HelpPoint(object gn, object dn, out double[] loc)
			{
			Logger.FunctionEnter(this, HelpPointMethod, new object[] { gn, dn });
			loc = new double[2];
			dcm_dll.DCM_help_point(ds, Translator.PointerOf(gn), Translator.PointerOf(dn), loc);
			Logger.FunctionLeave(this, HelpPointMethod, null, new object[] { gn, dn, loc });
			}

		public double HelpParameter(object gn, object dn)
			{
			Logger.FunctionEnter(this, HelpParameterMethod, new object[] { gn, dn });
			double parameter = dcm_dll.DCM_help_parameter(ds, Translator.PointerOf(gn), Translator.PointerOf(dn));
			Logger.FunctionLeave(this, HelpParameterMethod, parameter, new object[] { gn, dn });
			return parameter;
			}

		public bool HelpParameters(object dn, out double[] t)
			{
			Logger.FunctionEnter(this, HelpParametersMethod, new object[] { dn });
			t = new double[2];
			// The native Logical result is turned into a bool by Cast, so the method returns true
			// only when the solver reports Logical.True.
			bool result = Cast(dcm_dll.DCM_help_parameters(ds, Translator.PointerOf(dn), t));
			Logger.FunctionLeave(this, HelpParametersMethod, result, new object[] { dn, t });
			return result;
			}

		public void EqualDistanceHelpPoint(object gnthis, object gnother, object dn, out double[] loc)
			{
			Logger.FunctionEnter(this, EqualDistanceHelpPointMethod, new object[] { gnthis, gnother, dn });
			loc = new double[2];
			dcm_dll.DCM_equal_distance_help_point(ds, Translator.PointerOf(gnthis), Translator.PointerOf(gnother), Translator.PointerOf(dn), loc);
			Logger.FunctionLeave(this, EqualDistanceHelpPointMethod, null, new object[] { gnthis, gnother, dn, loc });
			}

		public bool EqualDistanceHelpParameter(object gnthis, object gnother, object dn, out double t)
			{
			Logger.FunctionEnter(this, EqualDistanceHelpParameterMethod, new object[] { gnthis, gnother, dn });
			// Here t is written straight through the import's out parameter, unlike
			// HelpParameters, which allocates an array for the native side to fill.
			bool result = Cast(dcm_dll.DCM_equal_distance_help_parameter(ds, Translator.PointerOf(gnthis), Translator.PointerOf(gnother), Translator.PointerOf(dn), out t));
			Logger.FunctionLeave(this, EqualDistanceHelpParameterMethod, result, new object[] { gnthis, gnother, dn, t });
			return result;
			}

		/// <summary>
		/// Takes no input, so entry is logged with an empty argument array. The three counts are
		/// written by the native call and appear only in the leave log.
		/// </summary>
		public ConstraintBalanceResult ConstraintBalance(out int d_of_f, out int constraints, out int rigid_body)
			{
			Logger.FunctionEnter(this, ConstraintBalanceMethod, new object[0]);
			ConstraintBalanceResult balance = dcm_dll.DCM_constraint_balance(ds, out d_of_f, out constraints, out rigid_body);
			Logger.FunctionLeave(this, ConstraintBalanceMethod, balance, new object[] { d_of_f, constraints, rigid_body });
			return balance;
			}

		/// <summary>
		/// Model-wide form of the query. The single-letter variants that follow ask the same
		/// question of one node of a given kind, and differ only in the import they call and the
		/// node they translate.
		/// </summary>
		public EvaluationType LastEvaluationType()
			{
			Logger.FunctionEnter(this, LastEvaluationTypeMethod, new object[0]);
			EvaluationType type = dcm_dll.DCM_last_evaluation_type(ds);
			Logger.FunctionLeave(this, LastEvaluationTypeMethod, type, new object[0]);
			return type;
			}

		public EvaluationType LastEvaluationTypeG(object gn)
			{
			Logger.FunctionEnter(this, LastEvaluationTypeGMethod, new object[] { gn });
			EvaluationType type = dcm_dll.DCM_last_evaluation_type_g(ds, Translator.PointerOf(gn));
			Logger.FunctionLeave(this, LastEvaluationTypeGMethod, type, new object[] { gn });
			return type;
			}

		public EvaluationType LastEvaluationTypeD(object dn)
			{
			Logger.FunctionEnter(this, LastEvaluationTypeDMethod, new object[] { dn });
			EvaluationType type = dcm_dll.DCM_last_evaluation_type_d(ds, Translator.PointerOf(dn));
			Logger.FunctionLeave(this, LastEvaluationTypeDMethod, type, new object[] { dn });
			return type;
			}

		public EvaluationType LastEvaluationTypeR(object rn)
			{
			Logger.FunctionEnter(this, LastEvaluationTypeRMethod, new object[] { rn });
			EvaluationType type = dcm_dll.DCM_last_evaluation_type_r(ds, Translator.PointerOf(rn));
			Logger.FunctionLeave(this, LastEvaluationTypeRMethod, type, new object[] { rn });
			return type;
			}

		public EvaluationType LastEvaluationTypeV(object vn)
			{
			Logger.FunctionEnter(this, LastEvaluationTypeVMethod, new object[] { vn });
			EvaluationType type = dcm_dll.DCM_last_evaluation_type_v(ds, Translator.PointerOf(vn));
			Logger.FunctionLeave(this, LastEvaluationTypeVMethod, type, new object[] { vn });
			return type;
			}

		public EvaluationType LastEvaluationTypeE(object en)
			{
			Logger.FunctionEnter(this, LastEvaluationTypeEMethod, new object[] { en });
			EvaluationType type = dcm_dll.DCM_last_evaluation_type_e(ds, Translator.PointerOf(en));
			Logger.FunctionLeave(this, LastEvaluationTypeEMethod, type, new object[] { en });
			return type;
			}

		public EvaluationType LastEvaluationTypeP(object pn)
			{
			Logger.FunctionEnter(this, LastEvaluationTypePMethod, new object[] { pn });
			EvaluationType type = dcm_dll.DCM_last_evaluation_type_p(ds, Translator.PointerOf(pn));
			Logger.FunctionLeave(this, LastEvaluationTypePMethod, type, new object[] { pn });
			return type;
			}

		/// <summary>
		/// Passes a count of 0 and IntPtr.Zero, so no node subset is given. It uses the mode1
		/// import, whose node parameter is a plain IntPtr and can therefore accept a null pointer.
		/// </summary>
		public EvaluationType NextReEvaluateTypeMode(SolvingMode mode)
			{
			Logger.FunctionEnter(this, NextReEvaluateTypeModeMethod, new object[] { mode });
			EvaluationType type = dcm_dll.DCM_next_re_evaluate_type_mode1(ds, 0, IntPtr.Zero, mode);
			Logger.FunctionLeave(this, NextReEvaluateTypeModeMethod, type, new object[] { mode });
			return type;
			}

		/// <summary>
		/// Convenience overload that fixes the mode to SolvingMode.StandardSolve.
		/// </summary>
		public EvaluationType NextReEvaluateTypeMode()
			{
			return NextReEvaluateTypeMode(SolvingMode.StandardSolve);
			}

		/// <summary>
		/// The node objects are converted to native pointers, and the resulting array length is
		/// passed as num_gnodes. The import ties that count to the array through SizeParamIndex=1.
		/// For example, three nodes give pointers.Length 3 and num_gnodes 3, so three pointers are
		/// marshaled.
		/// </summary>
		public EvaluationType NextReEvaluateTypeMode(ref object[] gnodes, SolvingMode mode)
			{
			Logger.FunctionEnter(this, NextReEvaluateTypeModeMethod2, new object[] { gnodes, mode });
			// gnodes is passed by reference to the converter, and the leave log records gnodes as
			// it stands after this call.
			IntPtr[] pointers = Converters.IntPtrArrayFromObjects(ref gnodes, Translator);
			EvaluationType type = dcm_dll.DCM_next_re_evaluate_type_mode2(ds, pointers.Length, pointers, mode);
			Logger.FunctionLeave(this, NextReEvaluateTypeModeMethod2, type, new object[] { gnodes, mode });
			return type;
			}

		/// <summary>
		/// Same as the overload above with the mode fixed to SolvingMode.StandardSolve.
		/// </summary>
		public EvaluationType NextReEvaluateTypeMode(ref object[] gnodes)
			{
			return NextReEvaluateTypeMode(ref gnodes, SolvingMode.StandardSolve);
			}

		public EvaluatedOutcome IsEvaluated()
			{
			Logger.FunctionEnter(this, IsEvaluatedMethod, new object[0]);
			EvaluatedOutcome outcome = dcm_dll.DCM_is_evaluated(ds);
			Logger.FunctionLeave(this, IsEvaluatedMethod, outcome, new object[0]);
			return outcome;
			}

		/// <summary>
		/// The status is returned separately from the measured value, which arrives through an out
		/// parameter and is logged only after the call.
		/// </summary>
		public MeasuredStatus MeasuredValue(object dn, out double value)
			{
			Logger.FunctionEnter(this, MeasuredValueMethod, new object[] { dn });
			MeasuredStatus status = dcm_dll.DCM_measured_value(ds, Translator.PointerOf(dn), out value);
			Logger.FunctionLeave(this, MeasuredValueMethod, status, new object[] { dn, value });
			return status;
			}

		/// <summary>
		/// The distance is the return value, and the side it lies on is written through os. Both
		/// are logged on leave.
		/// </summary>
		public double QueryOffsetDistance(object gn, out OffsetSide os)
			{
			Logger.FunctionEnter(this, QueryOffsetDistanceMethod, new object[] { gn });
			double distance = dcm_dll.DCM_query_offset_distance(ds, Translator.PointerOf(gn), out os);
			Logger.FunctionLeave(this, QueryOffsetDistanceMethod, distance, new object[] { gn, os });
			return distance;
			}

		/// <summary>
		/// Same fixed 9-element buffer scheme as EnquireTransformFromInitialScalable, without the
		/// scale outputs.
		/// </summary>
		public TransformStatus QueryCopyTransform(object gn, out double[] mat)
			{
			Logger.FunctionEnter(this, QueryCopyTransformMethod, new object[] { gn });
			mat = new double[9];
			TransformStatus status = dcm_dll.DCM_query_copy_transform(ds, Translator.PointerOf(gn), mat);
			Logger.FunctionLeave(this, QueryCopyTransformMethod, status, new object[] { gn, mat });
			return status;
			}

		public double PatternValue(object gn)
			{
			Logger.FunctionEnter(this, PatternValueMethod, new object[] { gn });
			double value = dcm_dll.DCM_pattern_value(ds, Translator.PointerOf(gn));
			Logger.FunctionLeave(this, PatternValueMethod, value, new object[] { gn });
			return value;
			}

		/// <summary>
		/// Has no return value, so the leave log records null as the result and carries both out
		/// values in the argument array.
		/// </summary>
		public void Pattern2DValue(object gn, out double v1, out double v2)
			{
			Logger.FunctionEnter(this, Pattern2DValueMethod, new object[] { gn });
			dcm_dll.DCM_pattern_2d_value(ds, Translator.PointerOf(gn), out v1, out v2);
			Logger.FunctionLeave(this, Pattern2DValueMethod, null, new object[] { gn, v1, v2 });
			}

		public bool EnquireWindingAngle(object dn, out double value)
			{
			Logger.FunctionEnter(this, EnquireWindingAngleMethod, new object[] { dn });
			// The Logical result becomes a bool through Cast, and value is filled by the native
			// side whatever the result.
			bool result = Cast(dcm_dll.DCM_enquire_winding_angle(ds, Translator.PointerOf(dn), out value));
			Logger.FunctionLeave(this, EnquireWindingAngleMethod, result, new object[] { dn, value });
			return result;
			}

		/// <summary>
		/// check_between_rigid is converted to Logical before the call, while the tolerances
		/// res_linear and size are passed through unchanged.
		/// </summary>
		public SatisfiedStatus ModelSatisfied(bool check_between_rigid, double res_linear, double size)
			{
			Logger.FunctionEnter(this, ModelSatisfiedMethod, new object[] { check_between_rigid, res_linear, size });
			SatisfiedStatus status = dcm_dll.DCM_model_satisfied(ds, Cast(check_between_rigid), res_linear, size);
			Logger.FunctionLeave(this, ModelSatisfiedMethod, status, new object[] { check_between_rigid, res_linear, size });
			return status;
			}

		/// <summary>
		/// Per-node counterparts of ModelSatisfied: each checks one node of its kind against the
		/// same res_linear and size arguments, without the rigid-body flag.
		/// </summary>
		public SatisfiedStatus DSatisfied(object dn, double res_linear, double size)
			{
			Logger.FunctionEnter(this, DSatisfiedMethod, new object[] { dn, res_linear, size });
			SatisfiedStatus status = dcm_dll.DCM_d_satisfied(ds, Translator.PointerOf(dn), res_linear, size);
			Logger.FunctionLeave(this, DSatisfiedMethod, status, new object[] { dn, res_linear, size });
			return status;
			}

		public SatisfiedStatus RSatisfied(object rn, double res_linear, double size)
			{
			Logger.FunctionEnter(this, RSatisfiedMethod, new object[] { rn, res_linear, size });
			SatisfiedStatus status = dcm_dll.DCM_r_satisfied(ds, Translator.PointerOf(rn), res_linear, size);
			Logger.FunctionLeave(this, RSatisfiedMethod, status, new object[] { rn, res_linear, size });
			return status;
			}

		public SatisfiedStatus ESatisfied(object en, double res_linear, double size)
			{
			Logger.FunctionEnter(this, ESatisfiedMethod, new object[] { en, res_linear, size });
			SatisfiedStatus status = dcm_dll.DCM_e_satisfied(ds, Translator.PointerOf(en), res_linear, size);
			Logger.FunctionLeave(this, ESatisfiedMethod, status, new object[] { en, res_linear, size });
			return status;
			}

		/// <summary>
		/// The status is returned, and the degree itself comes back through dos.
		/// </summary>
		public DosStatus DegreeOfSingularity(out int dos)
			{
			Logger.FunctionEnter(this, DegreeOfSingularityMethod, new object[0]);
			DosStatus status = dcm_dll.DCM_degree_of_singularity(ds, out dos);
			Logger.FunctionLeave(this, DegreeOfSingularityMethod, status, new object[] { dos });
			return status;
			}

		/// <summary>
		/// Count-only query: it passes num 0 and null for both buffers, so the native call only
		/// writes the number of singular nodes into nd. The R and E forms below follow the same
		/// scheme.
		/// </summary>
		public DosStatus ListSingularDNodes(out int nd)
			{
			Logger.FunctionEnter(this, ListSingularDNodesMethod, new object[0]);
			DosStatus status = dcm_dll.DCM_list_singular_d_nodes(out nd, 0, ds, null, null);
			Logger.FunctionLeave(this, ListSingularDNodesMethod, status, new object[] { nd });
			return status;
			}

		public DosStatus ListSingularRNodes(out int nr)
			{
			Logger.FunctionEnter(this, ListSingularRNodesMethod, new object[0]);
			DosStatus status = dcm_dll.DCM_list_singular_r_nodes(out nr, 0, ds, null, null);
			Logger.FunctionLeave(this, ListSingularRNodesMethod, status, new object[] { nr });
			return status;
			}

		public DosStatus ListSingularENodes(out int ne)
			{
			Logger.FunctionEnter(this, ListSingularENodesMethod, new object[0]);
			DosStatus status = dcm_dll.DCM_list_singular_e_nodes(out ne, 0, ds, null, null);
			Logger.FunctionLeave(this, ListSingularENodesMethod, status, new object[] { ne });
			return status;
			}

		/// <summary>
		/// Two-pass listing. The first call, with num 0 and null buffers, only learns the count. An
		/// array of that size is then allocated, and a second call fills it. For example, a count
		/// of 4 yields a 4-element IntPtr array, a second call with num 4, and 4 application
		/// objects after conversion.
		/// </summary>
		public DosStatus ListSingularDNodes(out object[] app)
			{
			Logger.FunctionEnter(this, ListSingularDNodesMethod2, new object[0]);
			int count;
			DosStatus status = dcm_dll.DCM_list_singular_d_nodes(out count, 0, ds, null, null);
			// When no node is singular the second native call is skipped, and an empty array is
			// returned with the status from the count-only query.
			if (count != 0)
				{
				IntPtr[] nodes = new IntPtr[count];
				int listed;
				// This call's status replaces the first one. The count it writes into listed is
				// not used afterwards. Passing null for dos_buf means the per-node degrees are not
				// collected.
				status = dcm_dll.DCM_list_singular_d_nodes(out listed, count, ds, nodes, null);
				// Each native pointer is mapped back to the application object it was created for.
				app = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
				}
			else
				app = new object[0];
			// The node array itself is logged as the after-call arguments, so the log lists the
			// singular nodes.
			Logger.FunctionLeave(this, ListSingularDNodesMethod2, status, app);
			return status;
			}

		/// <summary>
		/// Same two-pass scheme as the D-node overload, using the R-node import.
		/// </summary>
		public DosStatus ListSingularRNodes(out object[] app)
			{
			Logger.FunctionEnter(this, ListSingularRNodesMethod2, new object[0]);
			int count;
			DosStatus status = dcm_dll.DCM_list_singular_r_nodes(out count, 0, ds, null, null);
			if (count != 0)
				{
				IntPtr[] nodes = new IntPtr[count];
				int listed;
				status = dcm_dll.DCM_list_singular_r_nodes(out listed, count, ds, nodes, null);
				app = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
				}
			else
				app = new object[0];
			Logger.FunctionLeave(this, ListSingularRNodesMethod2, status, app);
			return status;
			}

		/// <summary>
		/// Same two-pass scheme as the D-node overload, using the E-node import.
		/// </summary>
		public DosStatus ListSingularENodes(out object[] app)
			{
			Logger.FunctionEnter(this, ListSingularENodesMethod2, new object[0]);
			int count;
			DosStatus status = dcm_dll.DCM_list_singular_e_nodes(out count, 0, ds, null, null);
			if (count != 0)
				{
				IntPtr[] nodes = new IntPtr[count];
				int listed;
				status = dcm_dll.DCM_list_singular_e_nodes(out listed, count, ds, nodes, null);
				app = Converters.ObjectArrayFromIntPtrs(ref nodes, Translator);
				}
			else
				app = new object[0];
			Logger.FunctionLeave(this, ListSingularENodesMethod2, status, app);
			return status;
			}

		/// <summary>
		/// Maps a managed bool onto the native Logical values for imports that take a flag.
		/// </summary>
		private Logical Cast(bool thebool)
			{
			return thebool ? Logical.True : Logical.False;
			}

		/// <summary>
		/// Any Logical value other than Logical.True, including unexpected ones, is read as false.
		/// </summary>
		private bool Cast(Logical trueorfalse)
			{
			return trueorfalse == Logical.True;
			}
#endregion Enquiry functions

#region Frustum
		/// <summary>
		/// Public access to the callback table. Both get and set are logged, and the actual work
		/// happens in InternalFrustum.
		/// </summary>
		public FrustumDelegates Frustum
			{
			get
				{
				Logger.FunctionEnter(this, GetFrustumMethod, new object[0]);
				FrustumDelegates frustum = InternalFrustum;
				Logger.FunctionLeave(this, GetFrustumMethod, frustum, new object[0]);
				return frustum;
				}
			set
				{
				Logger.FunctionEnter(this, SetFrustumMethod, new object[] { value });
				InternalFrustum = value;
				Logger.FunctionLeave(this, SetFrustumMethod, null, new object[] { value });
				}
			}

		/// <summary>
		/// The getter returns a FrustumDelegates built through its constructor from the stored
		/// field, not the field itself.
		/// </summary>
		private FrustumDelegates InternalFrustum
			{
			get
				{
				return new FrustumDelegates(fFrustumDelegates);
				}
			set
				{
				// The stored table is built from the supplied value. The native-facing table is
				// then created from it by reference, together with this instance.
				fFrustumDelegates = new FrustumDelegates(value);
				// Both tables are kept in fields rather than locals, so this instance still
				// references them after registration returns. The callbacks below read
				// fFrustumDelegates on every call.
				fInternalDelegates = new InternalFrustumDelegates(ref fFrustumDelegates, this);
				// Registration happens after both fields are assigned, so a successful call leaves
				// them describing exactly what the native side holds.
				if (dcm_dll.DCM_register_frustum_functions(ds, ref fInternalDelegates) == Logical.False)
					{
					// On failure both fields are reset to their default values rather than
					// restored to the previous table. The ArgumentException that follows carries
					// no message.
					fFrustumDelegates = default(FrustumDelegates);
					fInternalDelegates = default(InternalFrustumDelegates);
					throw new ArgumentException();
					}
				}
			}

		/// <summary>
		/// Callback entered from native code with a native node pointer. It maps the pointer to the
		/// application object, logs the call, and asks the user delegate for the geometry type. The
		/// enum result then goes straight back to the solver.
		/// </summary>
		internal GType g_identify_internal(IntPtr uid)
			{
			Logger.FrustumFunctionEnter(this, GIdentifyMethod);
			object node = Translator.ObjectOf(uid);
			Logger.FrustumFunctionCall(this, GIdentifyMethod, new object[] { node });
			GType type = fFrustumDelegates.GIdentify(node);
			Logger.FrustumFunctionLeave(this, GIdentifyMethod, type, new object[] { node });
			return type;
			}

		/// <summary>
		/// pt is the native-supplied 2-double buffer. The delegate returns its own array, and
		/// Array.Copy moves its first two elements into pt. The delegate must return a non-null
		/// array of at least two elements, or Array.Copy throws. For example, a returned {3.0, 4.0}
		/// leaves pt[0]=3.0 and pt[1]=4.0, and any extra elements are ignored.
		/// </summary>
		internal void point_point_internal([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[] pt, IntPtr uid)
			{
			Logger.FrustumFunctionEnter(this, PointPointMethod);
			double[] point;
			object node = Translator.ObjectOf(uid);
			Logger.FrustumFunctionCall(this, PointPointMethod, new object[] { node });
			fFrustumDelegates.PointPoint(out point, node);
			Array.Copy(point, pt, 2);
			// The leave log lists the returned point before the node, which is the parameter order
			// of the user delegate.
			Logger.FrustumFunctionLeave(this, PointPointMethod, null, new object[] { point, node });
			}

		/// <summary>
		/// Same copy-two-elements scheme as point_point_internal, applied to a point on the line.
		/// </summary>
		internal void line_point_internal([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[] pt, IntPtr uid)
			{
			Logger.FrustumFunctionEnter(this, LinePointMethod);
			double[] point;
			object node = Translator.ObjectOf(uid);
			Logger.FrustumFunctionCall(this, LinePointMethod, new object[] { node });
			fFrustumDelegates.LinePoint(out point, node);
			Array.Copy(point, pt, 2);
			Logger.FrustumFunctionLeave(this, LinePointMethod, null, new object[] { point, node });
			}

		/// <summary>
		/// Same copy-two-elements scheme, applied to the line's direction vector.
		/// </summary>
		internal void line_direction_internal([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[] dir, IntPtr uid)
			{
			Logger.FrustumFunctionEnter(this, LineDirectionMethod);
			double[] direction;
			object node = Translator.ObjectOf(uid);
			Logger.FrustumFunctionCall(this, LineDirectionMethod, new object[] { node });
			fFrustumDelegates.LineDirection(out direction, node);
			Array.Copy(direction, dir, 2);
			Logger.FrustumFunctionLeave(this, LineDirectionMethod, null, new object[] { direction, node });
			}

		/// <summary>
		/// Same copy-two-elements scheme, applied to the circle's centre.
		/// </summary>
		internal void circle_center_internal([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[] pt, IntPtr uid)
			{
			Logger.FrustumFunctionEnter(this, CircleCenterMethod);
			double[] centre;
			object node = Translator.ObjectOf(uid);
			Logger.FrustumFunctionCall(this, CircleCenterMethod, new object[] { node });
			fFrustumDelegates.CircleCenter(out centre, node);
			Array.Copy(centre, pt, 2);
			Logger.FrustumFunctionLeave(this, CircleCenterMethod, null, new object[] { centre, node });
			}

		/// <summary>
		/// The radius is a plain double, so the delegate's return value goes back to the solver
		/// without a buffer copy.
		/// </summary>
		internal double circle_radius_internal(IntPtr uid)
			{
			Logger.FrustumFunctionEnter(this, CircleRadiusMethod);
			object node = Translator.ObjectOf(uid);
			Logger.FrustumFunctionCall(this, CircleRadiusMethod, new object[] { node });
			double radius = fFrustumDelegates.CircleRadius(node);
			Logger.FrustumFunctionLeave(this, CircleRadiusMethod, radius, new object[] { node });
			return radius;
			}

		/// <summary>
		/// Same copy-two-elements scheme, applied to the ellipse's centre.
		/// </summary>
		internal void ellipse_center_internal([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[] pt, IntPtr uid)
			{
			Logger.FrustumFunctionEnter(this, EllipseCenterMethod);
			double[] centre;
			object node = Translator.ObjectOf(uid);
			Logger.FrustumFunctionCall(this, EllipseCenterMethod, new object[] { node });
			fFrustumDelegates.EllipseCenter(out centre, node);
			Array.Copy(centre, pt, 2);
			Logger.FrustumFunctionLeave(this, EllipseCenterMethod, null, new object[] { centre, node });
			}

		/// <summary>
		/// Same copy-two-elements scheme, applied to the ellipse's direction.
		/// </summary>
		internal void ellipse_direction_internal([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[] dir, IntPtr uid)
			{
			Logger.FrustumFunctionEnter(this, EllipseDirectionMethod);
			double[] direction;
			object node = Translator.ObjectOf(uid);
			Logger.FrustumFunctionCall(this, EllipseDirectionMethod, new object[] { node });
			fFrustumDelegates.EllipseDirection(out direction, node);
			Array.Copy(direction, dir, 2);
			Logger.FrustumFunctionLeave(this, EllipseDirectionMethod, null, new object[] { direction, node });
			}

		/// <summary>
		/// The major and minor radius callbacks each return the delegate's double unchanged.
		/// </summary>
		internal double ellipse_major_radius_internal(IntPtr uid)
			{
			Logger.FrustumFunctionEnter(this, EllipseMajorRadiusMethod);
			object node = Translator.ObjectOf(uid);
			Logger.FrustumFunctionCall(this, EllipseMajorRadiusMethod, new object[] { node });
			double radius = fFrustumDelegates.EllipseMajorRadius(node);
			Logger.FrustumFunctionLeave(this, EllipseMajorRadiusMethod, radius, new object[] { node });
			return radius;
			}

		internal double ellipse_minor_radius_internal(IntPtr uid)
			{
			Logger.FrustumFunctionEnter(this, EllipseMinorRadiusMethod);
			object node = Translator.ObjectOf(uid);
			Logger.FrustumFunctionCall(this, EllipseMinorRadiusMethod, new object[] { node });
			double radius = fFrustumDelegates.EllipseMinorRadius(node);
			Logger.FrustumFunctionLeave(this, EllipseMinorRadiusMethod, radius, new object[] { node });
			return radius;
			}

		/// <summary>
		/// Here the pointer parameter is named ag rather than uid, but it is translated with the
		/// same ObjectOf mapping.
		/// </summary>
		internal AllowZeroRadius circle_allow_zero_radius_internal(IntPtr ag)
			{
			Logger.FrustumFunctionEnter(this, CircleAllowZeroRadiusMethod);
			object node = Translator.ObjectOf(ag);
			Logger.FrustumFunctionCall(this, CircleAllowZeroRadiusMethod, new object[] { node });
			AllowZeroRadius allow = fFrustumDelegates.CircleAllowZeroRadius(node);
			Logger.FrustumFunctionLeave(this, CircleAllowZeroRadiusMethod, allow, new object[] { node });
			return allow;
			}

		internal AllowCircleInversion circle_allow_inversion_internal(IntPtr ag)
			{
			Logger.FrustumFunctionEnter(this, CircleAllowInversionMethod);
			object node = Translator.ObjectOf(ag);
			Logger.FrustumFunctionCall(this, CircleAllowInversionMethod, new object[] { node });
			AllowCircleInversion allow = fFrustumDelegates.CircleAllowInversion(node);
			Logger.FrustumFunctionLeave(this, CircleAllowInversionMethod, allow, new object[] { node });
			return allow;
			}

		/// <summary>
		/// The bias is returned, and weight is forwarded straight from the delegate's out parameter
		/// to the native caller. The v_ variant below does the same for variable nodes.
		/// </summary>
		internal TransformBias g_transform_bias_internal(IntPtr ag, out double weight)
			{
			Logger.FrustumFunctionEnter(this, GTransformBiasMethod);
			object node = Translator.ObjectOf(ag);
			Logger.FrustumFunctionCall(this, GTransformBiasMethod, new object[] { node });
			TransformBias bias = fFrustumDelegates.GTransformBias(node, out weight);
			Logger.FrustumFunctionLeave(this, GTransformBiasMethod, bias, new object[] { node, weight });
			return bias;
			}

		internal TransformBias v_transform_bias_internal(IntPtr ag, out double weight)
			{
			Logger.FrustumFunctionEnter(this, VTransformBiasMethod);
			object node = Translator.ObjectOf(ag);
			Logger.FrustumFunctionCall(this, VTransformBiasMethod, new object[] { node });
			TransformBias bias = fFrustumDelegates.VTransformBias(node, out weight);
			Logger.FrustumFunctionLeave(this, VTransformBiasMethod, bias, new object[] { node, weight });
			return bias;
			}

		/// <summary>
		/// Translation runs both ways here. The incoming pointer becomes an application object, and
		/// the centre object the delegate returns is turned back into a native pointer with
		/// PointerOf before it is handed to the solver.
		/// </summary>
		internal ScalingCentreReturn scaling_centre_internal(IntPtr ag, out IntPtr gn)
			{
			Logger.FrustumFunctionEnter(this, ScalingCentreMethod);
			object centre;
			object node = Translator.ObjectOf(ag);
			Logger.FrustumFunctionCall(this, ScalingCentreMethod, new object[] { node });
			ScalingCentreReturn result = fFrustumDelegates.ScalingCentre(node, out centre);
			gn = Translator.PointerOf(centre);
			Logger.FrustumFunctionLeave(this, ScalingCentreMethod, result, new object[] { node, centre });
			return result;
			}

		/// <summary>
		/// The buffer follows the node pointer here, unlike the point callbacks above. Only an
		/// Available result copies two elements into dir. Any other result leaves dir as the native
		/// side supplied it, so the delegate's array is not read.
		/// </summary>
		internal ScalingDirectionReturn scaling_direction_internal(IntPtr ag, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[] dir)
			{
			Logger.FrustumFunctionEnter(this, ScalingDirectionMethod);
			double[] direction;
			object node = Translator.ObjectOf(ag);
			Logger.FrustumFunctionCall(this, ScalingDirectionMethod, new object[] { node });
			ScalingDirectionReturn result = fFrustumDelegates.ScalingDirection(node, out direction);
			if (result == ScalingDirectionReturn.Available)
				Array.Copy(direction, dir, 2);
			Logger.FrustumFunctionLeave(this, ScalingDirectionMethod, result, new object[] { node, direction });
			return result;
			}

		/// <summary>
		/// The nine matrix elements are copied for every result except Identity. When the delegate
		/// reports Identity its array is ignored and mat is left untouched.
		/// </summary>
		internal RelativeTransformTransformReturn relative_transform_transform_internal([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 9)]double[] mat, IntPtr ag)
			{
			Logger.FrustumFunctionEnter(this, RelativeTransformTransformMethod);
			double[] transform;
			object node = Translator.ObjectOf(ag);
			Logger.FrustumFunctionCall(this, RelativeTransformTransformMethod, new object[] { node });
			RelativeTransformTransformReturn result = fFrustumDelegates.RelativeTransformTransform(out transform, node);
			if (result != RelativeTransformTransformReturn.Identity)
				Array.Copy(transform, mat, 9);
			Logger.FrustumFunctionLeave(this, RelativeTransformTransformMethod, result, new object[] { transform, node });
			return result;
			}

		/// <summary>
		/// Two native pointers, the copy and its parent, are translated before the delegate runs.
		/// The nine-element result is copied on every call, so the delegate must always supply a
		/// matrix of at least nine elements.
		/// </summary>
		internal void copy_transform_internal(IntPtr copy_g, IntPtr parent_g, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 9)]double[] mat)
			{
			Logger.FrustumFunctionEnter(this, CopyTransformMethod);
			double[] transform;
			object copyNode = Translator.ObjectOf(copy_g);
			object parentNode = Translator.ObjectOf(parent_g);
			Logger.FrustumFunctionCall(this, CopyTransformMethod, new object[] { copyNode, parentNode });
			fFrustumDelegates.CopyTransform(copyNode, parentNode, out transform);
			Array.Copy(transform, mat, 9);
			Logger.FrustumFunctionLeave(this, CopyTransformMethod, null, new object[] { copyNode, parentNode, transform });
			}

		/// <summary>
		/// The start value flows straight from the delegate's out parameter to the native caller,
		/// with no buffer copy. The result tells the solver how to treat it.
		/// </summary>
		internal PatternStartValueReturn pattern_start_value_internal(out double value, IntPtr ag)
			{
			Logger.FrustumFunctionEnter(this, PatternStartValueMethod);
			object node = Translator.ObjectOf(ag);
			Logger.FrustumFunctionCall(this, PatternStartValueMethod, new object[] { node });
			PatternStartValueReturn result = fFrustumDelegates.PatternStartValue(out value, node);
			Logger.FrustumFunctionLeave(this, PatternStartValueMethod, result, new object[] { value, node });
			return result;
			}

		/// <summary>
		/// Two-value form of the pattern start callback; both values are forwarded through out
		/// parameters.
		/// </summary>
		internal PatternStartValueReturn pattern_2d_start_value_internal(out double value1, out double value2, IntPtr ag)
			{
			Logger.FrustumFunctionEnter(this, Pattern2DStartValueMethod);
			object node = Translator.ObjectOf(ag);
			Logger.FrustumFunctionCall(this, Pattern2DStartValueMethod, new object[] { node });
			PatternStartValueReturn result = fFrustumDelegates.Pattern2DStartValue(out value1, out value2, node);
			Logger.FrustumFunctionLeave(this, Pattern2DStartValueMethod, result, new object[] { value1, value2, node });
			return result;
			}

		/// <summary>
		/// The dimension callbacks translate the pointer and return the delegate's result to the
		/// solver unchanged.
		/// </summary>
		internal DType dimension_type_internal(IntPtr uid)
			{
			Logger.FrustumFunctionEnter(this, DimensionTypeMethod);
			object node = Translator.ObjectOf(uid);
			Logger.FrustumFunctionCall(this, DimensionTypeMethod, new object[] { node });
			DType type = fFrustumDelegates.DimensionType(node);
			Logger.FrustumFunctionLeave(this, DimensionTypeMethod, type, new object[] { node });
			return type;
			}

		internal double dimension_value_internal(IntPtr uid)
			{
			Logger.FrustumFunctionEnter(this, DimensionValueMethod);
			object node = Translator.ObjectOf(uid);
			Logger.FrustumFunctionCall(this, DimensionValueMethod, new object[] { node });
			double value = fFrustumDelegates.DimensionValue(node);
			Logger.FrustumFunctionLeave(this, DimensionValueMethod, value, new object[] { node });
			return value;
			}
#endregion Frustum

#region Declare Internal DLL library functions
		/// <summary>
		/// Platform-invoke declarations for dcm.dll. Each import after DCM_new takes the solver
		/// handle ds. Native booleans use Logical, fixed-size output arrays are sized by SizeConst,
		/// and variable-length arrays take their size from another parameter through
		/// SizeParamIndex.
		/// </summary>
		private class dcm_dll
			{
			/// <summary>
			/// Returns the native handle that the wrappers pass as ds.
			/// </summary>
			[DllImport("dcm.dll")]
			public static extern IntPtr DCM_new();

			[DllImport("dcm.dll")]
			public static extern ConstructResult DCM_construct(IntPtr ds);

			/// <summary>
			/// The name is marshaled as a null-terminated ANSI string.
			/// </summary>
			[DllImport("dcm.dll")]
			public static extern IntPtr DCM_construct_named
				(IntPtr ds, [In, MarshalAs(UnmanagedType.LPStr)]string name);

			[DllImport("dcm.dll")]
			public static extern IntPtr DCM_destruct(IntPtr ds);

			[DllImport("dcm.dll")]
			public static extern IntPtr DCM_morph(IntPtr ds, IntPtr dst);

			[DllImport("dcm.dll")]
			public static extern IntPtr DCM_set(IntPtr ds, IntPtr dst);

			/// <summary>
			/// The UpdateFunction delegate is marshaled as a native function pointer, and d is
			/// passed through as an opaque pointer.
			/// </summary>
			[DllImport("dcm.dll")]
			public static extern Logical DCM_verbose_update_function(IntPtr ds, [In, MarshalAs(UnmanagedType.FunctionPtr)]UpdateFunction f, IntPtr d);

			/// <summary>
			/// m is marshaled as exactly nine doubles, which is why the wrapper allocates a
			/// 9-element array before calling.
			/// </summary>
			[DllImport("dcm.dll")]
			public static extern TransformStatus DCM_enquire_transform_from_initial
				(IntPtr ds, IntPtr gn,
				[Out, MarshalAs(
				UnmanagedType.LPArray, SizeConst = 9)]double[] m, out double t1, out double
				t2, out double s1, out double s2);

			[DllImport("dcm.dll")]
			public static extern double DCM_value(IntPtr ds, IntPtr vn);

			[DllImport("dcm.dll")]
			public static extern void DCM_help_point
				(IntPtr ds, IntPtr gn, IntPtr dn,
				[Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[] h);

			[DllImport("dcm.dll")]
			public static extern double DCM_help_parameter(IntPtr ds, IntPtr gn, IntPtr dn);

			[DllImport("dcm.dll")]
			public static extern Logical DCM_help_parameters
				(IntPtr ds, IntPtr dn,
				[Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[] t);

			[DllImport("dcm.dll")]
			public static extern void DCM_equal_distance_help_point
				(IntPtr ds, IntPtr gn_this, IntPtr gn_other, IntPtr dn,
				[Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]double[] h);

			[DllImport("dcm.dll")]
			public static extern Logical DCM_equal_distance_help_parameter
				(IntPtr ds, IntPtr gn_this, IntPtr gn_other, IntPtr dn, out double t);

			[DllImport("dcm.dll")]
			public static extern ConstraintBalanceResult DCM_constraint_balance
				(IntPtr ds, out int d_of_f, out int constraints, out int rigid_body);

			[DllImport("dcm.dll")]
			public static extern EvaluationType DCM_last_evaluation_type(IntPtr ds);

			[DllImport("dcm.dll")]
			public static extern EvaluationType DCM_last_evaluation_type_g(IntPtr ds, IntPtr gn);

			[DllImport("dcm.dll")]
			public static extern EvaluationType DCM_last_evaluation_type_d(IntPtr ds, IntPtr dn);

			[DllImport("dcm.dll")]
			public static extern EvaluationType DCM_last_evaluation_type_r(IntPtr ds, IntPtr rn);

			[DllImport("dcm.dll")]
			public static extern EvaluationType DCM_last_evaluation_type_v(IntPtr ds, IntPtr vn);

			[DllImport("dcm.dll")]
			public static extern EvaluationType DCM_last_evaluation_type_e(IntPtr ds, IntPtr en);

			[DllImport("dcm.dll")]
			public static extern EvaluationType DCM_last_evaluation_type_p(IntPtr ds, IntPtr pn);

			/// <summary>
			/// gnodes is a plain IntPtr in this form, so IntPtr.Zero can be passed together with
			/// num_gnodes 0.
			/// </summary>
			[DllImport("dcm.dll")]
			public static extern EvaluationType DCM_next_re_evaluate_type_mode1
				(IntPtr ds, int num_gnodes, IntPtr gnodes, SolvingMode solving_mode);

			/// <summary>
			/// SizeParamIndex=1 points at num_gnodes, so the marshaler sends that many entries of
			/// gnodes.
			/// </summary>
			[DllImport("dcm.dll")]
			public static extern EvaluationType DCM_next_re_evaluate_type_mode2
				(IntPtr ds, int num_gnodes, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)]IntPtr[] gnodes, SolvingMode solving_mode);

			[DllImport("dcm.dll")]
			public static extern EvaluatedOutcome DCM_is_evaluated(IntPtr ds);

			[DllImport("dcm.dll")]
			public static extern MeasuredStatus DCM_measured_value(IntPtr ds, IntPtr dn, out double value);

			[DllImport("dcm.dll")]
			public static extern double DCM_query_offset_distance(IntPtr ds, IntPtr gn, out OffsetSide os);

			[DllImport("dcm.dll")]
			public static extern TransformStatus DCM_query_copy_transform
				(IntPtr ds, IntPtr gn,
				[Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 9)]double[] m);

			[DllImport("dcm.dll")]
			public static extern double DCM_pattern_value(IntPtr ds, IntPtr gn);

			[DllImport("dcm.dll")]
			public static extern void DCM_pattern_2d_value(IntPtr ds, IntPtr gn, out double v1, out double v2);

			[DllImport("dcm.dll")]
			public static extern Logical DCM_enquire_winding_angle(IntPtr ds, IntPtr dn, out double value);

			[DllImport("dcm.dll")]
			public static extern SatisfiedStatus DCM_model_satisfied
				(IntPtr ds, Logical check_between_rigid, double res_linear, double size);

			[DllImport("dcm.dll")]
			public static extern SatisfiedStatus DCM_d_satisfied
				(IntPtr ds, IntPtr dn, double res_linear, double size);

			[DllImport("dcm.dll")]
			public static extern SatisfiedStatus DCM_r_satisfied
				(IntPtr ds, IntPtr rn, double res_linear, double size);

			[DllImport("dcm.dll")]
			public static extern SatisfiedStatus DCM_e_satisfied
				(IntPtr ds, IntPtr en, double res_linear, double size);

			[DllImport("dcm.dll")]
			public static extern DosStatus DCM_degree_of_singularity(IntPtr ds, out int dos);

			/// <summary>
			/// count comes first, num second and ds third. SizeParamIndex=1 points at num, so both
			/// buffers are sized by num. Passing num 0 with null buffers is the count-only form the
			/// wrappers use.
			/// </summary>
			[DllImport("dcm.dll")]
			public static extern DosStatus DCM_list_singular_d_nodes
				(out int count, int num, IntPtr ds,
				[Out, MarshalAs(
				UnmanagedType.LPArray, SizeParamIndex = 1)]IntPtr[] dn_buf, [Out, MarshalAs(
				UnmanagedType.LPArray, SizeParamIndex=1)]int[] dos_buf);

			[DllImport("dcm.dll")]
			public static extern DosStatus DCM_list_singular_r_nodes
				(out int count, int num, IntPtr ds,
				[Out, MarshalAs(
				UnmanagedType.LPArray, SizeParamIndex = 1)]IntPtr[] rn_buf, [Out, MarshalAs(
				UnmanagedType.LPArray, SizeParamIndex=1)]int[] dos_buf);

			[DllImport("dcm.dll")]
			public static extern DosStatus DCM_list_singular_e_nodes
				(out int count, int num, IntPtr ds,
				[Out, MarshalAs(
				UnmanagedType.LPArray, SizeParamIndex = 1)]IntPtr[] en_buf, [Out, MarshalAs(
				UnmanagedType.LPArray, SizeParamIndex=1)]int[] dos_buf);

			/// <summary>
			/// Accepts any Delegate as a function pointer, together with an ANSI string, a 4-byte
			/// integer, an opaque pointer and a function-id map.
			/// </summary>
			[DllImport("dcm.dll")]
			public static extern void DCM_register_callback(IntPtr ds,
				[In, MarshalAs(UnmanagedType.FunctionPtr)]Delegate d,
				[In, MarshalAs(UnmanagedType.LPStr)]string e,
				[In, MarshalAs(UnmanagedType.I4)]int method, IntPtr h, ProductFunctionIds.FunctionIdsMap f_map);

			/// <summary>
			/// The callback table is passed by reference, so the native side receives the address
			/// of the struct held in the fInternalDelegates field.
			/// </summary>
			[DllImport("dcm.dll")]
			public static extern Logical DCM_register_frustum_functions(IntPtr ds, ref InternalFrustumDelegates dfunc);

			/// <summary>
			/// Installs the two native logging callbacks for function entry and leave.
			/// </summary>
			[DllImport("dcm.dll")]
			public static extern void DCM_set_log(IntPtr ds, FunctionLogEnterCallback enter, FunctionLogLeaveCallback leave);
			} // dcm_dll
#endregion Declare Internal DLL library functions
    }

}
