using System;
using G = OblaLio.Geometry;

namespace OblaLio.Drawing
{
	/// <summary>
	/// The projected view that shows the right of its determinant view (placed right in third angle, left in first angle).
	/// </summary>
	[Serializable]
	public class Rotate270AroundYAxisRelationship : RotationalRelationship
	{
		public override G::Matrix Transformation
		{
			get { return Rotate270AroundYAxisMatrix; }
		}
	}
}
