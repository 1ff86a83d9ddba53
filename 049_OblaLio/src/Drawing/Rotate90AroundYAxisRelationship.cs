using System;
using G = OblaLio.Geometry;

namespace OblaLio.Drawing
{
	/// <summary>
	/// The projected view that shows the left of its determinant view (placed left in third angle, right in first angle).
	/// </summary>
	[Serializable]
	public class Rotate90AroundYAxisRelationship : RotationalRelationship
	{
		public override G::Matrix Transformation
		{
			get { return Rotate90AroundYAxisMatrix; }
		}
	}
}
