namespace OblaLio.Drawing
{
	/// <summary>
	/// An auxiliary view relationship whose view looks along a face's axis (FaceAxisAuxiliaryViewRelationship).
	/// </summary>
	public interface IFaceAxisAuxiliaryViewRelationship : IAuxiliaryViewRelationship
	{
	}
}
