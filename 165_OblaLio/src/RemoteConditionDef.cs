/*
 * Keeps a boundary condition's remote origin: a point stored as a RemoteSourceLocationWrapper
 * whose targets are the locations the condition acts on. The origin can be set directly, or it can
 * follow a referenced evaluation while KeepOriginUpdated is on. UpdateSolutionItemLocations,
 * NeedLocationUpdate and Update compare that evaluation's point with the stored source and rewrite
 * the item's locations when the two differ. The public setters take an undo backup first, while
 * the protected SetOrigin overload only rewrites locations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Serialization;
using SolutionItemWrapper = ApolloSolutionDefinitionManaged.SolutionItemWrapper;
using LocationBase = ApolloSolutionDefinitionManaged.LocationBase;
using RemoteSourceLocationWrapper = ApolloSolutionDefinitionManaged.RemoteSourceLocationWrapper;
using PointLocationWrapper = ApolloSolutionDefinitionManaged.PointLocationWrapper;

namespace OblaLio
{
	[Serializable]
	public class RemoteConditionDef : NominalBoundaryConditionDef, IRemoteConditionDef
	{
		/// <summary>
		/// Moniker of the evaluation whose point the origin follows. Null means there is nothing to
		/// follow.
		/// </summary>
		protected IMoniker<IEvaluation> originReferenceMoniker;
		protected bool keepOriginUpdated;
		/// <summary>
		/// Used for hash comparisions only.
		/// Is the last updated state of origin reference, if we have a prefence for it.
		/// </summary>
		protected ObjectId? originRefLastUpdateState;

		public RemoteConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval, IEvaluation originReference, Point3D origin, bool keepOriginUpdated) : base(parent)
		{
			parentSolution = solutionEval.Moniker;
			solution = solutionEval.SolutionWrapper;
			if (originReference != null)
				originReferenceMoniker = originReference.Moniker;
			this.keepOriginUpdated = keepOriginUpdated;
		}

		public RemoteConditionDef(IPartDef parent, INominalBoundaryConditionDef origBcDef, ISpecialResultsSolution solution, IApolloSolutionItem solutionItem) : base(parent, origBcDef, solution, solutionItem)
		{
			// origBcDef is expected to be a RemoteConditionDef. Its reference, flag and last seen
			// update state are carried over.
			var origRcDef = origBcDef as RemoteConditionDef;
			originReferenceMoniker = origRcDef.originReferenceMoniker;
			keepOriginUpdated = origRcDef.keepOriginUpdated;
			originRefLastUpdateState = origRcDef.originRefLastUpdateState;
		}

		public RemoteConditionDef(INominalBoundaryConditionDef oldDef, IApolloSolution solutionWrapper, IApolloSolutionItem solutionItem) : base(oldDef, solutionWrapper, solutionItem) { }

		protected RemoteConditionDef(RemoteConditionDef other) : base(other)
		{
			originReferenceMoniker = other.originReferenceMoniker;
			keepOriginUpdated = other.keepOriginUpdated;
			originRefLastUpdateState = other.originRefLastUpdateState;
		}

		public virtual Point3D Origin
		{
			get
			{
				if (SolutionItem == null) return Point3D.UnDefined;
				// The origin is the source point of the first remote-source location. If there is
				// none, the origin is UnDefined.
				RemoteSourceLocationWrapper remoteLocation = GetRemoteLocation(out IEnumerable<LocationBase> locations);
				if (remoteLocation == null) return Point3D.UnDefined;
				PointLocationWrapper pointSource = remoteLocation.Source;
				return new Point3D(pointSource.X, pointSource.Y, pointSource.Z);
			}
		}

		public virtual void SetOrigin(Point3D origin, bool unsetKeepOriginUpdated)
		{
			if (SolutionItem == null)
				return;

			IApolloSolutionItem solutionItem = SolutionItem;
			var RemoteLocation = GetRemoteLocation(out IEnumerable<LocationBase> locations);
			if (RemoteLocation != null)
			{
				var localRemoteLocation = RemoteLocation.Source;
				var localLocationOrigin = new Point3D(localRemoteLocation.X, localRemoteLocation.Y, localRemoteLocation.Z);
				// Both unset, or both set and equal, means no change, so no backup is taken. With
				// no remote location present, the rewrite always runs.
				if (!origin.IsSet && !localLocationOrigin.IsSet)
					return; // Early out
				if (origin.IsSet && localLocationOrigin.IsSet && localLocationOrigin.Equals(origin))
					return; // Early out
			}

			Backup();
			// A manual origin can switch following off, so that a later update does not overwrite
			// the chosen point.
			if (unsetKeepOriginUpdated)
				KeepOriginUpdated = false;

			SetOrigin(solutionItem, origin);

			SetModified();
		}

		public IMoniker<IEvaluation> OriginReferenceMoniker
		{
			get => originReferenceMoniker;
			set
			{
				if (originReferenceMoniker == value)
					return;

				Backup();

				originReferenceMoniker = value;
			}
		}

		public bool KeepOriginUpdated
		{
			get => keepOriginUpdated;
			set
			{
				if (keepOriginUpdated == value)
					return;

				Backup();

				keepOriginUpdated = value;

				// Switching following on applies the referenced point straight away through
				// UpdateSolutionItemLocations.
				if (keepOriginUpdated)
					UpdateSolutionItemLocations();
			}
		}

		public bool CanUpdateOrigin
		{
			get
			{
				// True only when the reference resolves in the document's context. Unlike in
				// TryGetPointFromEval, a mesh point still counts here.
				if (OriginReferenceMoniker == null)
					return false;

				var context = DocManager.Instance.GetContext(Document);
				if (context == null)
					return false;
				IEvaluation origin = OriginReferenceMoniker.Resolve(context);
				if (origin == null)
					return false;

				return true;
			}
		}

		protected bool TryGetPointFromEval(out Point3D point)
		{
			point = Point3D.UnDefined;

			if (OriginReferenceMoniker == null)
				return false;

			var context = DocManager.Instance.GetContext(Document);
			if (context == null)
				return false;
			IEvaluation origin = OriginReferenceMoniker.Resolve(context);
			if (origin == null)
				return false;

			if (origin is IMeshPoint)
				return false; // We can't be sure in characteristics of the mesh, so nothing to do here.

			point = NominalBoundaryCondition.GetPointFromEval(origin);

			return true;
		}

		public override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new RemoteCondition(context, this);
		}

		public override IDefinition Clone()
		{
			return new RemoteConditionDef(this);
		}

		public override void ChangeImplementor(BoundaryConditionType bcType)
		{
		}

		public override bool NeedLocationUpdate
		{
			get
			{
				// Beyond the base reasons, an update is needed only while following, when the
				// referenced point is readable and differs from the stored source. Having no
				// remote location yet also counts as needing an update.
				if (base.NeedLocationUpdate)
					return true;
				if (!KeepOriginUpdated)
					return false;
				if (!TryGetPointFromEval(out Point3D originVector))
					return false;
				var remoteLocation = GetRemoteLocation(out IEnumerable<LocationBase> locations);
				if (remoteLocation != null)
				{
					var localRemoteLocation = remoteLocation.Source;
					var localLocationOrigin = new Point3D(localRemoteLocation.X, localRemoteLocation.Y, localRemoteLocation.Z);
					if (localLocationOrigin.Equals(originVector))
						return false;
				}

				return true;
			}
		}

		public override void UpdateSolutionItemLocations(ICollection<IMoniker> newFaceIds = null)
		{
			if (SolutionItem == null || Solution == null)
				return;

			// Base locations are refreshed first, so the origin is then applied to the new
			// location set.
			base.UpdateSolutionItemLocations(newFaceIds);
			UpdateOrigin();
		}

		/// <summary>
		/// Returns true only when it rewrote the origin; Update asks for a backup, but
		/// UpdateSolutionItemLocations does not. Example while following: with a stored (1, 2, 3)
		/// and a referenced (1, 2, 3) it returns false, and with a referenced (1, 2, 4) it rewrites
		/// the origin.
		/// </summary>
		private bool UpdateOrigin(bool backup = false)
		{
			if (!KeepOriginUpdated)
				return false;
			if (!TryGetPointFromEval(out Point3D evalPoint))
				return false;

			if (Origin.IsSet && Origin == evalPoint)
				return false;

			if (backup)
				Backup();

			SetOrigin(SolutionItem, evalPoint);
			return true;
		}

		protected virtual void SetOrigin(IApolloSolutionItem solutionItemWrapper, Point3D origin)
		{
			RemoteSourceLocationWrapper remoteSource = GetRemoteLocation(out IEnumerable<LocationBase> locations);
			LocationBase[] newLocation;
			// Unsetting flattens the locations: each remote source is replaced by its targets and
			// other locations are kept, which removes the remote point.
			if (!origin.IsSet)
			{
				List<LocationBase> enumerable = new List<LocationBase>();
				foreach (var location in locations)
				{
					if (location is RemoteSourceLocationWrapper remoteLocation)
						foreach (var target in remoteLocation.Targets)
							enumerable.Add(target);
					else
						enumerable.Add(location);
				}
				newLocation = enumerable.ToArray();
			}
			else
			{
				// Setting wraps everything into one remote source over the first existing source's
				// targets, or else over all current locations. Example: [faceA, faceB] with origin
				// (0, 0, 1) becomes a remote source at (0, 0, 1) over faceA and faceB, and
				// unsetting gives back [faceA, faceB].
				if (remoteSource == null)
					remoteSource = new RemoteSourceLocationWrapper(new PointLocationWrapper(origin.X, origin.Y, origin.Z), locations);
				else
					remoteSource = new RemoteSourceLocationWrapper(new PointLocationWrapper(origin.X, origin.Y, origin.Z), remoteSource.Targets);
				newLocation = new LocationBase[] { remoteSource };
			}
			solutionItemWrapper.SetSolutionItemLocations(newLocation, Solution);
        }

		protected RemoteSourceLocationWrapper GetRemoteLocation(out IEnumerable<LocationBase> locations)
		{
			// SolutionItem must be non-null. The full location list is also returned, so callers
			// can rebuild it.
			locations = SolutionItem.GetSolutionItemLocations(Solution);
			return locations.OfType<RemoteSourceLocationWrapper>().FirstOrDefault();
		}

		public override bool Update()
		{
			// The last seen state is cleared on every path where the reference cannot be followed,
			// so a later start records a fresh baseline.
			if (!KeepOriginUpdated)
			{
				originRefLastUpdateState = null;
				return base.Update();
			}
			var context = DocManager.Instance.GetContext(Document);
			if (context == null || OriginReferenceMoniker == null)
			{
				originRefLastUpdateState = null;
				return base.Update();
			}
			var originRefEval = OriginReferenceMoniker.Resolve(context);
			if (originRefEval == null)
			{
				originRefLastUpdateState = null;
				return base.Update();
			}
			var originRefDef = originRefEval.Definition;
			// An evaluation without its own definition is tracked through its parent's definition.
			if (originRefDef == null && originRefEval.Parent != null)
				originRefDef = originRefEval.Parent.Definition;
			if (originRefDef == null)
			{
				originRefLastUpdateState = null;
				return base.Update();
			}
			// The first pass only records the reference's UpdateState. A later, differing state
			// flags the solution item for refresh and becomes the new baseline.
			if (!originRefLastUpdateState.HasValue)
				originRefLastUpdateState = originRefDef.UpdateState;
			else if (originRefLastUpdateState.Value != originRefDef.UpdateState)
			{
				updateSolutionItem = true;
				originRefLastUpdateState = originRefDef.UpdateState;
			}

			// A base failure stops here. Otherwise the origin is synced only when a solution and
			// an item exist and updates are not ignored.
			if (!base.Update())
				return false;

			if (Solution == null || IgnoreUpdate)
				return true;
			if (SolutionItem == null)
				return true;

			// An origin rewritten here, with an undo backup taken first, also flags the solution
			// item.
			if (UpdateOrigin(true))
				updateSolutionItem = true;

			return true;
		}

		#region IDeserializationProxy && ISerializable Members

		protected internal RemoteConditionDef(IDeserializationProxy proxy) : base(proxy) { }

		public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Only the reference moniker and the flag are written; originRefLastUpdateState is not
			// part of the serialized data.
			info.AddValue("originReferenceMoniker", originReferenceMoniker);
			info.AddValue("keepOriginUpdated", keepOriginUpdated);
			base.GetObjectData(info, context);
			// The proxy type written here is RemoteConditionDef_v1, which loading reads from.
			DeserializationProxy.SetType(info, typeof(RemoteConditionDef_v1));
		}

		internal void SetObjectData(RemoteConditionDef_v1 data)
		{
			originReferenceMoniker = data.originReferenceMoniker;
			keepOriginUpdated = data.keepOriginUpdated;
		}

		#endregion
	}
}
