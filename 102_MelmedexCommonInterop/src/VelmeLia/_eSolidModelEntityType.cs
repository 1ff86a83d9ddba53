namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// Values 0 to 3 go from vertex up to volume.
	/// </summary>
	public enum _eSolidModelEntityType
	{
		kVertexEntity = 0,                //!< Integer values to identiry vertex type
		kEdgeEntity,                      //!< Integer values to identiry edge type
		kFaceEntity,                      //!< Integer values to identiry face type
		kVolumeEntity                     //!< Integer values to identiry volume type
	}; 
}
