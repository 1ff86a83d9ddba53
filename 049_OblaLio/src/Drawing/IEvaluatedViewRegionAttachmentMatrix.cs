namespace OblaLio.Drawing
{
	/// <summary>
	/// The evaluated placement by which a view region is attached; it can be copied with its
	/// monikers remapped.
	/// </summary>
	public interface IEvaluatedViewRegionAttachmentMatrix : IEvaluatedMatrix<IViewRegion>, ICopyRemappable<IEvaluatedViewRegionAttachmentMatrix>
	{
	}
}
