namespace OblaLio
{
	/// <summary>
	/// A reference image seen through an instance.
	/// </summary>
	public interface IRefImageOcc : IRefImage, IOccurrence<IRefImage>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc
	{
		new IRefImage Original { get; }

		new IRefImage Master { get; }
	}
}
