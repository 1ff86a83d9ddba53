namespace OblaLio
{
	/// <summary>
	/// A weld body aspect seen through a placed copy; it reads everything from its master.
	/// </summary>
	public class WeldBodyAspectOcc : Occurrence, IWeldBodyAspectOcc
	{
		public WeldBodyAspectOcc(ITransformInstance instance, IWeldBodyAspect original) : base((IInstance)instance, (IEvaluation)original) { }

		public new IWeldBodyAspect Original { get { return (IWeldBodyAspect)base.Original; } }

		public new IWeldBodyAspect Master { get { return (IWeldBodyAspect)base.Master; } }

		public IMoniker<IWeldBodyAspect> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IWeldBodyAspect>(sourceContext);
		}

		public new IMoniker<IWeldBodyAspect> Moniker { get { return GetMoniker<IWeldBodyAspect>(Context); } }

		public new IWeldBodyAspectDef Definition { get { return (IWeldBodyAspectDef)base.Definition; } }

		public new INominalBody Parent
		{
			get { return (INominalBody)base.Parent; }
			// An occurrence's parent follows from its instance and cannot be reassigned.
			set { throw Occurrence.ErrorNotSupported; }
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new WeldBodyAspectOcc((ITransformInstance)instance, this);
		}
	}
}
