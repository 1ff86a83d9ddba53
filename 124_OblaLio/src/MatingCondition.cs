/*
 * Evaluates a mating condition between two geometrics or components, backed by an
 * `IMatingConditionDef` that holds the stored data. Most properties read or write the definition
 * directly, while the geometric and component properties resolve stored monikers against this
 * evaluation's `Context` on every read. `IsValid` checks that each side's geometry has the shape
 * the condition type needs, and `IsSatisfied` builds the solver constraints through
 * `ComponentConstraintInfo`. Static helpers pull a natural axis, plane, direction or point out of
 * a geometric, flipping it when the underlying modeler face is reversed. Other helpers apply
 * reversal and offset to target planes and directions. The `Create` methods build a definition on
 * the master part when the parent is an occurrence, then map the result back to that occurrence
 * before setting `IsEnabled`.
 */
using System;
using System.Runtime.CompilerServices;
using OblaLio.ComponentConstraintSolver;
using OblaLio.ConstraintSolver;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
	public class MatingCondition : Evaluation, IMatingCondition, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IMatingCondition>
	{
		public ExtensibleEnum<MatingConditionType> Type
		{
			get
			{
				return this.Definition.Type;
			}
		}

		/// <summary>
		/// Resolution happens on every read, so the result follows the current Context; no stored
		/// moniker gives null instead of resolving. GeometricB, ComponentA and ComponentB follow
		/// the same pattern.
		/// </summary>
		public IGeometric GeometricA
		{
			get
			{
				if (this.Definition.GeometricA == null)
				{
					return null;
				}
				return this.Definition.GeometricA.Resolve(base.Context);
			}
		}

		public IGeometric GeometricB
		{
			get
			{
				if (this.Definition.GeometricB == null)
				{
					return null;
				}
				return this.Definition.GeometricB.Resolve(base.Context);
			}
		}

		public IComponent ComponentA
		{
			get
			{
				if (this.Definition.ComponentA == null)
				{
					return null;
				}
				return this.Definition.ComponentA.Resolve(base.Context);
			}
		}

		public IComponent ComponentB
		{
			get
			{
				if (this.Definition.ComponentB == null)
				{
					return null;
				}
				return this.Definition.ComponentB.Resolve(base.Context);
			}
		}

		public double Offset
		{
			get
			{
				return this.Definition.Offset;
			}
			set
			{
				this.Definition.Offset = value;
			}
		}

		public PhysicalValueInfo OffsetValueInfo
		{
			get
			{
				// Gives the unit of Offset: an angle for Orientation, a length for Coaxial and
				// Alignment, and null for unknown or other types, which have no offset unit here.
				if (this.Type.HasUnknownValue)
				{
					return null;
				}
				switch (this.Type.Value)
				{
				case MatingConditionType.Orientation:
					return AngleValueInfo.Instance;
				case MatingConditionType.Coaxial:
				case MatingConditionType.Alignment:
					return LengthValueInfo.Instance;
				default:
					return null;
				}
			}
		}

		public bool IsRotationDirectionReversed
		{
			get
			{
				return this.Definition.IsRotationDirectionReversed;
			}
			set
			{
				this.Definition.IsRotationDirectionReversed = value;
			}
		}

		public bool IsReversed
		{
			get
			{
				return this.Definition.IsReversed;
			}
			set
			{
				this.Definition.IsReversed = value;
			}
		}

		public bool IsEnabled
		{
			get
			{
				return this.Definition.IsEnabled;
			}
			set
			{
				this.Definition.IsEnabled = value;
			}
		}

		public bool IsValid
		{
			get
			{
				// Anchor, Gear and Rigid count as valid without any geometry check.
				if (this.Type.Value == MatingConditionType.Anchor)
				{
					return true;
				}
				if (this.Type.Value == MatingConditionType.Gear)
				{
					return true;
				}
				if (this.Type.Value == MatingConditionType.Rigid)
				{
					return true;
				}
				// With no moniker the last evaluated geometry is used; otherwise the boolean from
				// TryGetGeometry is ignored and whatever it wrote to the out value is tested
				// below.
				IGeometry iGeometry;
				IGeometric geometricA = this.GeometricA;
				if (geometricA == null)
				{
					iGeometry = this.Definition.LastEvaluatedGeometryA.Geometry;
				}
				else
				{
					geometricA.TryGetGeometry(out iGeometry);
				}
				IGeometry iGeometry2;
				IGeometric geometricB = this.GeometricB;
				if (geometricB == null)
				{
					iGeometry2 = this.Definition.LastEvaluatedGeometryB.Geometry;
				}
				else
				{
					geometricB.TryGetGeometry(out iGeometry2);
				}
				if (this.Type.HasUnknownValue)
				{
					return false;
				}
				switch (this.Type.Value)
				{
				// A face with a composite relationship counts as having an axis, so only the side
				// without one must have IHasAxis geometry; for example, if A has a relationship
				// and B's geometry is only a plane, the result is false.
				case MatingConditionType.Coaxial:
					{
						ICompositeRelationship compositeRelationship = CompositeRelationshipHelper.FindFaceRelationship(geometricA as INominalFace);
						ICompositeRelationship compositeRelationship2 = CompositeRelationshipHelper.FindFaceRelationship(geometricB as INominalFace);
						if (compositeRelationship != null && compositeRelationship2 != null)
						{
							return true;
						}
						if (compositeRelationship != null && compositeRelationship2 == null)
						{
							return iGeometry2 is IHasAxis;
						}
						if (compositeRelationship == null && compositeRelationship2 != null)
						{
							return iGeometry is IHasAxis;
						}
						return iGeometry is IHasAxis && iGeometry2 is IHasAxis;
					}
				case MatingConditionType.Orientation:
					return iGeometry is IHasDirection && iGeometry2 is IHasDirection;
				case MatingConditionType.Alignment:
					return iGeometry is IHasPlane && iGeometry2 is IHasPlane;
				case MatingConditionType.FrameAlignment:
					return iGeometry is IHasFrame && iGeometry2 is IHasFrame;
				default:
					return false;
				}
			}
		}

		public bool IsSatisfied
		{
			get
			{
				if (this.Type.Value == MatingConditionType.Anchor)
				{
					return true;
				}
				// Anchor is satisfied by definition; for other types a null constraint set counts
				// as not satisfied.
				ConstraintSet constraintSet = ComponentConstraintInfo.CreateConstraints(this, base.Context, true);
				return constraintSet != null && constraintSet.IsSatisfied;
			}
		}

		public void UpgradeNoBackup(bool disable)
		{
			this.Definition.UpgradeNoBackup(disable);
		}

		/// <summary>
		/// Returns the same instance when not reversed and the offset is zero length. Reversing
		/// negates DirY and keeps DirX, which flips the normal DirX × DirY, and the origin moves by
		/// minus the offset along that normal. For example, with DirX = X, DirY = Y and offset 2,
		/// the origin moves to z = -2; reversed, DirY = -Y, the normal is -Z and the origin moves
		/// to z = +2.
		/// </summary>
		public static IPlane ApplyTargetProperties(IPlane targetPlane, bool isReversed, double offset)
		{
			bool hasOffset = !Accuracy.LengthIsZero(offset);
			if (!isReversed && !hasOffset)
			{
				return targetPlane;
			}
			Direction dirX = targetPlane.DirX;
			Direction direction = targetPlane.DirY;
			if (isReversed)
			{
				direction = -direction;
			}
			Point3D point3D = targetPlane.Origin;
			if (hasOffset)
			{
				Direction direction2 = Direction.Cross(dirX, direction);
				point3D -= offset * direction2;
			}
			return new Plane(point3D, dirX, direction);
		}

		/// <summary>
		/// Reversal is applied before rotation, then the direction is turned about axisDir by minus
		/// the offset, taken as an angle.
		/// </summary>
		public static Direction ApplyTargetProperties(Direction targetDir, Direction axisDir, bool isReversed, double offset)
		{
			if (isReversed)
			{
				targetDir = -targetDir;
			}
			if (!Accuracy.AngleIsZero(offset))
			{
				targetDir = axisDir.RotateVector(targetDir.UnitVector, -offset).Direction;
			}
			return targetDir;
		}

		/// <summary>
		/// A composite relationship's axis is preferred over the geometry's own axis. The call
		/// fails only when there is no geometry or neither source gives an axis. For a reversed
		/// modeler face the axis keeps its origin and flips its direction.
		/// </summary>
		public static bool TryGetNaturalAxis(IGeometric geom, out ILine axis)
		{
			axis = null;
			IGeometry iGeometry;
			if (!geom.TryGetGeometry(out iGeometry))
			{
				return false;
			}
			IHasAxis hasAxis = iGeometry as IHasAxis;
			INominalFace relationshipFace = geom as INominalFace;
			if (relationshipFace != null)
			{
				ICompositeRelationship compositeRelationship = CompositeRelationshipHelper.FindFaceRelationship(relationshipFace);
				if (compositeRelationship != null)
				{
					axis = compositeRelationship.Axis;
				}
			}
			if (axis == null)
			{
				if (hasAxis == null)
				{
					return false;
				}
				axis = hasAxis.Axis;
			}
			if (relationshipFace != null && ((IDesignFace)relationshipFace).ModelerFace.IsReversed)
			{
				axis = new Line(axis.Origin, -axis.Direction);
			}
			return true;
		}

		public static ILine GetNaturalAxis(IGeometric geom)
		{
			ILine iline;
			if (!MatingCondition.TryGetNaturalAxis(geom, out iline))
			{
				return null;
			}
			return iline;
		}

		/// <summary>
		/// Null when the geometric has no geometry or the geometry has no origin.
		/// </summary>
		public static Point3D? TryGetPoint(IGeometric geom)
		{
			IGeometry iGeometry;
			if (!geom.TryGetGeometry(out iGeometry))
			{
				return null;
			}
			IHasOrigin hasOrigin = iGeometry as IHasOrigin;
			if (hasOrigin == null)
			{
				return null;
			}
			return new Point3D?(hasOrigin.Origin);
		}

		/// <summary>
		/// Returns null on failure because the out overload sets plane to null on every false path;
		/// GetNaturalPlane below relies on the same thing.
		/// </summary>
		public static IPlane TryGetNaturalPlane(IGeometric geom)
		{
			IPlane iplane;
			if (!MatingCondition.TryGetNaturalPlane(geom, out iplane))
			{
				return null;
			}
			return iplane;
		}

		/// <summary>
		/// A reversed face flips only DirY, so the plane's normal flips while DirX and the origin
		/// stay.
		/// </summary>
		public static bool TryGetNaturalPlane(IGeometric geom, out IPlane plane)
		{
			plane = null;
			IGeometry iGeometry;
			if (!geom.TryGetGeometry(out iGeometry))
			{
				return false;
			}
			IHasPlane hasPlane = iGeometry as IHasPlane;
			if (hasPlane == null)
			{
				plane = null;
				return false;
			}
			plane = hasPlane.Plane;
			INominalFace relationshipFace = geom as INominalFace;
			if (relationshipFace != null && ((IDesignFace)relationshipFace).ModelerFace.IsReversed)
			{
				plane = new Plane(plane.Origin, plane.DirX, -plane.DirY);
			}
			return true;
		}

		public static IPlane GetNaturalPlane(IGeometric geom)
		{
			IPlane result;
			MatingCondition.TryGetNaturalPlane(geom, out result);
			return result;
		}

		/// <summary>
		/// Every failure path leaves Direction.Zero, which GetNaturalDirection below returns as is,
		/// so its callers must test for that value.
		/// </summary>
		public static bool TryGetNaturalDirection(IGeometric geom, out Direction dir)
		{
			dir = Direction.Zero;
			IGeometry iGeometry;
			if (!geom.TryGetGeometry(out iGeometry))
			{
				return false;
			}
			IHasDirection hasDirection = iGeometry as IHasDirection;
			if (hasDirection == null)
			{
				dir = Direction.Zero;
				return false;
			}
			dir = hasDirection.Direction;
			INominalFace nominalFace = geom as INominalFace;
			if (nominalFace != null && ((IDesignFace)nominalFace).ModelerFace.IsReversed)
			{
				dir = -dir;
			}
			return true;
		}

		public static Direction GetNaturalDirection(IGeometric geom)
		{
			Direction result;
			MatingCondition.TryGetNaturalDirection(geom, out result);
			return result;
		}

		/// <summary>
		/// Only nominal faces can be reversed; any other geometric gives false.
		/// </summary>
		public static bool GeometryIsReversed(IGeometric geom)
		{
			INominalFace nomFace = geom as INominalFace;
			return !(nomFace == null) && MatingCondition.GeometryIsReversed(nomFace);
		}

		public static bool GeometryIsReversed(INominalFace nomFace)
		{
			IDesignFace other = (IDesignFace)nomFace;
			return other.ModelerFace.IsReversed;
		}

		/// <summary>
		/// componentA is dereferenced and so is required, while a null componentB passes a null
		/// moniker, giving the same definition call as CreateAnchor.
		/// </summary>
		public static IMatingCondition CreateRigid(IPart parent, IComponent componentA, IComponent componentB, bool enabled = true)
		{
			IPartOcc partOcc = parent as IPartOcc;
			if (partOcc != null)
			{
				parent = partOcc.Master;
				componentA = Occurrence.GetMaster<IComponent>(componentA);
				componentB = Occurrence.GetMaster<IComponent>(componentB);
			}
			// The definition is built on the master part, and the evaluation is mapped back to the
			// occurrence so the caller receives an object in its own context; IsEnabled is set
			// after mapping, on the returned object.
			IMatingCondition evaluation = new MatingConditionDef(parent.Definition, componentA.Moniker, (componentB != null) ? componentB.Moniker : null).GetEvaluation(parent.Context);
			if (partOcc != null)
			{
				evaluation = partOcc.GetEquivalentOccurrence<IMatingCondition>(evaluation);
			}
			evaluation.IsEnabled = enabled;
			return evaluation;
		}

		public static IMatingCondition CreateAnchor(IPart parent, IComponent componentA, bool enabled = true)
		{
			IPartOcc partOcc = parent as IPartOcc;
			if (partOcc != null)
			{
				parent = partOcc.Master;
				componentA = Occurrence.GetMaster<IComponent>(componentA);
			}
			IMatingCondition evaluation = new MatingConditionDef(parent.Definition, componentA.Moniker, (IMoniker<IComponent>)null).GetEvaluation(parent.Context);
			if (partOcc != null)
			{
				evaluation = partOcc.GetEquivalentOccurrence<IMatingCondition>(evaluation);
			}
			evaluation.IsEnabled = enabled;
			return evaluation;
		}

		/// <summary>
		/// For an occurrence parent both geometrics are cast to IOccurrence&lt;IGeometric&gt;, so
		/// both must be occurrences of that parent's context.
		/// </summary>
		public static IMatingCondition Create(IPart parent, MatingConditionType type, IGeometric geomA, IGeometric geomB, bool enabled = true)
		{
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("geomA", geomA);
			IPartOcc partOcc = parent as IPartOcc;
			if (partOcc != null)
			{
				parent = partOcc.Master;
				geomA = ((IOccurrence<IGeometric>)geomA).Master;
				geomB = ((IOccurrence<IGeometric>)geomB).Master;
			}
			IMatingCondition evaluation = new MatingConditionDef(parent.Definition, type, geomA.Moniker, geomB.Moniker).GetEvaluation(parent.Context);
			if (partOcc != null)
			{
				evaluation = partOcc.GetEquivalentOccurrence<IMatingCondition>(evaluation);
			}
			evaluation.IsEnabled = enabled;
			// After creation, every component tracked by the parent's ComponentConstraintInfo that
			// is still alive is marked modified; the cast requires parent to be a Part, and
			// CreateRigid and CreateAnchor do not take this step.
			ComponentConstraintInfo componentConstraintInfo = ((Part)parent).ComponentConstraintInfo;
			if (componentConstraintInfo != null)
			{
				foreach (Component component in componentConstraintInfo.Components)
				{
					if (NominalHelper.IsAlive(component))
					{
						((Evaluation)component).SetModified();
					}
				}
			}
			return evaluation;
		}

		protected internal MatingCondition(IEvalContext context, IMatingConditionDef def) : base(context, def)
		{
		}

		public IMoniker<IMatingCondition> GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<IMatingCondition>(sourceContext);
		}

		public IMoniker<IMatingCondition> Moniker
		{
			get
			{
				return base.GetMoniker<IMatingCondition>(base.Context);
			}
		}

		public IMatingConditionDef Definition
		{
			get
			{
				return (IMatingConditionDef)base.Definition;
			}
		}

		public IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
		}

		/// <summary>
		/// Occurrences are MatingConditionOcc, and the instance must be an ITransformInstance or
		/// the cast throws.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new MatingConditionOcc((ITransformInstance)instance, this);
		}

		protected override StringFormat StringFormat
		{
			get
			{
				StringFormat stringFormat = base.StringFormat;
				try
				{
					// Type is added only for a live condition, and any exception while reading it
					// is swallowed so the base format is still returned.
					if (!base.IsDeleted)
					{
						stringFormat.AddProperty<ExtensibleEnum<MatingConditionType>>("Type", this.Type);
					}
				}
				catch (Exception)
				{
				}
				return stringFormat;
			}
		}
	}
}
