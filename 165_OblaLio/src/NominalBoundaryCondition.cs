/*
 * Models one simulation boundary condition as an evaluation whose values and references live in
 * its definition, with references stored as monikers and resolved in the evaluation's context on
 * every read. The static factories first make picked mesh points persistent, then build a
 * definition of the matching kind under the part's definition and return the evaluation that
 * definition yields for the part's context. Most instance properties read or write straight
 * through Definition. BuildRenderInfoCache rebuilds a dictionary of anchor points and directions,
 * one entry per reference or one for the whole condition, choosing the strategy by solution item
 * type. Static helpers classify condition types, convert between rotation matrices and W,X,Y,Z
 * quaternions, and pick a single point for any reference.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using UnitsNet.Units;
using UnitsNet;

namespace OblaLio
{
	public class NominalBoundaryCondition : Evaluation, INominalBoundaryCondition,
		ICompositeFaceObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>,
		IHasMoniker<INominalBoundaryCondition>, IHasMeshReplaceableReference, IHasName, ISpecialResultsEvaluation, IBounded
	{
		/// <summary>
		/// Last IsOnMesh answer read from the definition while the condition was alive; once the
		/// condition is deleted, IsOnMesh returns this value instead of asking the definition
		/// again.
		/// </summary>
		private bool cachedIsOnMesh;

		/// <summary>
		/// Builds a scalar-valued condition of the given type on the references. The returned set
		/// always holds exactly one condition, so callers can treat it like the multi-result
		/// factories.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> Create(IPart parent, ISpecialResultsSolution solution, ICollection<IEvaluation> evals, BoundaryConditionType bcType, double value)
		{
			Argument.IsNotNull("parent", parent);
			ICollection<IEvaluation> persistentEvals = ProcessMeshPoints(evals);
			HashSet<INominalBoundaryCondition> hashSet = new HashSet<INominalBoundaryCondition>();
			hashSet.Add(new NominalBoundaryConditionDef(parent.Definition, solution, persistentEvals, bcType, value).GetEvaluation(parent.Context));
			return hashSet;
		}

		/// <summary>
		/// Same as the scalar factory, but stores x, y and z as the vector value of a vector-typed
		/// condition.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> Create(IPart parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, BoundaryConditionType bcType, double x, double y, double z)
		{
			Argument.IsNotNull("parent", parent);
			ICollection<IEvaluation> persistentEvals = ProcessMeshPoints(evals);
			HashSet<INominalBoundaryCondition> hashSet = new HashSet<INominalBoundaryCondition>();
			hashSet.Add(new NominalBoundaryConditionDef(parent.Definition, solutionEval, persistentEvals, bcType, x, y, z).GetEvaluation(parent.Context));
			return hashSet;
		}

		/// <summary>
		/// Rotational velocity takes an origin (ox, oy, oz) and a rate vector (rx, ry, rz) and has
		/// no reference evaluations, so ProcessMeshPoints is not called.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> CreateRotationalVelocity(IPart parent, ISpecialResultsSolution solutionEval, double ox, double oy, double oz, double rx, double ry, double rz)
		{
			Argument.IsNotNull("parent", parent);
			HashSet<INominalBoundaryCondition> hashSet = new HashSet<INominalBoundaryCondition>();
			hashSet.Add(new RotationalVelocityConditionDef(parent.Definition, solutionEval, ox, oy, oz, rx, ry, rz).GetEvaluation(parent.Context));
			return hashSet;
		}

		/// <summary>
		/// Stores the film coefficient and ambient temperature on a full convection definition
		/// after the picked references have been made persistent.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> CreateFullConvection(IPart parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, double filmCoefficient, double temperature)
		{
			Argument.IsNotNull("parent", parent);
			ICollection<IEvaluation> persistentEvals = ProcessMeshPoints(evals);
			HashSet<INominalBoundaryCondition> hashSet = new HashSet<INominalBoundaryCondition>();
			hashSet.Add(new FullConvectionConditionDef(parent.Definition, solutionEval, persistentEvals, filmCoefficient, temperature).GetEvaluation(parent.Context));
			return hashSet;
		}

		/// <summary>
		/// A full convection with the given film coefficient to surroundings at 20 degrees Celsius, the ambient
		/// temperature 164's type change gives a new radiation condition.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> CreateFullConvection(IPart parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, double filmCoefficient)
		{
			return CreateFullConvection(parent, solutionEval, evals, filmCoefficient, 20.0);
		}

		public static ICollection<INominalBoundaryCondition> CreateFullConvectionRadiation(IPart parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, double coefficient, double temperature, double emissivity, double farFieldTemperature)
		{
			Argument.IsNotNull("parent", parent);
			ICollection<IEvaluation> persistentEvals = ProcessMeshPoints(evals);
			HashSet<INominalBoundaryCondition> hashSet = new HashSet<INominalBoundaryCondition>();
			hashSet.Add(new FullConvectionRadiationConditionDef(parent.Definition, solutionEval, persistentEvals, coefficient, temperature, emissivity, farFieldTemperature).GetEvaluation(parent.Context));
			return hashSet;
		}

		/// <summary>
		/// A full convection and radiation whose surface radiates as a black body (emissivity 1) to a far field at
		/// the ambient temperature; the user sets both afterwards.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> CreateFullConvectionRadiation(IPart parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, double coefficient, double temperature)
		{
			return CreateFullConvectionRadiation(parent, solutionEval, evals, coefficient, temperature, 1.0, temperature);
		}

		/// <summary>
		/// The axis vector is x, y, z. The origin can come from originReference, from an explicit
		/// point, or from neither, and keepOriginUpdated is passed to the definition unchanged.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> CreateRotatingWall(IPart parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, double x, double y, double z, IEvaluation originReference, Point3D? origin, bool keepOriginUpdated)
		{
			Argument.IsNotNull("parent", parent);
			ICollection<IEvaluation> persistentEvals = ProcessMeshPoints(evals);
			HashSet<INominalBoundaryCondition> hashSet = new HashSet<INominalBoundaryCondition>();
			hashSet.Add(new RotatingWallConditionDef(parent.Definition, solutionEval, persistentEvals, x, y, z, originReference, origin, keepOriginUpdated).GetEvaluation(parent.Context));
			return hashSet;
		}

		/// <summary>
		/// Like the rotating wall factory, with an extra inlet velocity magnitude alongside the
		/// swirl axis.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> CreateSwirlInlet(IPart parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, double x, double y, double z, double velocity, IEvaluation originReference, Point3D? origin, bool keepOriginUpdated)
		{
			Argument.IsNotNull("parent", parent);
			ICollection<IEvaluation> persistentEvals = ProcessMeshPoints(evals);
			HashSet<INominalBoundaryCondition> hashSet = new HashSet<INominalBoundaryCondition>();
			hashSet.Add(new SwirlInletConditionDef(parent.Definition, solutionEval, persistentEvals, x, y, z, velocity, originReference, origin, keepOriginUpdated).GetEvaluation(parent.Context));
			return hashSet;
		}

		/// <summary>
		/// The origin is a required Point3D here, unlike the mass and wall factories where it may
		/// be null.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> CreateRemoteForce(IPart parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, IEvaluation originReference, Point3D origin, Vector vector, bool keepOriginUpdated)
		{
			Argument.IsNotNull("parent", parent);
			ICollection<IEvaluation> persistentEvals = ProcessMeshPoints(evals);
			// A mesh-point origin reference is made persistent but keeps its own point code,
			// because the second argument skips area conversion. That way a vertex or edge pick
			// still marks a precise origin instead of a whole area.
			IEvaluation persistentOriginReference = ((originReference == null) ? null : ProcessMeshPoints(CollectionHelper.Create<IEvaluation>(new IEvaluation[1] { originReference }), false).FirstOrDefault<IEvaluation>());
			HashSet<INominalBoundaryCondition> hashSet = new HashSet<INominalBoundaryCondition>();
			hashSet.Add(new RemoteForceConditionDef(parent.Definition, solutionEval, persistentEvals, persistentOriginReference, origin, vector, keepOriginUpdated).GetEvaluation(parent.Context));
			return hashSet;
		}

		/// <summary>
		/// A remote force whose origin follows its reference, as the remote force command makes it unless told not to.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> CreateRemoteForce(IPart parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, IEvaluation originReference, Point3D origin, Vector vector)
		{
			return CreateRemoteForce(parent, solutionEval, evals, originReference, origin, vector, true);
		}

		/// <summary>
		/// Handles the origin reference the same way as CreateRemoteForce. A null origin is allowed
		/// and passed on as null.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> CreateMass(IPart parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, IEvaluation originReference, Point3D? origin, double mass, bool keepOriginUpdated)
		{
			Argument.IsNotNull("parent", parent);
			ICollection<IEvaluation> persistentEvals = ProcessMeshPoints(evals);
			IEvaluation persistentOriginReference = ((originReference == null) ? null : ProcessMeshPoints(CollectionHelper.Create<IEvaluation>(new IEvaluation[1] { originReference }), false).FirstOrDefault<IEvaluation>());
			HashSet<INominalBoundaryCondition> hashSet = new HashSet<INominalBoundaryCondition>();
			hashSet.Add(new MassConditionDef(parent.Definition, solutionEval, persistentEvals, persistentOriginReference, origin, mass, keepOriginUpdated).GetEvaluation(parent.Context));
			return hashSet;
		}

		/// <summary>
		/// A mass with no origin reference or origin of its own; its origin is kept updated, as the mass command makes it
		/// unless told not to.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> CreateMass(IPart parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, double mass)
		{
			return CreateMass(parent, solutionEval, evals, null, null, mass, true);
		}

		/// <summary>
		/// An insulated face carries no value, so the definition is built from the references
		/// alone.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> CreateInsulatedFace(IPart parent, ISpecialResultsSolution solution, ICollection<IEvaluation> evals)
		{
			Argument.IsNotNull("parent", parent);
			ICollection<IEvaluation> persistentEvals = ProcessMeshPoints(evals);
			HashSet<INominalBoundaryCondition> hashSet = new HashSet<INominalBoundaryCondition>();
			hashSet.Add(new NominalBoundaryConditionDef(parent.Definition, solution, persistentEvals).GetEvaluation(parent.Context));
			return hashSet;
		}

		/// <summary>
		/// The frame is handed to the support definition. Support and joint rendering later read
		/// the origin and axes from that frame.
		/// </summary>
		public static ICollection<INominalBoundaryCondition> CreateSupport(IPart parent, ISpecialResultsSolution solution, ICollection<IEvaluation> evals, IFrame frame, SupportType supportType)
		{
			Argument.IsNotNull("parent", parent);
			ICollection<IEvaluation> persistentEvals = ProcessMeshPoints(evals);
			HashSet<INominalBoundaryCondition> hashSet = new HashSet<INominalBoundaryCondition>();
			hashSet.Add(new SupportConditionDef(parent.Definition, solution, persistentEvals, frame, supportType).GetEvaluation(parent.Context));
			return hashSet;
		}

		/// <summary>
		/// Returns a single condition, not a set. Gravity has no reference evaluations, and its
		/// definition comes from GravityConditionDef.Create.
		/// </summary>
		public static INominalBoundaryCondition CreateGravity(IPart parent, ISpecialResultsSolution solutionEval)
		{
			Argument.IsNotNull("parent", parent);
			return GravityConditionDef.Create(parent.Definition, solutionEval).GetEvaluation(parent.Context);
		}

		/// <summary>
		/// First clones the original's solution item through its copy proxy and registers the clone
		/// with the target solution's wrapper. Only then does it build the definition copy around
		/// the clone, so the copy never shares the original's solution item.
		/// </summary>
		public static INominalBoundaryCondition CreateCopy(IEvalContext context, INominalBoundaryCondition origBc, ISpecialResultsSolution solutionEval)
		{
			IApolloSolutionItem includedApolloSolutionItem = origBc.GetCopyBcProxy().CreateNewSolutionItem();
			IApolloSolution wrapper = solutionEval.SolutionWrapper;
			includedApolloSolutionItem.AddToSolution(wrapper);
			return CreateCopy(context, origBc.Definition, solutionEval, includedApolloSolutionItem);
		}

		/// <summary>
		/// Lets a caller that already owns a solution item skip the proxy step in the overload
		/// above.
		/// </summary>
		public static INominalBoundaryCondition CreateCopy(IEvalContext context, INominalBoundaryConditionDef origBcDef, ISpecialResultsSolution solutionEval, IApolloSolutionItem solutionItem)
		{
			return ApolloSolutionItem.CreateDefCopy(context, origBcDef, solutionEval, solutionItem);
		}

		/// <summary>
		/// Wraps an existing solution item in a new definition under the part and does not create
		/// or register a new item.
		/// </summary>
		public static INominalBoundaryCondition Create(IPart parent, ISpecialResultsSolution solutionEval, IApolloSolutionItem solutionItem)
		{
			Argument.IsNotNull("parent", parent);
			INominalBoundaryConditionDef def = new NominalBoundaryConditionDef(parent.Definition, solutionEval, solutionItem);
			return def.GetEvaluation(parent.Context);
		}

		/// <summary>
		/// Maps each rendered reference, or the condition itself for moment and remote-force
		/// arrows, to its anchor data. BuildRenderInfoCache replaces the whole dictionary each time
		/// it runs, so callers holding the old instance keep stale data.
		/// </summary>
		private IDictionary<IEvaluation, BcRenderInfo> renderInfoCache = new Dictionary<IEvaluation, BcRenderInfo>();

		protected internal NominalBoundaryCondition(IEvalContext context, INominalBoundaryConditionDef def)
			: base(context, (IDefinition)def)
		{
		}

		/// <summary>
		/// Returns a new list in input order. Each transient mesh point is replaced by a persistent
		/// copy, after first being converted to an area mesh point when convertToAreaMeshPoint is
		/// set and its code is not already AreaMeshPoint. Persistent mesh points and non-mesh-point
		/// evaluations pass through unchanged, and an empty input gives an empty list.
		/// </summary>
		public static ICollection<IEvaluation> ProcessMeshPoints(ICollection<IEvaluation> evals, bool convertToAreaMeshPoint = true)
		{
			List<IEvaluation> processedEvals = new List<IEvaluation>();
			foreach (IEvaluation eval in evals)
			{
				IMeshPoint meshPoint = eval as IMeshPoint;
				if (meshPoint != null && !(meshPoint is IPersistentMeshPoint))
				{
					if (convertToAreaMeshPoint && meshPoint.Code != MeshPointCode.AreaMeshPoint)
					{
						meshPoint = meshPoint.ConvertToAreaMeshPoint();
					}
					processedEvals.Add(meshPoint.CreatePersistentMeshPoint());
				}
				else
				{
					processedEvals.Add(eval);
				}
			}
			return processedEvals;
		}

		/// <summary>
		/// Groups mesh points and nominal faces under their parent, with AddUnique keeping each
		/// group free of duplicates. Evaluations of any other kind are left out of the result. If
		/// an evaluation were both kinds, the face parent would win because it is assigned second.
		/// </summary>
		private static IDictionary<IEvaluation, ICollection<IEvaluation>> GroupEvalsByParent(ICollection<IEvaluation> evals)
		{
			IDictionary<IEvaluation, ICollection<IEvaluation>> dictionary = new Dictionary<IEvaluation, ICollection<IEvaluation>>();
			foreach (IEvaluation eval in evals)
			{
				IMeshPoint meshPoint = eval as IMeshPoint;
				INominalFace nominalFace = eval as INominalFace;
				if (meshPoint != null || nominalFace != null)
				{
					IEvaluation parent = null;
					if (meshPoint != null)
					{
						parent = meshPoint.Parent;
					}
					if (nominalFace != null)
					{
						parent = nominalFace.Parent;
					}
					ICollection<IEvaluation> value;
					if (dictionary.TryGetValue(parent, out value))
					{
						value.AddUnique(eval);
					}
                    else
					{
						dictionary.Add(parent, new List<IEvaluation> { eval});
					}
				}
			}
			return dictionary;
		}

		/// <summary>
		/// The implementor is removed before base.Delete runs, while the condition is still live
		/// and Definition can still be read.
		/// </summary>
		public override void Delete()
		{
			this.Definition.RemoveImplementor();
			base.Delete();
		}

		/// <summary>
		/// Boundary conditions produce no occurrence under an instance. Sealing the override keeps
		/// subclasses from adding one.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return null;
		}

		public virtual bool CanChangeType
		{
			get
			{
				return AllowChangeBoundaryConditionType(this.Type);
			}
		}

		/// <summary>
		/// Returns null and changes nothing when the current type is locked. Otherwise it swaps the
		/// definition's implementor in place and returns this same object, not a new condition.
		/// </summary>
		public virtual INominalBoundaryCondition ModifyType(BoundaryConditionType bcType)
		{
			if (!this.CanChangeType)
			{
				return null;
			}
			this.Definition.ChangeImplementor(bcType);
			return this;
		}

		public IMoniker<INominalBoundaryCondition> GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<INominalBoundaryCondition>(sourceContext);
		}

		public IMoniker<INominalBoundaryCondition> Moniker
		{
			get
			{
				return base.GetMoniker<INominalBoundaryCondition>(base.Context);
			}
		}

		public INominalBoundaryConditionDef Definition
		{
			get
			{
				return (INominalBoundaryConditionDef)base.Definition;
			}
		}

		public INominalBoundaryConditionDef DeletedDefinition
		{
			get
			{
				return (INominalBoundaryConditionDef)base.DefinitionEvenIfDeleted;
			}
		}

		public IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
			set
			{
				base.Parent = (IEvaluation)value;
			}
		}

		/// <summary>
		/// Adds the update state of every resolved reference, so a change to a referenced face,
		/// body or mesh also counts as a change to this condition.
		/// </summary>
		public void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			foreach (IEvaluation eval in this.Evals)
			{
				state.AddState(eval.UpdateState);
			}
		}

		/// <summary>
		/// Delegates to the definition overload. Both overloads read the ID from the definition's
		/// solution item, with isSerializing passed through.
		/// </summary>
		public static uint GetSolutionItemId(INominalBoundaryCondition bc, bool isSerializing = false)
		{
			return NominalBoundaryCondition.GetSolutionItemId(bc.Definition, isSerializing);
		}

		public static uint GetSolutionItemId(INominalBoundaryConditionDef bcDef, bool isSerializing = false)
		{
			return bcDef.SolutionItem.GetSolutionItemId(isSerializing);
		}

		/// <summary>
		/// Returns W,X,Y,Z. The manual branch takes each component's magnitude from the diagonal
		/// and its sign from the off-diagonal differences. For a quarter turn about Z with A00 =
		/// A11 = 0, A22 = 1, A10 = 1 and A01 = -1, qa = sqrt(2)/2, qb = qc = 0 and qd = sqrt(2)/2.
		/// The matrix is not symmetric, and qd keeps its plus sign because A10 - A01 = 2.
		/// </summary>
		public static double[] MatrixToQuat(Matrix m, bool useInternalImpl)
		{
			if (useInternalImpl)
			{
				TransformConstraintSolver.Rotation rotation = new TransformConstraintSolver.Rotation(m);
				return new double[] { rotation.Qw.Value, rotation.Qx.Value, rotation.Qy.Value, rotation.Qz.Value };
			}
            else
            {
                // Real nice explanatin of how this algorithm works https://math.stackexchange.com/questions/893984/conversion-of-rotation-matrix-to-quaternion
		        double qa = Math.Sqrt(Math.Max(0, 1 + m.A00 + m.A11 + m.A22)) / 2;
		        // Math.Max clamps small negative sums caused by rounding, so Math.Sqrt never
		        // receives a negative argument.
		        double qb = Math.Sqrt(Math.Max(0, 1 + m.A00 - m.A11 - m.A22)) / 2;
		        double qc = Math.Sqrt(Math.Max(0, 1 - m.A00 + m.A11 - m.A22)) / 2;
		        double qd = Math.Sqrt(Math.Max(0, 1 - m.A00 - m.A11 + m.A22)) / 2;

		        if (m.A21 == m.A12 && m.A02 == m.A20 && m.A10 == m.A01)
		        {
		            // A symmetric matrix is the identity or a half turn, where W is zero and the
		            // differences carry no sign, so relative signs come from the symmetric sums.
		            if (qb > 0)
		            {
		                qc *= Math.Sign(m.A01 + m.A10);
		                qd *= Math.Sign(m.A02 + m.A20);
		            }
		            else
		            {
		                qd *= qc > 0 ? Math.Sign(m.A12 + m.A21) : 1;
		            }
		        }
		        else
		        {
		            // Multiplying by the component inside Sign makes the sign come out positive
		            // when the component is non-negative and the difference is positive. A zero
		            // component stays zero because Sign(0) is 0.
		            qb *= Math.Sign(qb * (m.A21 - m.A12));
		            qc *= Math.Sign(qc * (m.A02 - m.A20));
		            qd *= Math.Sign(qd * (m.A10 - m.A01));
		        }

		        // order is W,X,Y,Z
                return new[] {qa, qb, qc, qd};
            }
		}

		/// <summary>
		/// Expects four entries in W,X,Y,Z order. The angle is 2*atan2(|xyz|, w), so the quaternion
		/// need not be normalised. For {sqrt(2)/2, 0, 0, sqrt(2)/2} this gives 2*atan2(0.707,
		/// 0.707) = pi/2 about the Z axis through the origin.
		/// </summary>
		public static Matrix QuatToMatrix(double[] quat)
		{
			double qw = quat[0];
			double qx = quat[1];
			double qy = quat[2];
			double qz = quat[3];
			Vector vector = new Vector(qx, qy, qz);
			Direction direction = vector.Direction;
			// A zero vector part has no axis, so any such quaternion, whatever its W, maps to the
			// identity.
			if (direction.IsZero)
			{
				return Matrix.Identity;
			}
			double value = Math.Atan2(vector.Magnitude, qw) * 2.0;
			return Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin, direction), value);
		}

		/// <summary>
		/// Stored selections, components, faces and mesh points are accepted for every type. Bodies
		/// and meshes are rejected only for face-only types, so a Mass condition given a body
		/// returns false.
		/// </summary>
		public static bool IsValidReferenceType(IEvaluation eval, BoundaryConditionType bcType)
		{
			if (eval is IStoredSelection)
			{
				return true;
			}
			if (eval is IComponent)
			{
				return true;
			}
			if (eval is INominalBody && !NominalBoundaryCondition.HasFaceReferenceOnly(bcType))
			{
				return true;
			}
			if (eval is INominalFace)
			{
				return true;
			}
			if (eval is IMesh && !NominalBoundaryCondition.HasFaceReferenceOnly(bcType))
			{
				return true;
			}
			return eval is IMeshPoint;
		}

		/// <summary>
		/// Only area picks and uncoded points pass. Edge, vertex and triangle-point picks fail this
		/// check.
		/// </summary>
		public static bool IsValidMeshPointCode(IMeshPoint meshPoint)
		{
			return meshPoint.Code == MeshPointCode.AreaMeshPoint || meshPoint.Code == MeshPointCode.None;
		}

		public static bool IsVectorBCType(BoundaryConditionType type)
		{
			return type == BoundaryConditionType.Acceleration || type == BoundaryConditionType.Displacement || type == BoundaryConditionType.Force || type == BoundaryConditionType.Moment || type == BoundaryConditionType.MovingWall || type == BoundaryConditionType.Velocity || type == BoundaryConditionType.RotatingWall || type == BoundaryConditionType.SwirlInlet || type == BoundaryConditionType.RotationalVelocity || type == BoundaryConditionType.RemoteForce;
		}

		public static bool IsNoValueBCType(BoundaryConditionType type)
		{
			return type == BoundaryConditionType.FixedSupport || type == BoundaryConditionType.FrictionlessSupport || type == BoundaryConditionType.Outflow || type == BoundaryConditionType.InsulatedFace || type == BoundaryConditionType.MaterialAssignment || type == BoundaryConditionType.Symmetry || type == BoundaryConditionType.Joint;
		}

		public static bool IsInletType(BoundaryConditionType type)
		{
			return type == BoundaryConditionType.Velocity || type == BoundaryConditionType.MassFlow || type == BoundaryConditionType.TotalPressure || type == BoundaryConditionType.SwirlInlet;
		}

		public static bool IsOutletType(BoundaryConditionType type)
		{
			return type == BoundaryConditionType.Pressure || type == BoundaryConditionType.Outflow;
		}

		/// <summary>
		/// Rotational velocity and joints are the two types whose kind cannot be switched
		/// afterwards. ModifyType relies on this check.
		/// </summary>
		public static bool AllowChangeBoundaryConditionType(BoundaryConditionType type)
		{
			return type != BoundaryConditionType.RotationalVelocity && type != BoundaryConditionType.Joint;
		}

		public static bool HasFaceReferenceOnly(BoundaryConditionType type)
		{
			return type == BoundaryConditionType.Mass;
		}

		public static bool HasBodyReferenceOnly(BoundaryConditionType type)
		{
			return type == BoundaryConditionType.InitialTemperature;
		}

		/// <summary>
		/// Two types match when they are equal or map to the same type in ConvertToRhType. For
		/// example, InsulatedFace and HeatFlux match because insulation is stored as a heat-flux
		/// item.
		/// </summary>
		public static bool AreSameSolutionItemType(BoundaryConditionType first, BoundaryConditionType second)
		{
			if (first == second)
			{
				return true;
			}
			if (ConvertToRhType(first) == ConvertToRhType(second))
			{
				return true;
			}
			return false;
		}

		public static BoundaryConditionType ConvertToRhType(BoundaryConditionType bcType)
		{
			if (bcType == BoundaryConditionType.InsulatedFace)
			{
				return BoundaryConditionType.HeatFlux;
			}
			return bcType;
		}

		/// <summary>
		/// Tries each source in order: a mesh point's coded vertex (edge start, edge end or
		/// triangle point) or else its hit point; a remote condition's origin; a point defined by
		/// the object; then its bounding-box centre. It returns Point3D.UnDefined when none of
		/// these applies.
		/// </summary>
		public static Point3D GetPointFromEval(IEvaluation eval)
		{
			IMeshPoint meshPoint = eval as IMeshPoint;
			if (meshPoint != null)
			{
				if (meshPoint.Code == MeshPointCode.EdgePt0)
				{
					return meshPoint.P0;
				}
				if (meshPoint.Code == MeshPointCode.EdgePt1)
				{
					return meshPoint.P1;
				}
				if (meshPoint.Code == MeshPointCode.TriPt)
				{
					return meshPoint.P2;
				}
				return meshPoint.HitPoint;
			}
			IRemoteCondition remoteCondition = eval as IRemoteCondition;
			if (remoteCondition != null)
			{
				return remoteCondition.Origin;
			}
			Point3D? pointFromObject = NominalBoundaryCondition.GetPointFromObject(eval);
			if (!pointFromObject.HasValue)
			{
				pointFromObject = NominalBoundaryCondition.GetBoundingBoxCenter(eval);
			}
			if (pointFromObject.HasValue)
			{
				return pointFromObject.Value;
			}
			return Point3D.UnDefined;
		}

		/// <summary>
		/// PlaneFactory is asked first. A coordinate system contributes its origin only when
		/// PlaneFactory yields no point for it.
		/// </summary>
		private static Point3D? GetPointFromObject(IEvaluation evaluation)
		{
			if (PlaneFactory.GetPointFromObject(evaluation) is Point3D pointFromObject)
			{
				return pointFromObject;
			}
			if (evaluation is ICoordinateSystem coordinateSystem)
			{
				return coordinateSystem.Origin;
			}
			return null;
		}

		/// <summary>
		/// Returns null both for evaluations with no bounds and for an empty box, so
		/// GetPointFromEval can fall back to UnDefined.
		/// </summary>
		private static Point3D? GetBoundingBoxCenter(IEvaluation eval)
		{
			if (!(eval is IBounded bounded))
			{
				return null;
			}
			Box boundingBox = bounded.GetBoundingBox(Matrix.Identity);
			if (boundingBox.IsEmpty)
			{
				return null;
			}
			return boundingBox.Center;
		}

		/// <summary>
		/// Resolves the definition's monikers on every read and keeps only live nominal faces.
		/// Despite its name, Definition.Faces also holds the other kinds of reference.
		/// </summary>
		public ICollection<INominalFace> Faces
		{
			get
			{
				ICollection<INominalFace> collection = new Collection<INominalFace>();
				foreach (IMoniker moniker in this.Definition.Faces)
				{
					IEvaluation evaluation = moniker.Resolve(base.Context);
					if (evaluation is INominalFace)
					{
						if (evaluation.IsAlive())
						{
							collection.Add(evaluation as INominalFace);
						}
					}
				}
				return collection;
			}
		}

		/// <summary>
		/// Same moniker list as Faces, filtered to live mesh points.
		/// </summary>
		public ICollection<IMeshPoint> MeshPoints
		{
			get
			{
				ICollection<IMeshPoint> collection = new Collection<IMeshPoint>();
				foreach (IMoniker moniker in this.Definition.Faces)
				{
					IEvaluation evaluation = moniker.Resolve(base.Context);
					if (evaluation is IMeshPoint)
					{
						if (evaluation.IsAlive())
						{
							collection.Add(evaluation as IMeshPoint);
						}
					}
				}
				return collection;
			}
		}

		/// <summary>
		/// Unlike Faces and MeshPoints, only unresolved monikers are dropped here, so dead
		/// evaluations stay in the list. With no context, the result is the shared empty
		/// collection.
		/// </summary>
		public ICollection<IEvaluation> Evals
		{
			get
			{
				if (base.Context == null)
				{
					return EmptyCollection<IEvaluation>.Default;
				}
				Collection<IEvaluation> collection = new Collection<IEvaluation>();
				foreach (IMoniker moniker in this.Definition.Faces)
				{
					IEvaluation evaluation = moniker.Resolve(base.Context);
					if (evaluation != null)
					{
						collection.Add(evaluation);
					}
				}
				return collection;
			}
		}

		/// <summary>
		/// Concatenates the facet lists of all live mesh points and keeps duplicates. Mesh points
		/// with a null facet list are skipped.
		/// </summary>
		public ICollection<int> Facets
		{
			get
			{
				Collection<int> collection = new Collection<int>();
				foreach (IMeshPoint meshPoint in this.MeshPoints)
				{
					if (meshPoint.Facets != null)
					{
						foreach (int value in meshPoint.Facets)
						{
							collection.Add(value);
						}
					}
				}
				return collection;
			}
		}

		public double Value
		{
			get
			{
				return this.Definition.Value;
			}
			set
			{
				this.Definition.Value = value;
			}
		}

		public Vector VectorValue
		{
			get
			{
				return this.Definition.VectorValue;
			}
			set
			{
				this.Definition.VectorValue = value;
			}
		}

		public Direction? VectorDirection
		{
			get
			{
				return this.Definition.VectorDirection;
			}
		}

		public bool IsVectorBC
		{
			get
			{
				return this.Definition.IsVectorBC;
			}
		}

		/// <summary>
		/// Decided from the static type table rather than from the definition, so it changes as
		/// soon as the type changes.
		/// </summary>
		public bool IsNoValueBC
		{
			get
			{
				return NominalBoundaryCondition.IsNoValueBCType(this.Type);
			}
		}

		public BoundaryConditionType Type
		{
			get
			{
				return (BoundaryConditionType)this.Definition.Type;
			}
		}

		public string TypeString
		{
			get
			{
				return StringHelper.ConvertToString(this.Type);
			}
		}

		public void RemoveFace(uint faceId)
		{
		}

		public bool IsGravity
		{
			get
			{
				return this.Definition.IsGravity;
			}
		}

		public bool IsInsulatedFace
		{
			get
			{
				return this.Definition.IsInsulatedFace;
			}
		}

		public bool IsDefaultBc
		{
			get
			{
				return this.Definition.IsDefaultBc;
			}
		}

		public bool IsUserDeletable
		{
			get
			{
				return this.Definition.IsUserDeletable;
			}
		}

		/// <summary>
		/// Reading the definition once the condition is deleted is avoided, so the last live value
		/// is returned instead.
		/// </summary>
		public bool IsOnMesh
		{
			get
			{
				if (base.IsDeleted)
				{
					return this.cachedIsOnMesh;
				}
				this.cachedIsOnMesh = this.Definition.IsOnMesh;
				return this.cachedIsOnMesh;
			}
		}

		public IDictionary<IEvaluation, BcRenderInfo> RenderInfoCache
		{
			get
			{
				return this.renderInfoCache;
			}
		}

		/// <summary>
		/// Picks one strategy by solution item type. A single-reference joint gets a frame anchor.
		/// A moment with several references gets one arrow at the centre of their combined box,
		/// keyed by this condition. A remote force gets one arrow at its origin. Every other case
		/// is handled per reference through ProcessEvalRenderInfo. When every reference is hidden,
		/// or an arrow lacks a point or a direction, the cache is left empty.
		/// </summary>
		public void BuildRenderInfoCache(Func<IMesh, Box> getMeshBBox)
		{
			this.renderInfoCache = new Dictionary<IEvaluation, BcRenderInfo>();
			// When the joint's reference has no visibility-bearing parent, All over an empty
			// sequence is true, so nothing is cached.
			if (this.SolutionItem.ItemType == BoundaryConditionType.Joint && this.Evals.Count == 1)
			{
				if (this.Evals.Select((IEvaluation e) => e.GetParentOrSelf<IHasVisibility>()).Where((IHasVisibility h) => h != null).All((IHasVisibility h) => !h.IsVisible(null)))
				{
					return;
				}
				ISupportCondition supportCondition = this as ISupportCondition;
				this.renderInfoCache.Add(this.Evals.First<IEvaluation>(), new BcRenderInfo(supportCondition.Origin, supportCondition.Frame.DirX, supportCondition.Frame.DirY));
				return;
			}
			else if (this.SolutionItem.ItemType == BoundaryConditionType.Moment && this.Evals.Count > 1)
			{
				Box bounds = Box.Empty;
				bool anyVisible = false;
				foreach (IEvaluation eval in this.Evals)
				{
					// Visibility is read only until one visible reference is found, but bounds
					// keep accumulating for every reference.
					if (!anyVisible)
					{
						IHasVisibility parentOrSelf = eval.GetParentOrSelf<IHasVisibility>();
						if (parentOrSelf != null)
						{
							anyVisible = parentOrSelf.IsVisible(null);
						}
					}
					if (eval is IBounded)
					{
						bounds += ((IBounded)eval).GetBoundingBox(Matrix.Identity);
					}
					else
					{
						IMesh mesh = eval as IMesh;
						if (mesh != null)
						{
							// Meshes that are not IBounded get their box from the caller-supplied
							// function.
							bounds += getMeshBBox(mesh);
						}
					}
				}
				if (!anyVisible)
				{
					return;
				}
				Point3D? arrowStart = null;
				Direction? direction = null;
				if (!bounds.IsEmpty)
				{
					arrowStart = new Point3D?(bounds.Center);
				}
				if (this.VectorDirection != null)
				{
					direction = new Direction?(this.VectorDirection.Value);
				}
				if (arrowStart != null && direction != null)
				{
					this.renderInfoCache.Add(this, new BcRenderInfo(arrowStart.Value, direction.Value));
					return;
				}
			}
			else
			{
				if (this.SolutionItem.ItemType == BoundaryConditionType.RemoteForce)
				{
					// As in the joint branch, if no reference has a visibility-bearing parent, All
					// over the empty sequence is true and nothing is cached.
					if (this.Evals.Select((IEvaluation e) => e.GetParentOrSelf<IHasVisibility>()).Where((IHasVisibility h) => h != null).All((IHasVisibility h) => !h.IsVisible(null)))
					{
						return;
					}
					Point3D? forceOrigin = null;
					Direction? forceDirection = null;
					IRemoteForceCondition remoteForceCondition = this as IRemoteForceCondition;
					if (remoteForceCondition != null)
					{
						forceOrigin = new Point3D?(remoteForceCondition.Origin);
					}
					if (this.VectorDirection != null)
					{
						forceDirection = new Direction?(this.VectorDirection.Value);
					}
					if (forceOrigin != null && forceDirection != null)
					{
						this.renderInfoCache.Add(this, new BcRenderInfo(forceOrigin.Value, forceDirection.Value));
						return;
					}
				}
				else
				{
					foreach (IEvaluation referenceEval in this.Evals)
					{
						// Dead references and references already cached are skipped.
						if (referenceEval.IsAlive() && !this.renderInfoCache.ContainsKey(referenceEval))
						{
							// The limit is checked before each new reference, so once six entries
							// exist no further references are processed. A named selection can
							// still add several entries in a single call.
							if (this.renderInfoCache.Count > 5)
							{
								return;
							}
							this.ProcessEvalRenderInfo(referenceEval, getMeshBBox);
						}
					}
				}
				return;
			}
		}

		/// <summary>
		/// Tries bodies, then meshes, then faces, then mesh points, then named selections. Each
		/// kind is handled only if it or its parent is visible. Bodies and meshes get their box
		/// centre with a zero direction, and a named selection recurses into its primary selection.
		/// </summary>
		private void ProcessEvalRenderInfo(IEvaluation eval, Func<IMesh, Box> getMeshBBox)
		{
			INominalBody nominalBody = eval as INominalBody;
			if (nominalBody != null && AppearanceHelper.IsVisible(nominalBody, null))
			{
				Point3D center = nominalBody.GetBoundingBox(Matrix.Identity).Center;
				Direction zero = Direction.Zero;
				this.renderInfoCache.Add(eval, new BcRenderInfo(center, zero));
				return;
			}
			IMesh mesh = eval as IMesh;
			// Meshes are skipped when no box function is supplied.
			if (mesh != null && AppearanceHelper.IsVisible(mesh, null) && getMeshBBox != null)
			{
				Point3D meshCenter = getMeshBBox(mesh).Center;
				Direction zeroDirection = Direction.Zero;
				this.renderInfoCache.Add(eval, new BcRenderInfo(meshCenter, zeroDirection));
				return;
			}
			INominalFace nominalFace = eval as INominalFace;
			if (nominalFace != null && AppearanceHelper.IsVisible(nominalFace.Parent, null))
			{
				IFace modelerFace = ((IDesignFace)nominalFace).ModelerFace;
				Point3D point3D = FaceGeometry.MidPoint(modelerFace);
				// For rotating walls and single-reference moments on a surface of revolution, the
				// anchor is moved onto the axis and the axis direction is used. Other faces, and
				// faces without such an axis, fall through to the tangent frame below.
				if (this.SolutionItem.ItemType == BoundaryConditionType.RotatingWall || (this.SolutionItem.ItemType == BoundaryConditionType.Moment && this.Evals.Count == 1))
				{
					ILine line;
					if (FaceGeometry.TryGetAxisOfRevolution(modelerFace, out line))
					{
						point3D = line.ProjectPoint(point3D).Point;
						this.renderInfoCache.Add(eval, new BcRenderInfo(point3D, line.Direction));
						return;
					}
				}
				ParamUV param = modelerFace.ProjectPoint(point3D).Param;
				ISurfaceMathEvaluation surfaceMathEvaluation = modelerFace.EvaluateMath(param);
				Direction direction;
				Direction direction2;
				// A reversed face swaps U and V, which flips the handedness of the tangent pair.
				if (modelerFace.IsReversed)
				{
					direction = surfaceMathEvaluation.VDerivative.Direction;
					direction2 = surfaceMathEvaluation.UDerivative.Direction;
				}
				else
				{
					direction = surfaceMathEvaluation.UDerivative.Direction;
					direction2 = surfaceMathEvaluation.VDerivative.Direction;
				}
				// Degenerate derivatives are repaired so two usable directions always result. If
				// both are zero, X and Y are used; if one is zero, a perpendicular of the other is
				// used.
				if (direction.IsZero)
				{
					if (direction2.IsZero)
					{
						direction = Direction.DirX;
						direction2 = Direction.DirY;
					}
					else
					{
						direction = direction2.ArbitraryPerpendicular;
					}
				}
				else if (direction2.IsZero)
				{
					direction2 = direction.ArbitraryPerpendicular;
				}
				else if (!direction.IsPerpendicularTo(direction2))
				{
					// Keeps the first direction and replaces the second with the in-plane
					// perpendicular. For direction = (1,0,0) and direction2 along (1,1,0), the
					// inner cross is (0,0,1) and the outer cross gives (0,1,0).
					direction2 = Direction.Cross(Direction.Cross(direction, direction2), direction);
				}
				this.renderInfoCache.Add(eval, new BcRenderInfo(point3D, direction, direction2));
				return;
			}
			else
			{
				IMeshPoint meshPoint = eval as IMeshPoint;
				if (meshPoint != null && AppearanceHelper.IsVisible(meshPoint.Parent, null))
				{
					Point3D point3D2;
					Vector vector;
					// The flag is true for flow, force and moment types, and its value is passed
					// to TryGetFacetsCenter along with the call. A visible mesh point whose facet
					// centre cannot be found adds nothing.
					if (meshPoint.TryGetFacetsCenter(this.SolutionItem.ItemType == BoundaryConditionType.Velocity || this.SolutionItem.ItemType == BoundaryConditionType.Outflow || this.SolutionItem.ItemType == BoundaryConditionType.Pressure || this.SolutionItem.ItemType == BoundaryConditionType.TotalPressure || this.SolutionItem.ItemType == BoundaryConditionType.Force || this.SolutionItem.ItemType == BoundaryConditionType.Moment || this.SolutionItem.ItemType == BoundaryConditionType.MassFlow, out point3D2, out vector))
					{
						this.renderInfoCache.Add(eval, new BcRenderInfo(point3D2, vector.Direction));
					}
					return;
				}
				INamedSelection namedSelection = eval as INamedSelection;
				if (namedSelection != null)
				{
					foreach (IEvaluation member in namedSelection.PrimarySelection)
					{
						this.ProcessEvalRenderInfo(member, getMeshBBox);
					}
				}
				return;
			}
		}

		public bool IsInActiveSolution
		{
			get
			{
				return this.ParentSolution != null && this.ParentSolution.IsActive;
			}
		}

		public ISpecialResultsSolution ParentSolution
		{
			get
			{
				// A definition with no parent-solution moniker gives null, which
				// IsInActiveSolution treats as inactive.
				IMoniker<ISpecialResultsSolution> parentSolution = this.Definition.ParentSolution;
				if (parentSolution == null)
				{
					return null;
				}
				return parentSolution.Resolve(base.Context);
			}
		}

		public bool IsTimeable
		{
			get
			{
				return this.Definition.IsTimeable;
			}
		}

		public IApolloSolution Solution
		{
			get
			{
				return this.Definition.Solution;
			}
		}

		public IApolloSolutionItem SolutionItem
		{
			get
			{
				return this.Definition.SolutionItem;
			}
		}

		/// <summary>
		/// True once the definition has a solution item. Default conditions can exist without one.
		/// </summary>
		public bool IsImplementorSet
		{
			get
			{
				return this.Definition.SolutionItem != null;
			}
		}

		/// <summary>
		/// A condition with picked references has a region the topology optimization inflates;
		/// default conditions and gravity have none.
		/// </summary>
		public NominalInflationBC InflationBcProperty
		{
			get
			{
				// Default and gravity conditions are tested first, so HasNoReference is only read
				// for other conditions.
				if (this.IsDefaultBc || this.IsGravity || this.HasNoReference)
					return NominalInflationBC.None;
				return NominalInflationBC.MeshInflation;
			}
		}

		/// <summary>
		/// Rotational velocity never reports a missing reference on either path. With a solution
		/// item present, only user-created items count, and their resolved Evals are checked.
		/// Without one, a non-default condition counts its raw monikers, including any that no
		/// longer resolve.
		/// </summary>
		public virtual bool HasNoReference
		{
			get
			{
				// For custom BCs: SolutionItem is set & IsUserCreated.
				if (this.SolutionItem != null)
					return this.Type != BoundaryConditionType.RotationalVelocity && 
						this.SolutionItem.IsUserCreated && 
						this.Evals.Count == 0;

				// For default BCs: SolutionItem is null, IsDefaultBc is true.
				if (this.IsDefaultBc)
					return false;

				return (this.Type != BoundaryConditionType.RotationalVelocity && 
                    this.Definition.Faces.Count == 0);
			}
		}

		/// <summary>
		/// Applies only to default conditions. It collects what non-default sibling conditions of a
		/// matching type already cover, then returns every face of every body under the part that
		/// is not in that set. For example, if a body has six faces and a full convection sits on
		/// two of them, a default Convection returns the other four.
		/// </summary>
		public ICollection<IEvaluation> DefaultBCEvals
		{
			get
			{
				if (!this.IsDefaultBc)
				{
					return EmptyCollection<IEvaluation>.Default;
				}
				ICollection<IEvaluation> collection = new HashSet<IEvaluation>();
				foreach (INominalBoundaryCondition nominalBoundaryCondition in this.Parent.GetChildren<INominalBoundaryCondition>())
				{
					// A default Convection yields to sibling Convection and FullConvection
					// conditions. A default Temperature yields only to FullConvection.
					if (nominalBoundaryCondition != this && !nominalBoundaryCondition.IsDefaultBc && ((this.Type == BoundaryConditionType.Convection && (nominalBoundaryCondition.Type == BoundaryConditionType.FullConvection || nominalBoundaryCondition.Type == BoundaryConditionType.Convection)) || (this.Type == BoundaryConditionType.Temperature && nominalBoundaryCondition.Type == BoundaryConditionType.FullConvection)))
					{
						foreach (IEvaluation evaluation in nominalBoundaryCondition.Evals)
						{
							// Mesh and mesh-point references are not subtracted. A body reference
							// removes both the body itself and each of its faces.
							if (!(evaluation is IMeshPoint) && !(evaluation is IMesh))
							{
								INominalBody nominalBody = evaluation as INominalBody;
								if (nominalBody != null)
								{
									foreach (INominalFace nominalFace in nominalBody.Faces)
									{
										if (!collection.Contains(nominalFace))
										{
											collection.Add(nominalFace);
										}
									}
								}
								if (!collection.Contains(evaluation))
								{
									collection.Add(evaluation);
								}
							}
						}
					}
				}
				// When nothing is covered by siblings, the result is empty rather than every face.
				if (!collection.Any<IEvaluation>())
				{
					return EmptyCollection<IEvaluation>.Default;
				}
				ICollection<IEvaluation> hashSet = new HashSet<IEvaluation>();
				foreach (INominalBody nominalBody2 in this.Parent.WalkChildren<INominalBody>(null))
				{
					foreach (INominalFace nominalFace2 in nominalBody2.Faces)
					{
						if (!collection.Contains(nominalFace2))
						{
							hashSet.Add(nominalFace2);
						}
					}
				}
				return hashSet;
			}
		}

		/// <summary>
		/// Subclasses can override this to copy their extra data. The CreateCopy overload that
		/// takes a condition starts from this proxy.
		/// </summary>
		public virtual ICopyBcProxy GetCopyBcProxy()
		{
			return new CopyBcProxy(this);
		}

		public string Name
		{
			get
			{
				return this.Definition.Name;
			}
			set
			{
				this.Definition.Name = value;
			}
		}

		/// <summary>
		/// Unites the boxes of live, bounded references under the given transform. Meshes without
		/// IBounded are ignored here, and the result is Box.Empty when no reference qualifies.
		/// </summary>
		public Box GetBoundingBox(Matrix transf)
		{
			Box result = Box.Empty;
			foreach (IEvaluation eval in this.Evals)
			{
				if (eval.IsAlive())
				{
					IBounded bounded = eval as IBounded;
					if (bounded != null)
					{
						result = Box.Unite(bounded.GetBoundingBox(transf), result);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the resolved references from Evals, including dead ones, which is the set a mesh
		/// replacement may swap out.
		/// </summary>
		public ICollection<IEvaluation> GetReplaceableReferences()
		{
			return this.Evals;
		}
	}
}
