/*
 * Creates a volume body from cap edges, optional cap faces, cap bodies, contributing bodies and an
 * optional seed face or point, and exposes those inputs and the face and edge mappings once it
 * exists. Create turns each input evaluation into a moniker, skipping nulls, and then calls
 * PreCreateNominalBody. It builds a NominalVolumeBodyDef, evaluates it in the parent's context and
 * labels the new body's geometry. Read-side properties and lookups resolve the definition's stored
 * monikers back into evaluations in this body's context. Face and edge association setters pass
 * straight through to the definition, which the later original-to-volume lookups read.
 */
#pragma warning disable 1591

namespace OblaLio
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;
	
	using OblaLio.Collections;
	using OblaLio.Geometry;
	
	using OblaLio.Modeler;
	
	public class NominalVolumeBody : NominalBody, INominalVolumeBody
	{
		/// <summary>
		/// Calls are removed from non-DEBUG builds. The event fires at most once per process, with
		/// a null sender. The flag is set only when a handler is attached, so calls made before
		/// anyone subscribes don't use up the one notification.
		/// </summary>
		[Conditional("DEBUG")] internal static void LogThreadFirstEncountered() { if (threadLogged) return; if (ThreadFirstEncountered != null) { ThreadFirstEncountered(null, EventArgs.Empty); threadLogged = true; } }
		public static event EventHandler ThreadFirstEncountered;
		/// <summary>
		/// Static, so it is shared by every volume body rather than kept per instance.
		/// </summary>
		private static bool threadLogged;

		/// <summary>
		/// Overload without cap faces. Only parent, body and capNomEdges are checked with Argument;
		/// the other collections are enumerated directly.
		/// </summary>
		public static INominalVolumeBody Create(IPart parent, ICollection<INominalEdge> capNomEdges, ICollection<INominalBody> capNomBodies, ICollection<INominalBody> contributingNomBodies, INominalFace seedNomFace, Point3D? seedPoint, bool merge, bool imprintEdges, bool createShareTopology, ISolidBody body)
		{
			Argument.IsNotNull(nameof(parent), parent);
			Argument.IsNotNull(nameof(body), body);
			Argument.IsNotNull(nameof(capNomEdges), capNomEdges);

			// Inputs are stored as monikers rather than live evaluations. Null entries are
			// dropped, so an input of {e1, null, e2} stores two monikers.
			IList<IMoniker<INominalEdge>> capNomEdgeMonikers = new List<IMoniker<INominalEdge>>();
			foreach (var nomEdge in capNomEdges)
			{
				if (nomEdge != null)
				{
					capNomEdgeMonikers.Add(nomEdge.Moniker);
				}
			}

			var capNomBodyMonikers = new List<IMoniker<INominalBody>>();
			foreach (var nomBody in capNomBodies)
			{
				if (nomBody != null)
				{
					capNomBodyMonikers.Add(nomBody.Moniker);
				}
			}

			var contributingNomBodyMonikers = new List<IMoniker<INominalBody>>();
			foreach (var nomBody in contributingNomBodies)
			{
				if (nomBody != null)
				{
					contributingNomBodyMonikers.Add(nomBody.Moniker);
				}
			}

			// A null seed face gives a null moniker, which later makes SeedFace return null.
			IMoniker<INominalFace> seedNomFaceMoniker = seedNomFace?.Moniker;
			// Runs after all monikers are gathered and before the definition is built; keep this
			// order.
			PreCreateNominalBody(parent, body);
			var def = new NominalVolumeBodyDef(parent.Definition, capNomEdgeMonikers, capNomBodyMonikers, contributingNomBodyMonikers, seedNomFaceMoniker, seedPoint, merge, imprintEdges, createShareTopology, body);

			// The cast selects the INominalVolumeBodyDef.GetEvaluation member. The evaluation is
			// produced in parent.Context, so this method never calls the constructor directly.
			var nomVolumeBody = ((INominalVolumeBodyDef)def).GetEvaluation(parent.Context);
			// Labels and names are applied to the body's geometry only after the evaluation
			// exists, because the evaluation is passed in.
			LabelNewBodyGeometry(nomVolumeBody, body, LabelOptions.Labels | LabelOptions.Names);

			return nomVolumeBody;
		}

		/// <summary>
		/// Same steps as the overload above, with capNomFaces also required non-null and turned
		/// into monikers.
		/// </summary>
		public static INominalVolumeBody Create(IPart parent, ICollection<INominalEdge> capNomEdges, ICollection<INominalFace> capNomFaces, ICollection<INominalBody> capNomBodies, ICollection<INominalBody> contributingNomBodies, INominalFace seedNomFace, Point3D? seedPoint, bool merge, bool imprintEdges, bool createShareTopology, ISolidBody body)
		{
			Argument.IsNotNull(nameof(parent), parent);
			Argument.IsNotNull(nameof(body), body);
			Argument.IsNotNull(nameof(capNomEdges), capNomEdges);
			Argument.IsNotNull(nameof(capNomFaces), capNomFaces);

			IList<IMoniker<INominalEdge>> capNomEdgeMonikers = new List<IMoniker<INominalEdge>>();
			foreach (var nomEdge in capNomEdges)
			{
				if (nomEdge != null)
				{
					capNomEdgeMonikers.Add(nomEdge.Moniker);
				}
			}

			var capNomFaceMonikers = new List<IMoniker<INominalFace>>();
			foreach (var nomFace in capNomFaces)
			{
				if (nomFace != null)
				{
					capNomFaceMonikers.Add(nomFace.Moniker);
				}
			}

			var capNomBodyMonikers = new List<IMoniker<INominalBody>>();
			foreach (var nomBody in capNomBodies)
			{
				if (nomBody != null)
				{
					capNomBodyMonikers.Add(nomBody.Moniker);
				}
			}

			var contributingNomBodyMonikers = new List<IMoniker<INominalBody>>();
			foreach (var nomBody in contributingNomBodies)
			{
				if (nomBody != null)
				{
					contributingNomBodyMonikers.Add(nomBody.Moniker);
				}
			}

			IMoniker<INominalFace> seedNomFaceMoniker = seedNomFace?.Moniker;
			PreCreateNominalBody(parent, body);
			var def = new NominalVolumeBodyDef(parent.Definition, capNomEdgeMonikers, capNomFaceMonikers, capNomBodyMonikers, contributingNomBodyMonikers, seedNomFaceMoniker, seedPoint, merge, imprintEdges, createShareTopology, body);
			var nomVolumeBody = ((INominalVolumeBodyDef)def).GetEvaluation(parent.Context);
			LabelNewBodyGeometry(nomVolumeBody, body, LabelOptions.Labels | LabelOptions.Names);

			return nomVolumeBody;
		}

		/// <summary>
		/// def must be an INominalVolumeBodyDef, because Definition later casts base.Definition to
		/// that type.
		/// </summary>
		protected internal NominalVolumeBody(IEvalContext context, INominalVolumeBodyDef def) : base(context, def)
		{
		}

		/// <summary>
		/// Throws InvalidCastException if instance is not an ITransformInstance.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new NominalVolumeBodyOcc((ITransformInstance)instance, this);
		}

		#region Moniker access
		/// <summary>
		/// Typed moniker for this body as seen from sourceContext; Moniker below uses the body's
		/// own context.
		/// </summary>
		public IMoniker<INominalVolumeBody> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<INominalVolumeBody>(sourceContext);
		}

		public new IMoniker<INominalVolumeBody> Moniker
		{
			get { return GetMoniker<INominalVolumeBody>(this.Context); }
		}

		public new INominalVolumeBodyDef Definition { get { return (INominalVolumeBodyDef)base.Definition; } }

		public new IPart Parent
		{
			get { return base.Parent; }
			set { base.Parent = value; }
		}
		#endregion

		#region IUpdatable members

		public new void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
		}

		public new void Update()
		{
			base.Update();
		}
		#endregion IUpdatebale members

		/// <summary>
		/// Unlike Definition, this casts to the concrete class and throws if the definition is some
		/// other INominalVolumeBodyDef implementation.
		/// </summary>
		private NominalVolumeBodyDef NominalVolumeBodyDef { get { return (NominalVolumeBodyDef)Definition; } }

		#region IHasAutoUpdateState Members

		/// <summary>
		/// Constant; occurrences read this value from their master.
		/// </summary>
		public bool CanAutoUpdate => true;

		#endregion

		#region INominalVolumeBodyInfo Members

		/// <summary>
		/// Resolves the definition's monikers in this body's context on every read; the four cap
		/// and contributing properties work the same way.
		/// </summary>
		public ICollection<INominalEdge> CapEdges
		{
			get { return EvalContext.GetEvaluations(base.Context, Definition.CapEdges); }
		}

		public ICollection<INominalFace> CapFaces
		{
			get { return EvalContext.GetEvaluations(base.Context, Definition.CapFaces); }
		}

		public ICollection<INominalBody> CapBodies
		{
			get { return EvalContext.GetEvaluations(base.Context, Definition.CapBodies); }
		}

		public ICollection<INominalBody> ContributingBodies
		{
			get { return EvalContext.GetEvaluations(base.Context, Definition.ContributingBodies); }
		}

		/// <summary>
		/// Rebuilt on each read in first-seen order: contributing bodies, cap bodies, then the
		/// parents of cap edges and cap faces. Null entries and null parents are dropped, and
		/// duplicates are removed. Example: contributing {A}, cap bodies {B}, one cap edge on A and
		/// one null cap face give [A, B].
		/// </summary>
		public ICollection<INominalBody> AllSourceBodies
		{
			get
			{
				var nomBodies = new List<INominalBody>();
				nomBodies.AddRange(this.ContributingBodies);
				nomBodies.AddRange(this.CapBodies);
				nomBodies.AddRange(this.CapEdges.Where(nomEdge => nomEdge != null).Select(nomEdge => nomEdge.Parent));
				nomBodies.AddRange(this.CapFaces.Where(nomFace => nomFace != null).Select(nomFace => nomFace.Parent));
				return nomBodies.Where(nomBody => nomBody != null).Distinct().ToList();
			}
		}

		public INominalFace SeedFace
		{
			get
			{
				// A null moniker means no seed face was given. A resolve that fails also yields
				// null.
				IMoniker<INominalFace> nomFaceMoniker = this.Definition.SeedFace;
				if (nomFaceMoniker == null)
				{
					return null;
				}
				return nomFaceMoniker.Resolve(base.Context);
			}
		}
	
		public Point3D? SeedPoint { get { return this.Definition.SeedPoint; } }

		public bool Merge { get { return this.Definition.Merge; } }

		public bool ImprintEdges { get { return this.Definition.ImprintEdges; } }

		public bool CreateShareTopology { get { return this.Definition.CreateShareTopology; } }

		/// <summary>
		/// One-to-one form: each original face or edge maps to a single volume face or edge. The
		/// overload below takes a multi-valued map.
		/// </summary>
		public void SetFaceEdgeAssociations(IAssociation<INominalFace, INominalFace> origToVolumeFaceMap, IAssociation<INominalEdge, INominalEdge> origToVolumeEdgeMap)
		{
			this.Definition.SetFaceEdgeAssociations(origToVolumeFaceMap, origToVolumeEdgeMap);
		}

		public void SetFaceEdgeAssociations(IMultiValueDictionary<INominalFace, INominalFace> origToVolumeFaceMap, IMultiValueDictionary<INominalEdge, INominalEdge> origToVolumeEdgeMap)
		{
			this.Definition.SetFaceEdgeAssociations(origToVolumeFaceMap, origToVolumeEdgeMap);
		}

		/// <summary>
		/// Null monikers and monikers that fail to resolve are skipped. The Set keeps each face
		/// once.
		/// </summary>
		public ICollection<INominalFace> GetOriginalFaces()
		{
			var nomFaces = new Set<INominalFace>();
			foreach (IMoniker<INominalFace> nomFaceMoniker in this.Definition.GetOriginalFaces())
			{
				if (nomFaceMoniker != null)
				{
					var nomFace = nomFaceMoniker.Resolve(base.Context);
					if (nomFace != null)
					{
						nomFaces.Add(nomFace);
					}
				}
			}
			return nomFaces;
		}

		/// <summary>
		/// originalNomFace must not be null, because its moniker is read. Results are kept only
		/// when they resolve, are not deleted and still belong to this body, so faces that were
		/// deleted or now sit on another body are left out.
		/// </summary>
		public ICollection<INominalFace> GetVolumeFaces(INominalFace originalNomFace)
		{
			var nomFaceSet = new Set<INominalFace>();
			foreach (IMoniker<INominalFace> nomFaceMoniker in this.Definition.GetVolumeFaces(originalNomFace.Moniker))
			{
				var nomFace = nomFaceMoniker.Resolve(base.Context);
				if (nomFace != null &&
					!nomFace.IsDeleted &&
					nomFace.Parent == this)
				{
					nomFaceSet.Add(nomFace);
				}
			}
			return nomFaceSet;
		}

		/// <summary>
		/// Same skipping and de-duplication as GetOriginalFaces, for edges.
		/// </summary>
		public ICollection<INominalEdge> GetOriginalEdges()
		{
			var nomEdges = new Set<INominalEdge>();
			foreach (IMoniker<INominalEdge> nomEdgeMoniker in this.Definition.GetOriginalEdges())
			{
				if (nomEdgeMoniker != null)
				{
					var nomEdge = nomEdgeMoniker.Resolve(base.Context);
					if (nomEdge != null)
					{
						nomEdges.Add(nomEdge);
					}
				}
			}
			return nomEdges;
		}

		/// <summary>
		/// Same filter as GetVolumeFaces: resolved, not deleted and owned by this body.
		/// </summary>
		public ICollection<INominalEdge> GetVolumeEdges(INominalEdge originalNomEdge)
		{
			var edgeSet = new Set<INominalEdge>();
			foreach (IMoniker<INominalEdge> nomEdgeMoniker in this.Definition.GetVolumeEdges(originalNomEdge.Moniker))
			{
				var nomEdge = nomEdgeMoniker.Resolve(base.Context);
				if (nomEdge != null &&
					!nomEdge.IsDeleted &&
					nomEdge.Parent == this)
				{
					edgeSet.Add(nomEdge);
				}
			}
			return edgeSet;
		}

		/// <summary>
		/// The face check runs first, then the edge check. Any other evaluation, or null, returns
		/// the shared empty collection rather than a new list.
		/// </summary>
		public ICollection<IEvaluation> GetVolumeEvalsForOriginalEval(IEvaluation originalEval)
		{
			var originalNomFace = originalEval as INominalFace;
			if (originalNomFace != null)
			{
				return this.GetVolumeFaces(originalNomFace).OfType<IEvaluation>().ToList();
			}

			var originalNomEdge = originalEval as INominalEdge;
			if (originalNomEdge != null)
			{
				return this.GetVolumeEdges(originalNomEdge).OfType<IEvaluation>().ToList();
			}

			return EmptyCollection<IEvaluation>.Default;
		}

		/// <summary>
		/// Recomputes AllSourceBodies on every call, so it also matches parents of cap edges and
		/// faces.
		/// </summary>
		public bool IsSourceBody(INominalBody nomBody)
		{
			return this.AllSourceBodies.Contains(nomBody);
		}

		#endregion
	}
}
