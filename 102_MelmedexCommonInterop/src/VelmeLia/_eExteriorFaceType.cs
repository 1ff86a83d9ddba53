namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// Values 0 and 1 index the quadratic exterior face layouts.
	/// </summary>
	public enum _eExteriorFaceType
	{
		kAnsTriFace6 = 0,             //!< Quadratic triangle with 3 corners and 3 mid nodes.
		kAnsQuadFace8                 //!< Quadratic quad with 4 corners and 4 mid nodes.
	}
}
