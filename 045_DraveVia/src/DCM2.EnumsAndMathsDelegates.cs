/*
 * Declares the interop and callback vocabulary of DCM2: Cdecl function-pointer delegates for a
 * licence message and for LAPACK's dgels, dgesdd and dgesv; a sequential struct that a version
 * query fills in place; the enums used as options, statuses and outcomes; and two families of
 * callback delegates. The internal family passes handles as IntPtr and fixes array lengths with
 * SizeConst. The public family uses object handles and managed arrays in the same positions, and
 * is often named after an internal delegate with a matching return type. Many enums are passed as
 * plain integers, so each member's numeric value, and the aliases that share a value, matter as
 * much as its name.
 */
using System;
using System.Runtime.InteropServices;

namespace DraveVia
{
  public partial class DCM2: IDisposable, ILoggableProduct
  {
    /// <summary>
    /// Cdecl fixes the calling convention; the int is marshalled as a 4-byte integer and the
    /// message as a null-terminated ANSI string. Being private, only DCM2 itself can create or
    /// invoke this type.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void LicenseMessageDelegate(
      [MarshalAs(UnmanagedType.I4)] int license_ok,
      [MarshalAs(UnmanagedType.LPStr)] string message);
    /// <summary>
    /// Signature follows LAPACK's dgels, a least-squares solve, with every scalar passed by pointer
    /// in Fortran style. Callers need an unsafe context and must keep every buffer pinned (for
    /// example with fixed) for the whole call, because the routine overwrites A and b in place and
    /// reports through info.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void dgelsDelegate(
      [MarshalAs(UnmanagedType.LPStr)] string trans, int* m, int* n, int* nrhs,
      double* A, int* lda, double* b, int* ldb,
      double* work_size, int* lwork, int* info);
    /// <summary>
    /// Follows LAPACK's dgesdd (singular value decomposition): s receives the singular values, U
    /// and Vt the singular vectors, and iwork is integer scratch that LAPACK requires to hold
    /// 8*min(m,n) entries. As with the other LAPACK delegates, matrices are column-major and the
    /// leading-dimension arguments give the stride between columns.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void dgesddDelegate(
      [MarshalAs(UnmanagedType.LPStr)] string jobz, int* m, int* n,
      double* A, int* lda, double* s, double* U, int* ldu,
      double* Vt, int* ldvt, double* work_size, int* lwork,
      int* iwork, int* info);
    /// <summary>
    /// Follows LAPACK's dgesv: A is replaced by its LU factors, ipiv receives n pivot indices, b is
    /// replaced by the solution, and a positive info means a zero pivot, so no solution was
    /// produced.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void dgesvDelegate(int* n, int* nrhs,
      double* A, int* lda, int* ipiv, double* b, int* ldb, int* info);
    /// <summary>
    /// Sequential layout makes the fields map, in declaration order, onto the native struct that
    /// MathsGetVersionDelegate fills. The four IntPtr fields stay raw pointers; the marshaller
    /// neither reads nor frees what they point to.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LAPACKVersionInfo
    {
      /// <summary>
      /// Reordering or retyping any field here shifts every later offset and breaks the native
      /// layout.
      /// </summary>
      public int major_version, minor_version, build_number;
      public IntPtr product_status, product, build, processor;
    }
    /// <summary>
    /// Taken by ref so the native routine writes the version numbers and pointers into the caller's
    /// struct.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void MathsGetVersionDelegate(ref LAPACKVersionInfo v);
    /// <summary>
    /// Members get implicit values from 0 in declaration order, e.g. CacheFrustumOff 0,
    /// CacheFrustumOn 1, AnalyseUnsolvedOff 2, so inserting a member shifts every later value. Most
    /// settings come as two adjacent members, but not always Off then On, and some have three or
    /// four choices. The numeric distance between a setting's members therefore cannot be used to
    /// flip it.
    /// </summary>
    public enum Option{
      CacheFrustumOff, CacheFrustumOn,
      AnalyseUnsolvedOff, AnalyseUnsolvedOn,
      AnalyseOverdefinedOff, AnalyseOverdefinedOn,
      SolveNonAlgebraicOff, SolveNonAlgebraicOn,
      /// <summary>
      /// Reversed order: AbortOn comes first, so it has the lower value.
      /// </summary>
      AbortOn, AbortOff,
      AllowZeroRadiusOff, AllowZeroRadiusOn,
      Status400, Status410, Status420, StatusCurrent,
      EvalResolveNotConsistentOff, EvalResolveNotConsistentOn,
      DragResolveNotConsistentOff, DragResolveNotConsistentOn,
      AutoconHelpPointsOff, AutoconHelpPointsOn,
      AutoconMinConstraints, AutoconMaxConstraints,
      AutoconV49Off, AutoconV49On,
      MinimizeHelpParameterChangeOff, MinimizeHelpParameterChangeOn,
      AllowCircleInversionOff, AllowCircleInversionOffStrict,
      AllowCircleInversionOn,
      /// <summary>
      /// Also On before Off, like ChiralityStrict and InferRigidEquations below.
      /// </summary>
      IncrementalHelpPointUpdateOn, IncrementalHelpPointUpdateOff,
      ChiralityStrictOn, ChiralityStrictOff,
      DragConsistentBehaviourOff, DragConsistentBehaviourOn,
      SolveAllOverRigidOff, SolveAllOverRigidOn,
      ChainSolvingOff, ChainSolvingOn,
      ManageChangingSoftReferencesOff, ManageChangingSoftReferencesOn,
      UseWorstPartialStatusOff, UseWorstPartialStatusOn,
      ScalingCentreOrigin, ScalingCentreEnquire,
      UseOpenMPOff, UseOpenMPOn,
      AutodimAnglesOne, AutodimAnglesBoth,
      AutodimV56Off, AutodimV56On,
      IdentifySingularUnderdefinedOff, IdentifySingularUnderdefinedOn,
      LargeChangeSolvingOff, LargeChangeSolvingOn,
      ModelSatisfiedCheckHelpPointsOff, ModelSatisfiedCheckHelpPointsOn,
      PreResolveLevel1, PreResolveLevel2, PreResolveLevel3,
      NormalTranslation, NormalRotation,
      DeduceConstraintsLevel1, DeduceConstraintsLevel2,
      InferRigidEquationsOn, InferRigidEquationsOff,
      VerAutoconEquivClass66, VerAutoconEquivClass67, VerAutoconEquivClassCurrent,
      OptionConstraintSymStrict
    }
    /// <summary>
    /// Solved 0, SolvedExactly 1, Failed 2, Aborted 3. MAndEOutcomeSatisfied aliases Solved (0) and
    /// MAndEOutcomeRedundancyFound is 4, so the two 0-valued names compare equal, cannot both
    /// appear as case labels in one switch, and ToString on 0 may return either name.
    /// </summary>
    public enum MAndEOutcome{Solved, SolvedExactly, Failed, Aborted, MAndEOutcomeSatisfied = Solved, MAndEOutcomeRedundancyFound = 4}
    public enum FOutcome{OK, Error, NotImplemented, NotRegistered}
    public enum DiscontinuitySide{Lower, Upper}
    public enum NodeType{G, D, R, E, V, P}
    /// <summary>
    /// Unknown is 0 and the implicit values run up to UnderDefined at 11. dcmNodeStatusOverDefined
    /// aliases OverDefined (3), and dcmNodeStatusTemporarySuccess is pinned at 12, the next free
    /// value; a member added after UnderDefined would take 12 and alias it.
    /// </summary>
    public enum GNodeStatus
    {
      Unknown=0,
      Fixed,
      Frozen,
      OverDefined,
      NonAlgebraic,
      NotConsistent,
      NotConsistentDimensions,
      NotConsistentOther,
      NotConsistentUnknown,
      NotChanged,
      WellDefined,
      UnderDefined,
      dcmNodeStatusOverDefined = OverDefined,
      dcmNodeStatusTemporarySuccess = 12
    }
    /// <summary>
    /// Shares several names with GNodeStatus, but an integer cast keeps the same name only for 0
    /// and for 3 through 8. NotChanged is 9 in GNodeStatus but 10 here, where 9 is NotSolved.
    /// </summary>
    public enum DNodeStatus {
      Unknown=0,
      BetweenFixed,
      BetweenSetMembers,
      OverDefined,
      NonAlgebraic,
      NotConsistent,
      NotConsistentDimensions,
      NotConsistentOther,
      NotConsistentUnknown,
      NotSolved,
      NotChanged,
      Solved
    }
    public enum DOFInfoType{
      NoInfo,
      RotCentre,
      TransDirection,
      TransInstDirection,
      TransAround,
      TransFreeDirection,
      RotFreeCentre,
      FreePosition
    }
    /// <summary>
    /// Three distinct values, 0 to 2, with NotEvaluated first, so a defaulted variable reads as
    /// NotEvaluated.
    /// </summary>
    public enum DOFResultStatus{NotEvaluated, Unknown, Success}
    public enum DraggingOption{Possible, Specific}
    /// <summary>
    /// DraggingResultNotAllowed aliases Failed (1), so the two results cannot be told apart after
    /// the fact.
    /// </summary>
    public enum DraggingResult{Succeeded, Failed, DraggingResultNotAllowed = Failed}
    public enum DraggingTransformation{
      General,
      Translation,
      Radius,
      MajorRadius,
      MinorRadius,
      OffsetDistance,
      ScaleFactor
    }
    /// <summary>
    /// The implicit values run from Distance 0 to EqualCurvatureDerivative 36, and
    /// dcmClassForcedPerp is set to 37, the next value. A member inserted anywhere without an
    /// explicit value would either shift the later values or collide with 37.
    /// </summary>
    public enum DType
    {
      Distance, Angle, Concentric, Radius, Parallel, Perpendicular, Coincident,
      Tangent, Identical, Symmetric, MajorRadius, MinorRadius, EqualRadius,
      EqualDistance, Midpoint, Dependence, Patterned, EqualParameter, Normal,
      EqualDirection, EqualCurvature, EqualFirstDerivative, EqualSecondDerivative,
      Offset, SimpleDependence, CurveLength, Patterned2D, PatternValue,
      Pattern2DValue1, Pattern2DValue2, EqualRelativeTransform, ArcLength,
      LockWhole, LockCentre, LockDirection, ConicRho, EqualCurvatureDerivative,
      dcmClassForcedPerp = 37
    };
    public enum DRigidity{NonRigid, Rigid}
    /// <summary>
    /// dcmNotDirected aliases NotDirected (0) and dcmHorizontalVertical aliases FixedDirection (1);
    /// DDimensionToGNode is 5.
    /// </summary>
    public enum DirectedType{
      NotDirected, FixedDirection, PerpendicularToLine, ParallelToLine,
      // A direction given by the rigid body or the dimension of the node handed back.
      RigidBodyToGNode, DDimensionToGNode,
      dcmNotDirected = NotDirected,
      dcmHorizontalVertical = FixedDirection
    };
    public enum GType{
      Point, Line, Circle, Ellipse, Parametric,
      Spline, Conic, ScalableSet, UniScalableSet, BiScalableSet, Set
    }
    public enum HalfSpace{NotSpecified, Left, Right}
    public enum EDAlignment{Equal, Opposite, Current}
    public enum EType{
      LinearEquation,NonLinearEquation,Inequality,
      RigidLinearEquation,RigidLinearInequality
    }
    public enum EvaluatedOutcome{Fully, Partially, None}
    public enum EvaluationType{
      FullEval, PartiallyIncrementalEval, FullyIncrementalEval,
      EvalAborted, NotEval
    }
    public enum ParaExt{None, Extended}
    public enum ParaExtEnd{Min, Max}
    public enum ParaExtEndType{Fixed, Variable}
    public enum ParaExtStartType{End, Fixed, Variable}
    public enum ParaExtType{Custom, Linear, BSPolynomial}
    public enum PNDisconSide{ Upper, Lower, Default }
    /// <summary>
    /// The explicit 2 and 3 equal what the implicit sequence would give, so the four names have
    /// distinct values.
    /// </summary>
    public enum EllipseParameter{Parameter, Vector, ellipseMajorRadius = 2, ellipseMinorRadius = 3}
    public enum EqualDistanceParameter{Parameter, Vector}
    public enum MeasuredStatus{UnsupportedType, CannotMeasure, Measured}
    public enum DiamondType {Default, Lines, Points}
    /// <summary>
    /// Each member is a single bit, from 1 up to 1 &lt;&lt; 21, so statuses combine with |. For
    /// example RadiusUnderdefined | PositionUnderdefined is 17. There is no zero member; an empty
    /// set is plain 0 and ToString prints it as "0".
    /// </summary>
    [Flags]
    public enum UnderdefinedGStatus{
      RadiusUnderdefined = 1,
      MajorRadiusUnderdefined = 2,
      MinorRadiusUnderdefined = 4,
      AngleUnderdefined = 8,
      PositionUnderdefined = 16,
      Angle2Underdefined = 32,
      ScaleUnderdefined = 64,
      SingularUnderdefined = 128,
      SingularUnderdefinedIndirect = 256,
      PatternValueUnderdefined = 512,
      PatternValue2Underdefined = 1024,
      OffsetDistanceUnderdefined = 2048,
      RhoUnderdefined = 4096,
      GSupportsUnderdefined = 8192,
      VSupportsUnderdefined = 16384,
      GSupportsRigidAngleUnderdefined = 32768,
      GSupportsRigidPositionUnderdefined = 65536,
      GSupportsScalableScaleUnderdefined = 131072,
      GSupportsScalableAngleUnderdefined = 262144,
      GSupportsScalablePositionUnderdefined = 524288,
      Scale2Underdefined = 1048576,
      GSupportsScalableScale2Underdefined = 2097152
    }
    public enum PatternStartValueReturn{Default, Specified}
    public enum RelativeTransformTransformReturn{Specified, Identity}
    public enum ScalingCentreReturn {Origin, Default, Specified}
    /// <summary>
    /// Available aliases Specified, so this enum has only the value 0.
    /// </summary>
    public enum ScalingDirectionReturn{Specified, Available = Specified}
    /// <summary>
    /// OKChange 0 and OKNoChange 1 are the success values; InvalidKey, InvalidValue and Error are 2
    /// to 4.
    /// </summary>
    public enum SetOptionReturn{OKChange,OKNoChange,InvalidKey,InvalidValue,Error}
    /// <summary>
    /// Implicit values 0 to 4 end at LocalisedSolve, and the explicit 5 and 6 continue that
    /// sequence without aliasing.
    /// </summary>
    public enum SolvingMode
    {
      MinimumMoveSolve, StandardSolve, RelaxationSolve,
      WeightedStandardSolve, LocalisedSolve,
      SolvingModeNewton = 5,
      SolvingModeRobust = 6
    }
    public enum TaskOutcome {OK, Invalid, Aborted}
    /// <summary>
    /// Each member is one bit, from 1 to 256, so several can be set at once. For example
    /// NonUnitScale | CircleInverted is 40. A value of 0 has no name.
    /// </summary>
    [Flags]
    public enum TransformStatus{
      NonIdentityTransformMatrix = 1,
      NonZeroInternalFreedomOffset1 = 2,
      NonZeroInternalFreedomOffset2 = 4,
      NonUnitScale = 8,
      NonUnitScale2 = 16,
      CircleInverted = 32, InvalidTransform=64, InvalidNode = 128,
      CircleJustInverted = 256
    }
    /// <summary>
    /// dcmNoTranslationBias aliases None (0) and dcmTranslationBias aliases Change (1); DontChange
    /// is 2.
    /// </summary>
    public enum TransformBias {None, Change, DontChange, dcmNoTranslationBias = None, dcmTranslationBias = Change}
    /// <summary>
    /// Free is 3, and dcmOutTangentAlignment takes the next value, 4.
    /// </summary>
    public enum TanAlignment {
      Equal, Opposite, Current, Free,
      dcmOutTangentAlignment = 4
    }
    public enum EquationStatus {OK, Fail}
    /// <summary>
    /// The explicit 2 matches the implicit next value, so no alias is created.
    /// </summary>
    public enum UndoMode{Initial, Previous, UndoModeRedoAll = 2}
    /// <summary>
    /// Implicit values 0 to 2 are followed by explicit 3 to 6, so all seven values are distinct.
    /// </summary>
    public enum DebugMessageType
    {
      UnregisteredFrustumFunction,
      HiddenFunction,
      InvalidArgument,
      dcmNoDebugMessage = 3,
      dcmErrorDebugMessage = 4,
      dcmWarningDebugMessage = 5,
      dcmUserRequestedDebugMessage = 6
    }
    /// <summary>
    /// Off is the empty set and the other members are bits 0 to 6, so On | Xmit is 3. Testing
    /// HasFlag(JournalOptions.Off) is true for every value, so test for Off with == instead.
    /// </summary>
    [Flags]
    public enum JournalOptions
    {
      Off = 0,
      On = 1 << 0,
      Xmit = 1 << 1,
      XmitInc = 1 << 2,
      XmitStart = 1 << 3,
      FruOff = 1 << 4,
      MathsFruOn = 1 << 5,
      FlushOff = 1 << 6
    }
    /// <summary>
    /// SatisfiedStatusSatisfied aliases Satisfied (3).
    /// </summary>
    public enum SatisfiedStatus
    {
      InvalidResolution,
      NotSatisfied,
      UnsupportedType,
      Satisfied,
      HelpPointsNotSatisfied,
      NotChecked,
      SatisfiedStatusSatisfied = Satisfied
    }

    public enum DosStatus
    {
      Succeeded, ModelNotSatisfied, Aborted, Failed, Unknown
    }

    public enum VarDistSign {Positive, Negative, Keep}
    public enum VariableAngleReturn {Keep, Value}

    /// <summary>
    /// The internal delegates are all Cdecl and pass handles as IntPtr; an out IntPtr such as gn
    /// must be written by the callee before it returns.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate DCM2.ScalingCentreReturn DCM_scaling_centre_internal_delegate(
      IntPtr ag, out IntPtr gn);
    /// <summary>
    /// SizeConst fixes the marshalled length at two doubles, and [Out] copies the callee's writes
    /// back. A callee must therefore fill the array it is given; assigning a new array to the
    /// parameter is not seen by the caller.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate DCM2.ScalingDirectionReturn DCM_scaling_direction_internal_delegate(
      IntPtr ag, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)]double[] dir);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DCM_set_major_radius_internal_delegate(
      double maj, IntPtr ag);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DCM_set_minor_radius_internal_delegate(
      double min, IntPtr ag);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DCM_set_radius_internal_delegate(
      double rad, IntPtr uid);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DCM_spline_changed_internal_delegate(IntPtr ag);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DCM_spline_status_internal_delegate(IntPtr ag);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DCM_spline_update_internal_delegate(
      IntPtr ag, BSDataMask m);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate DCM2.TanAlignment DCM_tangent_alignment_internal_delegate(
      IntPtr ad);
    /// <summary>
    /// The matrix is marshalled as exactly nine doubles, whatever the managed array's length.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DCM_transform_internal_delegate(
      [MarshalAs(UnmanagedType.LPArray, SizeConst=9)]double[] mat,
      IntPtr uid);
    /// <summary>
    /// Same fixed nine-double matrix as DCM_transform_internal_delegate, here passed after both
    /// handles.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DCM_update_copy_transform_internal_delegate(
      IntPtr copy_g, IntPtr parent_g,
      [MarshalAs(UnmanagedType.LPArray, SizeConst=9)]double[] mat);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DCM_update_offset_data_internal_delegate(
      IntPtr off_g, IntPtr parent_g, DCM2.OffsetSide o_side,
      double offset, DCM2.OffsetDataMask mask);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DCM_v_status_internal_delegate(
      DCM2.GNodeStatus old_status, DCM2.GNodeStatus new_status,
      IntPtr ag);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate DCM2.TransformBias DCM_v_transform_bias_internal_delegate(
      IntPtr ag, out double weight);
    /// <summary>
    /// Besides the returned enum, the callee must always assign val, since it is an out parameter.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate DCM2.VariableAngleReturn DCM_variable_angle_value_internal_delegate(
      IntPtr av, out double val);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate DCM2.VarDistSign DCM_variable_dist_start_sign_internal_delegate(
      IntPtr av);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DCM_variable_new_value_internal_delegate(
      double val, IntPtr av);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate double DCM_variable_start_value_internal_delegate(
      IntPtr av);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void DCM_winding_angle_new_value_internal_delegate(
      double val, IntPtr ad);
    /// <summary>
    /// Returns Logical, where WindingAngleStartValueDelegate returns bool, so moving between the
    /// two families needs an explicit mapping of True and False.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate DCM2.Logical DCM_winding_angle_start_value_internal_delegate(
      out double val, IntPtr ad);
    /// <summary>
    /// The underlying type is int, so it crosses as a 4-byte integer with False 0 and True 1; any
    /// other integer has no name.
    /// </summary>
    internal enum Logical {False, True}
    /// <summary>
    /// The public delegates take object where the internal ones take IntPtr handles, and they carry
    /// no UnmanagedFunctionPointer attribute.
    /// </summary>
    public delegate DCM2.Alignment DDAlignmentDelegate(object ad);
    public delegate DCM2.Alignment  DimensionAlignmentDelegate(object ag);
    /// <summary>
    /// hs1 and hs2 are ref, so the callee sees the values the caller passed in and may leave them
    /// unchanged or overwrite them.
    /// </summary>
    public delegate void DimensionHalfSpaceDelegate(object ad, object ag1,
      object ag2, ref DCM2.HalfSpace hs1, ref DCM2.HalfSpace hs2);
    public delegate double DimensionParameterDelegate(object ad, object ag);
    public delegate void DimensionParameterUpdateDelegate(
      double hpar,
      object ad, object ag);
    public delegate void DimensionParametersDelegate(object ad, out double[] t);
    public delegate void DimensionParametersUpdateDelegate(
      object ad, double[] t);
    /// <summary>
    /// Even when it returns false, the callee must assign hpt, because it is an out parameter.
    /// </summary>
    public delegate bool DimensionPointDelegate(out double[] hpt,
      object ad, object ag);
    public delegate void DimensionPointUpdateDelegate(
      double[] hpt,
      object ad, object ag);
    public delegate DCM2.DRigidity DimensionRigidDelegate(
      object ad);
    public delegate DCM2.DType DimensionTypeDelegate(object obj);
    public delegate double DimensionValueDelegate(object obj);
    public delegate DCM2.GType GIdentifyDelegate(object obj);
    /// <summary>
    /// Both dir and gn are out, so the callee must assign them on every return, whatever
    /// DirectedType it reports.
    /// </summary>
    public delegate DCM2.DirectedType DirectedDistanceDelegate(
      object ad,
      out double[] dir, out object gn);
    public delegate DCM2.PNDisconSide PNodeDisconSideDelegate(object ap);
    public delegate DCM2.TransformBias GTransformBiasDelegate(
      object ag, out double weight);
    public delegate DCM2.EDAlignment EqualDerivativeAlignmentDelegate(
      object ad);
    public delegate DCM2.EllipseParameter EllipseDimensionParameterDelegate(
      object ad, object ag, out double t);
    public delegate double EllipseMajorRadiusDelegate(object ag);
    public delegate double EllipseMinorRadiusDelegate(object ag);
    public delegate void  EllipseDirectionDelegate(out double[] dir, object ag);
    public delegate void  EllipseCenterDelegate(out double [] pt, object ag);
    public delegate DCM2.EqualDistanceParameter EqualDistanceDimensionParameterDelegate(
      object ad, object agthis, object agother, out double hpar);
    public delegate void EqualDistanceDimensionParameterUpdateDelegate(
      double hpar, object ad, object agthis, object agother);
    public delegate bool EqualDistanceDimensionPointDelegate(
      out double[] hpt, object ad, object agthis, object agother);
    public delegate void EqualDistanceDimensionPointUpdateDelegate(
      double[] hpt, object ad, object agthis, object agother);
    public delegate void  EqualDistanceHalfSpaceDelegate(
      object ad, object ag1, object ag2,
      ref DCM2.HalfSpace hs1, ref DCM2.HalfSpace hs2);
    public delegate DCM2.EquationStatus EquationPNodeDerivativeValueDelegate(
      object ae, object av, object ac, out double df);
    public delegate double EquationCoefficientValueDelegate(
      object ae, object av, object ac);
    public delegate DCM2.EquationStatus EquationDerivativeValueDelegate(
      object ae, object av, object ac, out double df);
    public delegate double EquationConstantValueDelegate(object ae);
    public delegate DCM2.EType EquationTypeDelegate(object ae);
    public delegate bool InequalityMaximumDelegate(out double max, object ae);
    public delegate bool InequalityMinimumDelegate(out double min, object ae);
    public delegate DCM2.EquationStatus EquationResidualDelegate(
      object ae, out double residual_value);
    public delegate void ESatisfiedStatusDelegate(
      DCM2.SatisfiedStatus status, object ae);
    public delegate void ErasedNodeDelegate(DCM2.NodeType type, object obj);
    /// <summary>
    /// Receives the DCM2 instance itself along with the task manager and reports an FOutcome.
    /// </summary>
    public delegate DCM2.FOutcome RunMultipleTasksDelegate(
      DCM2 dcm, DCM2.TaskManager taskManager);
    public delegate void IntegrationDebugMessageDelegate(
      DCM2 dcm, DCM2.DebugMessageType type, string message, string details);
    public delegate void LinePointDelegate(out double[] pt, object obj);
    public delegate void LineDirectionDelegate(out double[] dir, object obj);
    public delegate void PointPointDelegate(out double[] pt, object obj);
    public delegate void NewUnderdefinedStatusDelegate(
      DCM2.UnderdefinedGStatus old_status,
      DCM2.UnderdefinedGStatus new_status, object ag);
    public delegate void TransformDelegate(double[] mat, object obj);
    public delegate DCM2.DiamondType ResolveZeroDiamondDelegate(
      object al1, object al2, object apt1, object apt2,
      DCM2.DiamondType deduced);
    public delegate void SetRadiusDelegate(double rad, object obj);
    public delegate void SetMajorRadiusDelegate(double maj, object ag);
    public delegate void SetMinorRadiusDelegate(double min, object ag);
    /// <summary>
    /// The three arrays are passed by value, so the callee must write into the caller's arrays;
    /// replacing one does not reach the caller.
    /// </summary>
    public delegate void ParametricEvaluatorDelegate(
      double[] pt, double[] p1, double[] p2, object ag, double t);
    /// <summary>
    /// Unlike ParametricEvaluatorDelegate, the arrays here are ref, so the callee may either fill
    /// them or replace them with new arrays.
    /// </summary>
    public delegate void ParametricExtensionEvaluatorDelegate(
      ref double[] pt, ref double[] p1, ref double[] p2,
      object ag, double t, DCM2.ParaExtEnd end);
    public delegate void ParametricExtensionParametersDelegate(
      out double start_parameter, out double end_parameter, object ag,
      DCM2.ParaExtEnd end);
    public delegate DCM2.ParaExt ParametricExtensionDataDelegate(
      out DCM2.ParaExtType type,
      out DCM2.ParaExtStartType start_type,
      out DCM2.ParaExtEndType end_type, object ag, DCM2.ParaExtEnd end);
    /// <summary>
    /// t is out and must be assigned; the three arrays are ref and follow the rule of
    /// ParametricExtensionEvaluatorDelegate. dcon_indx and side choose which discontinuity and
    /// which side of it are evaluated.
    /// </summary>
    public delegate void ParametricDisconDataDelegate(
      out double t,
      ref double[] pt, ref double[] p1,
      ref double[] p2, object ag, int dcon_indx,
      DCM2.DiscontinuitySide side);
    /// <summary>
    /// Both limits are out parameters, so the callee must assign them even when it returns false.
    /// </summary>
    public delegate bool ParametricLimitsDelegate(
      out double t_up, out double t_low, object ag);
    public delegate double ParametricPeriodDelegate(object ag);
    public delegate int ParametricNDisconsDelegate(object ag);
    public delegate void ParametricDirectionDelegate(
      out double[] dir, object ag);
    public delegate void ParametricRegenerateDelegate(object ag);
    public delegate bool ParametricUndoRegenerateDelegate(object ag);
    public delegate void PatternValueUpdateDelegate(object ag, double v);
    public delegate void Pattern2DValueUpdateDelegate(
      object ag, double v1, double v2);
    public delegate int PatternMultiplierDelegate(
      object ad, object ag1, object ag2);
    /// <summary>
    /// m1 and m2 are out, so the callee must assign both before returning.
    /// </summary>
    public delegate void Pattern2DMultipliersDelegate(
      object ad, object ag1, object ag2,
      out int m1, out int m2);
    public delegate DCM2.PatternStartValueReturn PatternStartValueDelegate(
      out double value, object ag);
    public delegate DCM2.PatternStartValueReturn Pattern2DStartValueDelegate(
      out double value1, out double value2, object ag);
    public delegate void PStatusDelegate(
      DCM2.GNodeStatus old_status, DCM2.GNodeStatus new_status, object ap);
    public delegate void RSatisfiedStatusDelegate
      (DCM2.SatisfiedStatus status, object ad);
    public delegate void SplineUpdateDelegate(object ag, DCM2.BSDataMask m);
    public delegate void SplineChangedDelegate(object ag);
    public delegate void SplineStatusDelegate(object ag);
    public delegate double OffsetDistanceDelegate(object off_g, object parent_g);
    public delegate DCM2.OffsetSide OffsetOrientationDelegate(
      object off_g, object parent_g);
    public delegate void UpdateCopyTransformDelegate(
      object copy_g, object parent_g, double[] mat);
    public delegate void UpdateOffsetDataDelegate(
      object off_g, object parent_g, DCM2.OffsetSide o_side,
      double offset, DCM2.OffsetDataMask mask);
    public delegate DCM2.RelativeTransformTransformReturn
      RelativeTransformTransformDelegate(out double[] mat, object ag);
    public delegate DCM2.TanAlignment TangentAlignmentDelegate(object ad);
    public delegate DCM2.VariableAngleReturn
      VariableAngleValueDelegate(object av, out double val);
    public delegate DCM2.VarDistSign VariableDistStartSignDelegate(object av);
    public delegate void VariableNewValueDelegate(double val, object av);
    public delegate double  VariableStartValueDelegate(object av);
    public delegate void WindingAngleNewValueDelegate(double val, object ad);
    public delegate bool WindingAngleStartValueDelegate(out double val, object ad);
    public delegate void ScaleTransformDelegate(double sc, object ag);
    public delegate DCM2.ScalingCentreReturn ScalingCentreDelegate(
      object ag, out object gn);
    public delegate DCM2.ScalingDirectionReturn ScalingDirectionDelegate(
      object ag, out double[] dir);

    /// <summary>
    /// DStatusDelegate and EStatusDelegate both report changes as DNodeStatus pairs; only the
    /// handle's name differs.
    /// </summary>
    public delegate void DStatusDelegate(
      DCM2.DNodeStatus old_status, DCM2.DNodeStatus new_status, object ad);
    public delegate void EStatusDelegate(
      DCM2.DNodeStatus old_status, DCM2.DNodeStatus new_status, object ae);
    public delegate void DSatisfiedStatusDelegate(
      DCM2.SatisfiedStatus status, object ad);
    public delegate void GStatusDelegate(
      DCM2.GNodeStatus old_status, DCM2.GNodeStatus new_status, object ag);
    public delegate void VStatusDelegate(
      DCM2.GNodeStatus old_status, DCM2.GNodeStatus new_status, object av);
    public delegate DCM2.TransformBias VTransformBiasDelegate(
      object ag, out double weight);
    public delegate void DebugMessageDelegate(
      DCM2.DebugMessageType type, string message, string details);
    /// <summary>
    /// The shifts evaluate to 1, 2 and 4, so SideChanged | DistChanged is 3. There is no zero
    /// member.
    /// </summary>
    [Flags]
    public enum OffsetDataMask
    {
      SideChanged = 1<<0,
      DistChanged=(1<<0)<<1,
      ParentChanged = ((1<<0)<<1)<<1
    }
    /// <summary>
    /// Left 0, Right 1, Inside 2, Outside 3.
    /// </summary>
    public enum OffsetSide{Left, Right, Inside, Outside}

    /// <summary>
    /// Takes a DType, three node handles, two point arrays and two parameter values in a single
    /// call.
    /// </summary>
    public delegate void DeducedConstraintDelegate(
      DCM2.DType type, object gn1, object gn2, object gn3, double[] hpt1,
      double[] hpt2, double hpar1, double hpar2);
    /// <summary>
    /// A four-handle variant of DeducedConstraintDelegate without the point and parameter
    /// arguments.
    /// </summary>
    public delegate void DeducedConstraint4Delegate(
      DCM2.DType type, object gn1,
      object gn2, object gn3, object gn4);
    /// <summary>
    /// Takes the DType together with an array of handles, so the number of handles is not fixed by
    /// the signature.
    /// </summary>
    public delegate void DeducedClassDelegate(DCM2.DType type, object[] ag_array);
  }
}
