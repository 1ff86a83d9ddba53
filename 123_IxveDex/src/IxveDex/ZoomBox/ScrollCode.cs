namespace DxWrapper
{
	/// <summary>
	/// The direction of a scroll step of the zoom box: Less towards the image's left or top, More
	/// towards its right or bottom.
	/// </summary>
	public enum ScrollCode
	{
		Less,
		More
	}
}
