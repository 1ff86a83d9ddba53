namespace OblaLio.Drawing
{
	/// <summary>
	/// An auxiliary view relationship whose view looks along a datum (DatumAuxiliaryViewRelationship).
	/// </summary>
	public interface IDatumAuxiliaryViewRelationship : IAuxiliaryViewRelationship
	{
	}
}
