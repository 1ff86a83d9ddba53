/*
 * Declares the vocabulary of a constraint-based sketch layer: one enumeration of constraint kinds,
 * one of snap kinds, and interfaces only, with no method bodies. Most sketch objects come as a
 * trio: an evaluation interface, a Def interface whose GetEvaluation(IEvalContext) yields that
 * evaluation, and an Occ interface that adds Original and Master. Dimension and pattern proxies
 * follow a similar split, with the proxy exposing its Definition. IDCMProviderProxy gathers the
 * solver side: adding, removing and looking up constraints and dimensions by geometry, then
 * evaluating, dragging, resetting or undoing.
 */
using OblaLio.Numeric;
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;
using ST = System.Threading;
using System.Collections;
using OblaLio.Core;
using OblaLio.DCMSketch;


namespace OblaLio.Sketch
{
	#region DCM

	/// <summary>
	/// Many members share one underlying value, so a switch may carry only one label per value; a
	/// second alias of the same value fails to compile as a duplicate case. ToString and
	/// Enum.GetName on a shared value give one of its names, and which one is not defined.
	/// </summary>
	public enum ConstraintType
	{
		/// <summary>
		/// Members from constraintEqualLength to constraintUnknown are negative, -6 through -1,
		/// which keeps them apart from the zero-based run that follows.
		/// </summary>
		constraintEqualLength = -6,
		constraintLength = -5,
		constraintHorizontal = -4,
		constraintVertical = -3,
		constraintFixed = -2,
		constraintUnknown = -1,
		/// <summary>
		/// As 0, this is default(ConstraintType), so an unset field reads as constraintDistance
		/// (also Distance), not Unknown.
		/// </summary>
		constraintDistance = 0,
		constraintAngle = 1,
		constraintConcentric = 2,
		constraintRadius = 3,
		constraintParallel = 4,
		constraintPerpendicular = 5,
		constraintCoincident = 6,
		constraintTangent = 7,
		constraintIdentical = 8,
		constraintSymmetric = 9,
		/// <summary>
		/// Implicit numbering continues from constraintSymmetric at 9: constraintMajorRadius is 10,
		/// constraintEqualDistance 13, constraintPatterned 16, and constraintArcLength 31, the last
		/// of this run.
		/// </summary>
		constraintMajorRadius,
		constraintMinorRadius,
		constraintEqualRadius,
		constraintEqualDistance,
		constraintMidpoint,
		constraintDependence,
		constraintPatterned,
		constraintEqualParameter,
		constraintNormal,
		constraintEqualDirection,
		constraintEqualCurvature,
		constraintEqualFirstDerivative,
		constraintEqualSecondDerivative,
		constraintOffset,
		constraintSimpleDependence,
		constraintCurveLength,
		constraintPatterned2D,
		constraintPatternValue,
		constraintPattern2DValue1,
		constraintPattern2DValue2,
		constraintEqualRelativeTransform,
		constraintArcLength,
		/// <summary>
		/// EqualDistance is 13, the same as constraintEqualDistance, and it adds no new value, so
		/// InscribedCircle needs its explicit 38.
		/// </summary>
		EqualDistance = constraintEqualDistance,
		// Kinds callers name that the solver list above does not hold: numbered on from 38.
		InscribedCircle = 38,
		/// <summary>
		/// From InscribedCircle at 38 the values rise by one: Area is 56 and EqualSpacing 86.
		/// Values 32 through 37 carry no name, so casting one of them yields an unnamed
		/// ConstraintType.
		/// </summary>
		Square2Curve,
		Diameter,
		Ellipse,
		Snap_Mirrioring,
		Mirror,
		ExactLength,
		PerpendicularToSketchX,
		PerpendicularToSketchY,
		AutoDimension,
		AutoBind,
		PointOnCurve,
		DistanceBetween,
		VerticalPlacement,
		HorizontalPlacement,
		VerticalDimension,
		HorizontalDimension,
		EasyDimension,
		Area,
		Chamfer,
		Fillet,
		Slot,
		Periodic,
		EllipticalCorner,
		RoundedCorner,
		RoundedSlot,
		ArcAngle,
		SemiEllipse,
		IsoConstraint,
		DistHorz,
		DistVert,
		Obround,
		Circle,
		CornerConnection,
		AutoUnit,
		Endpoints,
		EllipticalArc,
		Major,
		Minor,
		Ordinate,
		Equal,
		AutomaticFillet,
		AutomaticChamfer,
		FilletReferenceFace,
		FilletReferenceRadius,
		FilletArcExtensions,
		CoincidentPair,
		EqualDistance2,
		EqualSpacing,
		// The sketch display's perimeter dimension, its own kind after the last (87), and its spelling of the
		// area dimension (Area).
		DimensionPerimeter = 87,
		DimensionArea = Area,
		// Other spellings callers use for the kinds above.
		Unknown = constraintUnknown,
		None = constraintUnknown,
		Distance = constraintDistance,
		Angle = constraintAngle,
		Concentric = constraintConcentric,
		EqualParameter = constraintEqualParameter,
		Radius = constraintRadius,
		Parallel = constraintParallel,
		Perpendicular = constraintPerpendicular,
		Coincident = constraintCoincident,
		Tangent = constraintTangent,
		Identical = constraintIdentical,
		Symmetric = constraintSymmetric,
		/// <summary>
		/// Symmetric and Symmetry are both 9; MidPoint and Midpoint below are both 14.
		/// </summary>
		Symmetry = constraintSymmetric,
		EqualCurvature = constraintEqualCurvature,
		EqualRadius = constraintEqualRadius,
		MinorRadius = constraintMinorRadius,
		Midpoint = constraintMidpoint,
		MidPoint = constraintMidpoint,
		Dependence = constraintDependence,
		MajorRadius = constraintMajorRadius,
		Pattern1D = constraintPatterned,
		EqualFirstDerivative = constraintEqualFirstDerivative,
		Patterned = constraintPatterned,
		Pattern = constraintPatterned,
		Normal = constraintNormal,
		EqualDirection = constraintEqualDirection,
		EqualSecondDerivative = constraintEqualSecondDerivative,
		Offset = constraintOffset,
		SimpleDependence = constraintSimpleDependence,
		CurveLength = constraintCurveLength,
		Patterned2D = constraintPatterned2D,
		EqualRelativeTransform = constraintEqualRelativeTransform,
		ArcLength = constraintArcLength,
		/// <summary>
		/// ArcLength, ArcLengh and Arclength all equal 31 and compare equal to one another.
		/// </summary>
		ArcLengh = constraintArcLength,
		Arclength = constraintArcLength,
		Pattern2DValue1 = constraintPattern2DValue1,
		Pattern2DValue2 = constraintPattern2DValue2,
		Pattern2D = constraintPatterned2D,
		PatternValue = constraintPatternValue,
		Vertical = constraintVertical,
		Fixed = constraintFixed,
		Horizontal = constraintHorizontal,
		Length = constraintLength,
		EqualLength = constraintEqualLength,
		DCM_EqualLength = constraintEqualLength,
	}

	/// <summary>
	/// Unsupported is 0, so default(DCMSnapInstanceType) is Unsupported, which None also names.
	/// </summary>
	public enum DCMSnapInstanceType
	{
		Unsupported = 0,
		Parallel = 1,
		Perpendicular = 2,
		EqualRadius = 3,
		Concentric = 4,
		Midpoint = 5,
		Square = 6,
		Endpoint = 7,
		Curve = 8,
		Tangent = 9,
		EndpointToCenter = 10,
		CardinalPoint = 11,
		// Snaps callers name that the list above does not hold, numbered on.
		CurveCoincidenceOnLine = 12,
		CreateRectangle = 13,
		Center = 14,
		// Other spellings callers use for the snaps above.
		None = Unsupported,
		ParallelCurves = Parallel,
		PerpendicularCurves = Perpendicular,
		EqualRadiusCurves = EqualRadius,
		ConcentricCurves = Concentric,
		MidPointOnCurve = Midpoint,
		TangentCurves = Tangent,
	}

	#endregion DCM

	#region Curves

	/// <summary>
	/// A sketch curve that can hold a constraint moniker and can hand out its circular pattern
	/// constraint proxy.
	/// </summary>
	public interface ICenterSketchCurve : ISketchCurve
	{
		void SetConstraintMoniker(IMoniker<IEvaluation> moniker);
		ICircularPatternConstraintProxy GetCircularConstraintProxy();
	}

	/// <summary>
	/// GetEvaluation resolves the definition for one evaluation context, and ConstraintMoniker is
	/// both readable and writable, the stored counterpart of SetConstraintMoniker on the
	/// evaluation.
	/// </summary>
	public interface ICenterSketchCurveDef : ISketchCurveDef, IDefinitionWithUpdate
	{
		ICenterSketchCurve GetEvaluation(IEvalContext context);
		IMoniker<IEvaluation> ConstraintMoniker { get; set; }
	}

	/// <summary>
	/// Original and Master are typed as ICenterSketchCurve, so callers reach the center-curve
	/// members without casting.
	/// </summary>
	public interface ICenterSketchCurveOcc : ICenterSketchCurve, IOccurrence<ICenterSketchCurve>
	{
		ICenterSketchCurve Original { get; }
		ICenterSketchCurve Master { get; }
	}

	#endregion Curves

	#region Points

	/// <summary>
	/// Index is an int, matching the IHasImplicitEvalIndex&lt;int&gt; it also implements, and
	/// Parent ties the point to one sketch curve.
	/// </summary>
	public interface ICurveControlPoint : IControlPoint, IGeometric, IHasMoniker<ICurveControlPoint>, IHasImplicitEvalIndex<int>
	{
		int Index { get; }
		ISketchCurve Parent { get; }
		IMoniker<ICurveControlPoint> Moniker { get; }
		/// <summary>
		/// GetTargetMoniker takes the source context, so the moniker it returns depends on the
		/// context the caller passes.
		/// </summary>
		IMoniker<ICurveControlPoint> GetTargetMoniker(IEvalContext sourceContext);
	}

	public interface ICurveControlPointOcc: IOccurrence<ICurveControlPoint>, ICurveControlPoint, IControlPointOcc, IGeometricOcc
	{
		ICurveControlPoint Original { get; }
		ICurveControlPoint Master { get; }
	}

	/// <summary>
	/// Parent is settable here, unlike the control point's read-only Parent, so a curve point can
	/// be moved to another curve.
	/// </summary>
	public interface ICurvePoint : ISegmentPoint, ICurveEvaluation, IHasLinkedColor, IHasMoniker<ICurvePoint>, IClip
	{
		IMoniker<ICurvePoint> Moniker { get; }
		IMoniker<ICurvePoint> GetTargetMoniker(IEvalContext sourceContext);
		ISketchCurve Parent { get; set; }

		ITrimmedCurveEvaluationData EvaluationData { get; }

		ITrimmedCurveEvaluation EvaluateForCurve(ITrimmedCurve curve);

		/// <summary>
		/// Each relation test has two overloads, one against another curve evaluation and one
		/// against a whole sketch curve.
		/// </summary>
		bool IsTangentTo(ICurveEvaluation otherPoint);
		bool IsTangentTo(ISketchCurve otherCurve);

		bool IsPerpendicularTo(ICurveEvaluation otherPoint);
		bool IsPerpendicularTo(ISketchCurve otherCurve);
	}

	public interface ICurvePointOcc : ICurvePoint, IOccurrence<ICurvePoint>, ISegmentPointOcc, IBoundedGeometricOcc
	{
		ICurvePoint Original { get; }

		ICurvePoint Master { get; }
	}

	/// <summary>
	/// Being IEquatable, implementers that override Equals should keep GetHashCode consistent with
	/// it, so relationships work as dictionary and set keys.
	/// </summary>
	public interface ICurveRelationship : IEquatable<ICurveRelationship>, IGeometricIntersection
	{
		ISketchCurve FirstCurve { get; }
		ISketchCurve SecondCurve { get; }
		ICurvePoint FirstCurvePoint { get; }
		ICurvePoint SecondCurvePoint { get; }
		ITrimmedCurveEvaluation FirstCurveEvaluation { get; }
		ITrimmedCurveEvaluation SecondCurveEvaluation { get; }

		bool IsTangent { get; }
		bool Coincident { get; }

		ICurveRelationship Reverse { get; }
	}
	#endregion Points

	#region DatumSection
	public interface IDatumSectionCurve : ISectionCurve, IHasLinkedColor, IHasMoniker<IDatumSectionCurve>
	{
		/// <summary>
		/// The new modifier hides the Parent of the same name inherited from a base interface;
		/// through this interface Parent is typed as IDatumSectionSketch.
		/// </summary>
		new IDatumSectionSketch Parent { get; set; }
	}

	public interface IDatumSectionCurveOcc : IOccurrence<IDatumSectionCurve>, ISectionCurveOcc, IDatumSectionCurve, IHasMoniker<IDatumSectionCurve>
	{
		new IDatumSectionCurve Original { get; }

		new IDatumSectionCurve Master { get; }
	}

	public interface IDatumSectionSketch : ISectionSketch, IHasMoniker<IDatumSectionSketch>, IHasLayer, IHasVisibility
	{
		IDatum Datum { get; }

		/// <summary>
		/// PathBelowDatum is an IList of instances, so the order of its entries is kept.
		/// </summary>
		IList<IInstance> PathBelowDatum { get; }

		/// <summary>
		/// Section curves are fetched per nominal face and returned as an ICollection, which
		/// carries no index order.
		/// </summary>
		ICollection<IDatumSectionCurve> GetSectionCurves(INominalFace face);
	}

	public interface IDatumSectionSketchOcc : IDatumSectionSketch, IOccurrence<IDatumSectionSketch>
	{
		new IDatumSectionSketch Original { get; }

		new IDatumSectionSketch Master { get; }
	}
	#endregion

	#region DatumLine

	/// <summary>
	/// Original and Master are redeclared with new so that, through this interface, they return
	/// IImplicitDatumLine rather than the base types.
	/// </summary>
	public interface IImplicitDatumLineOcc : IImplicitDatumLine, IOccurrence<IImplicitDatumLine>, IDatumLineOcc, ITransformOcc
	{
		new IImplicitDatumLine Original { get; }

		new IImplicitDatumLine Master { get; }
	}

	public interface IImplicitDatumPointOcc : IOccurrence<IImplicitDatumPoint>, IImplicitDatumPoint, IDatumPointOcc, ITransformOcc
	{
		new IImplicitDatumPoint Original { get; }

		new IImplicitDatumPoint Master { get; }
	}

	#endregion DatumLine

	#region Dimension

	public interface IDistanceDimensionProxyDef : ISketchDimensionProxyDef
	{
		/// <summary>
		/// Both reversal flags are settable on the definition; the proxy reaches them through its
		/// Definition property.
		/// </summary>
		bool StartDirReversed { get; set; }

		bool EndDirReversed { get; set; }
	}

	public interface IDistanceDimensionProxy : ISketchDimensionProxy, IGenericConstraintProxy
	{
		IDistanceDimensionProxyDef Definition { get; }
	}

	public interface IAngleDimensionProxyDef : ISketchDimensionProxyDef
	{
		bool StartDirReversed { get; set; }

		bool EndDirReversed { get; set; }
	}

	/// <summary>
	/// Unlike the distance proxy, the angle proxy also derives from
	/// IInvertableSketchDimensionProxy, so it carries inversion flags on the proxy as well as
	/// reversal flags on its definition.
	/// </summary>
	public interface IAngleDimensionProxy : IInvertableSketchDimensionProxy, IGenericConstraintProxy
	{
		IAngleDimensionProxyDef Definition { get; }
	}

	public interface IArcLengthDimensionProxyDef : ISketchDimensionProxyDef
	{
		/// <summary>
		/// IsArcReversed is read-only, while the distance and angle definitions expose settable
		/// reversal flags.
		/// </summary>
		bool IsArcReversed { get; }
	}

	public interface IArcLengthDimensionProxy : ISketchDimensionProxy, IGenericConstraintProxy
	{
		IArcLengthDimensionProxyDef Definition { get; }
	}

	#endregion

	public interface IDCMProviderProxy : IDCMProviderProxyBase
	{
		IDCMProvider GetDCMProvider { get; }

		/// <summary>
		/// The constraint proxies of the datum the provider belongs to.
		/// </summary>
		IList<ISCSketchConstraintProxy> GetAllConstraintProxiesOnDatum { get; }

		DCMNodeStatus GetGeometryStatus(IDCMGeometry dcmGeom);

		SketchEntityStatus GetStatus(IEvaluation eval);

		/// <summary>
		/// isDrag defaults to false; C# compiles default values into each call site, so changing it
		/// takes effect only when callers are rebuilt.
		/// </summary>
		Dictionary<ISCSketchCurveProxy, ITrimmedCurve> GetChangeCurves(bool noApply, bool isDrag = false);

		/// <summary>
		/// Two lookups share this name: one by geometry list and DCM constraint type, one by an
		/// owning constraint proxy.
		/// </summary>
		IDCMConstraint GetConstraint(IList<IDCMGeometry> dcmGeometrys, DCMConstraintType conType);

		IDCMConstraint GetConstraint(IDCMConstraintProxy onwerConstraint);



		void AddConstraint(IDCMConstraint constraint);

		void RemoveConstraint(IDCMConstraint dcmConstraint);



		IList<IDCMConstraint> GetConstraints(IDCMGeometry dcmGeom);

		IList<IDCMConstraint> GetAllConstraints();

		IList<IDCMConstraint> GetInternalConstraints(IDCMGeometry dcmGeom);

		/// <summary>
		/// CheckConstraintPossibility takes the sketch-level ConstraintType, while GetConstraint
		/// and GetDimension take DCMConstraintType.
		/// </summary>
		DCMCheckResult CheckConstraintPossibility(ConstraintType type, IList<IDCMGeometry> dcmGeometrys);



		IDCMDimension GetDimension(IList<IDCMGeometry> dcmGeometrys, DCMConstraintType dimensionType, ChiralityFlag chirality);

		IList<IDCMDimension> GetDimensions(IDCMGeometry dcmGeom);



		void AddDimension(IDCMDimension dcmDimension);

		void RemoveDimension(IDCMDimension dcmDimension);

		DCMEvaluationStatus Evaluate();

		DCMEvaluationStatus EvaluateOnLoad(bool noUndo);

		/// <summary>
		/// The solve mode defaults to DCMSolveMode.AutomaticallyChooseSolver and, like any C#
		/// default, is fixed into callers when they compile.
		/// </summary>
		DCMEvaluationStatus EvaluateSoftDCM(IList<ISCSketchConstraintProxy> dcmConstraints, DCMSolveMode dcmSolveMode = DCMSolveMode.AutomaticallyChooseSolver);

		void DynamicEvaluate(DCMDragData dragData);



		/// <summary>
		/// NeedsSolve is settable by callers as well as readable.
		/// </summary>
		bool NeedsSolve { get; set; }

		void PreSolve();

		void Reset();

		void UndoEvaluation(DCMUndoMode undoMode);

	}

	public interface IDCMSketchCurveContainer : ISketch, ISketchCurveContainer, IHasVisibility, IHasSuperSketchAxes, IHasLinkedVisibility
	{
		IDCMSketchCurveContainerDef Definition { get; }

		SketchCurveContainerType SketchCurveContainerType { get; }
		
		/// <summary>
		/// TransformToDCMPlane is a Matrix the container exposes alongside ActiveSketch and
		/// Activate.
		/// </summary>
		Matrix TransformToDCMPlane { get; }

		/// <summary>
		/// ActiveSketch is read-only here but settable on the definition, and Activate is the
		/// evaluation's own call for it.
		/// </summary>
		bool ActiveSketch { get; }

		void Activate();

		void SetIsDrafting(bool value);
	}

	public interface IDCMSketchCurveContainerDef : ISketchDef, ISketchCurveContainerDef
	{
		IDCMSketchCurveContainer GetEvaluation(IEvalContext context);

		SketchCurveContainerType SketchCurveContainerType { get; set; }

		bool ActiveSketch { get; set; }

		bool IsDraftingSketch { get; }

		bool IsDCubedSketch { get; }
	}

	public interface IDCMSnapInstance
	{
		IHasCurveProxy ExistingCurve { get; }

		/// <summary>
		/// SnapLocation is a nullable Point3D, so callers must test HasValue before reading Value.
		/// </summary>
		Point3D? SnapLocation { get; }

		DCMSnapInstanceType Constraint { get; }

		bool OnDrag { get; }

		bool OnCurveCreate { get; }
	}

	public interface IDeducedConstraintManagerProxy : IDeducedConstraintManager
	{
		IList<DeducedConstraint> GetDeducedConstraints();

		/// <summary>
		/// The first overload limits deduction to the given curves and can include curve points and
		/// axes; the second takes no arguments.
		/// </summary>
		void CreateDeducedConstraints(ICollection<ISketchCurve> curvesToProcess, bool includeCurvePoints, bool includeAxes);

		void CreateDeducedConstraints();

		void ApplyDeducedConstraints();

		/// <summary>
		/// AddConstraintFilter takes ConstraintType values, and ClearConstraintFilter takes none.
		/// </summary>
		void AddConstraintFilter(IList<ConstraintType> constraintsToFilter);

		void ClearConstraintFilter();

		void ClearDeducedConstraints();
	}

	public interface IEditBlendSketch : ISketchCurveContainer, IBounded, IHasMoniker<IEditBlendSketch>
	{
		INominalBody Parent { get; }

		/// <summary>
		/// Curves are addressed by a face index and a section index, while RemoveSection,
		/// AddSection and GetSection take a section index only.
		/// </summary>
		ITrimmedCurve GetCurve(int faceIndex, int sectionIndex);

		IEditBlendSketchCurve GetSketchCurve(int faceIndex, int sectionIndex);

		void SetCurve(int faceIndex, int sectionIndex, ITrimmedCurve curve);

		void RemoveSection(int sectionIndex);

		void AddSection(int sectionIndex, IList<ITrimmedCurve> curves);

		IList<ISketchCurve> GetSection(int sectionIndex);
	}

	/// <summary>
	/// The implicit evaluation index is a pair of ints, and the container's curve lookups also take
	/// two int indexes.
	/// </summary>
	public interface IEditBlendSketchCurve : ISketchCurve, IHasMoniker<IEditBlendSketchCurve>, IHasImplicitEvalIndex<Pair<int, int>>
	{
		new IEditBlendSketch Parent { get; set; }
	}

	public interface IHandleDCMInvertReferences
	{
		void InvertStartReference();
		void InvertEndReference();
	}
	/// <summary>
	/// StartDirInverted and EndDirInverted are settable on the proxy itself, not on its definition.
	/// </summary>
	public interface IInvertableSketchDimensionProxy : ISketchDimensionProxy, IGenericConstraintProxy
	{
		bool StartDirInverted { get; set; }
		bool EndDirInverted { get; set; }
	}

	public interface IMeshSectionSketch : ISketch, ISketchCurveContainer, IHasMoniker<IMeshSectionSketch>
	{
		IMoniker<IMeshSectionSketch> Moniker { get; }
	}

	public interface IMeshSectionSketchOcc : IMeshSectionSketch, ISketchOcc, ISketchCurveContainerOcc, ITransformOcc, IOccurrence<IMeshSectionSketch>
	{
		new IMeshSectionSketch Original { get; }

		new IMeshSectionSketch Master { get; }
	}

	#region Pattern
	public interface ICircularPatternConstraintProxy : ISketchConstraintProxy, IGenericConstraintProxy
	{
		IDCMCircularPatternProxy DCMHelper { get; }

		IHasCurveProxy Center { get; }
	}

	public interface ICircularPatternConstraintProxyDef : IPatternConstraintProxyDef
	{
		IMoniker<IEvaluation> Center { get; }

		/// <summary>
		/// CountR is settable, while IsFullCircle is read-only.
		/// </summary>
		int CountR { get; set; }

		double Value { get; set; }

		bool IsFullCircle { get;}
	}

	public interface IOneDPatternConstraintProxyDef : IPatternConstraintProxyDef
	{
		/// <summary>
		/// Vector is settable, while CountX is read-only.
		/// </summary>
		Vector Vector { get; set; }

		int CountX { get; }
	}

	public interface IPatternConstraintProxyDef : ISketchConstraintProxyDef
	{
		/// <summary>
		/// PatternId is a PersistentId, the one member every pattern definition here shares.
		/// </summary>
		PersistentId PatternId { get; }
	}
	#endregion Pattern

	public interface IPartSketchCurveContainer : ISketchCurveContainer, IBounded, IHasMoniker<IPartSketchCurveContainer>
	{
		new IPart Parent { get; set; }

		IPartSketchCurveContainerDef Definition { get; }
	}

	public interface IPartSketchCurveContainerDef : ISketchCurveContainerDef
	{
		IPartSketchCurveContainer GetEvaluation(IEvalContext context);

		/// <summary>
		/// The same two sketch-kind flags appear on IDCMSketchCurveContainerDef; here the container
		/// type comes from GetSketchType, a read-only property.
		/// </summary>
		bool IsDraftingSketch { get; }
		bool IsDCubedSketch { get; }
		SketchCurveContainerType GetSketchType { get; }
	}
}
