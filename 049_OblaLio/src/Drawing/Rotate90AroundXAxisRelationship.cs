using System;
using G = OblaLio.Geometry;

namespace OblaLio.Drawing
{
	/// <summary>
	/// The projected view that shows the top of its determinant view (placed above in third angle, below in first angle).
	/// </summary>
	[Serializable]
	public class Rotate90AroundXAxisRelationship : RotationalRelationship
	{
		public override G::Matrix Transformation
		{
			get { return Rotate90AroundXAxisMatrix; }
		}
	}
}
