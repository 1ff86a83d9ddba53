namespace OblaLio.Drawing
{
	/// <summary>
	/// An auxiliary view relationship whose view looks along a face normal (FaceAuxiliaryViewRelationship).
	/// </summary>
	public interface IFaceAuxiliaryViewRelationship : IAuxiliaryViewRelationship
	{
	}
}
