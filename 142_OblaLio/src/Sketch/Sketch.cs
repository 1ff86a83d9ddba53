/*
 * Defines three sketch types. DeducedConstraint holds one, two or four DCM geometries, with
 * optional help points and parameters, and turns them into evaluations: point geometries become
 * curve points on their owning sketch curve, and other geometries become the owning curve itself.
 * CenterSketchCurveDef is a sketch curve definition that may carry a moniker to a circular pattern
 * constraint, and its Update fails once no matching constraint definition exists in the document.
 * CircularPatternConstraintProxyDef stores a center moniker, a count and an angular step. Its
 * Update records whether the center curve's update state changed, and PostUpdate then rotates the
 * linked pattern's members about the center.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
	/// <summary>
	/// Value holder for one deduced constraint; the geometries and help data are fixed by the
	/// constructor chosen.
	/// </summary>
	public class DeducedConstraint
	{
		/// <summary>
		/// Order follows the constructor arguments; GetDeducedConstraintGeometries hands out this
		/// same list, so changes made by a caller show up in later calls.
		/// </summary>
		private List<IDCMGeometry> geometries;
		private readonly Point3D? helpPoint1;
		private readonly Point3D? helpPoint2;

		public DCMConstraintType Type { get; }

		public Point3D? HelpPointGeometry1
		{
			get
			{
				return helpPoint1;
			}
		}

		public Point3D? HelpPointGeometry2
		{
			get
			{
				return helpPoint2;
			}
		}

		/// <summary>
		/// Set to -1 by every constructor except the one that takes help points.
		/// </summary>
		public double HelpParameterGeometry1 { get; }

		public double HelpParameterGeometry2 { get; }

		public DeducedConstraint(DCMConstraintType type, IDCMGeometry geometry)
		{
			geometries = new List<IDCMGeometry>() { geometry };
			Type = type;
			helpPoint1 = null;
			helpPoint2 = null;
			HelpParameterGeometry1 = -1;
			HelpParameterGeometry2 = -1;
		}

		public DeducedConstraint(DCMConstraintType type, IDCMGeometry geometry1, IDCMGeometry geometry2)
		{
			geometries = new List<IDCMGeometry>() { geometry1, geometry2 };
			Type = type;
			helpPoint1 = null;
			helpPoint2 = null;
			HelpParameterGeometry1 = -1;
			HelpParameterGeometry2 = -1;
		}

		/// <summary>
		/// Only constructor that sets help points, so HasHelpData is true only for objects built
		/// with it.
		/// </summary>
		public DeducedConstraint(DCMConstraintType type, IDCMGeometry geometry1, IDCMGeometry geometry2,
			Point3D helpPoint1, Point3D helpPoint2, double param1, double param2)
		{
			geometries = new List<IDCMGeometry>() { geometry1, geometry2 };
			Type = type;
			this.helpPoint1 = helpPoint1;
			this.helpPoint2 = helpPoint2;
			HelpParameterGeometry1 = param1;
			HelpParameterGeometry2 = param2;
		}

		public DeducedConstraint(DCMConstraintType type, IDCMGeometry geometry1, IDCMGeometry geometry2,
			IDCMGeometry geometry3, IDCMGeometry geometry4)
		{
			geometries = new List<IDCMGeometry>() { geometry1, geometry2, geometry3, geometry4 };
			Type = type;
			helpPoint1 = null;
			helpPoint2 = null;
			HelpParameterGeometry1 = -1;
			HelpParameterGeometry2 = -1;
		}

		public IList<IDCMGeometry> GetDeducedConstraintGeometries()
		{
			return geometries;
		}

		/// <summary>
		/// Walks the geometries in order, letting ProcessPoint handle points and falling back to
		/// the owner's sketch curve for everything else; unresolvable entries are skipped, so the
		/// result can be shorter than the geometry list.
		/// </summary>
		public IList<IEvaluation> GetGeometryEvaluations()
		{
			List<IEvaluation> evaluations = new List<IEvaluation>();
			IList<IDCMGeometry> list = geometries;
			foreach (IDCMGeometry deducedConstraintGeometry in list)
			{
				IEvaluation evaluation;
				// A true result means the geometry was a point even when no evaluation came back,
				// so such a point is dropped instead of being replaced by its curve.
				if (ProcessPoint(deducedConstraintGeometry, out evaluation))
				{
					if (evaluation != null)
					{
						evaluations.Add(evaluation);
					}
				}
				else
				{
					// Yields null when the owner's curve is not an ISketchCurveProxy or its
					// SketchEval is not an ISketchCurve.
					evaluation = (deducedConstraintGeometry.Owner.GetISketchCurve as ISketchCurveProxy)?.SketchEval as ISketchCurve;
					if (evaluation != null)
					{
						evaluations.Add(evaluation);
					}
				}
			}

			return evaluations;
		}

		/// <summary>
		/// Unlike GetGeometryEvaluations, point geometries also map to their whole curve here;
		/// OfType drops nulls, and two geometries with the same owner give the same curve twice.
		/// </summary>
		public IList<ISketchCurve> GetSketchCurves()
		{
			return (from deducedConstraintGeometry
					in geometries
					select (deducedConstraintGeometry.Owner.GetISketchCurve as ISketchCurveProxy)?.SketchEval)
				.OfType<ISketchCurve>().ToList();
		}

		/// <summary>
		/// Returns false only when the geometry does not identify as a point; every other path
		/// returns true, with evaluation either null or the curve point found.
		/// </summary>
		private bool ProcessPoint(IDCMGeometry deducedConstraintGeometry, out IEvaluation evaluation)
		{
			evaluation = null;
			if (deducedConstraintGeometry.Identify() != DCMGeometryType.Point)
			{
				return false;
			}

			// Identified as a point but not an IDCMPoint: handled, with no evaluation.
			if (!(deducedConstraintGeometry is IDCMPoint point))
			{
				return true;
			}

			ISketchCurve sketchCurve = (deducedConstraintGeometry.Owner.GetISketchCurve as ISketchCurveProxy)?.SketchEval as ISketchCurve;
			if (sketchCurve == null)
			{
				return true;
			}

			// Where no case assigns a location (midpoint, free, intersection or offset points, or
			// a center whose curve is not a circle or ellipse), this default value is still passed
			// to GetCurvePoint.
			Point3D location = default(Point3D);
			switch (point.GetPointType())
			{
				// These point kinds all resolve to the curve's start point.
				case DCMPointType.StartPoint:
				case DCMPointType.CenterPoint:
				case DCMPointType.TPoint:
				case DCMPointType.TTPoint:
					location = sketchCurve.StartPoint;
					break;
				// These point kinds resolve to the curve's end point.
				case DCMPointType.EndPoint:
				case DCMPointType.C2CP:
				case DCMPointType.CS:
					location = sketchCurve.EndPoint;
					break;
				case DCMPointType.ArcCenterPoint:
					if (!(sketchCurve.TrimmedCurve.Curve is ICircle circle))
					{
						break;
					}

					location = circle.Origin;
					break;
				case DCMPointType.EllipseCenterPoint:
					if (!(sketchCurve.TrimmedCurve.Curve is IEllipse ellipse))
					{
						break;
					}

					location = ellipse.Origin;
					break;
				case DCMPointType.MidPoint:
				case DCMPointType.FreePoint:
				case DCMPointType.IntersectionPoint:
				case DCMPointType.OffsetPoint:
					break;
				// Unlisted point kinds end here with no evaluation.
				default:
					return true;
			}

			ICurvePoint curvePoint = sketchCurve.GetCurvePoint(location);
			if (curvePoint == null)
			{
				return true;
			}

			evaluation = curvePoint;
			return true;
		}

		/// <summary>
		/// Both help points must be present; one alone does not count.
		/// </summary>
		public bool HasHelpData()
		{
			if (HelpPointGeometry1.HasValue)
			{
				return HelpPointGeometry2.HasValue;
			}

			return false;
		}
	}

	/// <summary>
	/// Sketch curve definition that can be tied to a circular pattern constraint and takes part in
	/// the document's update list.
	/// </summary>
	[global::System.Serializable]
	public class CenterSketchCurveDef : SketchCurveDef, global::System.Runtime.Serialization.ISerializable, ICenterSketchCurveDef, ISketchCurveDef, IDefinition, global::System.ICloneable, ISketchCurveAppearanceBaseDef, IHasLayerDef, IHasMasterColorDef, IHasLineStyleDef, IHasLineWeightDef, IHasMasterVisibilityDef, IHasVisibilityDef, IDefinitionWithUpdate, ILinkedListNode<IDefinitionWithUpdate>
	{
		/// <summary>
		/// Null when the curve is not tied to a pattern constraint; Update then always succeeds.
		/// </summary>
		private IMoniker<IEvaluation> circularConstraintMoniker;

		/// <summary>
		/// The list links are written by neither binary nor XML serialization, and the
		/// deserialization constructor does not set them, so they start as null.
		/// </summary>
		[global::System.NonSerialized]
		[global::System.Xml.Serialization.XmlIgnore]
		private ILinkedListNode<IDefinitionWithUpdate> next;

		[global::System.NonSerialized]
		[global::System.Xml.Serialization.XmlIgnore]
		private ILinkedListNode<IDefinitionWithUpdate> previous;

		protected internal CenterSketchCurveDef(global::OblaLio.Serialization.IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		/// <summary>
		/// Writes the moniker under "evalMoniker" and tags the data with the _v1 type, whose
		/// contents SetObjectData reads back.
		/// </summary>
		public new void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("evalMoniker", circularConstraintMoniker);
			global::OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(global::OblaLio.Serialization.CenterSketchCurveDef_v1));
		}

		/// <summary>
		/// A null data object leaves the moniker null.
		/// </summary>
		internal void SetObjectData(global::OblaLio.Serialization.CenterSketchCurveDef_v1 data)
		{
			circularConstraintMoniker = ((data != null) ? data.evalMoniker : null);
		}
		public CenterSketchCurveDef(ISketchCurveContainer parent, System.Drawing.Color? color, bool? defaultVisibility, ITrimmedCurve curve, bool isConstruction, bool isInfinite) : base(parent, color, defaultVisibility, curve, isConstruction, isInfinite)
		{
			circularConstraintMoniker = null;
		}

		/// <summary>
		/// The copy refers to the same moniker object as the source.
		/// </summary>
		protected CenterSketchCurveDef(CenterSketchCurveDef other) : base(other)
		{
			circularConstraintMoniker = other.circularConstraintMoniker;
		}

		public IMoniker<IEvaluation> ConstraintMoniker
		{
			get
			{
				return circularConstraintMoniker;
			}
			// Backup runs on every set, even when the value does not change.
			set
			{
				base.Backup();
				circularConstraintMoniker = value;
			}
		}

		ICenterSketchCurve ICenterSketchCurveDef.GetEvaluation(IEvalContext context)
		{
			return (ICenterSketchCurve)((IDefinition)this).GetEvaluation(context);
		}

		public sealed override IDefinition Clone()
		{
			return new CenterSketchCurveDef(this);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new CenterSketchCurve(context, this);
		}

		/// <summary>
		/// No post-update step is needed for this definition, unlike the pattern constraint.
		/// </summary>
		public DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

		public DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get
			{
				return DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
			}
		}

		/// <summary>
		/// Succeeds when there is no moniker or when some ICircularPatternConstraintProxyDef in the
		/// document has a persistent id equal to the moniker's id; the moniker must be a
		/// BasicMoniker, or the cast throws.
		/// </summary>
		public bool Update()
		{
			if (circularConstraintMoniker == null)
			{
				return true;
			}
			if (base.Document.GetDefinitionsWithUpdate<ICircularPatternConstraintProxyDef>().FirstOrDefault((ICircularPatternConstraintProxyDef p) => ((IDefinition)p).PersistentId == ((BasicMoniker)circularConstraintMoniker).Id) == null)
			{
				return false;
			}
			return true;
		}

		public ILinkedListNode<IDefinitionWithUpdate> Next
		{
			get
			{
				return next;
			}
			set
			{
				next = value;
			}
		}

		public ILinkedListNode<IDefinitionWithUpdate> Previous
		{
			get
			{
				return previous;
			}
			set
			{
				previous = value;
			}
		}

		/// <summary>
		/// The list node and its payload are the same object.
		/// </summary>
		public IDefinitionWithUpdate Data
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Explicit interface member that forwards to the base LayerId.
		/// </summary>
		ObjectId IHasLayerDef.LayerId
		{
			get
			{
				return LayerId;
			}
			set
			{
				base.LayerId = value;
			}
		}
	}

	/// <summary>
	/// Circular pattern constraint: countR copies spaced by the angle value around a center curve,
	/// optionally driving the members of an evaluation pattern.
	/// </summary>
	[global::System.Serializable]
	public class CircularPatternConstraintProxyDef : SketchConstraintProxyDef, ICircularPatternConstraintProxyDef, IPatternConstraintProxyDef, ISketchConstraintProxyDef, IGenericConstraintProxyDef, IGenericDCMProxyDef, IDefinition, global::System.ICloneable, IDefinitionWithUpdate, ILinkedListNode<IDefinitionWithUpdate>, IDefinitionWithPostUpdate, global::System.Runtime.Serialization.ISerializable, global::System.Runtime.Serialization.IDeserializationCallback
	{
		private IMoniker<IEvaluation> center;

		private int countR;

		/// <summary>
		/// Angular step in radians, as IsFullCircle compares countR * value with 2π.
		/// </summary>
		private double value;

		/// <summary>
		/// Empty when built from a bare center moniker; PostUpdate then changes nothing.
		/// </summary>
		private PersistentId ssEvaluationPattern;

		/// <summary>
		/// Not serialized, so the first Update after loading or construction always finds a change
		/// and asks for a post update.
		/// </summary>
		[global::System.NonSerialized]
		[global::System.Xml.Serialization.XmlIgnore]
		private IUpdateState lastCenterUpdateState;

		/// <summary>
		/// Set by Update and read by PostUpdate, which relies on Update having run first in the
		/// same pass.
		/// </summary>
		private bool needsWidgetUpdateOnPost;
		/// <summary>
		/// Takes the center moniker and the persistent id from the pattern definition.
		/// </summary>
		public CircularPatternConstraintProxyDef(IDatumDef parent, IDatum possibleDatumOcc, IList<SketchSelection> inputSelections, ISSEvaluationPatternDef patternDef, double value, int countR) : base(parent, possibleDatumOcc, inputSelections, OblaLio.Sketch.ConstraintType.constraintPatterned)
		{
			lastCenterUpdateState = null;
			this.value = value;
			this.countR = countR;
			ssEvaluationPattern = ((IDefinition)patternDef).PersistentId;
			center = patternDef.CenterMoniker;
		}

		public CircularPatternConstraintProxyDef(IDatumDef parent, IDatum possibleDatumOcc, IList<SketchSelection> inputSelections, IMoniker<IEvaluation> center, double value, int countR) : base(parent, possibleDatumOcc, inputSelections, OblaLio.Sketch.ConstraintType.constraintPatterned)
		{
			lastCenterUpdateState = null;
			this.value = value;
			this.countR = countR;
			ssEvaluationPattern = PersistentId.Empty;
			this.center = center;
		}

		protected CircularPatternConstraintProxyDef(CircularPatternConstraintProxyDef other) : base(other)
		{
			lastCenterUpdateState = other.lastCenterUpdateState;
			center = other.Center;
			value = other.value;
			countR = other.countR;
			ssEvaluationPattern = other.ssEvaluationPattern;
		}

		public override IDefinition Clone()
		{
			return new CircularPatternConstraintProxyDef(this);
		}

		/// <summary>
		/// Creates the evaluation and, when no DCM helper exists yet, also creates a DCM circular
		/// pattern proxy and registers it against the new evaluation.
		/// </summary>
		public override IEvaluation CreateEvaluation(IEvalContext context)
		{
			CircularPatternConstraintProxy circularPatternConstraintProxy = new CircularPatternConstraintProxy(context, this);
			if (DCMHelper == null)
			{
				IGenericDCMProxy proxy = new DCMCircularPatternProxy(DCMProviderManager.Instance.GetDcmProvider(circularPatternConstraintProxy).GetDCMProvider, ConstraintType);
				DCMDataManagerBase.Instance.AddProxyRelationship(proxy, circularPatternConstraintProxy);
			}
			return circularPatternConstraintProxy;
		}

		/// <summary>
		/// The flag is cleared first so a failed update never leaves a stale post update pending.
		/// </summary>
		public override bool Update()
		{
			needsWidgetUpdateOnPost = false;
			if (!base.Update())
			{
				return false;
			}
			// Fails when no ICenterSketchCurveDef in the document has the center moniker's
			// persistent id.
			ICenterSketchCurveDef centerSketchCurveDef = base.Document.GetDefinitionsWithUpdate<ICenterSketchCurveDef>().FirstOrDefault((ICenterSketchCurveDef p) => ((IDefinition)p).PersistentId == ((BasicMoniker)center).Id);
			if (centerSketchCurveDef == null)
			{
				return false;
			}
			UpdateState updateState = new UpdateState(((IDefinition)centerSketchCurveDef).UpdateState);
			// Example: unchanged center state gives no post update, while an edited center curve
			// yields a new state and sets the flag.
			if (lastCenterUpdateState == null || !updateState.Equals(lastCenterUpdateState))
			{
				needsWidgetUpdateOnPost = true;
				lastCenterUpdateState = updateState;
			}
			return true;
		}

		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithPostUpdate.CreateWorker();
		}

		public override DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get
			{
				return DefaultDefinitionUpdateWorkerWithPostUpdate.StaticKey;
			}
		}

		/// <summary>
		/// Member i gets a rotation of i * value about the center curve's start point, around the
		/// parent plane's Z direction; with value π/2 four members get 0, π/2, π and 3π/2.
		/// </summary>
		public virtual void PostUpdate()
		{
			if (needsWidgetUpdateOnPost)
			{
				IHasCurveProxy hasCurveProxy = center.Resolve(DocManager.GetEvalContext(base.Document)) as IHasCurveProxy;
				if (ssEvaluationPattern != PersistentId.Empty)
				{
					ObjectId objectId = base.Document.GetObjectId(ssEvaluationPattern);
					if (objectId != ObjectId.Empty)
					{
						IDefinition definition = base.Document.GetDefinition(objectId);
						// Returns without change when the pattern definition or the center curve
						// cannot be resolved.
						if (definition == null || hasCurveProxy == null)
						{
							return;
						}
						IList<OblaLio.Commands.IEvaluationPatternMemberDef> children = definition.GetChildren<OblaLio.Commands.IEvaluationPatternMemberDef>();
						Point3D startPoint = hasCurveProxy.ProxyTrimmedCurve.StartPoint;
						int memberIndex = 0;
						foreach (OblaLio.Commands.IEvaluationPatternMemberDef item in children)
						{
							item.Transform = Matrix.CreateRotationAboutPoint(startPoint, GetParent<IDatumDef>().Plane.DirZ, memberIndex * value);
							memberIndex++;
						}
					}
				}
			}
		}

		public IMoniker<IEvaluation> Center
		{
			get
			{
				return center;
			}
		}

		public int CountR
		{
			get
			{
				return countR;
			}
			set
			{
				// Backup runs only on a real change.
				if (!countR.Equals(value))
				{
					base.Backup();
					countR = value;
				}
			}
		}

		public double Value
		{
			get
			{
				return value;
			}
			set
			{
				if (!this.value.Equals(value))
				{
					base.Backup();
					this.value = value;
				}
			}
		}

		public PersistentId PatternId
		{
			get
			{
				return ssEvaluationPattern;
			}
		}

		public bool IsFullCircle
		{
			get
			{
				// Example: countR 6 and value π/3 multiply to 2π, a full circle, within the angle
				// tolerance of EqualAngles.
				return Geometry.Accuracy.EqualAngles(countR * value, Math.PI * 2.0);
			}
		}

		public CircularPatternConstraintProxyDef(global::OblaLio.Serialization.IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		/// <summary>
		/// Writes center, countR, value and the pattern id under their field names; the last center
		/// update state is not written.
		/// </summary>
		public new void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("center", center);
			info.AddValue("countR", countR);
			info.AddValue("value", value);
			info.AddValue("ssEvaluationPattern", ssEvaluationPattern);
			global::OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(global::OblaLio.Serialization.CircularPatternConstraintProxyDef_v1));
		}

		/// <summary>
		/// Restores the four values written by GetObjectData.
		/// </summary>
		internal void SetObjectData(global::OblaLio.Serialization.CircularPatternConstraintProxyDef_v1 data)
		{
			center = data.center;
			countR = data.countR;
			value = data.value;
			ssEvaluationPattern = data.ssEvaluationPattern;
		}

		/// <summary>
		/// Adds nothing beyond the base deserialization callback.
		/// </summary>
		public new void OnDeserialization(object sender)
		{
			base.OnDeserialization(sender);
		}

	}
}
