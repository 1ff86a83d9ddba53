namespace OblaLio.Api.V23
{
	/// <summary>
	/// Occurrence wrapper of a design mesh loop; DesignMeshItemGeneral's creator hands loop mesh
	/// point occurrences to it.
	/// </summary>
	class DesignMeshLoopGeneral : DesignMeshItemGeneral, IDesignMeshLoop
	{
		internal DesignMeshLoopGeneral(IMeshPointOcc subject) : base(subject)
		{
		}

		[Extension(typeof(IMeshPointOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignMeshLoopGeneral((IMeshPointOcc) subject);
			}
		}
	}
}
