using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Represents face and box uv of that face. It is necessary
	/// to define orientation to be able to determine parameter values for boundary of face.
	/// </summary>
	public struct PerfaceThreadInfo
	{
		/// <summary>
		/// Face that should be sorted by radius of boundary.
		/// </summary>
		public IFace Face;
		/// <summary>
		/// BoxUV of face which is used to find the center of the face.
		/// </summary>
		public BoxUV BoxUV;
		/// <summary>
		/// Custom radius of face that will be displayed in Simplified Representation of threads.
		/// </summary>
		public double Radius;
		/// <summary>
		/// Creates instance of per face info.
		/// </summary>
		/// <param name="face">Face that should be sorted by radius of boundary.</param>
		/// <param name="boxUV">BoxUV of face which is used to find the center of the face.</param>
		/// <param name="radius">Custom radius of face that will be displayed in Simplified Representation of threads.</param>
		public PerfaceThreadInfo(IFace face, BoxUV boxUV, double radius)
		{
			Face = face;
			BoxUV = boxUV;
			Radius = radius;
		}
	}
}
