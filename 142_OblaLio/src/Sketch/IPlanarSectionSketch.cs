namespace OblaLio.Sketch
{
	/// <summary>
	/// A section sketch cut from a body by one plane; one shared master sketch per body and
	/// coincident plane (see <see cref="PlanarSectionSketch.DemandMasterSketch"/>).
	/// </summary>
	public interface IPlanarSectionSketch : ISectionSketch, IHasMoniker<IPlanarSectionSketch>
	{
	}
}
