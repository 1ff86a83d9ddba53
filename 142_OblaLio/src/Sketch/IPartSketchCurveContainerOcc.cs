namespace OblaLio.Sketch
{
	/// <summary>
	/// An occurrence of an <see cref="IPartSketchCurveContainer"/>.
	/// </summary>
	public interface IPartSketchCurveContainerOcc : IPartSketchCurveContainer, ISketchCurveContainerOcc
	{
	}
}
