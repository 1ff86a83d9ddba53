namespace OblaLio
{
	/// <summary>
	/// Marks a nominal body as a weld body; its definition hangs off the body's definition and
	/// holds no data of its own.
	/// </summary>
	public class WeldBodyAspect : Evaluation, IWeldBodyAspect
	{
		protected internal WeldBodyAspect(IEvalContext context, IWeldBodyAspectDef def) : base(context, def) { }

		public IMoniker<IWeldBodyAspect> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IWeldBodyAspect>(sourceContext);
		}

		public new IMoniker<IWeldBodyAspect> Moniker { get { return GetMoniker<IWeldBodyAspect>(Context); } }

		public new IWeldBodyAspectDef Definition { get { return (IWeldBodyAspectDef)base.Definition; } }

		public new INominalBody Parent
		{
			get { return (INominalBody)base.Parent; }
			set { base.Parent = value; }
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new WeldBodyAspectOcc((ITransformInstance)instance, this);
		}
	}
}
