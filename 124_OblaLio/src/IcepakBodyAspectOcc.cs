/*
 * Shows an Icepak body aspect through a transform instance. GeometryType, ObjectType and
 * FreeAreaRatio read from Master and write to it. Because the aspect stores these values on its
 * definition, a change made through any occurrence changes the shared settings. The parent cannot
 * be reassigned.
 */
namespace OblaLio
{
	public class IcepakBodyAspectOcc : Occurrence, IIcepakBodyAspectOcc
	{
		public IcepakBodyAspectOcc(ITransformInstance instance, IIcepakBodyAspect original) : base((IInstance)instance, (IEvaluation)original) { }

		public new IIcepakBodyAspect Original { get { return (IIcepakBodyAspect)base.Original; } }

		public new IIcepakBodyAspect Master { get { return (IIcepakBodyAspect)base.Master; } }

		public IMoniker<IIcepakBodyAspect> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IIcepakBodyAspect>(sourceContext);
		}

		public new IMoniker<IIcepakBodyAspect> Moniker { get { return GetMoniker<IIcepakBodyAspect>(Context); } }

		public new IIcepakBodyAspectDef Definition { get { return (IIcepakBodyAspectDef)base.Definition; } }

		public new INominalBody Parent
		{
			get { return (INominalBody)base.Parent; }
			// Assigning a parent throws ErrorNotSupported, as it does for other occurrences.
			set { throw Occurrence.ErrorNotSupported; }
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// Nests a further occurrence with this occurrence as its original.
			return new IcepakBodyAspectOcc((ITransformInstance)instance, this);
		}

		public IcepakGeometryType GeometryType
		{
			get { return Master.GeometryType; }
			// Writes go to Master, and from there to its definition, rather than to this
			// occurrence alone.
			set { Master.GeometryType = value; }
		}

		public IcepakObjectType ObjectType
		{
			get { return Master.ObjectType; }
			set { Master.ObjectType = value; }
		}

		public double FreeAreaRatio
		{
			get { return Master.FreeAreaRatio; }
			set { Master.FreeAreaRatio = value; }
		}
	}
}
