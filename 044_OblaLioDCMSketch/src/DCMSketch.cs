using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using Point = System.Drawing.Point;

namespace OblaLio.DCMSketch
{
	// **************************************************************************
	// Enums
	// **************************************************************************

	public enum DCMChangeType
	{
		/// <summary>
		/// No further parameters
		/// </summary>
		dcmChangeTypeTransformation,

		/// <summary>
		/// extra double parameter value
		/// </summary>
		dcmChangeTypeMajorRadius,

		/// <summary>
		/// extra double parameter value
		/// </summary>
		dcmChangeTypeMinorRadius,

		/// <summary>
		/// No further parameters
		/// </summary>
		dcmChangeTypeSplineModification,
		dcmChangeTypeTransform = dcmChangeTypeTransformation
	}

	public enum DCMCheckResult
	{
		/// <summary>
		/// Possible is 0, so an unset DCMCheckResult reads as possible, not as not evaluated.
		/// </summary>
		dcmCheckPossible, dcmCheckUnknown, dcmCheckNotPossible, dcmCheckNotEvaluated,
		dcmCheckNormal = dcmCheckPossible,
		dcmCheckError = dcmCheckNotPossible
	}

	/// <summary>
	/// Possible constraint orignin
	/// </summary>
	public enum DCMConstraintCreationType
	{
		/// <summary>
		/// dcmInternal is 0, so an unset creation type reads as internal, not user-defined.
		/// </summary>
		dcmInternal,
		dcmInternalCardinalPoint,
		dcmUserdefined
	}

	public enum DCMConstraintType
	{
		/// <summary>
		/// Numbering starts at -6 and each following member adds one. That gives Horizontal -4,
		/// Vertical -3, Fixed -2, Unknown -1, Distance 0, Angle 1, Tangent 7, and so on up to
		/// ArcLength at 31. Inserting or reordering a member shifts every later value.
		/// </summary>
		dcmConstraintEqualLength = -6,
		dcmConstraintLength = -5,
		dcmConstraintHorizontal = -4,
		dcmConstraintVertical,
		dcmConstraintFixed,
		dcmConstraintUnknown,
		/// <summary>
		/// Distance is 0, so default(DCMConstraintType) and any unset field read as Distance, not
		/// as dcmConstraintUnknown.
		/// </summary>
		dcmConstraintDistance,
		dcmConstraintAngle,
		dcmConstraintConcentric,
		dcmConstraintRadius,
		dcmConstraintParallel,
		dcmConstraintPerpendicular,
		dcmConstraintCoincident,
		dcmConstraintTangent,
		dcmConstraintIdentical,
		dcmConstraintSymmetric,
		dcmConstraintMajorRadius,
		dcmConstraintMinorRadius,
		dcmConstraintEqualRadius,
		dcmConstraintEqualDistance,
		dcmConstraintMidpoint,
		dcmConstraintDependence,
		dcmConstraintPatterned,
		dcmConstraintEqualParameter,
		dcmConstraintNormal,
		dcmConstraintEqualDirection,
		dcmConstraintEqualCurvature,
		dcmConstraintEqualFirstDerivative,
		dcmConstraintEqualSecondDerivative,
		dcmConstraintOffset,
		dcmConstraintSimpleDependence,
		dcmConstraintCurveLength,
		dcmConstraintPatterned2D,
		dcmConstraintPatternValue,
		dcmConstraintPattern2DValue1,
		dcmConstraintPattern2DValue2,
		dcmConstraintEqualRelativeTransform,
		dcmConstraintArcLength,
		constraintAngle = dcmConstraintAngle,
		constraintArcLength = dcmConstraintArcLength,
		constraintCoincident = dcmConstraintCoincident,
		constraintConcentric = dcmConstraintConcentric,
		constraintDependence = dcmConstraintDependence,
		constraintDistance = dcmConstraintDistance,
		constraintEqualDistance = dcmConstraintEqualDistance,
		constraintEqualLength = dcmConstraintEqualLength,
		constraintEqualRadius = dcmConstraintEqualRadius,
		constraintFixed = dcmConstraintFixed,
		constraintHorizontal = dcmConstraintHorizontal,
		constraintIdentical = dcmConstraintIdentical,
		constraintLength = dcmConstraintLength,
		constraintMidpoint = dcmConstraintMidpoint,
		constraintParallel = dcmConstraintParallel,
		constraintPatterned = dcmConstraintPatterned,
		constraintPatterned2D = dcmConstraintPatterned2D,
		constraintPerpendicular = dcmConstraintPerpendicular,
		constraintRadius = dcmConstraintRadius,
		constraintSymmetric = dcmConstraintSymmetric,
		constraintTangent = dcmConstraintTangent,
		constraintUnknown = dcmConstraintUnknown,
		constraintVertical = dcmConstraintVertical,
		Coincident = dcmConstraintCoincident,
		Concentric = dcmConstraintConcentric,
		EqualDistance = dcmConstraintEqualDistance,
		EqualLength = dcmConstraintEqualLength,
		EqualRadius = dcmConstraintEqualRadius,
		Fixed = dcmConstraintFixed,
		Horizontal = dcmConstraintHorizontal,
		Midpoint = dcmConstraintMidpoint,
		Parallel = dcmConstraintParallel,
		Perpendicular = dcmConstraintPerpendicular,
		Radius = dcmConstraintRadius,
		Symmetric = dcmConstraintSymmetric,
		Tangent = dcmConstraintTangent,
		Vertical = dcmConstraintVertical,
		// A point on a point and a point on a curve are both coincidence to the solver; a
		// horizontal or vertical dimension is a distance along its axis.
		PointOnPoint = dcmConstraintCoincident,
		PointOnObject = dcmConstraintCoincident,
		dcmConstraintAlign = dcmConstraintDistance,
		// No type chosen: a filter set to None lets every type through.
		None = dcmConstraintUnknown,
		POINT_TO_POINT = dcmConstraintCoincident,
		PERPENDICULAR = dcmConstraintPerpendicular,
		Symmetry = dcmConstraintSymmetric,
		// Callers' spellings: Tangency is Tangent; EqualDistanceMeasured (the four-pick equal distance tool) is
		// EqualDistance; PerpendicularLines is Perpendicular; PerpendicularLinesRefPoint, a line perpendicular to a
		// curve at a point, is the solver's Normal; EqualRadiusOrCurvature is EqualRadius; CircularPattern is
		// Patterned, as the solver identifies every pattern.
		Tangency = dcmConstraintTangent,
		EqualDistanceMeasured = dcmConstraintEqualDistance,
		PerpendicularLines = dcmConstraintPerpendicular,
		PerpendicularLinesRefPoint = dcmConstraintNormal,
		EqualRadiusOrCurvature = dcmConstraintEqualRadius,
		CircularPattern = dcmConstraintPatterned,
	}

	/// <summary>
	/// The values are explicit, so each number stays fixed if members move. General is 0 and is
	/// what an unset field holds.
	/// </summary>
	public enum DCMDragTransform
	{
		dcmDragTransformGeneral = 0,
		dcmDragTransformTranslation = 1,
		dcmDragTransformRadius = 2,
		dcmDragTransformMajorRadius = 3,
		dcmDragTransformMinorRadius = 4,
		dcmDragTransformOffsetDistance = 5,
		dcmDragTransformScalingFactor = 6,
		// No transform chosen yet.
		dcmDragTransformNotSet = -1
	};

	/// <summary>
	/// FullEval is 0, so an unset status reads as a full evaluation rather than dcmEvalNotEval.
	/// </summary>
	public enum DCMEvaluationStatus
	{
		dcmEvalFullEval,
		dcmEvalPartiallyIncrementalEval,
		dcmEvalFullyIncrementalEval,
		dcmEvalEvalAborted,
		dcmEvalNotEval,
		// A full evaluation is the one that solves the whole model.
		dcmEvalSolved = dcmEvalFullEval,
		Success = dcmEvalFullEval
	}

	public enum DCMGeometryType
	{
		/// <summary>
		/// Unknown is -1 and Point is 0, so default(DCMGeometryType) reads as a point. The explicit
		/// values keep each number fixed if members are reordered.
		/// </summary>
		dcmGeomUnknown = -1,
		dcmGeomPoint = 0,
		dcmGeomLine = 1,
		dcmGeomCircle = 2,
		dcmGeomEllipse = 3,
		dcmGeomParametric = 4,
		dcmGeomSpline = 5,
		dcmGeomConic = 6,
		dcmGeomScalableSet = 7,
		dcmGeomUniScalableSet = 8,
		dcmGeomSet = 9,
		NONE = dcmGeomUnknown,
		Point = dcmGeomPoint,
		POINT = dcmGeomPoint,
		Line = dcmGeomLine,
		DCMLine = dcmGeomLine,
		DCMGeomType_Line = dcmGeomLine,
		Circle = dcmGeomCircle,
		DCMGeomType_Arc = dcmGeomCircle,
		Ellipse = dcmGeomEllipse,
		ELLIPSE = dcmGeomEllipse,
		DCMEllipse = dcmGeomEllipse,
		// The straight curve: callers test it for lines and for the sketch axes.
		CURVE = dcmGeomLine
	}

	public enum DCMHelpDataType
	{
		dcmHelpDataNone,
		dcmHelpDataPoint,
		dcmHelpDataParameter
	}

	/// <summary>
	/// Despite [Flags], these values count up from 0 instead of using single bits, so bitwise use
	/// mixes statuses. For example, dcmNodeStatusFixed | dcmNodeStatusFrozen is 3, which is
	/// dcmNodeStatusOverDefined, and HasFlag(dcmNodeStatusFixed) is true for 3, 5, 7, 9 and 11.
	/// Compare whole values with ==.
	/// </summary>
	[Flags]
	public enum DCMNodeStatus
	{
		/// <summary>
		/// At -1 every bit is set, so any bitwise test against this value succeeds.
		/// </summary>
		dcmNodeStatusNotDCubed = -1,
		dcmNodeStatusUnknown = 0,
		dcmNodeStatusFixed = 1,
		dcmNodeStatusFrozen = 2,
		dcmNodeStatusOverDefined = 3,
		dcmNodeStatusNonAlgebraic = 4,
		dcmNodeStatusNotConsistent = 5,
		dcmNodeStatusNotConsistentDimensions = 6,
		dcmNodeStatusNotConsistentOther = 7,
		dcmNodeStatusNotConsistentUnknown = 8,
		dcmNodeStatusNotChanged = 9,
		dcmNodeStatusWellDefined = 10,
		dcmNodeStatusUnderDefined = 11,
		// The sketch's own statuses after the solver's: a geometry held in place by its
		// constraints, and a point that only helps place another.
		ConstrainedGeom = 12,
		LocalHelp = 13,
		Overdefined = dcmNodeStatusOverDefined,
		OverConstrained = dcmNodeStatusOverDefined,
		Underdefined = dcmNodeStatusUnderDefined,
		FrozenDoF = dcmNodeStatusFrozen,
		FixedDoF = dcmNodeStatusFixed,
		DCMStatusWellDefined = dcmNodeStatusWellDefined,
		DCMStatusUnderDefined = dcmNodeStatusUnderDefined,
		DCMStatusOverDefined = dcmNodeStatusOverDefined,
		DCMStatusFrozen = dcmNodeStatusFrozen,
		DCMStatusFixed = dcmNodeStatusFixed,
		// The bend tool's spelling of a fully constrained (well defined) node.
		FullyConstrained = dcmNodeStatusWellDefined,
		// The V18 scripting ConstraintHelper's spellings: geometry that is not over-defined is Exact,
		// Fractional or Dependent, and only Fractional or Dependent is well defined; so Exact is the
		// under-defined node, Fractional the well-defined one and Dependent the fixed one.
		Exact = dcmNodeStatusUnderDefined,
		Fractional = dcmNodeStatusWellDefined,
		Dependent = dcmNodeStatusFixed
	}

	public enum DCMPointType
	{
		/// <summary>
		/// Unknown is -1 and Independent is 0, so default(DCMPointType) reads as an independent
		/// point, not an unknown one.
		/// </summary>
		dcmPointUnknown = -1,
		/// <summary>
		/// The members after this count up without gaps, and blank lines do not break the
		/// numbering. That gives LineStart 1, LineEnd 2, CircleCenter 3, CircleEnd 5, EllipseCenter
		/// 6, EllipseMinorSecond 12, SplineStart 13 and SplineFit 16. Inserting a member shifts
		/// every later value.
		/// </summary>
		dcmPointIndependent = 0,
		dcmPointLineStart,
		dcmPointLineEnd,

		dcmPointCircleCenter,
		dcmPointCircleStart,
		dcmPointCircleEnd,

		dcmPointEllipseCenter,
		dcmPointEllipseStart,
		dcmPointEllipseEnd,
		dcmPointEllipseMajorFirst,
		dcmPointEllipseMajorSecond,
		dcmPointEllipseMinorFirst,
		dcmPointEllipseMinorSecond,

		dcmPointSplineStart,
		dcmPointSplineEnd,
		dcmPointSplineControl,
		dcmPointSplineFit,
		None = dcmPointUnknown,
		Unknown = dcmPointUnknown,
		DCMPointUnknown = dcmPointUnknown,
		Undefined = dcmPointUnknown,
		FreePoint = dcmPointIndependent,
		dcmPointNormal = dcmPointIndependent,
		LineStart = dcmPointLineStart,
		DCMLineStart = dcmPointLineStart,
		StartPoint = dcmPointLineStart,
		Start = dcmPointLineStart,
		LineEnd = dcmPointLineEnd,
		DCMLineEnd = dcmPointLineEnd,
		EndPoint = dcmPointLineEnd,
		End = dcmPointLineEnd,
		CircleCenter = dcmPointCircleCenter,
		CenterPoint = dcmPointCircleCenter,
		DCMCircleCenterPoint = dcmPointCircleCenter,
		ArcCenter = dcmPointCircleCenter,
		CircleStart = dcmPointCircleStart,
		ArcStartPoint = dcmPointCircleStart,
		DCMCircleStartPoint = dcmPointCircleStart,
		ArcStart = dcmPointCircleStart,
		CircleEnd = dcmPointCircleEnd,
		ArcEndPoint = dcmPointCircleEnd,
		DCMCircleEndPoint = dcmPointCircleEnd,
		ArcEnd = dcmPointCircleEnd,
		EllipseCenter = dcmPointEllipseCenter,
		EllipseCenterPoint = dcmPointEllipseCenter,
		DCMEllipseCenterPoint = dcmPointEllipseCenter,
		EllipseStart = dcmPointEllipseStart,
		EllipseStartPoint = dcmPointEllipseStart,
		DCMEllipseStartPoint = dcmPointEllipseStart,
		EllipseEnd = dcmPointEllipseEnd,
		EllipseEndPoint = dcmPointEllipseEnd,
		DCMEllipseEndPoint = dcmPointEllipseEnd,
		EllipseAxis1Start = dcmPointEllipseMajorFirst,
		EllipseAxis1End = dcmPointEllipseMajorSecond,
		EllipseAxis2Start = dcmPointEllipseMinorFirst,
		EllipseAxis2End = dcmPointEllipseMinorSecond,
		SplineStart = dcmPointSplineStart,
		DCMSplineStart = dcmPointSplineStart,
		SplineFitStart = dcmPointSplineStart,
		SplineEnd = dcmPointSplineEnd,
		DCMSplineEnd = dcmPointSplineEnd,
		SplineFitEnd = dcmPointSplineEnd,
		// Point types with no DCM point of their own; they follow dcmPointSplineFit.
		ArcCenterPoint = 17,
		TPoint = 18,
		TTPoint = 19,
		C2CP = 20,
		CS = 21,
		MidPoint = 22,
		IntersectionPoint = 23,
		OffsetPoint = 24,
		DCMQuadrant1Start = 25,
		DCMQuadrant2Start = 26,
		DCMQuadrant3Start = 27,
		DCMQuadrant4Start = 28,
		// A curve's own start and end are a line's; START and END are the same points.
		CurveStart = dcmPointLineStart,
		CurveEnd = dcmPointLineEnd,
		START = dcmPointLineStart,
		END = dcmPointLineEnd,
		// Pos is the axis end along +DirX (major) or +DirY (minor), Neg the opposite one.
		EllipsePosMajor = dcmPointEllipseMajorFirst,
		EllipseNegMajor = dcmPointEllipseMajorSecond,
		EllipsePosMinor = dcmPointEllipseMinorFirst,
		EllipseNegMinor = dcmPointEllipseMinorSecond,
		// No class asked for: the same as an unknown point type.
		Unclassified = dcmPointUnknown,
		// Points of their own, numbered on after the quadrant points.
		CurveMidStart = 29,
		CurveMidEnd = 30,
		LineMidStart = 31,
		ControlStart = 32,
		ControlEnd = 33
	}

	/* Solve modes offered: */
	public enum DCMSolveMode
	{
		/// <summary>
		/// MinimumMoveSolve is 0 and the rest count on: StandardSolve 1, RelaxationSolve 2,
		/// WeightedStandardSolve 3. An unset solve mode therefore means a minimum-move solve.
		/// </summary>
		dcmSolveModeMinimumMoveSolve = 0,
		dcmSolveModeStandardSolve,
		dcmSolveModeRelaxationSolve,
		dcmSolveModeWeightedStandardSolve,
		MinimumMove = dcmSolveModeMinimumMoveSolve,
		AutomaticallyChooseSolver = 4,
		ForceSoftDCM = 5,
		DCMSolve_DEED_Validation = 6,
		DeleteOnConflict = 7
	}

	/// <summary>A spline can be defined in one of two ways: either by a polygon
	/// of control points, or a set of points to interpolate between. It is possible
	/// to have a spline defined by both to different levels of accuracy, with one
	/// acting as the driver, but it is also perfectly acceptable to have a spline
	/// defined by just control points, with no interpolative data at all (and vice
	/// versa without the control points). As an end-user, DCM does not define what
	/// constitutes a spline. That decision is left up to the implementor.</summary>
	public struct DCMSplineDefinition
	{
		/// <summary>
		/// The struct is passed by ref to AddSplineGeometry, UpdateSplineGeometry and
		/// EnquireSpline, so scalar fields written there reach the caller. ReplaceSplineGeometry
		/// takes a copy, so field assignments made there stay local. The arrays in that copy are
		/// still the same objects, though, so writes to their elements are visible to the caller. A
		/// default instance has shape open, driver interpolated, zero counts and null arrays.
		/// </summary>
		public DCMSplineShape shape;
		public DCMSplineDriver driver;
		public int degree;
		public double[] knot_vector;
		/// <summary>
		/// Nothing in the struct ties n_ctrl_pts to the lengths of cp_positions, cp_weights or
		/// cp_g_nodes. Keeping them consistent is up to the code that fills the struct.
		/// </summary>
		public int n_ctrl_pts;
		public double[] cp_positions;
		public double[] cp_weights;
		public Object[] cp_g_nodes;
		/// <summary>
		/// Likewise n_fit_pts is held apart from fp_types, fp_positions, fp_g_nodes and
		/// fp_parameters.
		/// </summary>
		public int n_fit_pts;
		public DCMSplineIntConType[] fp_types;
		public double[] fp_positions;
		public Object[] fp_g_nodes;
		public double[] fp_parameters;
		public bool derivatives;
		public bool startControlPointChanged;
		public bool endControlPointChanged;
	}

	public enum DCMSplineDriver
	{
		/// <summary>
		/// Interpolated is 0, so an unset driver reads as interpolated; "no driver" has to be set
		/// explicitly as -1.
		/// </summary>
		dcmSplineDriverNone = -1, dcmSplineDriverInterpolated, dcmSplineDriverControlPoint,
		dcmSplineDriverInterpPoint = dcmSplineDriverInterpolated
	}

	public enum DCMSplineIntConType
	{
		dcmSplineIntConTypeCoincident = 0,
		dcmSplineIntConTypeGeomCoincident = 1,
		dcmSplineIntConType1stDerivative = 2,
		dcmSplineIntConType2ndDerivative = 3,
		dcmSplineIntConTypeCurvature = 4,
		dcmSplineIntConTypeDeriv1Dir = 5,
		dcmSplineIntConTypeDeriv1Len = 6
	}

	/// <summary>A mask listing which pieces of data are to be updated.</summary>
	[Flags]
	public enum DCMSplineMask
	{
		/// <summary>
		/// Each member is a single bit, so masks combine with |; for example dcmSplineMaskCPN |
		/// dcmSplineMaskCPVectors is 0x500. The highest bit, 0x1000000, still fits in an int.
		/// </summary>
		dcmSplineMaskRigidity = 0x1,
		dcmSplineMaskPeriodicity = 0x2,
		dcmSplineMaskRationality = 0x4,
		dcmSplineMaskDependence = 0x8,
		dcmSplineMaskSolvingMode = 0x10,
		dcmSplineMaskParameterisation = 0x20,
		dcmSplineMaskDegree = 0x40,
		dcmSplineMaskKnotVector = 0x80,
		dcmSplineMaskCPN = 0x100,
		dcmSplineMaskCPGNodes = 0x200,
		dcmSplineMaskCPVectors = 0x400,
		dcmSplineMaskCPWeights = 0x800,
		dcmSplineMaskCPFreedoms = 0x1000,
		dcmSplineMaskInterpN = 0x2000,
		dcmSplineMaskInterpGNodes = 0x4000,
		dcmSplineMaskInterpVNodes = 0x8000,
		dcmSplineMaskInterpVectors = 0x10000,
		dcmSplineMaskInterpParameters = 0x20000,
		dcmSplineMaskInterpTypes = 0x40000,
		dcmSplineMaskInterpWeights = 0x80000,
		dcmSplineMaskInterpDurations = 0x100000,
		dcmSplineMaskInterpStatuses = 0x200000,
		dcmSplineMaskInterpConBal = 0x400000,
		dcmSplineMaskInterpDStatuses = 0x800000,
		dcmSplineMaskScaleDirection = 0x1000000,
		// No data; the shape (open or periodic) is the periodicity.
		dcmSplineMaskNone = 0,
		dcmSplineMaskShape = dcmSplineMaskPeriodicity,
		dcmSplineMaskInterpGnodes = dcmSplineMaskInterpGNodes,
		dcmSplineMaskCPGnodes = dcmSplineMaskCPGNodes
	}

	public enum DCMSplineShape
	{
		dcmSplineShapeUnknown = -1,
		/// <summary>
		/// Open is 0, so an unset shape reads as open rather than dcmSplineShapeUnknown.
		/// </summary>
		dcmSplineShapeOpen,
		dcmSplineShapeClosed,
		dcmSplineShapePeriodic
	}

	/// <summary>
	/// Used to give feedback on possible underdefined status. Some pieces of
	/// information cannot be understood from a purely geometric point of view, but
	/// can be made more clear if one does understand some intrinsic properties of
	/// the eventual entity being sketched or constructed. For instance, consider a
	/// straight line on the XY plane. If it was defined only by two distinct
	/// points, then details such as its gradient vector cannot be resolved.
	/// However, to be assigned a gradient simply requires the information
	/// "gradient", but no subsequent details as to what that gradient is. In this
	/// case then, rather than being notified of the entire geometry being (simply)
	/// underdefined, one can instead be informed as to the specifics of that
	/// underdefine-ness by the additional consideration of the flags listed below.
	/// Using rigid or scalable point sets affects the inherent data contained, so
	/// is as relevant a consideration as rigid or scalable rigid computers.
	///
	/// In some cases, the provider's guesses as to why something is underdefined
	/// can be perverse, and subsequently these feedback flags should be used
	/// carefully
	/// </summary>
	[Flags]
	public enum DCMUnderdefinedStatus
	{
		/// <summary>
		/// Zero means no bit is set, and Enum.HasFlag with a zero value always returns true, so
		/// test for this member with == instead.
		/// </summary>
		dcmUnderdefinedStatusUnknown = 0,
		dcmRadiusUnderdefined = 0x0001,
		dcmMajorRadiusUnderdefined = 0x0002,
		dcmMinorRadiusUnderdefined = 0x0004,
		dcmAngleUnderdefined = 0x0008,
		dcmPositionUnderdefined = 0x0010,
		dcmAngle2Underdefined = 0x0020,
		dcmScaleUnderdefined = 0x0040,
		dcmSingularUnderdefined = 0x0080,
		dcmSingularUnderdefinedIndirect = 0x0100,
		dcmPatternValueUnderdefined = 0x0200,
		dcmPatternValue2Underdefined = 0x0400,
		dcmOffsetDistanceUnderdefined = 0x0800,
		dcmRhoUnderdefined = 0x1000,
		dcmGSupportsUnderdefined = 0x2000,
		dcmVSupportsUnderdefined = 0x4000,
		dcmGSupportsRigidAngleUnderdefined = 0x8000,
		dcmGSupportsRigidPositionUnderdefined = 0x10000,
		dcmGSupportsScalableScaleUnderdefined = 0x20000,
		dcmGSupportsScalableAngleUnderdefined = 0x40000,
		dcmGSupportsScalablePositionUnderdefined = 0x80000
	}

	/// <summary>
	/// Undo mode passed in as a parameter to the function.
	/// </summary>
	public enum DCMUndoMode
	{
		/// <summary>
		/// Initial is 0, so an unset undo mode reverts to the initial state, not the previous one.
		/// </summary>
		Initial,
		Previous
	}

	//
	// Interfaces
	//

	#region Provider interfaces

	public interface IDCMCircle : IDCMGeometry, IHasGenericDCMProxy
	{
		void Position(out double[] pos);

		double Radius { get; set; }
	}

	public interface IDCMCircularPatternProxy : IDCMConstraintProxy, IGenericDCMProxy,
		IGetDCMProvider, IHasDCMPatternAngleShadow, IHasDCMPatternShadow
	{
		IDCMPoint Center { get; }
		double Value { get; set; }
		bool IsFullCircle { get; }
		// Shadow variables
		void SetShadowValue(double value);
	}

	public interface IDCMConstraint : IHasGenericDCMProxy
	{
		IDCMConstraintProxy Owner { get; }

		DCMConstraintType Identify();

		DCMConstraintCreationType ConstraintCreationType { get; }

		int GetNumGeoms();

		IDCMGeometry GetGeom(int index);

		bool HelpPoint(out double[] hpt, IDCMGeometry dcmGeom);

		void SetHelpPoint(double[] hpt, IDCMGeometry dcmGeom);

		double GetHelpParameter(IDCMGeometry g);

		void SetHelpParameter(double hpar, IDCMGeometry g);

		bool GetStatus();
	}

	public interface IDCMConstraintProxy : IGenericDCMProxy, IGetDCMProvider
	{
		ISCSketchConstraintProxy GetConstraintProxy { get; }
		IDCMConstraint GetConstraint { get; }
		IList<IDCMGeometry> DCMGeomSelections { get; }
		DCMConstraintType DCMConstraintType { get; }
		/// <summary>
		/// Entries are nullable, so a geometry selection can have no help point; check HasValue
		/// before use.
		/// </summary>
		IList<Point3D?> HelpPoints { get; }

		bool SetHelpPoint(Point3D newHelpPoint, ISCSketchCurveProxy sketchCurve);

		bool Satisfied { get; }

		bool AddDCMConstraint();

		bool RemoveDCMConstraint();
	}

	public interface IDCMDimension : IDCMConstraint, IHasGenericDCMProxy
	{
		double DimensionValue { get; }

		/// <summary>
		/// This Owner hides IDCMConstraint.Owner. A caller holding the reference as IDCMDimension
		/// gets this one, while a caller holding it as IDCMConstraint gets the base one, and an
		/// implementer has to supply both.
		/// </summary>
		IDCMDimensionProxy Owner { get; }
	}

	public interface IDCMDimensionProxy : IDCMConstraintProxy, IGenericDCMProxy, IGetDCMProvider
	{
		double DimensionValue { get; }
		ChiralityFlag ChiralityCase { get; }

		bool AddDCMDimension();

		bool RemoveDCMDimension();

		double[] AlignmentDirection { get; }
	}

	public interface IDCMEllipse : IDCMGeometry, IHasGenericDCMProxy
	{
		void Position(out double[] pos);
		void Direction(out double[] dir);

		double MajorRadius { get; set; }
		double MinorRadius { get; set; }
	}

	public interface IDCMGeometry : IHasGenericDCMProxy
	{
		DCMGeometryType Identify();

		IDCMSketchCurveProxy Owner { get; }
		void Transform(double[] mat);

		DCMNodeStatus GetStatus();
		void SetStatus(DCMNodeStatus newStatus);

		bool AddConstraint(IDCMConstraint constraint);
		bool RemoveConstraint(IDCMConstraint constraint);
		IList<IDCMConstraint> GetConstraints();

		Color GetConstraintColor();

		double GetParameterFromPoint(Double[] pos);

		double[] GetPointFromParameter(Double param);

		bool AddDimension(IDCMDimension dimension);
		bool RemoveDimension(IDCMDimension dimension);
		IList<IDCMDimension> GetDimensions();

		// Underdefined Status
		void SetUnderdefinedStatus(DCMUnderdefinedStatus newStatus);
		DCMUnderdefinedStatus GetUnderdefinedStatus();

		// Autoconstraining
		double GetAutoconstrainWeight(DCMConstraintType constraint, IDCMGeometry otherGeometry);
	}

	public interface IDCMLine : IDCMGeometry, IHasGenericDCMProxy
	{
		void Position(out double[] pos);

		void Direction(out double[] dir);
	}

	public interface IDCMOneDPatternProxy : IDCMConstraintProxy, IGenericDCMProxy,
		IGetDCMProvider,
		IHasDCMPatternDirectionShadow, IHasDCMPatternShadow
	{
		Vector Vector { get; set; }

		// Shadow variables
		void SetShadowVector(Vector value);
	}

	/// <remarks>DCM's point geometry unrestrictingly is used to define nothing much
	/// more than a generic point in 3D space, with no real idea of what it is actually
	/// representing. This point can be adjusted, and given constraints etc, but it has
	/// no true intrinsic "what am I?" definition to it at all. While it can be of any
	/// definition, points tend to be divided into two categories: points created because
	/// of the creation of another entity (e.g. A sketch circle will create its own center
	/// point and both the start and end circumferencial points), and points that the user
	/// has directly created.
	///
	/// Because of the DCM underlying all manner of geometric entities, points
	/// themselves as seperable entities are rarely used. Instead, geometries, which
	/// are themselves constructed using points (but can internally be
	/// implementation-driven points and not what the user sees) are often
	/// passed in place of native DCM points. Aside from using sketch circles to take
	/// the center-point and circumferencial point of the relevent circle, other
	/// cases are described below.
	///</remarks>
	public interface IDCMPoint : IDCMGeometry, IHasGenericDCMProxy
	{
		void Position(out double[] pos);
		DCMPointType GetPointType();
		int GetPointIndex();
	}

	public interface IDCMProvider
	{
		// Geometry creation.
		bool AddGeometry(IDCMGeometry dcmGeom);
		bool FindGeometry(IDCMGeometry dcmGeom);

		bool AddSplineGeometry(IDCMGeometry dcmGeom, ref DCMSplineDefinition splineDef);
		void UpdateSplineGeometry(IDCMGeometry dcmGeom, ref DCMSplineDefinition splineDef, DCMSplineMask mask);
		void ReplaceSplineGeometry(IDCMGeometry dcmGeom, DCMSplineDefinition splineDefinition);
		void EnquireSpline(IDCMGeometry dcmSpline, DCMSplineMask mask, ref DCMSplineDefinition splineDef);
		void ChangeSplinePeriodicity(IDCMGeometry dcmGeom, bool periodic);

		void RemoveGeometry(IDCMGeometry dcmGeom);

		int GetObjectCount { get; }

		DCMNodeStatus GetGeometryStatus(IDCMGeometry dcmGeom);

		bool GetConstraintStatus(IDCMConstraint dcmCon);

		void FixGeometry(IDCMGeometry dcmGeom);

		void FreeGeometry(IDCMGeometry dcmGeom);

		void FreezeGeometry(IDCMGeometry dcmGeom);

		void AddSketchCurveChange(IDCMSketchCurveProxy sc);
		void AddPatternChange(IUpdateDCMPattern pat, double[] mat);

		/// <summary>
		/// Default argument values are compiled into each call site, so a change to isDrag's
		/// default reaches only callers that are rebuilt. The same holds for the front parameter of
		/// AddChangeRecord.
		/// </summary>
		Dictionary<ISCSketchCurveProxy, ITrimmedCurve> GetChangeCurves(bool noApply, bool isDrag = false);

		// Constraint creation and removal
		IDCMConstraint CreateConstraint(IList<IDCMGeometry> dcmGeoms, DCMConstraintType conType,
			IList<Point3D?> helpPoints, DCMConstraintCreationType consCreationType);
		IDCMConstraint CreateConstraint(IDCMConstraintProxy ownerConstraint);

		bool AddConstraint(IDCMConstraint dcmCon);
		bool AddOneDPattern(DCMOneDPattern dcmPattern, DCMPatternDirection dcmDirection);
		bool AddTwoDPattern(DCMTwoDPattern dcmPattern, DCMPatternDirection dcmDirection1, DCMPatternDirection dcmDirection2);
		bool AddCircularPattern(DCMCircularPattern dcmPattern, IDCMPoint dcmCenter);
		void RemovePattern(IDCMPattern dcmPattern);
		bool AddOneDChildPattern(DCMChildPattern1D childPattern, IDCMGeometry firstGeom, IDCMGeometry patternedGeom, IDCMPattern dcmPattern);
		bool AddTwoDChildPattern(DCMChildPattern2D childPattern, IDCMGeometry firstGeom, IDCMGeometry patternedGeom, IDCMPattern dcmPattern);
		bool AddCircularChildPattern(DCMChildPatternCircular childPattern, IDCMGeometry firstGeom, IDCMGeometry patternedGeom, IDCMPattern dcmPattern);

		void RemoveConstraint(IDCMConstraint dcmCon);
		IDCMConstraint GetConstraint(IList<IDCMGeometry> dcmGeoms, DCMConstraintType constraintType);
		IDCMConstraint GetConstraint(IDCMConstraintProxy sketchConstraint);
		IList<IDCMConstraint> GetConstraints(IDCMGeometry dcmGeom);
		IList<IDCMConstraint> GetInternalConstraints(IDCMGeometry dcmGeom);
		IList<IDCMConstraint> GetAllConstraints();

		bool DoesConstraintExists(IList<IDCMGeometry> dcmGeoms, DCMConstraintType constraintType);

		// Dimension creation and removal
		ISCProviderProxy ParentProxy { get; }

		IDCMDimension CreateDimension(IDCMDimensionProxy ownerDimension);
		IList<IDCMDimension> GetDimensions(IDCMGeometry dcmGeom);
		void RemoveDimension(IDCMDimension dcmDim);


		// Evaluation..
		DCMEvaluationStatus Evaluate();
		DCMEvaluationStatus EvaluateOnLoad(bool noUndo);

		/// <summary>This method evaluate the DCM Data using a softDCM solving mode. It is
		/// intended to be have the same effect as sketchConstraintProxy.Evaluate() but with a
		/// different solve mode, in particular RelaxationSolve and
		/// WeightedRelaxationSolve which are different from the standard hard-DCM
		/// solving mode. </summary>
		/// <param name="scConstraintProxies">A reference to a list of ISCSketchConstraintProxy.
		/// The parameter can be  is null, or empty.</param>
		/// <param name="dcmSolveMode">Specifies whether we use soft DCM solves (two options), or still permit
		/// hard DCM solves (two options).</param>
		DCMEvaluationStatus EvaluateSoftDCM(IList<ISCSketchConstraintProxy> scConstraintProxies, DCMSolveMode dcmSolveMode);

		void DynamicEvaluate(DCMDragData dragData);

		/// <summary>
		/// Reverts geometries to the initial or previous state depending on
		/// whether we are doing a general evaluation or a drag.
		/// </summary>
		void UndoEvaluation(DCMUndoMode undoMode);

		bool MoveAndEvaluate(List<object> dcmGeometrys);

		bool IsInDrag { get; }

		void Autoconstrain(ICollection<IDCMGeometry> geometries, double lengthTolerance, double angleTolerance);
		void RegisterDeducedConstraintManager(IDeducedConstraintManager constraintManager);
		IDeducedConstraintManager GetDeducedConstraintManager();
	}

	/// <summary>
	/// Interface with required members of a proxy for a sketch curve
	/// </summary>
	public interface IDCMSketchCurveProxy : IGenericDCMProxy, IGetDCMProvider // Not this class's parent - used to detect curve proxies.
	{
		// Remove a sketch curve from the provider and any children.
		bool RemoveDCMGeometry(bool deleteUserConstraints);

		// Create geometry in the DCM that corresponds to the curve
		bool AddDCMGeometry();

		ISCSketchCurveProxy GetISketchCurve { get; }

		IDCMGeometry GetCurveProxy { get; }

		IDCMGeometry GetCurvePointProxy(DCMPointType pointToFetch, Point3D ptCoords);

		ICollection<IDCMGeometry> GetAllIDCMGeometry();

		/// <summary>
		/// Add a change record to the list.
		/// Function should run through list first and check to see if a change already
		/// exists about the entity ....
		/// </summary>
		/// <param name="cr">change record</param>
		/// <param name="front">true if we are to put it at the top of the list
		/// instead of the end.</param>
		void AddChangeRecord(DCMChangeRecord cr, bool front = false);

		/// <summary>
		/// Updates the native curve associated with a script curve from
		/// changed DCM data associated with the script curve.
		/// </summary>
		///<returns>Simple trimmed curve of the solved geometry</returns>
		ITrimmedCurve UpdateCurve();

		/// <summary>
		/// Checks the status of the sketch curve, re-evaluating commit state as needed
		/// The geometryCreated parameter gives a hint whether the geometry has
		/// been created in the DCM:
		/// true -> geometry is in DCM
		/// null -> geometry may or may not be in DCM, need to check
		/// false -> geometry has not been created in DCM yet
		/// </summary>
		/// <returns> null - No commit state change.
		/// 	 true - Commit state is OnFailed.
		/// 	 false - Commit state is Commited. </returns>
		bool? ReEvaluateDCMGeometry(bool? geometryCreated);

		IList<IDCMDimension> GetDimensions();

		/// <summary>
		/// If either the curve itself, or any of the blended to and from faces are
		/// living on an immutable source body, return false, other wise true
		/// </summary>
		bool IsAllowedToMove();

		bool IsReferenceCurve { get; }
	}

	public interface IDCMSpline : IDCMGeometry, IHasGenericDCMProxy
	{
		void Change();

		void Update(DCMSplineMask mask);
	}

	#endregion

	#region Script object interfaces

	public interface IDCMSplineProxy : IDCMSketchCurveProxy, IGenericDCMProxy, IGetDCMProvider
	{
		int GetNumControlPoints();
		int GetNumFitPoints();

		IDCMGeometry GetSplineControlPointProxy(int index);
		IDCMGeometry GetFitPointProxy(int index);

		void SetPeriodic(bool periodic);

		DCMSplineDriver SplineDriver { get; set; }

		void UpdateDefinition(DCMSplineMask mask);

		void ReplaceDefinition(ITrimmedCurve replacementCurve);
	}

	public interface IDCMTwoDPatternProxy : IDCMConstraintProxy, IGenericDCMProxy,
		IGetDCMProvider, IHasDCMPatternDirectionShadow, IHasDCMPatternShadow

	{
		Vector Vector1 { get; set; }
		Vector Vector2 { get; set; }

		int CountX { get; }
		int CountY { get; }

		// Shadow variables
		void SetShadowVector(Vector value, int index);
	}

	public interface IDeducedConstraintManager
	{
		void AddDeducedClass(DCMConstraintType type, IList<IDCMGeometry> geometries);
		void AddDeducedConstraint(DCMConstraintType type, IDCMGeometry geometry1, IDCMGeometry geometry2);
		void AddDeducedConstraint(DCMConstraintType type, IDCMGeometry geometry1, IDCMGeometry geometry2, Point3D helpPoint1, Point3D helpPoint2, double param1, double param2);
	}

	/// <summary>An encapsulation of the required interfaces to the DCM provided object</summary>
	public interface IGetDCMProvider
	{
		IDCMProvider GetProvider { get; }
	}

	public interface ISCCircularPatternProxy : ISCSketchConstraintProxy, IGenericConstraintProxy,
		IGenericSCProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		// New members to support Circular Pattern.
		IList<IList<IDCMGeometry>> GeomGroups { get; }
		IHasCurveProxy Center { get; }
		double Value { get; set; }
		bool IsFullCircle { get; }
	}

	public interface ISCOneDPatternProxy : ISCSketchConstraintProxy, IGenericConstraintProxy,
		IGenericSCProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		// New members to support 1D Pattern.
		IList<IList<IDCMGeometry>> GeomGroups { get; }
		Vector Vector { get; set; }
	}

	/// <summary>DCM-specific members of an ISCProvider</summary>
	public interface ISCProviderProxy
	{
		IList<ISCSketchCurveProxy> GetAllCurveProxiesOnDatum { get; }

		IList<ISCSketchConstraintProxy> GetAllConstraintProxiesOnDatum { get; }

		void PreSolve();

		void PostSolve(bool noUndo);

		bool NeedsSolve { get; set; }

		IDocument Document { get; }
	}

	public interface ISCSketchConstraintProxy : IGenericConstraintProxy, IGenericSCProxy,
		IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		/// <summary>Defined, correctly sorted, help points</summary>
		IList<Point3D?> HelpPoints { get; }
		IList<IDCMGeometry> DCMGeomSelections { get; }

		bool SetHelpPoint(Point3D newHelpPoint, ISCSketchCurveProxy sketchCurve);

		IList<IDCMGeometry> DCMSoftGeomReferences { get; }

		// The DCM constraint proxy representing this sketch constraint proxy if it's been committed to
		// the sketch. Null otherwise.
		IDCMConstraintProxy DCMHelper { get; }
	}

	public interface ISCSketchCurveProxy : IGenericCurveProxy, IGenericSCProxy,
		IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		Point3D StartPoint { get; }
		Point3D EndPoint { get; }
		Point3D Origin { get; }
		ITrimmedCurve TrimmedCurve { get; }

		bool IsReference { get; }

		// The DCM sketch curve helper representing this sketch curve if it's been committed to
		// the sketch. Null otherwise.
		IDCMSketchCurveProxy DCMHelper { get; }

		void Invert();	// of its parameterization

		CurveType GetCurveType { get; }

		Direction Direction { get; }
		ICurve Curve { get; }

		Matrix TransformToDCMPlane { get; }

		// parameter at the given point
		double GetParameterFromPoint(Double[] pos);

		// point at the given parameter on the get_curve
		double[] GetPointFromParameter(Double param);

		Point3D GetPointInDCMPlane(Point3D ptInScPlane);
	}

	public interface ISCSketchDimensionProxy : ISCSketchConstraintProxy, IGenericConstraintProxy,
		IGenericSCProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		// Shadow variables
		double DimensionValue { get; }
		ChiralityFlag ChiralityCase { get; }

		/// <summary>
		/// This hides ISCSketchConstraintProxy.DCMHelper with the derived IDCMDimensionProxy type.
		/// Through the base interface the same property is seen as IDCMConstraintProxy.
		/// </summary>
		IDCMDimensionProxy DCMHelper { get; }

		Direction AlignmentDirection { get; }

		Matrix TransformToDCMPlane { get; }
	}

	public interface ISCTwoDPatternProxy : ISCSketchConstraintProxy, IGenericConstraintProxy,
		IGenericSCProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		// New members to support 2D Pattern.
		IList<IList<IDCMGeometry>> GeomGroups { get; }

		Vector Vector1 { get; set; }
		Vector Vector2 { get; set; }
		int CountX { get; }
		int CountY { get; }
	}

	public interface ISketchCircleProxy : ISCSketchCurveProxy, IGenericCurveProxy, IGenericSCProxy,
		IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		double Radius { get; }
	}

	public interface ISketchEllipseProxy : ISCSketchCurveProxy, IGenericCurveProxy, IGenericSCProxy,
		IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		double MajorRadius { get; }
		double MinorRadius { get; }
		Direction DirX { get; }
		Direction DirY { get; }
	}

	public interface ISketchSplineProxy : ISCSketchCurveProxy, IGenericCurveProxy, IGenericSCProxy,
		IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		Point3D ControlPoint(int index);

		Point3D FitPoint(int index);

		void ReplaceDefinition(ITrimmedCurve replacementSpline);
	}
	#endregion

	/// <summary>
	/// As a struct the record is copied when passed to AddChangeRecord, but the copy shares the
	/// same Transform array with the original.
	/// </summary>
	public struct DCMChangeRecord
	{
		public IDCMGeometry Geometry;
		public DCMChangeType ChangeType;
		public double[] Transform;
	}
}
