namespace OblaLio.Api.V23
{
	/// <summary>
	/// Master wrapper of a design mesh loop; DesignMeshItem's creator hands loop mesh points to it.
	/// </summary>
	public class DesignMeshLoop : DesignMeshItem, IDesignMeshLoop
	{
		internal DesignMeshLoop(IMeshPoint subject) : base(subject)
		{
		}

		[Extension(typeof(IMeshPoint))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignMeshLoop((IMeshPoint) subject);
			}
		}
	}
}
