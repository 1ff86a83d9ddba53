namespace OblaLio.Sketch
{
	/// <summary>
	/// An occurrence of an <see cref="IDCMSketchCurveContainer"/>: its curves are made on the
	/// master and handed back as the matching occurrences.
	/// </summary>
	public interface IDCMSketchCurveContainerOcc : IDCMSketchCurveContainer, ISketchCurveContainerOcc
	{
	}
}
