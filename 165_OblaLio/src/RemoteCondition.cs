/*
 * Exposes a remote condition's origin, origin reference and keep-updated flag to evaluation code
 * by forwarding each to its IRemoteConditionDef. OriginReference resolves the stored moniker in
 * this condition's context and yields null when no moniker is stored. Its setter stores the
 * value's moniker, or null.
 */
using OblaLio.Geometry;

namespace OblaLio
{
	public class RemoteCondition : NominalBoundaryCondition, IRemoteCondition
	{
		protected internal RemoteCondition(IEvalContext context, IRemoteConditionDef def) : base(context, def) { }

		public new IRemoteConditionDef Definition => (IRemoteConditionDef)base.Definition;

		public Point3D Origin => Definition.Origin;

		public void SetOrigin(Point3D origin, bool unsetKeepOriginUpdated) => Definition.SetOrigin(origin, unsetKeepOriginUpdated);

        public IEvaluation OriginReference
		{ 
			get
			{
				if (Definition.OriginReferenceMoniker == null)
					return null;
				return Definition.OriginReferenceMoniker.Resolve(Context);
			}
			set
			{
				Definition.OriginReferenceMoniker = value != null ? value.Moniker : null;
			}
		}

		public bool KeepOriginUpdated
		{
			get => Definition.KeepOriginUpdated;
			set => Definition.KeepOriginUpdated = value;
		}

		public bool CanUpdateOrigin => Definition.CanUpdateOrigin;
	}
}
